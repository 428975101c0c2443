/*
 * Holds one connection to a Gohub server and one current instance of each kind of object the
 * client library returns, so that console commands can act on "the current one" without passing
 * handles around. Connect must run before any member that calls _connection. Load and query
 * methods replace the matching field, and many of them dispose the previous value on the way.
 * Later send, save, sign and info members read that field back. Results are either returned as
 * text for the caller to show or written straight to the console. Dispose releases the connection
 * and several of the held objects in a fixed nested order.
 */
using System;
using System.Text;
using System.IO;
using System.Reflection;

using LordaLia.Gohub.Client;
namespace LordaLia.gohubtest
{
    internal class CommandContext : IDisposable
    {
        /// <summary>
        /// Current Fdu92 object. The query, query-next and load methods replace it and dispose the
        /// previous one; save, sign, send and signature info read it.
        /// </summary>
        private GohubFdu92 _fdu92;
        /// <summary>
        /// Current Gu46 object. It is managed the same way as _fdu92 by the Gu46 methods.
        /// </summary>
        private GohubGu46 _gu46;
        /// <summary>
        /// Current Gu45 object. It is managed the same way as _fdu92 by the Gu45 methods, except
        /// for signing and sending.
        /// </summary>
        private GohubGu45 _gu45;
        /// <summary>
        /// Set only by LoadGu27, which disposes the previous value first.
        /// </summary>
        private GohubGu27 _gu27;
        /// <summary>
        /// Central object for most document commands. It is null until a query or load succeeds,
        /// and it becomes null again when a query finds nothing.
        /// </summary>
        private GohubDocument _document;
        /// <summary>
        /// Null until Connect runs. Members that call it without a null check throw
        /// NullReferenceException when no connection has been made.
        /// </summary>
        private GohubConnection _connection;
        /// <summary>
        /// Replaced by plain assignment in the load and query methods. Dispose releases whichever
        /// value it holds at that time.
        /// </summary>
        private GohubAttachment _attachment;
        /// <summary>
        /// Current EData object. Queries dispose the previous value; the two Load overloads assign
        /// it directly.
        /// </summary>
        private GohubEData _eData;
        /// <summary>
        /// Current PiPackage object. It is replaced by QueryPiPackage, QueryNextPiPackage and
        /// AddEDataToPiPackage.
        /// </summary>
        private GohubPiPackage _piPackage;
        /// <summary>
        /// Current inform-services document. It is replaced, with disposal of the old one, by the
        /// inform-services query methods.
        /// </summary>
        private GohubInformServicesDoc _inform_services_document;
        /// <summary>
        /// Filled only by QueryDispatchInfo. The DispatchInfo* accessors read it and report "not
        /// found" until it is set.
        /// </summary>
        private GohubDispatchInfo _disp_obj;
        /// <summary>
        /// Set by QueryPSTDInfo and read only inside that method.
        /// </summary>
        private GohubPSTDInfo _pstd;
        /// <summary>
        /// Forwards to the static GohubClient.CodePage, so the value belongs to the client type
        /// rather than to this context. GetMPMonths passes it on to the connection.
        /// </summary>
        public int CodePage 
        {
            get 
            {
                return GohubClient.CodePage;
            }
            set
            {
                GohubClient.CodePage = value;
            }
        }

        /// <summary>
        /// Shows the status filter as the enum member's name. The setter parses with Enum.Parse and
        /// ignoreCase true, so any casing of a member name is accepted and a numeric string is
        /// taken as the underlying value. Text that matches nothing throws ArgumentException before
        /// the connection is touched.
        /// </summary>
        public string FilterByStatus
        {
            get
            {
                return _connection.FilterByStatus.ToString();
            }
            set
            {
                _connection.FilterByStatus = (GohubDocumentStatus)Enum.Parse(typeof(GohubDocumentStatus), value, true);
            }
        }

        /// <summary>
        /// This filter and the remaining string filters down to FilterByArrivalStation forward
        /// unchanged to the property of the same name on the connection. A later Connect replaces
        /// the connection object, so filters set before it stay on the old, disposed one.
        /// </summary>
        public string FilterByDocument
        {
            get
            {
                return _connection.FilterByDocument;
            }
            set
            {
                _connection.FilterByDocument = value;
            }
        }

        public string FilterByWagon
        {
            get
            {
                return _connection.FilterByWagon;
            }
            set
            {
                _connection.FilterByWagon = value;
            }
        }

        public string FilterByDepartureClient
        {
            get
            {
                return _connection.FilterByDepartureClient;
            }
            set
            {
                _connection.FilterByDepartureClient = value;
            }
        }

        public string FilterByDeparturePayer
        {
            get
            {
                return _connection.FilterByDeparturePayer;
            }
            set
            {
                _connection.FilterByDeparturePayer = value;
            }
        }

        public string FilterByDepartureStation
        {
            get
            {
                return _connection.FilterByDepartureStation;
            }
            set
            {
                _connection.FilterByDepartureStation = value;
            }
        }

        public string FilterByArrivalClient
        {
            get
            {
                return _connection.FilterByArrivalClient;
            }
            set
            {
                _connection.FilterByArrivalClient = value;
            }
        }

        public string FilterByArrivalPayer
        {
            get
            {
                return _connection.FilterByArrivalPayer;
            }
            set
            {
                _connection.FilterByArrivalPayer = value;
            }
        }

        public string FilterByArrivalStation
        {
            get
            {
                return _connection.FilterByArrivalStation;
            }
            set
            {
                _connection.FilterByArrivalStation = value;
            }
        }

        /// <summary>
        /// Builds a nine-line summary by reading each filter property in turn, so it needs a
        /// connection just like the properties do. The first line has no indent and the next eight
        /// are indented four spaces. Every value is wrapped in quotes, so an empty filter shows as
        /// "".
        /// </summary>
        public string Filters
        {
            get
            {
                return string.Format("FilterByStatus:             \"{0}\"\r\n" +
                                     "    FilterByDocument:           \"{1}\"\r\n" +
                                     "    FilterByWagon:              \"{2}\"\r\n" +
                                     "    FilterByDepartureClient:    \"{3}\"\r\n" +
                                     "    FilterByDeparturePayer:     \"{4}\"\r\n" +
                                     "    FilterByDepartureStation:   \"{5}\"\r\n" +
                                     "    FilterByArrivalClient:      \"{6}\"\r\n" +
                                     "    FilterByArrivalPayer:       \"{7}\"\r\n" +
                                     "    FilterByArrivalStation:     \"{8}\"",
                                     FilterByStatus,
                                     FilterByDocument,
                                     FilterByWagon,
                                     FilterByDepartureClient,
                                     FilterByDeparturePayer,
                                     FilterByDepartureStation,
                                     FilterByArrivalClient,
                                     FilterByArrivalPayer,
                                     FilterByArrivalStation);
            }
        }

        /// <summary>
        /// Delegates to the connection and returns the fixed text "Done". String-returning commands
        /// that have no result of their own follow this pattern.
        /// </summary>
        public string ClearFilters()
        {
            _connection.ClearFilters();
            return "Done";
        }

        /// <summary>
        /// Asks the connection for the printable form of the server document docId and passes path
        /// straight through. The current _document is not involved. The three typed variants below
        /// have the same shape.
        /// </summary>
        public string GetPrintableForm( string docId, string path)
        {
            _connection.GetPrintableForm(docId, path);
            return "Done";
        }
        public string GetFdu92PrintableForm(string docId, string path)
        {
            _connection.GetFdu92PrintableForm(docId, path);
            return "Done";
        }
        public string GetGu46PrintableForm(string docId, string path)
        {
            _connection.GetGu46PrintableForm(docId, path);
            return "Done";
        }
        public string GetGu45PrintableForm(string docId, string path)
        {
            _connection.GetGu45PrintableForm(docId, path);
            return "Done";
        }

        /// <summary>
        /// Shortcut that connects to "localhost" on the given port.
        /// </summary>
        public string Connect(int port)
        {
            return Connect("localhost", port);
        }

        /// <summary>
        /// The using block captures the connection held on entry and disposes it after the new one
        /// is assigned, so reconnecting releases the previous connection. On the first call the
        /// captured value is null, and a using block skips Dispose for null.
        /// </summary>
        public string Connect(string host, int port)
        {
            using (_connection)
            {
                _connection = new GohubConnection(host, port);
            }
            return "Connected";
        }

        /// <summary>
        /// Sends the current document, then reads Id, Revision, Status and Warning from the same
        /// object. The report therefore shows what the send left on it. When there is no warning,
        /// warnStr stays null and string.Format renders it as empty, leaving only a trailing space.
        /// </summary>
        public string SendDocument()
        {
            _connection.SendDocument(_document);
            string warning = _document.Warning;
            string warnStr = null;
            if (!string.IsNullOrEmpty(warning))
            {
                warnStr = "\nWarning: " + warning;
            }
            return string.Format("Document sended: id={0} revision={1} status={2} {3}",
                _document.Id,
                _document.Revision,
                _document.Status,
                warnStr);
        }

