/*
 * Exposes a core SignerInfo record to client code as read-only properties, each forwarding to the
 * wrapped instance m on every read; nothing is cached here. Instances come only from the two
 * internal constructors, and the list form keeps the whole list while reading its first entry.
 * Status is the one property that transforms its value, passing the core UzRwcDocStatus through
 * ConvertStatus into the client's UzRwcDocChangeKind. ToString also defers to the wrapped object.
 */
using System;
using System.Collections.Generic;
using LordaLia.Gohub.Client.Core;

namespace LordaLia.Gohub.Client
{
    /// <summary>
    /// Read-only view of a core SignerInfo. Getters do not catch anything, so core errors pass
    /// through unwrapped.
    /// </summary>
    public class GohubSigner
    {
        /// <summary>
        /// Every string property returns the core value unchanged, so a null or empty field in the
        /// core record reaches the caller as null or empty.
        /// </summary>
        public String Address
        {
            get
            {
                return this.m.Address;
            }
        }

        public String Department
        {
            get
            {
                return this.m.Department;
            }
        }

        public String Dns
        {
            get
            {
                return this.m.Dns;
            }
        }

        public String DrfoCode
        {
            get
            {
                return this.m.DrfoCode;
            }
        }

        public String Edrpou_code
        {
            get
            {
                return this.m.Edrpou_code;
            }
        }

        public String Email
        {
            get
            {
                return this.m.Email;
            }
        }

        public String Establishment
        {
            get
            {
                return this.m.Establishment;
            }
        }

        public String FullName
        {
            get
            {
                return this.m.FullName;
            }
        }

        public String Issuer
        {
            get
            {
                return this.m.Issuer;
            }
        }

        public String IssuerSummary
        {
            get
            {
                return this.m.IssuerSummary;
            }
        }

        public String Locality
        {
            get
            {
                return this.m.Locality;
            }
        }

        public String Name
        {
            get
            {
                return this.m.Name;
            }
        }

        public String Phone
        {
            get
            {
                return this.m.Phone;
            }
        }

        public String Region
        {
            get
            {
                return this.m.Region;
            }
        }
        
        public String SerialNumber
        {
            get
            {
                return this.m.SerialNumber;
            }
        }

        public String StaffPost
        {
            get
            {
                return this.m.StaffPost;
            }
        }

        public String Summary
        {
            get
            {
                return this.m.Summary;
            }
        }

        /// <summary>
        /// Maps the core status to the client enum and throws ApplicationException for any value
        /// the switch does not list.
        /// </summary>
        public LordaLia.Gohub.Client.UzRwcDocChangeKind Status
        {
            get
            {
                // Conversion runs on every read, so an unmapped status throws at each access of
                // Status, not when the signer is constructed.
                return ConvertStatus(this.m.Status);
            }
        }

        public String Error
        {
            get
            {
                return this.m.Error;
            }
        }

        /// <summary>
        /// Set only by the list constructor, which shows the list's first signer through m.
        /// </summary>
        List<SignerInfo> list_m;
        /// <summary>
        /// The object that every getter and ToString read; no member of this class reassigns it
        /// after construction.
        /// </summary>
        SignerInfo m;

        public override string ToString()
        {
            // Reads m directly, so a signer built from a null SignerInfo throws
            // NullReferenceException here, just as the getters do.
            return m.ToString();
        }

        /// <summary>
        /// impl is stored without a null check.
        /// </summary>
        internal GohubSigner(SignerInfo impl)
        {
            m = impl;
        }

        /// <summary>
        /// Builds the view from a list of core signers, exposing the first one through the same
        /// getters as the single-object constructor.
        /// </summary>
        internal GohubSigner(List<SignerInfo> impl)
        {
            list_m = impl;
            // Indexing requires a non-empty list: an empty list throws ArgumentOutOfRangeException
            // and a null list throws NullReferenceException, in both cases after list_m has
            // already been assigned.
            m = impl[0];
        }

        /// <summary>
        /// Pairs each core status with the client member of the same name, not the same numeric
        /// value, so the two enums may differ in order or numbering without affecting the result;
        /// for example, UzRwcDocStatus.Review yields UzRwcDocChangeKind.Review.
        /// </summary>
        private UzRwcDocChangeKind ConvertStatus(UzRwcDocStatus status)
        {
            switch (status)
            {
                case UzRwcDocStatus.Accept: return UzRwcDocChangeKind.Accept;
                case UzRwcDocStatus.Arrive: return UzRwcDocChangeKind.Arrive;
                case UzRwcDocStatus.Entered: return UzRwcDocChangeKind.Entered;
                case UzRwcDocStatus.Exited: return UzRwcDocChangeKind.Exited;
                case UzRwcDocStatus.Foreign: return UzRwcDocChangeKind.Foreign;
                case UzRwcDocStatus.None: return UzRwcDocChangeKind.None;
                case UzRwcDocStatus.Project: return UzRwcDocChangeKind.Project;
                case UzRwcDocStatus.Resend: return UzRwcDocChangeKind.Resend;
                case UzRwcDocStatus.Review: return UzRwcDocChangeKind.Review;
                case UzRwcDocStatus.Uncredit: return UzRwcDocChangeKind.Uncredit;
                // A new core status value that is missing from this switch fails here, not
                // silently.
                default: throw new System.ApplicationException(String.Format("Unknown operation: {0}", status));
            }
        }
    }

}
