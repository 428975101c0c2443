// Stand-in for the railway hub behind LordaLia.WebOffice.Client, which can't be had: what the hub
// holds, kept in this process and shared by every Client of it. Each change takes the next
// revision of one counter. The railway's own records (GU-27/FDU-92/GU-46/GU-45 documents it issues,
// PI packages it opens, planning and reference data, month plans, cover-document types) are put
// here by whoever plays the railway: the Issue/Open methods and the public lists.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using LordaLia.CryptoDoc.Common;
using LordaLia.CryptoDoc.Fdu92;
using LordaLia.CryptoDoc.Gu45;
using LordaLia.CryptoDoc.Gu46;
using LordaLia.MonthPlan.Data;
using LordaLia.PreInform.DocService.Interface;
using LordaLia.WCFErrorHandlers;
using LordaLia.WebOffice.Dom;
using LordaLia.WebOffice.Dom.Core;
using LordaLia.WebOffice.Dom.Nsi;

namespace LordaLia.WebOffice.Client
{
    public static class Hub
    {
        /// <summary>Taken while reading or changing anything here.</summary>
        public static readonly object Lock = new object();

        static long _revision;
        static long _coverDocId;

        internal static readonly Dictionary<string, StoredConsignment> Consignments = new Dictionary<string, StoredConsignment>();
        internal static readonly Dictionary<string, StoredCoverDoc> CoverDocs = new Dictionary<string, StoredCoverDoc>();
        /// <summary>Every saved version of every EData, oldest first.</summary>
        internal static readonly List<EDataInfo> EData = new List<EDataInfo>();
        internal static readonly Dictionary<string, PiPackageInfo> PiPackages = new Dictionary<string, PiPackageInfo>();
        internal static readonly Dictionary<string, StoredUzDocument> UzDocuments = new Dictionary<string, StoredUzDocument>();

        /// <summary>Cover-document type names by type code, and by SMGS type code.</summary>
        public static readonly Dictionary<string, string> CoverDocTypes = new Dictionary<string, string>();
        public static readonly Dictionary<string, string> CoverDocTypesSmgs = new Dictionary<string, string>();
        public static readonly List<NsiLoad> NsiLoads = new List<NsiLoad>();
        /// <summary>Planned dispatches by Route(departure ESR, arrival ESR).</summary>
        public static readonly Dictionary<string, List<DispatchInfo>> DispatchInfos = new Dictionary<string, List<DispatchInfo>>();
        /// <summary>Transport requests (PSTD) by Route(work kind code, departure ESR, arrival ESR).</summary>
        public static readonly Dictionary<string, List<ReqsInfo>> ReqsInfos = new Dictionary<string, List<ReqsInfo>>();
        /// <summary>The month plan's orders by work month (e.g. "2026-12").</summary>
        public static readonly Dictionary<string, List<Order>> MonthPlans = new Dictionary<string, List<Order>>();
        /// <summary>Passwords of the month plan's own users, by login.</summary>
        public static readonly Dictionary<string, string> MonthPlanUsers = new Dictionary<string, string>();

        public static string Route(params string[] keys)
        {
            return string.Join("|", keys);
        }

        internal static ulong NextRevision()
        {
            return (ulong)++_revision;
        }

        internal static long NextCoverDocId()
        {
            return ++_coverDocId;
        }

        /// <summary>The railway issues an FDU-92 (status Approving) with its registration; returns its id.</summary>
        public static string IssueFdu92(EFdu92 document, string registrationEsr, string registrationNumber)
        {
            return Issue(document, registrationEsr, registrationNumber, null, 0);
        }

        /// <summary>The railway issues a GU-46 (status Approving) with its registration; returns its id.</summary>
        public static string IssueGu46(EGu46 document, string registrationEsr, string registrationNumber)
        {
            return Issue(document, registrationEsr, registrationNumber, null, 0);
        }

        /// <summary>The railway issues a GU-45 (status Confirmed) with its registration; returns its id.</summary>
        public static string IssueGu45(EGu45 document, string registrationEsr, string registrationNumber, string registrationDate)
        {
            return Issue(document, registrationEsr, registrationNumber, registrationDate, 2);
        }

        /// <summary>
        /// The railway puts in a GU-27, a consignment record as the service's QueryGu27 reads it: the
        /// signed GU-27 document as its document bytes, its state name (e.g. "AcceptedStateName",
        /// "DraftStateName") and the consignment data its conversion reads; returns its id.
        /// </summary>
        public static string IssueGu27(byte[] gu27, string stateName, ConsignmentDocumentData content)
        {
            lock (Lock)
            {
                var data = Copy(content);
                data.OID = Guid.NewGuid().ToString();
                data.StateName = stateName;
                data.DocumentBytes = gu27;
                data.Revision = (int)NextRevision();
                Consignments.Add(data.OID, new StoredConsignment { Data = data });
                return data.OID;
            }
        }