        /// <summary>
        /// Produces the same report as SendDocument. The difference is that the connection call
        /// also receives docId next to the current document.
        /// </summary>
        public string SendReceived(string docId)
        {
            _connection.SendReceivedDocument(_document, docId);
            string warning = _document.Warning;
            string warnStr = null;
            if (!string.IsNullOrEmpty(warning))
            {
                warnStr = "\nWarning: " + warning;
            }
            return string.Format("Document sended: id={0} revision={1} status={2} {3}",
                _document.Id,
                _document.Revision,
                _document.Status,
                warnStr);
        }

        /// <summary>
        /// Signs the current document through the connection, then reports the SignerInfo read back
        /// from the document after signing.
        /// </summary>
        public string SignDocument()
        {
            _connection.SignDocument(_document);
            return string.Format("Document signed by: {0}", _document.SignerInfo);
        }

        /// <summary>
        /// The previous document is disposed once the query returns. A miss stores null, so later
        /// document members see no current document. For example, a query for an unknown id prints
        /// the not-found text and leaves DocumentInfo as "null".
        /// </summary>
        public string QueryDocument(string id)
        {
            using (_document)
            {
                _document = _connection.QueryDocument(id);
            }
            if (_document != null)
            {
                return string.Format("Document received: {0}", _document);
            }
            else
            {
                return string.Format("Document not found by specified identifier: {0}", id);
            }
        }
        /// <summary>
        /// Checks for a missing connection and returns a message instead of throwing. The result
        /// stays in _disp_obj for the DispatchInfo* accessors, and a miss sets it to null.
        /// </summary>
        public string QueryDispatchInfo(string start_esr, string end_esr)
        {
            if (_connection == null)
            {
                return string.Format("Connection is null. Please connect to Server");
            }
            _disp_obj = _connection.QueryDispatchInfo(start_esr, end_esr);
            if(_disp_obj != null)
            {
                return String.Format("Dispatcher Info received with length: {0}", _disp_obj.Length());
            }
            else
            {
                return string.Format("Dispatcher Info not found by specified stations esr: {0}, {1}", start_esr, end_esr);
            }
            
        }
        /// <summary>
        /// Appends one block of four fields for each index from 0 to Length() - 1 after a header
        /// line, calling Length() on every pass. For example, a result of length 2 gives the header
        /// followed by two blocks. Each block holds arrival date, departure date, number and
        /// request date.
        /// </summary>
        public string QueryPSTDInfo(string work_kind, string start_esr, string end_esr)
        {
            if (_connection == null)
            {
                return string.Format("Connection is null. Please connect to Server");
            }
            _pstd = _connection.QueryPSTDInfo(work_kind, start_esr, end_esr);
            if (_pstd != null)
            {
                string s = string.Format("Dispatcher Info received with length: {0}\n", _pstd.Length());
                for (int index = 0; index < _pstd.Length(); index++)
                {
                    s += string.Format("ArrivalDate :{0}\n DepartureDate :{1}\n Number :{2}\n ReqDate :{3}\n",
                        _pstd.ArrivalDate(index), 
                        _pstd.DepartureDate(index), 
                        _pstd.Number(index), 
                        _pstd.ReqDate(index));

                }
                return s;
            }
            else
            {
                return string.Format("Dispatcher Info not found by specified stations esr: {0}, {1}", start_esr, end_esr);
            }

        }

        /// <summary>
        /// The six DispatchInfo* accessors share this shape. They return "not found" when no
        /// dispatch info is held, an out-of-range message when index is at or past Length(), and
        /// otherwise a label, a newline and the value. For example, with Length() 3, index 3
        /// returns "Index 3 is out of range".
        /// </summary>
        public string DispatchInfoDescription(int index)
        {
            if (_disp_obj != null)
            {
                if (index >= _disp_obj.Length())
                {
                    return String.Format("Index {0} is out of range", index);
                }
                string res_string = _disp_obj.Description(index);
                return String.Format("Description:\n{0}", res_string);
            }
            else
            {
                return string.Format("Dispatcher Info not found");
            }
        }
        /// <summary>
        /// Same checks as DispatchInfoDescription; reads Number at the index.
        /// </summary>
        public string DispatchInfoNumber(int index)
        {
            if (_disp_obj != null)
            {
                if (index >= _disp_obj.Length())
                {
                    return String.Format("Index {0} is out of range", index);
                }
                string res_string = _disp_obj.Number(index);
                return String.Format("Number:\n{0}", res_string);
            }
            else
            {
                return string.Format("Dispatcher Info not found");
            }
        }
        /// <summary>
        /// Same checks as DispatchInfoDescription; reads Type at the index.
        /// </summary>
        public string DispatchInfoType(int index)
        {
            if (_disp_obj != null)
            {
                if (index >= _disp_obj.Length())
                {
                    return String.Format("Index {0} is out of range", index);
                }
                string res_string = _disp_obj.Type(index);
                return String.Format("Type:\n{0}", res_string);
            }
            else
            {
                return string.Format("Dispatcher Info not found");
            }
        }
        /// <summary>
        /// Same checks as DispatchInfoDescription; reads Date at the index.
        /// </summary>
        public string DispatchInfoDate(int index)
        {
            if (_disp_obj != null)
            {
                if (index >= _disp_obj.Length())
                {
                    return String.Format("Index {0} is out of range", index);
                }
                string res_string = _disp_obj.Date(index);
                return String.Format("Date:\n{0}", res_string);
            }
            else
            {
                return string.Format("Dispatcher Info not found");
            }
        }
        /// <summary>
        /// Same checks as DispatchInfoDescription; reads WagOwner at the index under the label
        /// "Wagon Owner".
        /// </summary>
        public string DispatchInfoOwner(int index)
        {
            if (_disp_obj != null)
            {
                if (index >= _disp_obj.Length())
                {
                    return String.Format("Index {0} is out of range", index);
                }
                string res_string = _disp_obj.WagOwner(index);
                return String.Format("Wagon Owner:\n{0}", res_string);
            }
            else
            {
                return string.Format("Dispatcher Info not found");
            }
        }
        /// <summary>
        /// Same checks as DispatchInfoDescription; IsEmpty returns a string here, and it is printed
        /// as-is.
        /// </summary>
        public string DispatchInfoIsEmpty(int index)
        {
            if (_disp_obj != null)
            {
                if (index >= _disp_obj.Length())
                {
                    return String.Format("Index {0} is out of range", index);
                }
                string res_string = _disp_obj.IsEmpty(index);
                return String.Format("Is Empty:\n{0}", res_string);
            }
            else
            {
                return string.Format("Dispatcher Info not found");
            }
        }
        /// <summary>
        /// Uses the current document's revision as the cursor, so repeated calls walk forward one
        /// document at a time. With no current document it prints "null" and makes no query.
        /// </summary>
        public void QueryNextDocument()
        {
            if (_document != null)
            {
                QueryNextDocument(_document.Revision);
            }
            else
            {
                Console.WriteLine("null");
            }
        }

        /// <summary>
        /// Asks for the first document after revision and disposes the previous one. A miss clears
        /// _document, so a following parameterless call prints "null" instead of retrying from the
        /// same place.
        /// </summary>
        public void QueryNextDocument(int revision)
        {
            using (_document)
            {
                _document = _connection.QueryNextDocument(revision);
            }
            if (_document != null)
            {
                Console.WriteLine("Document received: id={0} revision={1}", _document.Id, _document.Revision);
            }
            else
            {
                Console.WriteLine("No documents with revision above: {0}", revision);
            }
        }

        /// <summary>
        /// Passing int.MaxValue as the count means the loop in practice runs until the server
        /// returns null.
        /// </summary>
        public void QueryDocuments(int revision)
        {
            QueryDocuments(revision, int.MaxValue);
        }

        /// <summary>
        /// Walks forward through documents, printing each one in full. Each document is fetched
        /// into a local first, so when the server returns null the loop ends with the last document
        /// still held. Otherwise the old document is disposed on each swap.
        /// </summary>
        public void QueryDocuments(int revision, int count)
        {
            for (int i = 0; i < count; i++)
            {
                // Kept in a local so a null result does not overwrite or dispose the current
                // document.
                GohubDocument document = _connection.QueryNextDocument(revision);
                if (document == null)
                {
                    return;
                }
                using (_document)
                {
                    _document = document;
                }
                // Advances the cursor. For example, starting at 10, if the server returns revision
                // 14, the next query asks for documents after 14.
                revision = _document.Revision;
                // The flag tells ToString whether a connection exists. It is always true here,
                // because the query above already used the connection.
                Console.WriteLine("---" + "\n" + _document.ToString(_connection != null));
            }
        }

         /// <summary>
         /// Follows the same steps as QueryNextDocument(int) but calls QueryNextDocument2 on the
         /// connection. The console messages are identical, so the output does not show which
         /// variant ran.
         /// </summary>
         public void QueryNextDocument2(int revision)
        {
            using (_document)
            {
                _document = _connection.QueryNextDocument2(revision);
            }
            if (_document != null)
            {
                Console.WriteLine("Document received: id={0} revision={1}", _document.Id, _document.Revision);
            }
            else
            {
                Console.WriteLine("No documents with revision above: {0}", revision);
            }
        }

