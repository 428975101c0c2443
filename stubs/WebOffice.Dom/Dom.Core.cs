// Stand-in for the maker's LordaLia.WebOffice.Dom.Core: the consignment data model that
// 002's SgrSerializer fills and writes and 001/006 read. Plain classes with only the members
// the callers use.
using System.Collections.Generic;
using LordaLia.WebOffice.Dom;
using LordaLia.WebOffice.Dom.Nsi;
using LordaLia.WebOffice.Dom.Utils;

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
        public ValidationResult ValidationResult { get; set; }
        public byte[] DocumentBytes { get; set; }
    }

    public enum Treatment { edit, @new, Trust }

    public class ValidationResult
    {
        public List<ValidationResultItem> Warnings { get; set; }
        public List<ValidationResultItem> AllResults { get; set; }
    }

    public class ValidationResultItem
    {
        public ValidationMessage ValidationMessage { get; set; }
    }

    public class ValidationMessage
    {
        public string Code { get; set; }
        public string Description { get; set; }
        public System.Diagnostics.TraceEventType Severity { get; set; }
    }

    public class PartialConsignmentDocumentData
    {
        public string OID { get; set; }
        public int Revision { get; set; }
        public Treatment? Treatment { get; set; }
    }

    public class DocumentQuery
    {
        public IndexRange IndexRange { get; set; }
        public DocumentSearchInfo SearchInfo { get; set; }
        public DocumentOrder Order { get; set; }
    }

    public enum DocumentOrder { RevisionDescending }

    public class DocumentSearchInfo
    {
        public ulong MinRevision { get; set; }
        public string CarriageNumber { get; set; }
        public string DocumentNumber { get; set; }
        public DocumentStateInfo DocumentStateInfo { get; set; }
        public DbClientInfo Sender { get; set; }
        public DbClientInfo Recipient { get; set; }
        public Station StartStation { get; set; }
        public Station EndStation { get; set; }
    }
}