        static string Issue(SignedDocument document, string esr, string number, string date, int state)
        {
            lock (Lock)
            {
                var stored = new StoredUzDocument
                {
                    Id = Guid.NewGuid().ToString(), Body = document, RegistrationEsr = esr, RegistrationNumber = number,
                    RegistrationDate = date, State = state, Revision = NextRevision()
                };
                UzDocuments.Add(stored.Id, stored);
                return stored.Id;
            }
        }

        /// <summary>The railway opens a preliminary-information package for a consignment; returns its id.</summary>
        public static string OpenPiPackage(string consignmentId)
        {
            lock (Lock)
            {
                var package = new PiPackageInfo
                {
                    Header = new PiPackageHeader { Id = Guid.NewGuid().ToString(), Revision = NextRevision(), RevisionDate = DateTime.Now },
                    ConsIdent = consignmentId,
                    Status = 0,
                    PiPackageToEDataList = new List<PiPackageToEDataInfo>()
                };
                PiPackages.Add(package.Header.Id, package);
                return package.Header.Id;
            }
        }

        internal static FaultException<ErrorsFault> Fault(string format, params object[] args)
        {
            var fault = new ErrorsFault
            {
                IssueID = Guid.NewGuid().ToString(),
                Errors = new List<Error> { new Error { Code = 1, Message = string.Format(format, args), Severity = System.Diagnostics.TraceEventType.Error } }
            };
            return new FaultException<ErrorsFault>(fault, fault.Errors[0].Message);
        }

        /// <summary>A copy through XmlSerializer, so callers never share what is stored.</summary>
        internal static T Copy<T>(T value)
        {
            if (value == null)
                return value;
            var serializer = new XmlSerializer(typeof(T));
            using (var stream = new MemoryStream())
            {
                serializer.Serialize(stream, value);
                stream.Position = 0;
                return (T)serializer.Deserialize(stream);
            }
        }

        internal static byte[] ToXml<T>(T value)
        {
            using (var stream = new MemoryStream())
            {
                new XmlSerializer(typeof(T)).Serialize(stream, value);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// The printable form: an HTML page listing the document's XML, each element with its text
        /// and attributes, under a title with the id, state and revision.
        /// </summary>
        internal static byte[] VisualForm(string title, string id, string state, ulong revision, byte[] xml)
        {
            var document = new XmlDocument();
            document.Load(new MemoryStream(xml));
            var html = new StringBuilder();
            html.AppendFormat("<html><head><meta charset=\"utf-8\"/><title>{0} {1}</title></head><body>", Encode(title), Encode(id));
            html.AppendFormat("<h1>{0}</h1><p>Id: {1}<br/>State: {2}<br/>Revision: {3}</p><table border=\"1\">", Encode(title), Encode(id), Encode(state), revision);
            foreach (XmlElement element in document.SelectNodes("//*"))
            {
                string text = string.Concat(element.ChildNodes.OfType<XmlText>().Select(t => t.Value));
                string attributes = string.Join(", ", element.Attributes.Cast<XmlAttribute>()
                    .Where(a => a.Prefix != "xmlns" && a.Name != "xmlns").Select(a => a.Name + "=" + a.Value));
                if (text.Length > 0 || attributes.Length > 0)
                    html.AppendFormat("<tr><td>{0}</td><td>{1}</td><td>{2}</td></tr>", Encode(Path(element)), Encode(text), Encode(attributes));
            }
            html.Append("</table></body></html>");
            return Encoding.UTF8.GetBytes(html.ToString());
        }

        static string Path(XmlNode node)
        {
            return node.ParentNode is XmlElement ? Path(node.ParentNode) + "/" + node.LocalName : node.LocalName;
        }

        static string Encode(string text)
        {
            return WebUtility.HtmlEncode(text);
        }
    }

    internal class StoredConsignment
    {
        public ConsignmentDocumentData Data;
    }

    internal class StoredCoverDoc
    {
        public CoverDocHeader Header;
        public byte[] Data;
        public byte[] UserData;
    }

    internal class StoredUzDocument
    {
        public string Id;
        public SignedDocument Body;
        public string RegistrationEsr;
        public string RegistrationNumber;
        public string RegistrationDate;
        public int State;
        public ulong Revision;
        public string PayerCode;
        public string PayerName;
    }
}