        public void QueryDocuments2(int revision)
        {
            QueryDocuments2(revision, int.MaxValue);
        }

        /// <summary>
        /// Uses the same cursor loop as QueryDocuments, but over QueryNextDocument2.
        /// </summary>
        public void QueryDocuments2(int revision, int count)
        {
            for (int i = 0; i < count; i++)
            {
                GohubDocument document = _connection.QueryNextDocument2(revision);
                if (document == null)
                {
                    return;
                }
                using (_document)
                {
                    _document = document;
                }
                revision = _document.Revision;
                Console.WriteLine("---" + "\n" + _document.ToString(_connection != null));
            }
        }

        /// <summary>
        /// Reads a document from a file, disposes the previous one and prints the Size of the new
        /// one.
        /// </summary>
        public void LoadDocument(string path)
        {
             using (_document)
            {
                _document = GohubDocument.Load(path);
            }
            
            Console.WriteLine("Document is loaded. Size = {0} bytes", _document.Size);
        }

        /// <summary>
        /// Uses code page 65001, the Windows identifier for UTF-8.
        /// </summary>
        public void SaveDocument(string path)
        {
            SaveDocument(path, 65001);
        }

        /// <summary>
        /// Throws InvalidOperationException when no document is held, instead of calling Save on
        /// null.
        /// </summary>
        public void SaveDocument(string path, int codePage)
        {
            if (_document == null)
            {
                throw new InvalidOperationException("Document is null and could not saved");
            }
            _document.Save(path, codePage);
            Console.WriteLine("Document saved with codepage " + codePage);
        }

        /// <summary>
        /// Supplies the default epdVersion 17. The next overload then adds code page 65001.
        /// </summary>
        public void SaveDocumentData(string path)
        {
            SaveDocumentData(path, 17);
        }

        public void SaveDocumentData(string path, int epdVersion)
        {
            SaveDocumentData(path, 65001, epdVersion);
        }

        /// <summary>
        /// Writes the document's data form, then prints Warning only when it is non-null. Unlike
        /// the send reports, an empty warning here prints an empty line.
        /// </summary>
        public void SaveDocumentData(string path, int codePage, int epdVersion)
        {
            if (_document == null)
            {
                throw new InvalidOperationException("DocumentData is null and could not saved");
            }
            _document.SaveData(path, codePage, epdVersion);
            Console.WriteLine("DocumentData saved with codepage " + codePage);
            string warning = _document.Warning;
            if (warning != null)
            {
                Console.WriteLine(warning);
            }
        }

        /// <summary>
        /// Works on the server by id. The current _document is neither consulted nor changed.
        /// </summary>
        public void ReclaimDocument(string id)
        {
            _connection.ReclaimDocument(id);
            Console.WriteLine("Document reclamation queried: docId={0}", id);
        }

        /// <summary>
        /// Deletes by id on the server only. A _document with the same id stays held.
        /// </summary>
        public void DeleteDocument(string id)
        {
            _connection.DeleteDocument(id);
            Console.WriteLine("Document deleted: docId={0}", id);
        }

        /// <summary>
        /// Builds an attachment from caller-supplied metadata and the file at path. It replaces
        /// _attachment and prints the new object's public properties.
        /// </summary>
        public void LoadAttachment(string typeCode, string name, string regNumber,
            DateTime regDate, DateTime validFrom, DateTime validTo, string path)
        {
            _attachment = GohubAttachment.Load(typeCode, name, regNumber, regDate, validFrom, validTo, path);
            Console.WriteLine("Attachment loaded: " + AttachmentInfo);
        }

        /// <summary>
        /// Same as the full LoadAttachment, with a second file of user data read from pathUserData.
        /// </summary>
        public void LoadAttachmentWithUserData(string typeCode, string name, string regNumber,
            DateTime regDate, DateTime validFrom, DateTime validTo, string path, string pathUserData)
        {
            _attachment = GohubAttachment.LoadWithUserData(typeCode, name, regNumber, regDate, validFrom, validTo, path, pathUserData);
            Console.WriteLine("Attachment loaded: " + AttachmentInfo);
        }

        /// <summary>
        /// Derives all metadata from the type code and path. For example, type code 12 and path
        /// "in/scan.pdf" give the name "scan" and a registration number of "12/" plus the UTC date
        /// as yyyy-MM-dd. The registration date and valid-from are local midnight today, and
        /// valid-to is 365 days later. The number uses the UTC date and the dates use local time,
        /// so near midnight they can name different days.
        /// </summary>
        public void LoadAttachment(int typeCode, string path)
        {
            _attachment = GohubAttachment.Load(typeCode.ToString(), Path.GetFileNameWithoutExtension(path),
                string.Format("{0}/{1:yyyy-MM-dd}", typeCode, DateTime.UtcNow), DateTime.Now.Date, DateTime.Now.Date, DateTime.Now.Date + TimeSpan.FromDays(365), path);
            Console.WriteLine("Attachment loaded: " + AttachmentInfo);
        }

        /// <summary>
        /// Derives metadata in the same way as LoadAttachment(int, path) and adds the user-data
        /// file.
        /// </summary>
        public void LoadAttachmentWithUserData(int typeCode, string path, string pathUserData)
        {
            _attachment = GohubAttachment.LoadWithUserData(typeCode.ToString(), Path.GetFileNameWithoutExtension(path),
                string.Format("{0}/{1:yyyy-MM-dd}", typeCode, DateTime.UtcNow), DateTime.Now.Date, DateTime.Now.Date, DateTime.Now.Date + TimeSpan.FromDays(365), path, pathUserData);
            Console.WriteLine("Attachment loaded: " + AttachmentInfo);
        }

        /// <summary>
        /// Builds the attachment through LoadSmgs from caller-supplied metadata, then reports it
        /// like the other loads.
        /// </summary>
        public void LoadSmgsAttachment(string smgsTypeCode, string name, string regNumber,
            DateTime regDate, DateTime validFrom, DateTime validTo, string path)
        {
            _attachment = GohubAttachment.LoadSmgs(smgsTypeCode, name, regNumber, regDate, validFrom, validTo, path);
            Console.WriteLine("Attachment loaded: " + AttachmentInfo);
        }

        /// <summary>
        /// SMGS load with caller metadata plus a user-data file.
        /// </summary>
        public void LoadSmgsAttachmentWithUserData(string smgsTypeCode, string name, string regNumber,
            DateTime regDate, DateTime validFrom, DateTime validTo, string path, string pathUserData)
        {
            _attachment = GohubAttachment.LoadSmgsWithUserData(smgsTypeCode, name, regNumber, regDate, validFrom, validTo, path, pathUserData);
            Console.WriteLine("Attachment loaded: " + AttachmentInfo);
        }

        /// <summary>
        /// Derives metadata in the same way as LoadAttachment(int, path), but through LoadSmgs.
        /// </summary>
        public void LoadSmgsAttachment(int smgsTypeCode, string path)
        {
            _attachment = GohubAttachment.LoadSmgs(smgsTypeCode.ToString(), Path.GetFileNameWithoutExtension(path),
                string.Format("{0}/{1:yyyy-MM-dd}", smgsTypeCode, DateTime.UtcNow), DateTime.Now.Date, DateTime.Now.Date, DateTime.Now.Date + TimeSpan.FromDays(365), path);
            Console.WriteLine("Attachment loaded: " + AttachmentInfo);
        }

        /// <summary>
        /// Derives metadata in the same way as LoadAttachment(int, path), through
        /// LoadSmgsWithUserData.
        /// </summary>
        public void LoadSmgsAttachmentWithUserData(int smgsTypeCode, string path, string pathUserData)
        {
            _attachment = GohubAttachment.LoadSmgsWithUserData(smgsTypeCode.ToString(), Path.GetFileNameWithoutExtension(path),
                string.Format("{0}/{1:yyyy-MM-dd}", smgsTypeCode, DateTime.UtcNow), DateTime.Now.Date, DateTime.Now.Date, DateTime.Now.Date + TimeSpan.FromDays(365), path, pathUserData);
            Console.WriteLine("Attachment loaded: " + AttachmentInfo);
        }

        /// <summary>
        /// Returns the text "null" when nothing is held. Otherwise it returns a reflection dump of
        /// the attachment's public properties from GetProperties.
        /// </summary>
        public string AttachmentInfo
        {
            get
            {
                if (_attachment == null)
                {
                    return "null";
                }
                else
                {
                    return GetProperties(_attachment);
                }
            }
        }

        /// <summary>
        /// Sends the current attachment, then prints its properties, so any values the send set on
        /// the object show up.
        /// </summary>
        public void SendAttachment()
        {
            _connection.SendAttachment(_attachment);
            Console.WriteLine("Attachment sended: " + AttachmentInfo);
        }

        /// <summary>
        /// Writes the current attachment to path, then prints its properties.
        /// </summary>
        public void SaveAttachment(string path)
        {
            _attachment.Save(path);
            Console.WriteLine("Attachment saved: " + AttachmentInfo);
        }

