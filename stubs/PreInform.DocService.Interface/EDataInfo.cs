// Stand-in for LordaLia.PreInform.DocService.Interface, a library of another product that can't be
// had: the data types of the hub's pre-information document service, electronic data (EData) and
// the packages (PiPackage) that gather them. Only the members the service uses.
using System;
using System.Collections.Generic;

namespace LordaLia.PreInform.DocService.Interface
{
    /// <summary>Identifies one version of an EData record.</summary>
    public class EDataHeader
    {
        public string Id { get; set; }
        public ulong? Revision { get; set; }
        public DateTime? RevisionDate { get; set; }
        public string Version { get; set; }
    }

    /// <summary>An EData record: its header, document type, status, cover document and data.</summary>
    public class EDataInfo
    {
        public EDataHeader Header { get; set; }
        public ulong DocType { get; set; }
        public long? Status { get; set; }
        /// <summary>Id of the cover document (attachment) the record belongs to.</summary>
        public long? СoverDocId { get; set; }
        public byte[] Data { get; set; }
    }

    /// <summary>Identifies one version of a package.</summary>
    public class PiPackageHeader
    {
        public string Id { get; set; }
        public ulong? Revision { get; set; }
        public DateTime? RevisionDate { get; set; }
    }

    /// <summary>A package of EData records for one consignment.</summary>
    public class PiPackageInfo
    {
        public PiPackageHeader Header { get; set; }
        public long? Status { get; set; }
        /// <summary>Id of the consignment the package belongs to.</summary>
        public string ConsIdent { get; set; }
        public List<PiPackageToEDataInfo> PiPackageToEDataList { get; set; }
    }

    /// <summary>One EData record's place in a package.</summary>
    public class PiPackageToEDataInfo
    {
        public string PiPackageToEDataId { get; set; }
        public string PiPackageId { get; set; }
        public string EDataId { get; set; }
        public string EDataVersion { get; set; }
        public long? Status { get; set; }
        public string Note { get; set; }
    }
}
