// Stand-in for LordaLia.EDocs, libraries of another product that can't be had: the data types of the
// hub's services for FDU-92, GU-46 and GU-45 documents (remarks, states, documents found by number,
// lists of changes). The documents themselves are CryptoDoc's. Only the members the service uses.
using System.Collections.Generic;

namespace LordaLia.EDocs.Data
{
    /// <summary>A remark on one part of a document: the part's id and the remark's text.</summary>
    public class Remark_0_1
    {
        public string id { get; set; }
        public string content { get; set; }
    }

    /// <summary>A document's state code and the revision it got with it.</summary>
    public class DocState
    {
        public int State { get; set; }
        public ulong Revision { get; set; }
    }

    /// <summary>The documents changed after a revision, in revision order.</summary>
    public class DocChanges
    {
        public List<DocChange> Items { get; set; }
    }

    public class DocChange
    {
        public string Id { get; set; }
        public ulong Revision { get; set; }
    }
}

namespace LordaLia.EDocs.FDU92.Service
{
    /// <summary>An FDU-92 notice as the hub returns it, found by its registration number.</summary>
    public class FDU92Doc
    {
        public string Id { get; set; }
        public LordaLia.CryptoDoc.Fdu92.EFdu92 DocBody { get; set; }
        public int State { get; set; }
        public ulong Revision { get; set; }
    }
}

namespace LordaLia.EDocs.GU46.Service
{
    /// <summary>A GU-46 notice as the hub returns it, found by its registration number.</summary>
    public class GU46Doc
    {
        public string Id { get; set; }
        public LordaLia.CryptoDoc.Gu46.EGu46 DocBody { get; set; }
        public int State { get; set; }
        public ulong Revision { get; set; }
    }
}

namespace LordaLia.EDocs.GU45.Service
{
    /// <summary>A GU-45 notice as the hub returns it, found by its registration number and date.</summary>
    public class GU45Doc
    {
        public string Id { get; set; }
        public LordaLia.CryptoDoc.Gu45.EGu45 DocBody { get; set; }
        public int State { get; set; }
        public ulong Revision { get; set; }
    }
}
