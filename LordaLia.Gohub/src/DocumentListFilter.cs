/*
 * Holds the criteria for filtering a document list and notifies subscribers whenever one changes.
 * All values live in a private struct. Each string setter stores null in place of an empty string
 * and then raises Changed, and Clear swaps in a default struct and raises Changed once. The event
 * is excluded from serialization while the struct is serializable, so a serialized filter carries
 * its criteria but not its subscribers.
 */
namespace LordaLia.Gohub {
    using System;

    /// <summary>
    /// Filter of documets obtained by obj=DocumentsOnStation request
    /// </summary>
    [Serializable]
    public class DocumentListFilter {
        /// <summary>
        /// Fires when any filter value changes
        /// </summary>
        [field: NonSerialized]
        public event ChangedHandler Changed;

        /// <summary>
        /// Current document status
        /// </summary>
        public DocumentStatus DocumentStatus {
            get { return _fields.DocumentStatus; }
            set {
                // The status is stored as given; unlike the string criteria it has no empty form
                // to normalize.
                _fields.DocumentStatus = value;
                // Changed is raised after the new value is stored, so a handler reading the sender
                // sees it; it fires on every assignment, even when the value is the same.
                if (Changed != null)
                    Changed(this);
            }
        }

        /// <summary>
        /// Document number (exact match)
        /// </summary>
        public string DocumentNumber {
            get { return _fields.DocumentNumber; }
            set {
                // Storing null for "" means an unset criterion reads back in only one form, so
                // consumers test just for null.
                _fields.DocumentNumber = NullIfEmpty(value);
                if (Changed != null)
                    Changed(this);
            }
        }

        /// <summary>
        /// Wagon number (exact match)
        /// </summary>
        public string WagonNumber {
            get { return _fields.WagonNumber; }
            set {
                _fields.WagonNumber = NullIfEmpty(value);
                if (Changed != null)
                    Changed(this);
            }
        }

        /// <summary>
        /// Departure client national code
        /// </summary>
        public string DepartureClientCode {
            get { return _fields.DepartureClientCode; }
            set {
                _fields.DepartureClientCode = NullIfEmpty(value);
                if (Changed != null)
                    Changed(this);
            }
        }

        /// <summary>
        /// Departure payer national code
        /// </summary>
        public string DeparturePayerCode {
            get { return _fields.DeparturePayerCode; }
            set {
                _fields.DeparturePayerCode = NullIfEmpty(value);
                if (Changed != null)
                    Changed(this);
            }
        }

        /// <summary>
        /// Departure station national code
        /// </summary>
        public string DepartureStationCode {
            get { return _fields.DepartureStationCode; }
            set {
                _fields.DepartureStationCode = NullIfEmpty(value);
                if (Changed != null)
                    Changed(this);
            }
        }

        /// <summary>
        /// Arrival client national code
        /// </summary>
        public string ArrivalClientCode {
            get { return _fields.ArrivalClientCode; }
            set {
                _fields.ArrivalClientCode = NullIfEmpty(value);
                if (Changed != null)
                    Changed(this);
            }
        }

        /// <summary>
        /// Arrival payer national code
        /// </summary>
        public string ArrivalPayerCode {
            get { return _fields.ArrivalPayerCode; }
            set {
                _fields.ArrivalPayerCode = NullIfEmpty(value);
                if (Changed != null)
                    Changed(this);
            }
        }

        /// <summary>
        /// Arrival station national code
        /// </summary>
        public string ArrivalStationCode {
            get { return _fields.ArrivalStationCode; }
            set {
                _fields.ArrivalStationCode = NullIfEmpty(value);
                if (Changed != null)
                    Changed(this);
            }
        }

        /// <summary>
        /// Resets filter values to default
        /// </summary>
        public void Clear() {
            // A new struct resets every string criterion to null and DocumentStatus to its enum
            // default, the same state a freshly constructed filter starts in.
            _fields = new Fields();
            if (Changed != null)
                Changed(this);
        }

        /// <summary>
        /// Only null and zero-length strings become null; a whitespace value such as " " is
        /// returned unchanged.
        /// </summary>
        private static string NullIfEmpty(string value) {
            if (String.IsNullOrEmpty(value))
                return null;
            return value;
        }

        /// <summary>
        /// Being a struct, this field is never null and needs no initializer; its default holds
        /// null strings and the default DocumentStatus.
        /// </summary>
        private Fields _fields;

        /// <summary>
        /// Changed event handler type
        /// </summary>
        /// <param name="sender">Filter</param>
        public delegate void ChangedHandler(DocumentListFilter sender);

        /// <summary>
        /// Grouping the values in one struct lets Clear reset them all with a single assignment.
        /// </summary>
        [Serializable]
        private struct Fields {
            public DocumentStatus DocumentStatus;
            public string DocumentNumber;
            public string WagonNumber;
            public string DepartureClientCode;
            public string DeparturePayerCode;
            public string DepartureStationCode;
            public string ArrivalClientCode;
            public string ArrivalPayerCode;
            public string ArrivalStationCode;
        }
    }
}