        /// <summary>
        /// Writes only the attachment's user data to path.
        /// </summary>
        public void SaveUserData(string path)
        {
            _attachment.SaveUserData(path);
            Console.WriteLine("User data saved.");
        }

        /// <summary>
        /// Replaces _attachment with the server result. If that result is null, the printed info
        /// reads "null".
        /// </summary>
        public void QueryAttachment(string attachmentId)
        {
            _attachment = _connection.QueryAttachment(attachmentId);
            Console.WriteLine("Attachment received: " + AttachmentInfo);
        }

        /// <summary>
        /// Same as QueryAttachment, but fetches the variant carrying user data.
        /// </summary>
        public void QueryAttachmentWithUserData(string attachmentId)
        {
            _attachment = _connection.QueryAttachmentWithUserData(attachmentId);
            Console.WriteLine("Attachment with user data received: " + AttachmentInfo);
        }

        /// <summary>
        /// Deletes on the server by id. The held _attachment stays unchanged even if it has that
        /// id.
        /// </summary>
        public void DeleteAttachment(string attachmentId)
        {
            _connection.DeleteAttachment(attachmentId);
            Console.WriteLine("Attachment deleted: " + attachmentId);
        }

        /// <summary>
        /// Builds EData from the type code, an XML file, metadata and a PDF file, then prints its
        /// properties.
        /// </summary>
        public void LoadEData(uint attachmentSmgsTypeCode, string xmlPath, string name, string regNumber,
            DateTime regDate, DateTime validFrom, DateTime validTo, string pdfPath)
        {
            _eData = GohubEData.Load(attachmentSmgsTypeCode, xmlPath, name, regNumber, regDate, validFrom, validTo, pdfPath);
            Console.WriteLine("EData loaded: " + EDataInfo);
        }

        /// <summary>
        /// Builds EData from the type code and XML file alone; the message marks it as having no
        /// attachment.
        /// </summary>
        public void LoadEData(uint attachmentSmgsTypeCode, string xmlPath)
        {
            _eData = GohubEData.Load(attachmentSmgsTypeCode, xmlPath);
            Console.WriteLine("EData (without attachment) loaded: " + EDataInfo);
        }

        /// <summary>
        /// Returns "null" text when nothing is held; otherwise a reflection dump of the public
        /// properties.
        /// </summary>
        public string EDataInfo
        {
            get
            {
                if (_eData == null)
                {
                    return "null";
                }
                else
                {
                    return GetProperties(_eData);
                }
            }
        }

        /// <summary>
        /// Unlike the other info properties, this one uses the package's own ToString instead of
        /// the reflection dump.
        /// </summary>
        public string PiPackageInfo
        {
            get
            {
                if (_piPackage == null)
                {
                    return "null";
                }
                else
                {
                    return _piPackage.ToString();
                }
            }
        }

        /// <summary>
        /// Sends the current EData, then prints its properties as they stand after the call.
        /// </summary>
        public void SendEData()
        {
            _connection.SendEData(_eData);
            Console.WriteLine("EData sended: " + EDataInfo);
        }

        /// <summary>
        /// Passes the current EData to UpdateEData on the connection, then prints its properties.
        /// </summary>
        public void UpdateEData()
        {
            _connection.UpdateEData(_eData);
            Console.WriteLine("EData updated: " + EDataInfo);
        }

        /// <summary>
        /// Throws InvalidOperationException when no EData is held.
        /// </summary>
        public void SaveEData(string path)
        {
            if (_eData == null)
            {
                throw new InvalidOperationException("EData is null and could not saved");
            }
            _eData.Save(path);
            Console.WriteLine("EData saved: " + EDataInfo);
        }

        /// <summary>
        /// Replaces the data inside the existing EData from path, so an EData must be loaded or
        /// queried first. Otherwise it throws.
        /// </summary>
        public void EDataLoadData(string path)
        {
            if (_eData == null)
            {
                throw new InvalidOperationException("EData is null and could not be updated by new data");
            }
            _eData.LoadData(path);
            Console.WriteLine("Loaded data for EData: " + EDataInfo);
        }

        /// <summary>
        /// The previous EData is disposed. A miss sets _eData to null.
        /// </summary>
        public string QueryEData(string eDataId)
        {
            using (_eData)
            {
                _eData = _connection.QueryEData(eDataId);
            }
            if (_eData != null)
            {
                return string.Format("EData received: {0}", EDataInfo);
            }
            else
            {
                return string.Format("EData not found by specified identifier: {0}", eDataId);
            }
        }

        /// <summary>
        /// Looks up EData through an attachment id. The not-found message echoes that attachment
        /// id.
        /// </summary>
        public string QueryEDataForAttachment(string attachmentId)
        {
            using (_eData)
            {
                _eData = _connection.QueryEDataForAttachment(attachmentId);
            }
            if (_eData != null)
            {
                return string.Format("EData received: {0}", EDataInfo);
            }
            else
            {
                return string.Format("EData not found by specified identifier: {0}", attachmentId);
            }
        }

        /// <summary>
        /// EData revisions are UInt64 here, whereas document revisions are int. A miss clears
        /// _eData.
        /// </summary>
        public void QueryNextEData(UInt64 revision)
        {
            using (_eData)
            {
                _eData = _connection.QueryNextEData(revision);
            }
            if (_eData != null)
            {
                Console.WriteLine("EData received: id={0} revision={1}", _eData.Id, _eData.Revision);
            }
            else
            {
                Console.WriteLine("No EData with revision above: {0}", revision);
            }
        }

        /// <summary>
        /// Uses the held EData's revision as the cursor; prints "null" when none is held.
        /// </summary>
        public void QueryNextEData()
        {
            if (_eData != null)
            {
                QueryNextEData(_eData.Revision);
            }
            else
            {
                Console.WriteLine("null");
            }
        }

        /// <summary>
        /// The previous package is disposed. A miss leaves _piPackage null.
        /// </summary>
        public string QueryPiPackage(string piPackageId)
        {
            using (_piPackage)
            {
                _piPackage = _connection.QueryPiPackage(piPackageId);
            }
            if (_piPackage != null)
            {
                return string.Format("PiPackage received: {0}", PiPackageInfo);
            }
            else
            {
                return string.Format("PiPackage not found by specified identifier: {0}", piPackageId);
            }
        }

        /// <summary>
        /// Fetches the first package after revision and disposes the old one. A miss clears the
        /// field.
        /// </summary>
        public void QueryNextPiPackage(UInt64 revision)
        {
            using (_piPackage)
            {
                _piPackage = _connection.QueryNextPiPackage(revision);
            }
            if (_piPackage != null)
            {
                Console.WriteLine("PiPackage received: id={0} revision={1}", _piPackage.Id, _piPackage.Revision);
            }
            else
            {
                Console.WriteLine("No PiPackage with revision above: {0}", revision);
            }
        }

        /// <summary>
        /// Continues from the held package's revision; prints "null" when none is held.
        /// </summary>
        public void QueryNextPiPackage()
        {
            if (_piPackage != null)
            {
                QueryNextPiPackage(_piPackage.Revision);
            }
            else
            {
                Console.WriteLine("null");
            }
        }

        /// <summary>
        /// Throws InvalidOperationException when no package is held, otherwise saves it and prints
        /// its ToString text.
        /// </summary>
        public void SavePiPackage(string path)
        {
            if (_piPackage == null)
            {
                throw new InvalidOperationException("PiPackage is null and could not saved");
            }
            _piPackage.Save(path);
            Console.WriteLine("PiPackage saved: " + PiPackageInfo);
        }

        /// <summary>
        /// Needs EData to be held first. Otherwise it returns a message without touching the
        /// connection. The package the server returns after the add replaces _piPackage and the old
        /// one is disposed, so a failed add also leaves no package held.
        /// </summary>
        public string AddEDataToPiPackage(string piPackageId)
        {
            if (_eData == null)
            {
                return string.Format("EData not loaded");
            }
            using (_piPackage)
            {
                _piPackage = _connection.AddEDataToPiPackage(_eData, piPackageId);
            }
            if (_piPackage != null)
            {
                return string.Format("EData added to PiPackage. EData: {0}. PiPackage: {1}", EDataInfo, PiPackageInfo);
            }
            else
            {
                return string.Format("Cannot add EData to PiPackage.");
            }
        }

        /// <summary>
        /// This property and the four after it read straight from the current document without
        /// checking for null, so they need a document to be held.
        /// </summary>
        public string DocumentId
        {
            get { return _document.Id; }
        }

        public GohubDocumentStatus DocumentStatus
        {
            get { return _document.Status; }
        }

        public int DocumentRevision
        {
            get { return _document.Revision; }
        }

        public int DocumentSize
        {
            get { return _document.Size; }
        }

        public string DocumentText
        {
            get { return _document.Text; }
        }

        /// <summary>
        /// Forwards the default epdVersion 17.
        /// </summary>
        public string DocumentDataText()
        {
            return DocumentDataText(17);
        }

