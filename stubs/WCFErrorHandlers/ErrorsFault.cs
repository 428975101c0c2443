// Stand-in for LordaLia.WCFErrorHandlers, a library of another product that can't be had: the
// fault detail (ErrorsFault with its list of Error) that WCF services send in FaultException<ErrorsFault>.
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace LordaLia.WCFErrorHandlers
{
    [DataContract]
    public class ErrorsFault
    {
        [DataMember]
        public string DN { get; set; }

        [DataMember]
        public string IssueID { get; set; }

        [DataMember]
        public List<Error> Errors { get; set; }
    }

    [DataContract]
    public class Error
    {
        [DataMember]
        public int Code { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public TraceEventType Severity { get; set; }
    }
}
