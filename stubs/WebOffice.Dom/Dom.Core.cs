// Stand-in for the maker's LordaLia.WebOffice.Dom.Core: the consignment data model that
// 002's SgrSerializer fills and writes. Plain classes with only the members the callers use.
using System.Collections.Generic;
using LordaLia.WebOffice.Dom;
using LordaLia.WebOffice.Dom.Nsi;

namespace LordaLia.WebOffice.Dom.Core
{
    public class ConsignmentDocumentData
    {
        public Consignment Content { get; set; }
        public string OID { get; set; }
        public int Revision { get; set; }
        public string SignMode { get; set; }
        public string StateName { get; set; }
        public Treatment? Treatment { get; set; }
    }

    public enum Treatment { edit, @new, Trust }
}