        public string DocumentDataText(int epdVersion)
        {
            return _document.DataText(epdVersion);
        }

        /// <summary>
        /// Returns "null" text when no document is held. Otherwise ToString receives whether a
        /// connection exists, so its output can differ before and after Connect.
        /// </summary>
        public string DocumentInfo
        {
            get
            {
                if (_document == null)
                {
                    return "null";
                }
                else
                {
                    return _document.ToString(_connection != null);
                }
            }
        }

        /// <summary>
        /// Lists the attachment identifiers after a count. For example, two attachments "a" and "b"
        /// give "Document has 2 attachments: a b".
        /// </summary>
        public string Attachments
        {
            get
            {
                if (_document.AttachmentsCount != 0)
                {
                    string strAtts = string.Format("Document has {0} attachments:", _document.AttachmentsCount);
                    foreach (string att in _document.Attachments)
                    {
                        strAtts += " " + att;
                    }
                    return strAtts;
                }
                else
                {
                    return "Document has not attachments";
                }
            }
        }

        /// <summary>
        /// Chooses between four texts. It gives "null" without a document and a no-signature text
        /// when HasSignature is false. Signer name, info and time are shown only when a connection
        /// exists; otherwise a hint to connect is returned.
        /// </summary>
        public string SignatureInfo
        {
            get
            {
                if (_document == null)
                {
                    return "null";
                }
                else
                {
                    if (_document.HasSignature)
                    {
                        if (_connection != null)
                        {
                            return string.Format("{0}\n{1}\n{2}",
                                _document.SignerName,
                                _document.SignerInfo,
                                _document.SignTime);
                        }
                        else
                        {
                            return "Document has signature. Connect to GohubServer to obtain detailed info";
                        }
                    }
                    else
                    {
                        return "Document has not signature";
                    }
                }
            }
        }

        /// <summary>
        /// The document's signature count. SignatureInfoByIndex uses it as the bound, so valid
        /// indexes run from 0 to SignLength - 1.
        /// </summary>
        public int SignatureLength
        {
            get 
            {
                return _document.SignLength;
            }
        }

        /// <summary>
        /// Checks for no document, then zero signatures, then no connection, printing a message and
        /// stopping at the first that applies. Only then is the index checked and the signature
        /// read.
        /// </summary>
        public void SignatureInfoByIndex(int index)
        {
            if (_document == null)
            {
                Console.WriteLine("null");
                return;
            }
            if (_document.SignLength == 0)
            {
                Console.WriteLine("Document has not signature");
                return;
            }
            if (_connection != null)
            {
                // Both bounds are checked. For example, with SignLength 3, index 3 or -1 prints
                // "Maximum value = 2".
                if (index >= _document.SignLength || index < 0)
                {
                    Console.WriteLine(string.Format("Index out of range. Maximum value = {0}", (_document.SignLength - 1).ToString()));
                    return;
                }

                // A null error means the signature at this index can be described by its four
                // fields. Otherwise only the error text is printed.
                if (_document.SignErrorByIndex(index) == null)
                {
                    Console.WriteLine(String.Format("{0}\n{1}\n{2}\n{3}",
                           _document.SignerNameByIndex(index),
                           _document.SignerInfoByIndex(index),
                           _document.SignTimeByIndex(index),
                           _document.SignStatusByIndex(index)));
                }
                else
                {
                    Console.WriteLine(_document.SignErrorByIndex(index));
                }        
            }
            else
            {
                Console.WriteLine("Document has signature. Connect to GohubServer to obtain detailed info");
            }
        }

        /// <summary>
        /// Returns "null" text without a document; otherwise the document's MeasureEquipNum.
        /// </summary>
        public string DocumentMeasureEquipNum
        {
            get
            {
                if (_document == null)
                {
                    return "null";
                }
                else
                {
                    return _document.MeasureEquipNum;
                }
            }
        }

        /// <summary>
        /// Returns "null" text without a document; otherwise the document's BusinessUnitNum.
        /// </summary>
        public string DocumentBusinessUnitNum
        {
            get
            {
                if (_document == null)
                {
                    return "null";
                }
                else
                {
                    return _document.BusinessUnitNum;
                }
            }
        }

        /// <summary>
        /// Returns 0 when no document is held, which looks the same as a stored weight of 0.
        /// </summary>
        public int DocumentGetVerifiedEmptyWeightForWagon(int wagonIndex)
        {
            if (_document == null)
            {
                return 0;
            }
            else
            {
                return _document.GetVerifiedEmptyWeightForWagon(wagonIndex);
            }
        }

        /// <summary>
        /// Does nothing, and prints nothing, without a document. Otherwise it sets the value and
        /// reads it back, so the printed number is what the document holds after the setter.
        /// </summary>
        public void DocumentSetVerifiedEmptyWeightForWagon(int wagonIndex, int val)
        {
            if (_document == null)
            {
                return;
            }
            else
            {
                _document.SetVerifiedEmptyWeightForWagon(wagonIndex, val);
                Console.WriteLine("Document VerifiedEmptyWeightForWagon was set to: {0}",
                    _document.GetVerifiedEmptyWeightForWagon(wagonIndex));
            }
        }

        /// <summary>
        /// Without a document it does nothing silently; otherwise it sets the value and prints the
        /// read-back.
        /// </summary>
        public void DocumentSetMeasureEquipNum(string val)
        {
            if (_document == null)
            {
                return;
            }
            else
            {
                _document.MeasureEquipNum = val;
                Console.WriteLine("Document MeasureEquipNum was set to: {0}",
                    _document.MeasureEquipNum);
            }
        }

        /// <summary>
        /// Without a document it does nothing silently; otherwise it sets the value and prints the
        /// read-back.
        /// </summary>
        public void DocumentSetBusinessUnitNum(string val)
        {
            if (_document == null)
            {
                return;
            }
            else
            {
                _document.BusinessUnitNum = val;
                Console.WriteLine("Document BusinessUnitNum was set to: {0}",
                    _document.BusinessUnitNum);
            }
        }
        /// <summary>
        /// Returns false when no document is held.
        /// </summary>
        public bool DocumentGetForeignNotAccept()
        {
            if (_document == null)
            {
                return false;
            }
            else
            {
                return _document.GetForeignNotAccept();
            }
        }

        /// <summary>
        /// A property despite its Get prefix; it returns 0 when no document is held.
        /// </summary>
        public int DocumentGetWarrantType
        {
            get
            {
                if (_document == null)
                {
                    return 0;
                }
                else
                {
                    return _document.WarrantType;
                }
            }
        }

        /// <summary>
        /// Without a document it does nothing silently; otherwise it sets WarrantType and prints
        /// the value read back.
        /// </summary>
        public void DocumentSetWarrantType(int val)
        {
            if (_document == null)
            {
                return;
            }
            else
            {
                _document.WarrantType = val;
                Console.WriteLine("WarrantType was set to: {0}",  _document.WarrantType);
            }
        }

        /// <summary>
        /// Prints the key list text returned by the connection.
        /// </summary>
        public void GetKeysList()
        {
            Console.WriteLine(_connection.GetKeysList());
        }

        /// <summary>
        /// Opens a key by device and media index with the password, then prints the connection's
        /// KeyOwnerInfo.
        /// </summary>
        public void OpenKeyByIndex(int DeviceIndex, int MediaIndex, string password)
        {
            _connection.OpenKeyByIndex(DeviceIndex, MediaIndex, password);
            Console.WriteLine(_connection.KeyOwnerInfo);
        }

        /// <summary>
        /// Opens a key with the password alone, then prints KeyOwnerInfo.
        /// </summary>
        public void OpenKey(string password)
        {
            _connection.OpenKey(password);
            Console.WriteLine(_connection.KeyOwnerInfo);
        }

        /// <summary>
        /// Opens the key found at path with the password, then prints KeyOwnerInfo.
        /// </summary>
        public void OpenKeyByPath(string password, string path)
        {
            _connection.OpenKeyByPath(password, path);
            Console.WriteLine(_connection.KeyOwnerInfo);
        }

        /// <summary>
        /// Passes the password to DeleteOldCertsCskUz on the connection and prints "Done" once the
        /// call returns.
        /// </summary>
        public void DeleteOldCertsCskUz(string password)
        {
            _connection.DeleteOldCertsCskUz(password);
            Console.WriteLine("Done");
        }

        /// <summary>
        /// Returns the connection's KeyOwnerInfo text.
        /// </summary>
        public string KeyOwnerInfo
        {
            get
            {
                return string.Format(_connection.KeyOwnerInfo);
            }
        }

        /// <summary>
        /// Returns the connection's KeyOwnerName text.
        /// </summary>
        public string KeyOwnerName
        {
            get
            {
                return string.Format(_connection.KeyOwnerName);
            }
        }

        /// <summary>
        /// Reads the static GohubClient list of mounted file keys as key/value pairs and prints one
        /// tab-separated line per pair. No connection is needed.
        /// </summary>
        public void MountedKeys()
        {
            foreach (var kvp in GohubClient.GetMountedFileKeys())
            {
                Console.WriteLine("\t{0}\t{1}", kvp.Key, kvp.Value);
            }
        }

