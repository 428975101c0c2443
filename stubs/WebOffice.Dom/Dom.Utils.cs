// Stand-in for the maker's LordaLia.WebOffice.Dom.Utils: the paging types the service (006)
// pages the hub's lists with. Plain classes with only the members the callers use.
using System.Collections.Generic;
using LordaLia.WebOffice.Dom;
using LordaLia.WebOffice.Dom.Core;
using LordaLia.WebOffice.Dom.Nsi;

namespace LordaLia.WebOffice.Dom.Utils
{
    public class IndexRange
    {
        public int Start { get; set; }
        public int Count { get; set; }
    }

    public class PagedArray<T>
    {
        public T[] Items { get; set; }
        public bool MoreAvailable { get; set; }
    }

    public class PagedQuery
    {
        public IndexRange IndexRange { get; set; }
        public Dictionary<string, string> FieldFilter { get; set; }
        public Dictionary<string, string> StrictFilter { get; set; }
    }
}
