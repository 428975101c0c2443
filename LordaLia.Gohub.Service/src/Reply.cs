/*
 * Defines the XML reply envelope. Reply carries one Content, and the element name written for it
 * depends on the runtime type: a Revision, an ErrorReply, a DocumentContent or a RevisionList.
 * ErrorReply is built from a text, capturing the caller's stack, or from an exception, copying the
 * inner-exception chain recursively. RevisionList keeps its entries sorted by revision number and
 * exposes them as an array for the serializer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Diagnostics;


namespace LordaLia.Gohub.Service {
    public class ErrorReply : Content {
        [XmlAttribute]
        public string operation;

        [XmlElement]
        public string message;

        [XmlElement]
        public string stack_trace;

        [XmlElement]
        public string details;

        [XmlElement("inner-error")]
        public ErrorReply innner_error;

        public ErrorReply() {
        }

        public ErrorReply(string text) {
            message = text;
            // StackTrace(1) skips this constructor's own frame, so the trace starts at the code
            // that created the error.
            stack_trace = new StackTrace(1).ToString();
            details = message + "\n---\n" + stack_trace;
        }

        public ErrorReply(Exception ex) {
            message = ex.Message;
            stack_trace = ex.StackTrace;
            details = ex.ToString();
            // The recursion follows InnerException until it is null, so each nested exception
            // becomes one more nested inner-error element.
            innner_error = (ex.InnerException != null) ? new ErrorReply(ex.InnerException) : null;
        }
    }

    [XmlRoot("reply", Namespace = "lordalia:gohub:0.0")]
    public class Reply {
        /// <summary>
        /// The serializer picks the element from the runtime type of Content. For example, a
        /// Revision is written as send-document-success and an ErrorReply as failed.
        /// </summary>
        [XmlElement(type: typeof(Revision), ElementName = "send-document-success")]
        [XmlElement(type: typeof(ErrorReply), ElementName = "failed")]
        [XmlElement(type: typeof(DocumentContent), ElementName = "query-document-success")]
        [XmlElement(type: typeof(RevisionList), ElementName = "query-modification-list-success")]
        public Content Content;
    }

    public class Revision : Content {
        [XmlAttribute]
        public int revision;

        [XmlAttribute]
        public string id;
    }

    public class RevisionList : Content {
        private SortedList<int, string> _Entries = new SortedList<int, string>();

        [XmlElement("revision")]
        public Revision[] Entries {
            // Each read builds a new array in ascending revision order. For example, entries added
            // as 5→"b" and then 2→"a" come out as [2/"a", 5/"b"].
            get {
                var list = new List<Revision>();
                foreach (var entry in _Entries) {
                    list.Add(new Revision() { revision = entry.Key, id = entry.Value });
                }
                return list.ToArray();
            }
            set {
                // The setter replaces all entries. If two items share a revision number, the later
                // id overwrites the earlier one.
                _Entries = new SortedList<int, string>();
                foreach (var entry in value) {
                    _Entries[entry.revision] = entry.id;
                }
            }
        }

        [XmlIgnore]
        public string this[int id] {
            get {
                // Reading a revision that is not present throws KeyNotFoundException. The setter
                // adds the entry or overwrites an existing one.
                return _Entries[id];
            }
            set {
                _Entries[id] = value;
            }
        }
    }

}