        /// <summary>
        /// Mounts the key directory under keyId, then prints the full list so the new entry can be
        /// seen.
        /// </summary>
        public void MountKey(string keyId, string keyDir)
        {
            GohubClient.MountFileKey(keyId, keyDir);
            MountedKeys();
        }

        /// <summary>
        /// Unmounts keyId, then prints the remaining list.
        /// </summary>
        public void UnmountKey(string keyId)
        {
            GohubClient.UnmountFileKey(keyId);
            MountedKeys();
        }

        /// <summary>
        /// Explicit interface implementation, so it is reachable only through IDisposable, for
        /// example in a using statement. The nested using blocks dispose in reverse order: the
        /// inform-services document first and the connection last, skipping any that are null. The
        /// fields are set to null inside, so the context keeps no references to objects that have
        /// been disposed.
        /// </summary>
        void IDisposable.Dispose()
        {
            using (_connection)
            {
                using (_document)
                {
                    using (_attachment)
                    {
                        using (_eData)
                        {
                            using (_piPackage)
                            {
                                using (_inform_services_document)
                                {
                                    _document = null;
                                    _connection = null;
                                    _attachment = null;
                                    _eData = null;
                                    _piPackage = null;
                                    _inform_services_document = null;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The previous Fdu92 is disposed. A miss sets the field to null.
        /// </summary>
        public string QueryFdu92(string id)
        {
            using (_fdu92)
            {
                _fdu92 = _connection.QueryFdu92(id);
            }
            if (_fdu92 != null)
            {
                return string.Format("Fdu92 received: {0}", _fdu92);
            }
            else
            {
                return string.Format("Fdu92 not found by specified identifier: {0}", id);
            }
        }
        /// <summary>
        /// Looks up by registration station and document number instead of id. A miss clears the
        /// field.
        /// </summary>
        public string QueryFdu92ByNumber(string registration_esr, string registration_num)
        {
            using (_fdu92)
            {
                _fdu92 = _connection.QueryFdu92_ByNumber(registration_esr, registration_num);
            }
            if (_fdu92 != null)
            {
                return string.Format("Fdu92 received: {0}", _fdu92);
            }
            else
            {
                return string.Format("Fdu92 not found by specified station number and document number: {0}, {1}",
                    registration_esr, registration_num);
            }
        }

        /// <summary>
        /// Continues from the held Fdu92's revision; prints "null" when none is held.
        /// </summary>
        public void QueryNextFdu92()
        {
            if (_fdu92 != null)
            {
                QueryNextFdu92(_fdu92.Revision);
            }
            else
            {
                Console.WriteLine("null");
            }
        }

        /// <summary>
        /// Fetches the first Fdu92 after revision, disposing the old one. A miss clears the field.
        /// </summary>
        public void QueryNextFdu92(int revision)
        {
            using (_fdu92)
            {
                _fdu92 = _connection.QueryNextFdu92(revision);
            }
            if (_fdu92 != null)
            {
                Console.WriteLine("Fdu92 received: id={0} revision={1} status={2}",
                    _fdu92.Id, _fdu92.Revision, _fdu92.Status);
            }
            else
            {
                Console.WriteLine("No fdu92s with revision above: {0}", revision);
            }
        }

        /// <summary>
        /// Passes int.MaxValue as the count, so the loop runs until the server returns null.
        /// </summary>
        public void QueryFdu92s(int revision)
        {
            QueryFdu92s(revision, int.MaxValue);
        }

        /// <summary>
        /// Uses the same cursor loop as QueryDocuments. The fetch goes into a local so the last
        /// Fdu92 survives the final null, and the cursor then moves to each returned revision.
        /// </summary>
        public void QueryFdu92s(int revision, int count)
        {
            for (int i = 0; i < count; i++)
            {
                GohubFdu92 fdu92 = _connection.QueryNextFdu92(revision);
                if (fdu92 == null)
                {
                    return;
                }
                using (_fdu92)
                {
                    _fdu92 = fdu92;
                }
                revision = _fdu92.Revision;
                Console.WriteLine("---" + "\n" + _fdu92.ToString(_connection != null));
            }
        }

        /// <summary>
        /// Uses code page 65001, the Windows identifier for UTF-8.
        /// </summary>
        public void SaveFdu92(string path)
        {
            SaveFdu92(path, 65001);
        }

        /// <summary>
        /// Throws InvalidOperationException when no Fdu92 is held.
        /// </summary>
        public void SaveFdu92(string path, int codePage)
        {
            if (_fdu92 == null)
            {
                throw new InvalidOperationException("Fdu92 is null and could not saved");
            }
            _fdu92.Save(path, codePage);
            Console.WriteLine("Fdu92 saved with codepage " + codePage);
        }

        /// <summary>
        /// Throws when no Fdu92 is held. Otherwise it signs through the connection and reports the
        /// SignerInfo read back afterwards.
        /// </summary>
        public string SignFdu92()
        {
            if (_fdu92 == null)
            {
                throw new InvalidOperationException("Fdu92 is null and could not signed");
            }
            _connection.SignFdu92(_fdu92);
            return string.Format("Fdu92 signed by: {0}", _fdu92.SignerInfo);
        }

        /// <summary>
        /// Reports id, revision and status read from the object after the send.
        /// </summary>
        public string SendFdu92()
        {
            _connection.SendFdu92(_fdu92);
            return string.Format("Fdu92 sent: id={0} revision={1} status={2}",
                _fdu92.Id, _fdu92.Revision, _fdu92.Status);
        }

        /// <summary>
        /// Uses the same four-way choice as SignatureInfo, applied to the current Fdu92.
        /// </summary>
        public string Fdu92SignatureInfo
        {
            get
            {
                if (_fdu92 == null)
                {
                    return "null";
                }
                else
                {
                    if (_fdu92.HasSignature)
                    {
                        if (_connection != null)
                        {
                            return string.Format("{0}\n{1}\n{2}",
                                _fdu92.SignerName,
                                _fdu92.SignerInfo,
                                _fdu92.SignTime);
                        }
                        else
                        {
                            return "Fdu92 has signature. Connect to GohubServer to obtain detailed info";
                        }
                    }
                    else
                    {
                        return "Fdu92 has not signature";
                    }
                }
            }
        }

        /// <summary>
        /// Loads from path using the supplied id and disposes the previous object, then prints the
        /// size.
        /// </summary>
        public void LoadFdu92(string id, string path)
        {
            using (_fdu92)
            {
                _fdu92 = GohubFdu92.LoadFdu92(id, path);
            }
            Console.WriteLine("Fdu92 is loaded. Size = {0} bytes", _fdu92.Size);
        }

        /// <summary>
        /// Rejects on the server by id. Nothing is printed and _fdu92 is not changed.
        /// </summary>
        public void RejectFdu92(string id)
        {
            _connection.RejectFdu92(id);
        }

        /// <summary>
        /// Returns after a message when there is no connection. Otherwise it prints a header with
        /// the entry count and one labelled block per entry, calling Length() on every pass.
        /// </summary>
        public void QueryETechPdSaldo()
        {
            if (_connection == null)
            {
                Console.WriteLine("Connection is null. Please connect to Server");
                return;
            }
            GohubETechPdSaldo etech_pd_saldo = _connection.QueryETechPdSaldo();
            if (etech_pd_saldo != null)
            {
                Console.WriteLine("ETechPdSaldo received with length: {0}\n", etech_pd_saldo.Length());

                for (int i = 0; i < etech_pd_saldo.Length(); ++i)
                {
                    String msg;
                    // Each block shows six fields for index i: payer code, contract name, UAH sum,
                    // USD sum, plain sum and the request time.
                    msg = "---\n" + String.Format("Код платника = {0}, договiр з ПАТ Укрзалiзниця  = {1}, " +
                        "сума в грн. = {2}, сума в дол.США = {3}, сума = {4}, дата та час запиту = {5}",
                        etech_pd_saldo.PayerCode(i), etech_pd_saldo.RwName(i),
                        etech_pd_saldo.Saldo_UAH(i), etech_pd_saldo.Saldo_USD(i), etech_pd_saldo.Saldo(i), etech_pd_saldo.SaldoDateTime(i)) + "\n";
                    

                    Console.WriteLine(msg);
                    
                    
                }
            }
            else
            {
                Console.WriteLine("ETechPdSaldo can not been received");
            }
        }

        /// <summary>
        /// Prints the wagon info's own ToString, or a message when the server returns null. It
        /// needs a connection.
        /// </summary>
        public void QueryWagonTechInfo(string wagonNumber)
        {
            if (_connection == null)
            {
                Console.WriteLine("Connection is null. Please connect to Server");
                return;
            }
            GohubWagonTechInfo wagon_tech = _connection.QueryWagonTechInfo(wagonNumber);
            if (wagon_tech != null)
            {
                Console.WriteLine(wagon_tech.ToString());
            }
            else
            {
                Console.WriteLine("Wagon info can not been received");
            }
        }

        /// <summary>
        /// Prints one multi-line block per returned entry after a count header, and returns early
        /// without a connection.
        /// </summary>
        public void QueryEOrderLoadNumber(string departureId, string arrivedId, string planLoadDate)
        {
            if (_connection == null)
            {
                Console.WriteLine("Connection is null. Please connect to Server");
                return;
            }
            GohubEOrderLoadNumber eOrder_loadNumber= _connection.QueryEOrderLoadNumber(departureId, arrivedId, planLoadDate);
            if (eOrder_loadNumber != null)
            {
                Console.WriteLine("EOrderLoadNumber received with length: {0}\n", eOrder_loadNumber.Length());

                for (int i = 0; i < eOrder_loadNumber.Length(); ++i)
                {
                    String msg;
                    // Several fields are composed. Wagon counts show as "count/available". The
                    // condition and the wagon owner are blank when their code is empty. The other
                    // coded fields show as "(code) name"; for example, sender code 123 with name
                    // "A" gives "(123) A".
                    msg = "---\n" + String.Format("Номер = {0} Дата = {1} " + "\n" + 
                        "К-ть вагонiв  = {2} " + "\n" + "Вид умови перевезення / № документа = {3} " + "\n" +
                        "Рухомий склад = {4} " + "\n" + "Власник рухомого складу = {5} " + "\n" +
                        "Вантаж ЄТСНВ = {6} " + "\n" + "Відправник = {7} " + "\n" + "Отримувач = {8} " + "\n" +
                        "Платник = {9}",
                        eOrder_loadNumber.Number(i), eOrder_loadNumber.Date(i),
                        eOrder_loadNumber.WagonCount(i)+ "/" + eOrder_loadNumber.WagonCountAvailable(i),
                        String.IsNullOrEmpty(eOrder_loadNumber.ConditionType(i)) ? "" : eOrder_loadNumber.ConditionType(i) + "/" + eOrder_loadNumber.ConditionText(i),
                        "(" + eOrder_loadNumber.KRSCode(i) + ") " + eOrder_loadNumber.KRSName(i),
                        String.IsNullOrEmpty(eOrder_loadNumber.WagonOwnerCode(i)) ? "" : "(" + eOrder_loadNumber.WagonOwnerCode(i) + ") " + eOrder_loadNumber.WagonOwnerName(i),
                        "(" + eOrder_loadNumber.CargoEtsngCode(i) + ") " + eOrder_loadNumber.CargoEtsngName(i),
                        "(" + eOrder_loadNumber.SenderCode(i) + ") " + eOrder_loadNumber.SenderName(i),
                        "(" + eOrder_loadNumber.RecipientCode(i) + ") " + eOrder_loadNumber.RecipientName(i),                        
                        "(" + eOrder_loadNumber.PayerCode(i) + ") " + eOrder_loadNumber.PayerName(i) + "\n");

                    Console.WriteLine(msg);
                }
            }
            else
            {
                Console.WriteLine("EOrderLoadNumber can not been received");
            }
        }
        /// <summary>
        /// The previous Gu46 is disposed. A miss sets the field to null.
        /// </summary>
        public string QueryGu46(string id)
        {
            using (_gu46)
            {
                _gu46 = _connection.QueryGu46(id);
            }
            if (_gu46 != null)
            {
                return string.Format("Gu46 received: {0}", _gu46);
            }
            else
            {
                return string.Format("Gu46 not found by specified identifier: {0}", id);
            }
        }


        /// <summary>
        /// Looks up by registration station and document number. A miss clears the field.
        /// </summary>
        public string QueryGu46ByNumber(string registration_esr, string registration_num)
        {
            using (_gu46)
            {
                _gu46 = _connection.QueryGu46_ByNumber(registration_esr, registration_num);
            }
            if (_gu46 != null)
            {
                return string.Format("Gu46 received: {0}", _gu46);
            }
            else
            {
                return string.Format("Gu46 not found by specified station number and document number: {0}, {1}",
                    registration_esr, registration_num);
            }
        }

        /// <summary>
        /// Continues from the held Gu46's revision; prints "null" when none is held.
        /// </summary>
        public void QueryNextGu46()
        {
            if (_gu46 != null)
            {
                QueryNextGu46(_gu46.Revision);
            }
            else
            {
                Console.WriteLine("null");
            }
        }

        /// <summary>
        /// Fetches the first Gu46 after revision, disposing the old one. A miss clears the field.
        /// </summary>
        public void QueryNextGu46(int revision)
        {
            using (_gu46)
            {
                _gu46 = _connection.QueryNextGu46(revision);
            }
            if (_gu46 != null)
            {
                Console.WriteLine("Gu46 received: id={0} revision={1} status={2}",
                    _gu46.Id, _gu46.Revision, _gu46.Status);
            }
            else
            {
                Console.WriteLine("No gu46s with revision above: {0}", revision);
            }
        }

        /// <summary>
        /// Passes int.MaxValue as the count, so the loop runs until the server returns null.
        /// </summary>
        public void QueryGu46s(int revision)
        {
            QueryGu46s(revision, int.MaxValue);
        }

        /// <summary>
        /// Uses the same local-first cursor loop as QueryFdu92s, over Gu46 objects.
        /// </summary>
        public void QueryGu46s(int revision, int count)
        {
            for (int i = 0; i < count; i++)
            {
                GohubGu46 gu46 = _connection.QueryNextGu46(revision);
                if (gu46 == null)
                {
                    return;
                }
                using (_gu46)
                {
                    _gu46 = gu46;
                }
                revision = _gu46.Revision;
                Console.WriteLine("---" + "\n" + _gu46.ToString(_connection != null));
            }
        }

        /// <summary>
        /// Uses code page 65001, the Windows identifier for UTF-8.
        /// </summary>
        public void SaveGu46(string path)
        {
            SaveGu46(path, 65001);
        }

        /// <summary>
        /// Throws InvalidOperationException when no Gu46 is held.
        /// </summary>
        public void SaveGu46(string path, int codePage)
        {
            if (_gu46 == null)
            {
                throw new InvalidOperationException("Gu46 is null and could not saved");
            }
            _gu46.Save(path, codePage);
            Console.WriteLine("Gu46 saved with codepage " + codePage);
        }

        /// <summary>
        /// Throws when no Gu46 is held. Otherwise it signs and reports the signer read back.
        /// </summary>
        public string SignGu46()
        {
            if (_gu46 == null)
            {
                throw new InvalidOperationException("Gu46 is null and could not signed");
            }
            _connection.SignGu46(_gu46);
            return string.Format("Gu46 signed by: {0}", _gu46.SignerInfo);
        }

        /// <summary>
        /// Reports id, revision and status read from the object after the send.
        /// </summary>
        public string SendGu46()
        {
            _connection.SendGu46(_gu46);
            return string.Format("Gu46 sent: id={0} revision={1} status={2}",
                _gu46.Id, _gu46.Revision, _gu46.Status);
        }

        /// <summary>
        /// Uses the same four-way choice as SignatureInfo, applied to the current Gu46.
        /// </summary>
        public string Gu46SignatureInfo
        {
            get
            {
                if (_gu46 == null)
                {
                    return "null";
                }
                else
                {
                    if (_gu46.HasSignature)
                    {
                        if (_connection != null)
                        {
                            return string.Format("{0}\n{1}\n{2}",
                                _gu46.SignerName,
                                _gu46.SignerInfo,
                                _gu46.SignTime);
                        }
                        else
                        {
                            return "Gu46 has signature. Connect to GohubServer to obtain detailed info";
                        }
                    }
                    else
                    {
                        return "Gu46 has not signature";
                    }
                }
            }
        }

        /// <summary>
        /// Loads from path with the supplied id, disposes the previous object and prints the size.
        /// </summary>
        public void LoadGu46(string id, string path)
        {
            using (_gu46)
            {
                _gu46 = GohubGu46.LoadGu46(id, path);
            }
            Console.WriteLine("Gu46 is loaded. Size = {0} bytes", _gu46.Size);
        }
        /// <summary>
        /// Rejects on the server by id. Nothing is printed and _gu46 is not changed.
        /// </summary>
        public void RejectGu46(string id)
        {
            _connection.RejectGu46(id);
        }

        /// <summary>
        /// The previous Gu45 is disposed. A miss sets the field to null.
        /// </summary>
        public string QueryGu45(string id)
        {
            using (_gu45)
            {
                _gu45 = _connection.QueryGu45(id);
            }
            if (_gu45 != null)
            {
                return string.Format("Gu45 received: {0}", _gu45);
            }
            else
            {
                return string.Format("Gu45 not found by specified identifier: {0}", id);
            }
        }

        /// <summary>
        /// The lookup also takes a registration date. The not-found text names only the station and
        /// the number.
        /// </summary>
        public string QueryGu45ByNumber(string registration_esr, string registration_num, string registration_date )
        {
            using (_gu45)
            {
                _gu45 = _connection.QueryGu45_ByNumber(registration_esr, registration_num, registration_date);
            }
            if (_gu45 != null)
            {
                return string.Format("Gu45 received: {0}\n", _gu45);
            }
            else
            {
                return string.Format("Gu45 not found by specified station number and document number: {0}, {1}",
                    registration_esr, registration_num);
            }
        }

        /// <summary>
        /// Continues from the held Gu45's revision; prints "null" when none is held.
        /// </summary>
        public void QueryNextGu45()
        {
            if (_gu45 != null)
            {
                QueryNextGu45(_gu45.Revision);
            }
            else
            {
                Console.WriteLine("null");
            }
        }

        /// <summary>
        /// Fetches the first Gu45 after revision, disposing the old one. A miss clears the field.
        /// </summary>
        public void QueryNextGu45(int revision)
        {
            using (_gu45)
            {
                _gu45 = _connection.QueryNextGu45(revision);
            }
            if (_gu45 != null)
            {
                Console.WriteLine("Gu45 received: id={0} revision={1}, status={2}",
                    _gu45.Id, _gu45.Revision, _gu45.Status);
            }
            else
            {
                Console.WriteLine("No gu45s with revision above: {0}", revision);
            }
        }

        /// <summary>
        /// Passes int.MaxValue as the count, so the loop runs until the server returns null.
        /// </summary>
        public void QueryGu45s(int revision)
        {
            QueryGu45s(revision, int.MaxValue);
        }

        /// <summary>
        /// Uses the same local-first cursor loop as QueryFdu92s, over Gu45 objects.
        /// </summary>
        public void QueryGu45s(int revision, int count)
        {
            for (int i = 0; i < count; i++)
            {
                GohubGu45 gu45 = _connection.QueryNextGu45(revision);
                if (gu45 == null)
                {
                    return;
                }
                using (_gu45)
                {
                    _gu45 = gu45;
                }
                revision = _gu45.Revision;
                Console.WriteLine("---" + "\n" + _gu45.ToString(_connection != null));
            }
        }

        /// <summary>
        /// Uses code page 65001, the Windows identifier for UTF-8.
        /// </summary>
        public void SaveGu45(string path)
        {
            SaveGu45(path, 65001);
        }

        /// <summary>
        /// Throws InvalidOperationException when no Gu45 is held.
        /// </summary>
        public void SaveGu45(string path, int codePage)
        {
            if (_gu45 == null)
            {
                throw new InvalidOperationException("Gu45 is null and could not saved");
            }
            _gu45.Save(path, codePage);
            Console.WriteLine("Gu45 saved with codepage " + codePage);
        }

        /// <summary>
        /// Uses the same four-way choice as SignatureInfo, applied to the current Gu45.
        /// </summary>
        public string Gu45SignatureInfo
        {
            get
            {
                if (_gu45 == null)
                {
                    return "null";
                }
                else
                {
                    if (_gu45.HasSignature)
                    {
                        if (_connection != null)
                        {
                            return string.Format("{0}\n{1}\n{2}",
                                _gu45.SignerName,
                                _gu45.SignerInfo,
                                _gu45.SignTime);
                        }
                        else
                        {
                            return "Gu45 has signature. Connect to GohubServer to obtain detailed info";
                        }
                    }
                    else
                    {
                        return "Gu45 has not signature";
                    }
                }
            }
        }

        /// <summary>
        /// Loads from a file, disposes the previous object and prints the size.
        /// </summary>
        public void LoadGu27(string path)
        {
            using (_gu27)
            {
                _gu27 = GohubGu27.Load(path);
            }
            Console.WriteLine("Gu27 is loaded. Size = {0} bytes", _gu27.Size);
        }
        /// <summary>
        /// Passes the static client code page to the connection and returns the text it produces.
        /// </summary>
        public string GetMPMonths()
        {
            return string.Format(_connection.GetMPMonths(CodePage));
        }

        /// <summary>
        /// The connection writes the month's orders to path; this method then returns "Done".
        /// </summary>
        public string QueryAndSaveOrdersForMonth(string month, string path)
        {
            _connection.QueryAndSaveOrdersForMonth(month, path);
            return "Done";
        }

        /// <summary>
        /// Same as QueryAndSaveOrdersForMonth, but also passes login and password through to the
        /// connection.
        /// </summary>
        public string QueryAndSaveOrdersForMonthWithRelogin(string month, string login, string password, string path)
        {
            _connection.QueryAndSaveOrdersForMonthWithRelogin(month, login, password, path);
            return "Done";
        }

        /// <summary>
        /// Throws InvalidOperationException when no document is held; otherwise the document writes
        /// to path.
        /// </summary>
        public string GetOTPR(string path)
        {
            if (_document == null)
            {
                throw new InvalidOperationException("Document is null and could not saved");
            }
            _document.GetOTPR(path);
            return "Done";
        }

        /// <summary>
        /// Reads GetOTPRString from the current document with no null check.
        /// </summary>
        public string GetOTPRString
        {
            get
            {
                return _document.GetOTPRString;
            }
        }


        /// <summary>
        /// The id is a ulong here. The previous document is disposed, and a miss sets the field to
        /// null.
        /// </summary>
        public string QueryInformServicesDocument(ulong id)
        {
             using (_inform_services_document)
             {
                 _inform_services_document = _connection.QueryInformServicesDocument(id);
            }
            if (_inform_services_document != null)
            {
                return string.Format("Inform services document received: {0}", _inform_services_document);
            }
            else
            {
                return string.Format("Inform services document not found by specified identifier: {0}", id);
            }
        }

        /// <summary>
        /// Continues from the held document's revision; prints "null" when none is held.
        /// </summary>
        public void QueryNextInformServicesDocument()
        {
            if (_inform_services_document != null)
            {
                QueryNextInformServicesDocument(_inform_services_document.Revision);
            }
            else
            {
                Console.WriteLine("null");
            }
        }

        /// <summary>
        /// Fetches the first inform-services document after revision (UInt64), disposing the old
        /// one. A miss clears the field.
        /// </summary>
        public void QueryNextInformServicesDocument(UInt64 revision)
        {
            using (_inform_services_document)
            {
                _inform_services_document = _connection.QueryNextInformServicesDocument(revision);
            }
            if (_inform_services_document != null)
            {
                Console.WriteLine("Inform services document received: Id={0} Revision={1}", _inform_services_document.Id, _inform_services_document.Revision);
            }
            else
            {
                Console.WriteLine("No inform services documents with revision above: {0}", revision);
            }
        }

        /// <summary>
        /// Passes UInt64.MaxValue as the count, so the loop runs until the server returns null.
        /// </summary>
        public void QueryInformServicesDocuments(UInt64 revision)
        {
            QueryInformServicesDocuments(revision, UInt64.MaxValue);
        }

        /// <summary>
        /// Uses the same local-first cursor loop as QueryDocuments, with ulong counters. Each entry
        /// is printed with plain ToString(), without the connection flag.
        /// </summary>
        public void QueryInformServicesDocuments(UInt64 revision, UInt64 count)
        {
            for (ulong i = 0; i < count; ++i)
            {
                GohubInformServicesDoc inform_services_document = _connection.QueryNextInformServicesDocument(revision);
                if (inform_services_document == null)
                {
                    return;
                }
                using (_inform_services_document)
                {
                    _inform_services_document = inform_services_document;
                }
                revision = _inform_services_document.Revision;
                Console.WriteLine("---" + "\n" + _inform_services_document.ToString());
            }
        }

        /// <summary>
        /// Throws InvalidOperationException when nothing is held; otherwise it saves to path.
        /// </summary>
        public void SaveInformServicesDocument(string path)
        {
            if (_inform_services_document == null)
            {
                throw new InvalidOperationException("Inform services document is null and could not saved");
            }
            _inform_services_document.Save(path);
            Console.WriteLine("Inform services document saved");
        }

        /// <summary>
        /// Throws InvalidOperationException when nothing is held; otherwise it writes the XML form
        /// through SaveXml.
        /// </summary>
        public void SaveInformServicesDocumentXml(string path)
        {
            if (_inform_services_document == null)
            {
                throw new InvalidOperationException("Inform services document is null and could not saved");
            }

            _inform_services_document.SaveXml(path);
            Console.WriteLine("Inform services document saved");
        }

        /// <summary>
        /// Returns "null" text when nothing is held; otherwise the reflection dump from
        /// GetProperties.
        /// </summary>
        public string InformServicesDocumentInfo
        {
            get
            {
                if (_inform_services_document == null)
                {
                    return "null";
                }
                else
                {
                    return GetProperties(_inform_services_document);
                }
            }
        }

        /// <summary>
        /// Lists every public property of the object's runtime type as Name='value', separated by
        /// spaces and ending with a trailing space. For example, an object with Id 7 and Name null
        /// yields "Id='7' Name='' ". The order follows Type.GetProperties, which .NET does not
        /// guarantee.
        /// </summary>
        private static string GetProperties(object item)
        {
            StringBuilder sb = new StringBuilder();
            Type objType = item.GetType();
            PropertyInfo[] properties = objType.GetProperties();
            foreach (PropertyInfo property in properties)
            {
                
                    sb.AppendFormat("{0}='{1}' ", property.Name, property.GetValue(item, null));
                
            }
            return sb.ToString();
        }
    }
}
