/*
 * Register binds each name in the native table to a private static method here by reflection. It
 * builds a delegate whose type it picks from the method's signature code and writes back that
 * delegate's function pointer. Every export then runs through Call, directly or through the Ok,
 * Bool, Str, WStr and New wrappers, which turn exceptions into the static error fields and into
 * zero or null results. The error fields, the single string buffer, the current code page and the
 * mounted-key snapshot are static state shared by every export and handle. A caller therefore
 * reads the error, or copies a returned string, before making the next call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace LordaLia.Gohub.Client.Driver
{
    /// <summary>
    /// The managed half of the native C API lordalia.gohub.client (native/lordalia.gohub.client.c).
    /// The native library loads this assembly on its first call and hands Register its table of
    /// (name, function pointer) pairs; each gohub_* export below is a thin call onto the
    /// LordaLia.Gohub.Client facade. Handles are GCHandles, freed by the gohub_close_* calls; a
    /// failure sets the last error and returns 0/null, a success clears the error code; strings
    /// come back NUL-terminated in gohub_codepage()'s encoding and stay valid until the next call
    /// that returns a string; bool results are 0/1.
    /// </summary>
    public static class Exports
    {
        // Native signatures, named by return type then parameter types: P IntPtr, S string (UTF-8
        // under Mono), I int (also bool and status codes), U uint, L ulong.
        delegate int I_();
        /// <summary>
        /// Register finds these delegates by the name Code builds, so a new export needs a delegate
        /// here with a matching name. Otherwise GetNestedType returns null and CreateDelegate
        /// throws. Exports return int rather than bool: Code maps bool to I, and CreateDelegate
        /// would reject a bool method bound to an int-returning I_ delegate.
        /// </summary>
        delegate int I_I(int a);
        delegate int I_P(IntPtr a);
        delegate int I_PI(IntPtr a, int b);
        delegate int I_PII(IntPtr a, int b, int c);
        delegate int I_PP(IntPtr a, IntPtr b);
        delegate int I_PPS(IntPtr a, IntPtr b, string c);
        delegate int I_PS(IntPtr a, string b);
        delegate int I_PSI(IntPtr a, string b, int c);
        delegate int I_PSII(IntPtr a, string b, int c, int d);
        delegate int I_PSS(IntPtr a, string b, string c);
        delegate int I_PSSSS(IntPtr a, string b, string c, string d, string e);
        delegate int I_S(string a);
        delegate int I_SS(string a, string b);
        delegate ulong L_P(IntPtr a);
        delegate IntPtr P_();
        delegate IntPtr P_I(int a);
        delegate IntPtr P_P(IntPtr a);
        delegate IntPtr P_PI(IntPtr a, int b);
        delegate IntPtr P_PL(IntPtr a, ulong b);
        delegate IntPtr P_PPS(IntPtr a, IntPtr b, string c);
        delegate IntPtr P_PS(IntPtr a, string b);
        delegate IntPtr P_PSS(IntPtr a, string b, string c);
        delegate IntPtr P_PSSS(IntPtr a, string b, string c, string d);
        delegate IntPtr P_S(string a);
        delegate IntPtr P_SI(string a, int b);
        delegate IntPtr P_SS(string a, string b);
        /// <summary>
        /// Seven strings returning a pointer: this is the shape of gohub_load_attachment and
        /// gohub_load_smgs_attachment; the eight-string form below matches their with_user_data
        /// variants.
        /// </summary>
        delegate IntPtr P_SSSSSSS(string a, string b, string c, string d, string e, string f, string g);
        delegate IntPtr P_SSSSSSSS(string a, string b, string c, string d, string e, string f, string g, string h);
        /// <summary>
        /// A uint first argument marks the EData loaders, whose smgs type code is the only uint
        /// parameter among the exports.
        /// </summary>
        delegate IntPtr P_US(uint a, string b);
        delegate IntPtr P_USSSSSSS(uint a, string b, string c, string d, string e, string f, string g, string h);
        delegate uint U_P(IntPtr a);

        /// <summary>Keeps the delegates behind the native function pointers alive.</summary>
        static readonly List<Delegate> Alive = new List<Delegate>();

        /// <summary>
        /// Fills the native table: pairs of (const char *name, void *fn), ended by a null name.
        /// </summary>
        public static void Register(IntPtr table)
        {
            // Each entry is two pointers wide: the name sits at 2*i pointers and the function slot
            // at 2*i+1. On a 64-bit process, entry 3's name is read at offset 48 and its pointer
            // is written at 56. The loop stops at the first null name.
            for (int i = 0; Marshal.ReadIntPtr(table, 2 * i * IntPtr.Size) != IntPtr.Zero; i++)
            {
                // The name is read as ANSI and matched against the private static methods only. A
                // name with no method leaves method null, and the next line then throws out of
                // Register, since Register is not wrapped in Call. Export names must stay unique,
                // because GetMethod throws AmbiguousMatchException when a name is overloaded.
                MethodInfo method = typeof(Exports).GetMethod(Marshal.PtrToStringAnsi(Marshal.ReadIntPtr(table, 2 * i * IntPtr.Size)), BindingFlags.NonPublic | BindingFlags.Static);
                // This builds the return code, an underscore, then one code per parameter. For
                // example, gohub_send_received_document(IntPtr, IntPtr, string) returning int
                // gives "I_PPS", and gohub_codepage() gives "I_" because an empty parameter list
                // concatenates to nothing.
                string signature = Code(method.ReturnType) + "_" + string.Concat(method.GetParameters().Select(p => Code(p.ParameterType)));
                Delegate export = Delegate.CreateDelegate(typeof(Exports).GetNestedType(signature, BindingFlags.NonPublic), method);
                // The delegate must stay reachable for as long as native code holds its pointer.
                // Without this list the collector could reclaim it and leave the native slot
                // pointing at freed code.
                Alive.Add(export);
                Marshal.WriteIntPtr(table, (2 * i + 1) * IntPtr.Size, Marshal.GetFunctionPointerForDelegate(export));
            }
        }

        static string Code(Type t)
        {
            return t == typeof(IntPtr) ? "P" : t == typeof(string) ? "S" : t == typeof(uint) ? "U" : t == typeof(ulong) ? "L" : "I";
        }

        #region Helpers: error handling, handles, strings

        /// <summary>
        /// This code page is used by every Str result and by Size. It starts as the platform
        /// default and is changed only by gohub_set_codepage.
        /// </summary>
        static int _codePage = Encoding.Default.CodePage;
        /// <summary>
        /// Zero means the last Call-wrapped export succeeded. Call sets it on both outcomes, but
        /// the exports that read state without Call leave it as it is.
        /// </summary>
        static int _errorCode;
        /// <summary>
        /// The title and text stay from the last failure even after a success. The
        /// gohub_last_error_title and gohub_last_error_text exports hide them by returning null
        /// while the code is 0.
        /// </summary>
        static string _errorTitle;
        static string _errorText;
        /// <summary>
        /// This is the one unmanaged buffer behind every returned string. Text frees it before each
        /// new string, so an older pointer turns invalid as soon as another string is returned.
        /// </summary>
        static IntPtr _string;
        /// <summary>
        /// This is the snapshot taken by gohub_query_mounted_file_keys, which the index-based
        /// mounted key exports read from. It stays empty until the first query, and later mounts
        /// are not seen until the next query.
        /// </summary>
        static string[] _mountedKeys = new string[0];

        /// <summary>
        /// Runs the export body and turns its outcome into the shared error state. On success the
        /// code becomes 0; on any exception it records code, title and text and returns default(T):
        /// 0 for int, uint and ulong, IntPtr.Zero for pointers.
        /// </summary>
        static T Call<T>(Func<T> f)
        {
            try
            {
                T result = f();
                _errorCode = 0;
                return result;
            }
            catch (Exception ex)
            {
                GohubException gohub = ex as GohubException;
                // When ex has an inner exception, only that inner one is tested for being a
                // ClientException, not ex itself.
                Core.ClientException client = (ex.InnerException ?? ex) as Core.ClientException;
                // The code is taken in this order: a GohubException's ErrCode, then a
                // ClientException's Code, else gohub_programm_error for any other exception type.
                _errorCode = gohub != null ? (int)gohub.ErrCode : client != null ? (int)client.Code : (int)Core.ClientError.Code.gohub_programm_error;
                _errorTitle = Core.ClientError.GetTitle((Core.ClientError.Code)_errorCode);
                _errorText = ex.Message;
                // The message of each nested cause is appended on its own line. An exception with
                // two nested causes yields "outer\ninner\ninnermost".
                for (Exception cause = ex.InnerException; cause != null; cause = cause.InnerException)
                    _errorText += "\n" + cause.Message;
                return default(T);
            }
        }

        /// <summary>
        /// Returns 1 on success and 0 on failure, so a void facade call still gives the caller a
        /// result to test.
        /// </summary>
        static int Ok(Action a) { return Call(() => { a(); return 1; }); }
        /// <summary>
        /// False and failure both come back as 0. Only gohub_last_error_code tells them apart.
        /// </summary>
        static int Bool(Func<bool> f) { return Call(() => f() ? 1 : 0); }
        /// <summary>
        /// The string is encoded in the current code page into the shared buffer. A null string
        /// returns IntPtr.Zero with error code 0, which differs from a failure only by that code.
        /// </summary>
        static IntPtr Str(Func<string> f) { return Call(() => Text(f(), _codePage)); }
        /// <summary>
        /// The string is encoded with code page 1200 whatever _codePage holds. It serves the _w
        /// exports, which pair with Wide on the input side.
        /// </summary>
        static IntPtr WStr(Func<string> f) { return Call(() => Text(f(), 1200)); }
        /// <summary>
        /// A null object gives IntPtr.Zero while the error code is 0. That is how a query_next_*
        /// with nothing left, or a not-found query, differs from a failed one. Any other object is
        /// pinned in a normal GCHandle that the caller must close.
        /// </summary>
        static IntPtr New(Func<object> f) { return Call(() => { object o = f(); return o == null ? IntPtr.Zero : GCHandle.ToIntPtr(GCHandle.Alloc(o)); }); }
        /// <summary>
        /// Frees the handle whatever object it holds, so any close export can free any handle. A
        /// zero handle makes GCHandle.FromIntPtr throw InvalidOperationException, which Ok reports
        /// as a failure.
        /// </summary>
        static int Close(IntPtr h) { return Ok(() => GCHandle.FromIntPtr(h).Free()); }

        /// <summary>Encodes s NUL-terminated into the one buffer that string results share.</summary>
        static IntPtr Text(string s, int codePage)
        {
            // The previous string is released first, even when this call returns null; FreeHGlobal
            // on IntPtr.Zero does nothing, so the first call is harmless.
            Marshal.FreeHGlobal(_string);
            _string = IntPtr.Zero;
            if (s == null)
                return IntPtr.Zero;
            // The NUL is appended before encoding so the terminator has the encoding's own width.
            // In a single-byte code page, "AB" becomes 3 bytes.
            byte[] bytes = Enc(codePage).GetBytes(s + "\0");
            _string = Marshal.AllocHGlobal(bytes.Length);
            Marshal.Copy(bytes, 0, _string, bytes.Length);
            return _string;
        }

        /// <summary>
        /// Every code-page-to-encoding conversion in this class goes through
        /// Core.Document.MakeEncoding, so all exports map a given code page the same way.
        /// </summary>
        static Encoding Enc(int codePage) { return Core.Document.MakeEncoding(codePage); }
        /// <summary>
        /// Gives the byte count in the current code page without the terminator. This is the length
        /// of the string the matching _text export returns, less its NUL.
        /// </summary>
        static int Size(string text) { return Enc(_codePage).GetByteCount(text); }
        /// <summary>
        /// A null date stays null, so the export returns a null pointer with error code 0.
        /// </summary>
        static string Date(DateTime? date) { return date.HasValue ? date.Value.ToString(AttachmentInfo.DateTimeFormat24) : null; }
        /// <summary>
        /// A text that ToDate turns into null makes .Value throw InvalidOperationException. The
        /// load that called Day then fails through Call.
        /// </summary>
        static DateTime Day(string text) { return AttachmentInfo.ToDate(text).Value; }
        /// <summary>
        /// Reads a native NUL-terminated UTF-16 string. It is used by the _w setters, which take a
        /// raw pointer rather than a marshalled string; IntPtr.Zero reads as null.
        /// </summary>
        static string Wide(IntPtr p) { return Marshal.PtrToStringUni(p); }

        /// <summary>
        /// A handle that holds another type makes the cast throw InvalidCastException, for example
        /// a document handle passed where a connection is expected. Call then reports it.
        /// </summary>
        static T H<T>(IntPtr h) { return (T)GCHandle.FromIntPtr(h).Target; }
        static GohubConnection Con(IntPtr h) { return H<GohubConnection>(h); }
        static GohubDocument Doc(IntPtr h) { return H<GohubDocument>(h); }
        static GohubAttachment Att(IntPtr h) { return H<GohubAttachment>(h); }
        static GohubEData EDat(IntPtr h) { return H<GohubEData>(h); }
        static GohubPiPackage Pkg(IntPtr h) { return H<GohubPiPackage>(h); }
        static GohubPiPackageToEData P2E(IntPtr h) { return H<GohubPiPackageToEData>(h); }
        static GohubFdu92 Fdu(IntPtr h) { return H<GohubFdu92>(h); }
        static GohubGu46 Gu46(IntPtr h) { return H<GohubGu46>(h); }
        static GohubGu45 Gu45(IntPtr h) { return H<GohubGu45>(h); }
        static GohubGu27 Gu27(IntPtr h) { return H<GohubGu27>(h); }
        static GohubInformServicesDoc Isd(IntPtr h) { return H<GohubInformServicesDoc>(h); }
        static GohubWagonTechInfo Wag(IntPtr h) { return H<GohubWagonTechInfo>(h); }
        static GohubWagSpecCond Spc(IntPtr h) { return H<GohubWagSpecCond>(h); }
        /// <summary>
        /// The list accessors index the list that New wrapped. An index past the end throws
        /// ArgumentOutOfRangeException, which Call reports as an error.
        /// </summary>
        static DispatchInfo Dsp(IntPtr h, int i) { return H<List<DispatchInfo>>(h)[i]; }
        static PSDTInfo Pstd(IntPtr h, int i) { return H<List<PSDTInfo>>(h)[i]; }
        static GohubETechPdSaldo Sld(IntPtr h, int i) { return H<List<GohubETechPdSaldo>>(h)[i]; }
        static GohubEOrderLoadNumber Eol(IntPtr h, int i) { return H<List<GohubEOrderLoadNumber>>(h)[i]; }
        /// <summary>
        /// Filters have no handle of their own. They are read and written on the DocumentFilter of
        /// the connection passed in.
        /// </summary>
        static GohubDocumentFilter Flt(IntPtr h) { return Con(h).DocumentFilter; }
        /// <summary>
        /// The index goes straight into SignatureInfos. When that list is null, this throws
        /// NullReferenceException and the calling export fails.
        /// </summary>
        static GohubSigner Sig(IntPtr h, int i) { return Doc(h).SignatureInfos[i]; }

        /// <summary>
        /// Without an open key this throws, so the owner exports fail with "No private key is open"
        /// instead of returning null.
        /// </summary>
        static GohubSigner Key(IntPtr connection)
        {
            GohubSigner signer = Con(connection).SignerInfo;
            if (signer == null)
                throw new InvalidOperationException("No private key is open");
            return signer;
        }

        static string KeysList(IntPtr connection)
        {
            // Each media becomes one line, "index name", followed by one indented line per device.
            // Media 0 with device 1 gives "0 name\n    1 name". These are the numbers
            // gohub_open_private_key_by_index takes.
            return string.Join("\n", Con(connection).GetKeysList.Select(m => m.index + " " + m.name + string.Concat(m.devices.Select(d => "\n    " + d.index + " " + d.name))));
        }

        static GohubGu27 Gu27FromText(string content)
        {
            // GohubGu27.Load reads from a path, so the text is written to a temporary UTF-8 file
            // first.
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllText(path, content, Encoding.UTF8);
                return GohubGu27.Load(path);
            }
            finally
            {
                // The temporary file is deleted in finally, so it is removed whether or not Load
                // throws.
                File.Delete(path);
            }
        }

        #endregion

        #region Code page, last error

        /// <summary>
        /// Reads without Call, so asking for the code page leaves the last error in place.
        /// </summary>
        static int gohub_codepage() { return _codePage; }
        /// <summary>
        /// The stored value is the code page of the encoding Enc returns, not the raw argument. An
        /// unknown code page throws before the assignment, so _codePage keeps its old value and the
        /// export returns 0.
        /// </summary>
        static int gohub_set_codepage(int codepage) { return Ok(() => _codePage = Enc(codepage).CodePage); }
        /// <summary>
        /// Returns the code page for an encoding name, or 0 with the error set when the name is
        /// unknown.
        /// </summary>
        static int gohub_encoding_codepage(string encodingName) { return Call(() => Encoding.GetEncoding(encodingName).CodePage); }
        static int gohub_last_error_code() { return _errorCode; }
        /// <summary>
        /// These readers call Text directly instead of going through Call, so reading the error
        /// leaves the error code unchanged. They still overwrite the shared string buffer.
        /// </summary>
        static IntPtr gohub_last_error_title() { return Text(_errorCode == 0 ? null : _errorTitle, _codePage); }
        static IntPtr gohub_last_error_text() { return Text(_errorCode == 0 ? null : _errorText, _codePage); }

        #endregion

        #region Connection, filters, keys

        /// <summary>
        /// The connection object is held by a GCHandle, and every Con lookup casts it back from
        /// there.
        /// </summary>
        static IntPtr gohub_connect(string host, int port) { return New(() => new GohubConnection(host, port)); }
        /// <summary>
        /// Dispose runs before the handle is freed. If Dispose throws, Free is not reached, and the
        /// handle still resolves in later calls.
        /// </summary>
        static int gohub_disconnect(IntPtr connection) { return Ok(() => { Con(connection).Dispose(); GCHandle.FromIntPtr(connection).Free(); }); }

        static int gohub_clear_all_filters(IntPtr c) { return Ok(() => Flt(c).Clear()); }
        /// <summary>
        /// The int is cast to DocumentStatus without a range check, so any number is stored and
        /// read back unchanged by the getter below.
        /// </summary>
        static int gohub_set_filter_by_document_status(IntPtr c, int status) { return Ok(() => Flt(c).DocumentStatus = (DocumentStatus)status); }
        static int gohub_set_filter_by_document_number(IntPtr c, string v) { return Ok(() => Flt(c).DocumentNumber = v); }
        static int gohub_set_filter_by_wagon_number(IntPtr c, string v) { return Ok(() => Flt(c).WagonNumber = v); }
        static int gohub_set_filter_by_departure_client(IntPtr c, string v) { return Ok(() => Flt(c).DepartureClientCode = v); }
        static int gohub_set_filter_by_departure_payer(IntPtr c, string v) { return Ok(() => Flt(c).DeparturePayerCode = v); }
        static int gohub_set_filter_by_departure_station(IntPtr c, string v) { return Ok(() => Flt(c).DepartureStationCode = v); }
        static int gohub_set_filter_by_arrival_client(IntPtr c, string v) { return Ok(() => Flt(c).ArrivalClientCode = v); }
        static int gohub_set_filter_by_arrival_payer(IntPtr c, string v) { return Ok(() => Flt(c).ArrivalPayerCode = v); }
        static int gohub_set_filter_by_arrival_station(IntPtr c, string v) { return Ok(() => Flt(c).ArrivalStationCode = v); }
        static int gohub_get_filter_by_document_status(IntPtr c) { return Call(() => (int)Flt(c).DocumentStatus); }
        static IntPtr gohub_get_filter_by_document_number(IntPtr c) { return Str(() => Flt(c).DocumentNumber); }
        static IntPtr gohub_get_filter_by_wagon_number(IntPtr c) { return Str(() => Flt(c).WagonNumber); }
        static IntPtr gohub_get_filter_by_departure_client(IntPtr c) { return Str(() => Flt(c).DepartureClientCode); }
        static IntPtr gohub_get_filter_by_departure_payer(IntPtr c) { return Str(() => Flt(c).DeparturePayerCode); }
        static IntPtr gohub_get_filter_by_departure_station(IntPtr c) { return Str(() => Flt(c).DepartureStationCode); }
        static IntPtr gohub_get_filter_by_arrival_client(IntPtr c) { return Str(() => Flt(c).ArrivalClientCode); }
        static IntPtr gohub_get_filter_by_arrival_payer(IntPtr c) { return Str(() => Flt(c).ArrivalPayerCode); }
        static IntPtr gohub_get_filter_by_arrival_station(IntPtr c) { return Str(() => Flt(c).ArrivalStationCode); }

        static int gohub_open_private_key(IntPtr c, string password) { return Ok(() => Con(c).OpenPrivateKey(password)); }
        static int gohub_open_private_key_from_path(IntPtr c, string password, string path) { return Ok(() => Con(c).OpenPrivateKey(password, path)); }
        /// <summary>
        /// mediaIndex and deviceIndex are the numbers that gohub_keys_list prints for each media
        /// and its devices.
        /// </summary>
        static int gohub_open_private_key_by_index(IntPtr c, string password, int mediaIndex, int deviceIndex) { return Ok(() => Con(c).OpenPrivateKey(password, mediaIndex, deviceIndex)); }
        static int gohub_close_private_key(IntPtr c) { return Ok(() => Con(c).ClosePrivateKey()); }
        static int gohub_delete_old_certs_csk_uz(IntPtr c, string password) { return Ok(() => Con(c).DeleteOldCertsCskUz(password)); }
        /// <summary>
        /// The owner exports go through Key, so they fail rather than return null when no key is
        /// open.
        /// </summary>
        static IntPtr gohub_private_key_owner_name(IntPtr c) { return Str(() => Key(c).FullName); }
        static IntPtr gohub_private_key_owner_info(IntPtr c) { return Str(() => Key(c).ToString()); }
        static IntPtr gohub_keys_list(IntPtr c) { return Str(() => KeysList(c)); }

        static int gohub_mount_file_key(string keyId, string path) { return Ok(() => GohubClient.MountFileKey(keyId, path)); }
        static int gohub_unmount_file_key(string keyId) { return Ok(() => GohubClient.UnmountFileKey(keyId)); }
        /// <summary>
        /// Stores the fresh list and returns its length. The id and dir exports below index this
        /// snapshot, so they need this call first; before it, any index throws
        /// IndexOutOfRangeException on the empty array.
        /// </summary>
        static int gohub_query_mounted_file_keys() { return Call(() => (_mountedKeys = GohubClient.GetMountedKeys()).Length); }
        static IntPtr gohub_mounted_file_key_id(int index) { return Str(() => _mountedKeys[index]); }
        /// <summary>
        /// The directory is looked up by the snapshot's key id, so a key unmounted since the query
        /// fails here instead of shifting the indexes.
        /// </summary>
        static IntPtr gohub_mounted_file_key_dir(int index) { return Str(() => GohubClient.GetMountedKeyDir(_mountedKeys[index])); }

        #endregion

        #region Consignment documents

        static IntPtr gohub_load_document(string path) { return New(() => GohubDocument.Load(path)); }
        static IntPtr gohub_create_document(string content, int size) { return New(() => GohubDocument.FromXmlText(content)); }
        static IntPtr gohub_query_document(IntPtr c, string id) { return New(() => Con(c).QueryDocument(id)); }
        /// <summary>
        /// Only the first document the facade returns is wrapped. When there is none, the handle is
        /// zero with error code 0.
        /// </summary>
        static IntPtr gohub_query_next_document(IntPtr c, int lastRevision) { return New(() => Con(c).QueryDocuments(lastRevision).FirstOrDefault()); }
        static IntPtr gohub_query_next_document2(IntPtr c, int lastRevision) { return New(() => Con(c).QueryDocuments2(lastRevision).FirstOrDefault()); }
        static int gohub_close_document(IntPtr d) { return Close(d); }
        static IntPtr gohub_document_id(IntPtr d) { return Str(() => Doc(d).Id); }
        static int gohub_document_revision(IntPtr d) { return Call(() => Doc(d).Revision); }
        static int gohub_document_status(IntPtr d) { return Call(() => (int)Doc(d).Status); }
        static IntPtr gohub_document_text(IntPtr d) { return Str(() => Doc(d).GetXmlText()); }
        static IntPtr gohub_document_data_text(IntPtr d, int epdVersion) { return Str(() => Doc(d).GetDataXmlText(epdVersion)); }
        /// <summary>
        /// The size is the byte count of the document's XML text in the current code page.
        /// </summary>
        static int gohub_document_size(IntPtr d) { return Call(() => Size(Doc(d).GetXmlText())); }
        static IntPtr gohub_document_warning(IntPtr d) { return Str(() => Doc(d).Warning); }
        static IntPtr gohub_document_warning_w(IntPtr d) { return WStr(() => Doc(d).Warning); }
        static IntPtr gohub_document_measure_equip_num(IntPtr d) { return Str(() => Doc(d).MeasureEquipNum); }
        static IntPtr gohub_document_business_unit_num(IntPtr d) { return Str(() => Doc(d).BusinessUnitNum); }
        /// <summary>
        /// The _w setters take a raw UTF-16 pointer that Wide reads, rather than a string
        /// marshalled by the platform.
        /// </summary>
        static int gohub_document_set_measure_equip_num_w(IntPtr d, IntPtr val) { return Ok(() => Doc(d).MeasureEquipNum = Wide(val)); }
        static int gohub_document_set_business_unit_num_w(IntPtr d, IntPtr val) { return Ok(() => Doc(d).BusinessUnitNum = Wide(val)); }
        static int gohub_document_get_verified_empty_weight_for_wagon(IntPtr d, int wagonIndex) { return Call(() => Doc(d).GetVerifiedEmptyWeightForWagon(wagonIndex)); }
        static int gohub_document_set_verified_empty_weight_for_wagon(IntPtr d, int wagonIndex, int val) { return Ok(() => Doc(d).SetVerifiedEmptyWeightForWagon(wagonIndex, val)); }
        /// <summary>
        /// A null ForeignNotAccept reads as 0, the same as false.
        /// </summary>
        static int gohub_document_get_foreign_not_accept(IntPtr d) { return Bool(() => Doc(d).ForeignNotAccept ?? false); }
        /// <summary>
        /// A null WarrantType reads as 0, so the caller cannot tell unset from a real value of 0.
        /// </summary>
        static int gohub_document_warrant_type(IntPtr d) { return Call(() => Doc(d).WarrantType ?? 0); }
        static int gohub_document_set_warrant_type(IntPtr d, int val) { return Ok(() => Doc(d).WarrantType = val); }
        static int gohub_document_get_otpr(IntPtr d, string path) { return Ok(() => Doc(d).GetOTPR(path)); }
        static IntPtr gohub_document_get_otpr_string(IntPtr d) { return Str(() => Doc(d).GetOTPRString()); }
        static IntPtr gohub_document_get_otpr_string_w(IntPtr d) { return WStr(() => Doc(d).GetOTPRString()); }
        static int gohub_save_document(IntPtr d, string path, int codePage) { return Ok(() => Doc(d).Save(path, Enc(codePage))); }
        static int gohub_save_document_data(IntPtr d, string path, int codePage, int epdVersion) { return Ok(() => Doc(d).SaveData(path, Enc(codePage), epdVersion)); }
        static int gohub_send_document(IntPtr c, IntPtr d) { return Ok(() => Con(c).SendDocument(Doc(d))); }
        static int gohub_send_received_document(IntPtr c, IntPtr d, string docId) { return Ok(() => Con(c).SendReceivedDocument(Doc(d), docId)); }
        static int gohub_sign_document(IntPtr c, IntPtr d) { return Ok(() => Con(c).SignDocument(Doc(d))); }
        static int gohub_reclaim_document(IntPtr c, string docId) { return Ok(() => Con(c).ReclaimDocument(docId)); }
        static int gohub_delete_document(IntPtr c, string docId) { return Ok(() => Con(c).DeleteDocument(docId)); }
        static int gohub_query_and_save_document_printable_form(IntPtr c, string id, string path) { return Ok(() => Con(c).QueryAndSaveDocumentPrintableForm(id, path)); }
        static int gohub_query_and_save_document_archive(IntPtr c, string id, string path) { return Ok(() => Con(c).QueryAndSaveDocumentArchive(id, path)); }
        static int gohub_attachment_count(IntPtr d) { return Call(() => Doc(d).Attachments.Length); }
        /// <summary>
        /// An index past the end of Attachments throws IndexOutOfRangeException, which Call reports
        /// as a failure.
        /// </summary>
        static IntPtr gohub_attachment_id_by_index(IntPtr d, int index) { return Str(() => Doc(d).Attachments[index]); }

        static int gohub_document_has_signature(IntPtr d) { return Bool(() => Doc(d).HasSignature); }
        /// <summary>
        /// This check only reports whether the document has SignerInfo. has_signature above reads
        /// the separate HasSignature flag.
        /// </summary>
        static int gohub_document_check_signature(IntPtr d) { return Bool(() => Doc(d).SignerInfo != null); }
        /// <summary>
        /// With no signer, the null-conditional yields null, and the export returns a null pointer
        /// with error code 0.
        /// </summary>
        static IntPtr gohub_document_signer_name(IntPtr d) { return Str(() => Doc(d).SignerInfo?.FullName); }
        static IntPtr gohub_document_signer_info(IntPtr d) { return Str(() => Doc(d).SignerInfo?.ToString()); }
        static IntPtr gohub_document_sign_time(IntPtr d) { return Str(() => Date(Doc(d).TimeStamp)); }
        /// <summary>
        /// A null SignatureInfos counts as 0 signatures instead of failing.
        /// </summary>
        static int gohub_document_signature_count(IntPtr d) { return Call(() => Doc(d).SignatureInfos?.Count ?? 0); }
        static IntPtr gohub_document_signer_name_by_index(IntPtr d, int i) { return Str(() => Sig(d, i).FullName); }
        static IntPtr gohub_document_signer_info_by_index(IntPtr d, int i) { return Str(() => Sig(d, i).ToString()); }
        // The facade's signer has no time of its own: the document's signing time stands for each.
        static IntPtr gohub_document_sign_time_by_index(IntPtr d, int i) { return Str(() => Sig(d, i) == null ? null : Date(Doc(d).TimeStamp)); }
        /// <summary>
        /// The signer's status is returned as its int value, and an index out of range fails
        /// through Call.
        /// </summary>
        static int gohub_document_sign_status_by_index(IntPtr d, int i) { return Call(() => (int)Sig(d, i).Status); }
        static IntPtr gohub_document_sign_error_by_index(IntPtr d, int i) { return Str(() => Sig(d, i).Error); }

        #endregion

        #region Dispatch info and PSTD lists (closed by gohub_close_document)

        /// <summary>
        /// The handle holds a List&lt;DispatchInfo&gt; read through the count and index exports.
        /// Because Close frees any GCHandle whatever it holds, gohub_close_document frees this list
        /// too.
        /// </summary>
        static IntPtr gohub_query_dispatch_info(IntPtr c, string startEsr, string endEsr) { return New(() => Con(c).QueryDispatchInfo(startEsr, endEsr)); }
        static int gohub_document_info_count(IntPtr l) { return Call(() => H<List<DispatchInfo>>(l).Count); }
        static IntPtr gohub_document_info_description(IntPtr l, int i) { return Str(() => Dsp(l, i).Description); }
        static IntPtr gohub_document_info_is_empty(IntPtr l, int i) { return Str(() => Dsp(l, i).IsEmpty); }
        static IntPtr gohub_document_info_wag_owner(IntPtr l, int i) { return Str(() => Dsp(l, i).WagOwner); }
        static IntPtr gohub_document_info_date(IntPtr l, int i) { return Str(() => Dsp(l, i).Date); }
        static IntPtr gohub_document_info_number(IntPtr l, int i) { return Str(() => Dsp(l, i).Number); }
        static IntPtr gohub_document_info_type(IntPtr l, int i) { return Str(() => Dsp(l, i).Type); }
        /// <summary>
        /// As with dispatch info, this handle wraps a list (of PSDTInfo) and is freed with any
        /// close export.
        /// </summary>
        static IntPtr gohub_query_pstd_info(IntPtr c, string workKind, string startEsr, string endEsr) { return New(() => Con(c).QueryPSTDInfo(workKind, startEsr, endEsr)); }
        static int gohub_pstd_info_count(IntPtr l) { return Call(() => H<List<PSDTInfo>>(l).Count); }
        static IntPtr gohub_pstd_info_arrivaldate(IntPtr l, int i) { return Str(() => Pstd(l, i).ArrivalDate); }
        static IntPtr gohub_pstd_info_departuredate(IntPtr l, int i) { return Str(() => Pstd(l, i).DepartureDate); }
        static IntPtr gohub_pstd_info_reqdate(IntPtr l, int i) { return Str(() => Pstd(l, i).ReqDate); }
        static IntPtr gohub_pstd_info_number(IntPtr l, int i) { return Str(() => Pstd(l, i).Number); }

        #endregion

        #region Attachments

        /// <summary>
        /// All three dates go through Day, so each must be a text ToDate can parse, or the load
        /// fails.
        /// </summary>
        static IntPtr gohub_load_attachment(string typeCode, string name, string regNumber, string regDate, string validFrom, string validTo, string path) { return New(() => GohubAttachment.Load(typeCode, name, regNumber, Day(regDate), Day(validFrom), Day(validTo), path)); }
        /// <summary>
        /// The smgs variants pass null as the first argument and the smgs type code second,
        /// selecting the other Load overload.
        /// </summary>
        static IntPtr gohub_load_smgs_attachment(string smgsTypeCode, string name, string regNumber, string regDate, string validFrom, string validTo, string path) { return New(() => GohubAttachment.Load(null, smgsTypeCode, name, regNumber, Day(regDate), Day(validFrom), Day(validTo), path)); }
        static IntPtr gohub_load_attachment_with_user_data(string typeCode, string name, string regNumber, string regDate, string validFrom, string validTo, string path, string pathUserData) { return New(() => GohubAttachment.Load(typeCode, name, regNumber, Day(regDate), Day(validFrom), Day(validTo), path, pathUserData)); }
        static IntPtr gohub_load_smgs_attachment_with_user_data(string smgsTypeCode, string name, string regNumber, string regDate, string validFrom, string validTo, string path, string pathUserData) { return New(() => GohubAttachment.Load(null, smgsTypeCode, name, regNumber, Day(regDate), Day(validFrom), Day(validTo), path, pathUserData)); }
        static int gohub_send_attachment(IntPtr c, IntPtr a) { return Ok(() => Con(c).SendAttachment(Att(a))); }
        static IntPtr gohub_query_attachment(IntPtr c, string id) { return New(() => Con(c).QueryAttachment(id)); }
        static IntPtr gohub_query_attachment_with_user_data(IntPtr c, string id) { return New(() => Con(c).QueryAttachmentWithUserData(id)); }
        static int gohub_save_attachment(IntPtr a, string path) { return Ok(() => Att(a).Save(path)); }
        static int gohub_save_attachment_with_user_data(IntPtr a, string path) { return Ok(() => Att(a).SaveUserData(path)); }
        static int gohub_delete_attachment(IntPtr c, string id) { return Ok(() => Con(c).DeleteAttachment(id)); }
        static int gohub_close_attachment(IntPtr a) { return Close(a); }
        static IntPtr gohub_attachment_id(IntPtr a) { return Str(() => Att(a).Id); }
        static IntPtr gohub_attachment_description(IntPtr a) { return Str(() => Att(a).Description); }
        /// <summary>
        /// Returns TypeCode when set and otherwise SmgsTypeCode, so one export serves both kinds of
        /// attachment.
        /// </summary>
        static IntPtr gohub_attachment_type_code(IntPtr a) { return Str(() => Att(a).TypeCode ?? Att(a).SmgsTypeCode); }
        static IntPtr gohub_attachment_name(IntPtr a) { return Str(() => Att(a).Name); }
        static IntPtr gohub_attachment_reg_number(IntPtr a) { return Str(() => Att(a).RegistrationNumber); }
        /// <summary>
        /// The dates are formatted by AttachmentInfo.ToString, which is the counterpart of the
        /// ToDate parsing that the loaders use.
        /// </summary>
        static IntPtr gohub_attachment_reg_date(IntPtr a) { return Str(() => AttachmentInfo.ToString(Att(a).RegistrationDate)); }
        static IntPtr gohub_attachment_valid_from(IntPtr a) { return Str(() => AttachmentInfo.ToString(Att(a).ValidFrom)); }
        static IntPtr gohub_attachment_valid_to(IntPtr a) { return Str(() => AttachmentInfo.ToString(Att(a).ValidTo)); }

        #endregion

        #region EData, PI packages

        static IntPtr gohub_load_edata(uint smgsTypeCode, string xmlPath, string name, string regNumber, string regDate, string validFrom, string validTo, string pdfPath) { return New(() => GohubEData.Load(smgsTypeCode, xmlPath, name, regNumber, Day(regDate), Day(validFrom), Day(validTo), pdfPath)); }
        static IntPtr gohub_load_edata_simple(uint smgsTypeCode, string xmlPath) { return New(() => GohubEData.Load(smgsTypeCode, xmlPath)); }
        /// <summary>
        /// The revision here is a ulong, unlike the int revisions of the document exports. As
        /// there, only the first result is wrapped.
        /// </summary>
        static IntPtr gohub_query_next_edata(IntPtr c, ulong lastRevision) { return New(() => Con(c).QueryEDatas(lastRevision).FirstOrDefault()); }
        static int gohub_send_edata(IntPtr c, IntPtr e) { return Ok(() => Con(c).SendEData(EDat(e))); }
        static int gohub_update_edata(IntPtr c, IntPtr e) { return Ok(() => Con(c).UpdateEData(EDat(e))); }
        static IntPtr gohub_query_edata(IntPtr c, string id) { return New(() => Con(c).QueryEData(id)); }
        static IntPtr gohub_query_edata_for_attachment(IntPtr c, string attachmentId) { return New(() => Con(c).QueryEDataForAttachment(attachmentId)); }
        static int gohub_save_edata(IntPtr e, string path) { return Ok(() => EDat(e).Save(path)); }
        static int gohub_edata_load_data(IntPtr e, string path) { return Ok(() => EDat(e).LoadData(path)); }
        static int gohub_close_edata(IntPtr e) { return Close(e); }
        static IntPtr gohub_edata_id(IntPtr e) { return Str(() => EDat(e).Id); }
        /// <summary>
        /// A null Revision or Status reads as 0, so the caller cannot tell it apart from a real 0.
        /// </summary>
        static ulong gohub_edata_revision(IntPtr e) { return Call(() => EDat(e).Revision ?? 0); }
        static IntPtr gohub_edata_revision_date(IntPtr e) { return Str(() => AttachmentInfo.ToString(EDat(e).RevisionDate)); }
        static uint gohub_edata_doc_type(IntPtr e) { return Call(() => EDat(e).DocType); }
        static int gohub_edata_status(IntPtr e) { return Call(() => EDat(e).Status ?? 0); }
        static IntPtr gohub_edata_version(IntPtr e) { return Str(() => EDat(e).Version); }
        static IntPtr gohub_edata_attachment_id(IntPtr e) { return Str(() => EDat(e).AttachmentId); }

        static IntPtr gohub_query_pi_package(IntPtr c, string id) { return New(() => Con(c).QueryPiPackage(id)); }
        static IntPtr gohub_query_next_pi_package(IntPtr c, ulong lastRevision) { return New(() => Con(c).QueryPiPackages(lastRevision).FirstOrDefault()); }
        /// <summary>
        /// Returns a new handle to whatever object AddEDataToPiPackage gives back. A null result
        /// gives a zero handle with no error.
        /// </summary>
        static IntPtr gohub_add_edata_to_pi_package(IntPtr c, IntPtr e, string piPackageId) { return New(() => Con(c).AddEDataToPiPackage(EDat(e), piPackageId)); }
        static int gohub_save_pi_package(IntPtr p, string path) { return Ok(() => Pkg(p).Save(path)); }
        static int gohub_close_pi_package(IntPtr p) { return Close(p); }
        static IntPtr gohub_pi_package_id(IntPtr p) { return Str(() => Pkg(p).Id); }
        static ulong gohub_pi_package_revision(IntPtr p) { return Call(() => Pkg(p).Revision ?? 0); }
        static IntPtr gohub_pi_package_revision_date(IntPtr p) { return Str(() => AttachmentInfo.ToString(Pkg(p).RevisionDate)); }
        static IntPtr gohub_pi_package_consignment_id(IntPtr p) { return Str(() => Pkg(p).ConsignmentId); }
        static int gohub_pi_package_status(IntPtr p) { return Call(() => Pkg(p).Status ?? 0); }
        static int gohub_pi_package_pipacktoed_count(IntPtr p) { return Call(() => Pkg(p).PiPackageToEDataList.Count); }
        /// <summary>
        /// Each call pins a new handle to the same list element, so each returned handle needs its
        /// own close. No dedicated close exists, but any export that calls Close will free it.
        /// </summary>
        static IntPtr gohub_pi_package_pipacktoed(IntPtr p, int index) { return New(() => Pkg(p).PiPackageToEDataList[index]); }
        static IntPtr gohub_pipacktoed_id(IntPtr t) { return Str(() => P2E(t).Id); }
        static IntPtr gohub_pipacktoed_edata_id(IntPtr t) { return Str(() => P2E(t).EDataId); }
        static IntPtr gohub_pipacktoed_pi_package_id(IntPtr t) { return Str(() => P2E(t).PiPackageId); }
        static IntPtr gohub_pipacktoed_note(IntPtr t) { return Str(() => P2E(t).Note); }
        static int gohub_pipacktoed_status(IntPtr t) { return Call(() => P2E(t).Status ?? 0); }
        static IntPtr gohub_pipacktoed_edata_version(IntPtr t) { return Str(() => P2E(t).EDataVersion); }

        #endregion

        #region FDU-92, GU-46, GU-45

        static IntPtr gohub_query_fdu92(IntPtr c, string id) { return New(() => Con(c).QueryFdu92(id)); }
        /// <summary>
        /// The int is cast to ulong in unchecked form, so a negative value such as -1 becomes
        /// 18446744073709551615.
        /// </summary>
        static IntPtr gohub_query_next_fdu92(IntPtr c, int lastRevision) { return New(() => Con(c).QueryFdu92s((ulong)lastRevision).FirstOrDefault()); }
        static IntPtr gohub_query_fdu92_by_number(IntPtr c, string esr, string number) { return New(() => Con(c).QueryFdu92_ByNumber(esr, number)); }
        /// <summary>
        /// The export takes (id, path) but hands them to Load as (path, id).
        /// </summary>
        static IntPtr gohub_load_fdu92(string id, string path) { return New(() => GohubFdu92.Load(path, id)); }
        static int gohub_send_fdu92(IntPtr c, IntPtr f) { return Ok(() => Con(c).SendFdu92(Fdu(f))); }
        static int gohub_sign_fdu92(IntPtr c, IntPtr f) { return Ok(() => Con(c).SignFdu92(Fdu(f))); }
        static int gohub_reject_fdu92(IntPtr c, string id) { return Ok(() => Con(c).RejectFdu92(id)); }
        static int gohub_query_and_save_fdu92_printable_form(IntPtr c, string id, string path) { return Ok(() => Con(c).QueryAndSaveFdu92PrintableForm(id, path)); }
        static int gohub_save_fdu92(IntPtr f, string path, int codePage) { return Ok(() => Fdu(f).Save(path, Enc(codePage))); }
        static int gohub_close_fdu92(IntPtr f) { return Close(f); }
        static IntPtr gohub_fdu92_id(IntPtr f) { return Str(() => Fdu(f).Id); }
        static int gohub_fdu92_revision(IntPtr f) { return Call(() => (int)Fdu(f).Revision); }
        static int gohub_fdu92_status(IntPtr f) { return Call(() => (int)Fdu(f).Status); }
        /// <summary>
        /// GetXmlText is a property on FDU-92, GU-46 and GU-45, but a method on the consignment
        /// document and GU-27.
        /// </summary>
        static IntPtr gohub_fdu92_text(IntPtr f) { return Str(() => Fdu(f).GetXmlText); }
        static int gohub_fdu92_size(IntPtr f) { return Call(() => Size(Fdu(f).GetXmlText)); }
        static int gohub_fdu92_has_signature(IntPtr f) { return Bool(() => Fdu(f).HasSignature); }
        /// <summary>
        /// As with documents, check_signature only reports a non-null SignerInfo, while
        /// has_signature reads HasSignature.
        /// </summary>
        static int gohub_fdu92_check_signature(IntPtr f) { return Bool(() => Fdu(f).SignerInfo != null); }
        static IntPtr gohub_fdu92_signer_name(IntPtr f) { return Str(() => Fdu(f).SignerInfo?.FullName); }
        static IntPtr gohub_fdu92_signer_info(IntPtr f) { return Str(() => Fdu(f).SignerInfo?.ToString()); }
        static IntPtr gohub_fdu92_sign_time(IntPtr f) { return Str(() => Date(Fdu(f).TimeStamp)); }

        /// <summary>
        /// The GU-46 exports follow the FDU-92 block one for one, including the ulong cast of
        /// lastRevision and the (path, id) order of Load.
        /// </summary>
        static IntPtr gohub_query_gu46(IntPtr c, string id) { return New(() => Con(c).QueryGu46(id)); }
        static IntPtr gohub_query_next_gu46(IntPtr c, int lastRevision) { return New(() => Con(c).QueryGu46s((ulong)lastRevision).FirstOrDefault()); }
        static IntPtr gohub_query_gu46_by_number(IntPtr c, string esr, string number) { return New(() => Con(c).QueryGu46_ByNumber(esr, number)); }
        static IntPtr gohub_load_gu46(string id, string path) { return New(() => GohubGu46.Load(path, id)); }
        static int gohub_send_gu46(IntPtr c, IntPtr g) { return Ok(() => Con(c).SendGu46(Gu46(g))); }
        static int gohub_sign_gu46(IntPtr c, IntPtr g) { return Ok(() => Con(c).SignGu46(Gu46(g))); }
        static int gohub_reject_gu46(IntPtr c, string id) { return Ok(() => Con(c).RejectGu46(id)); }
        static int gohub_query_and_save_gu46_printable_form(IntPtr c, string id, string path) { return Ok(() => Con(c).QueryAndSaveGu46PrintableForm(id, path)); }
        static int gohub_save_gu46(IntPtr g, string path, int codePage) { return Ok(() => Gu46(g).Save(path, Enc(codePage))); }
        static int gohub_close_gu46(IntPtr g) { return Close(g); }
        static IntPtr gohub_gu46_id(IntPtr g) { return Str(() => Gu46(g).Id); }
        static int gohub_gu46_revision(IntPtr g) { return Call(() => (int)Gu46(g).Revision); }
        static int gohub_gu46_status(IntPtr g) { return Call(() => (int)Gu46(g).Status); }
        static IntPtr gohub_gu46_text(IntPtr g) { return Str(() => Gu46(g).GetXmlText); }
        static int gohub_gu46_size(IntPtr g) { return Call(() => Size(Gu46(g).GetXmlText)); }
        static int gohub_gu46_has_signature(IntPtr g) { return Bool(() => Gu46(g).HasSignature); }
        static int gohub_gu46_check_signature(IntPtr g) { return Bool(() => Gu46(g).SignerInfo != null); }
        static IntPtr gohub_gu46_signer_name(IntPtr g) { return Str(() => Gu46(g).SignerInfo?.FullName); }
        static IntPtr gohub_gu46_signer_info(IntPtr g) { return Str(() => Gu46(g).SignerInfo?.ToString()); }
        static IntPtr gohub_gu46_sign_time(IntPtr g) { return Str(() => Date(Gu46(g).TimeStamp)); }

        static IntPtr gohub_query_gu45(IntPtr c, string id) { return New(() => Con(c).QueryGu45(id)); }
        static IntPtr gohub_query_next_gu45(IntPtr c, int lastRevision) { return New(() => Con(c).QueryGu45s((ulong)lastRevision).FirstOrDefault()); }
        /// <summary>
        /// Unlike GU-46, lookup by number also takes a date string, passed on unchanged.
        /// </summary>
        static IntPtr gohub_query_gu45_by_number(IntPtr c, string esr, string number, string date) { return New(() => Con(c).QueryGu45_ByNumber(esr, number, date)); }
        static int gohub_query_and_save_gu45_printable_form(IntPtr c, string id, string path) { return Ok(() => Con(c).QueryAndSaveGu45PrintableForm(id, path)); }
        static int gohub_save_gu45(IntPtr g, string path, int codePage) { return Ok(() => Gu45(g).Save(path, Enc(codePage))); }
        static int gohub_close_gu45(IntPtr g) { return Close(g); }
        static IntPtr gohub_gu45_id(IntPtr g) { return Str(() => Gu45(g).Id); }
        static int gohub_gu45_revision(IntPtr g) { return Call(() => (int)Gu45(g).Revision); }
        static int gohub_gu45_status(IntPtr g) { return Call(() => (int)Gu45(g).Status); }
        static IntPtr gohub_gu45_text(IntPtr g) { return Str(() => Gu45(g).GetXmlText); }
        static int gohub_gu45_size(IntPtr g) { return Call(() => Size(Gu45(g).GetXmlText)); }
        static int gohub_gu45_has_signature(IntPtr g) { return Bool(() => Gu45(g).HasSignature); }
        static int gohub_gu45_check_signature(IntPtr g) { return Bool(() => Gu45(g).SignerInfo != null); }
        static IntPtr gohub_gu45_signer_name(IntPtr g) { return Str(() => Gu45(g).SignerInfo?.FullName); }
        static IntPtr gohub_gu45_signer_info(IntPtr g) { return Str(() => Gu45(g).SignerInfo?.ToString()); }
        static IntPtr gohub_gu45_sign_time(IntPtr g) { return Str(() => Date(Gu45(g).TimeStamp)); }

        #endregion

        #region GU-27

        static IntPtr gohub_load_gu27(string path) { return New(() => GohubGu27.Load(path)); }
        /// <summary>
        /// The text goes through a temporary file because GohubGu27.Load only reads from a path.
        /// </summary>
        static IntPtr gohub_create_gu27(string content, int size) { return New(() => Gu27FromText(content)); }
        static IntPtr gohub_query_gu27(IntPtr c, string id) { return New(() => Con(c).QueryGu27(id)); }
        /// <summary>
        /// QueryGu27s takes the int revision directly, with no ulong cast.
        /// </summary>
        static IntPtr gohub_query_next_gu27(IntPtr c, int lastRevision) { return New(() => Con(c).QueryGu27s(lastRevision).FirstOrDefault()); }
        static IntPtr gohub_gu27_id(IntPtr g) { return Str(() => Gu27(g).Id); }
        static int gohub_gu27_revision(IntPtr g) { return Call(() => Gu27(g).Revision); }
        static int gohub_gu27_status(IntPtr g) { return Call(() => (int)Gu27(g).Status); }
        static IntPtr gohub_gu27_text(IntPtr g) { return Str(() => Gu27(g).GetXmlText()); }
        static int gohub_gu27_size(IntPtr g) { return Call(() => Size(Gu27(g).GetXmlText())); }
        // The facade exposes no GU-27 data text (only the document's XML).
        static IntPtr gohub_gu27_data_text(IntPtr g, int gu27Version) { return Str(() => { throw new NotSupportedException("GU-27 data text is not available through LordaLia.Gohub.Client"); }); }
        /// <summary>
        /// This always throws NotSupportedException. It is neither a GohubException nor a
        /// ClientException, so the error code becomes gohub_programm_error and the export returns
        /// 0.
        /// </summary>
        static int gohub_save_gu27_data(IntPtr g, string path, int codePage, int gu27Version) { return Ok(() => { throw new NotSupportedException("GU-27 data text is not available through LordaLia.Gohub.Client"); }); }
        /// <summary>
        /// Writes the XML text itself, encoded by the encoding Enc builds. If that encoding has a
        /// preamble, File.WriteAllText writes it first.
        /// </summary>
        static int gohub_save_gu27(IntPtr g, string path, int codePage) { return Ok(() => File.WriteAllText(path, Gu27(g).GetXmlText(), Enc(codePage))); }
        static int gohub_send_gu27(IntPtr c, IntPtr g) { return Ok(() => Con(c).SendGu27(Gu27(g))); }
        static int gohub_send_received_gu27(IntPtr c, IntPtr g, string gu27Id) { return Ok(() => Con(c).SendReceivedGu27(Gu27(g), gu27Id)); }
        static int gohub_sign_gu27(IntPtr c, IntPtr g) { return Ok(() => Con(c).SignGu27(Gu27(g))); }
        static int gohub_reclaim_gu27(IntPtr c, string id) { return Ok(() => Con(c).ReclaimGu27(id)); }
        static int gohub_delete_gu27(IntPtr c, string id) { return Ok(() => Con(c).DeleteGu27(id)); }
        static int gohub_close_gu27(IntPtr g) { return Close(g); }

        #endregion

        #region Month plan, inform services documents

        /// <summary>
        /// This uses Call and Text directly, with the caller's code page instead of _codePage. The
        /// result still goes into the shared string buffer.
        /// </summary>
        static IntPtr gohub_get_mp_months(IntPtr c, int codePage) { return Call(() => Text(Con(c).QueryMPMonthsString(), codePage)); }
        static int gohub_query_and_save_orders_for_month(IntPtr c, string month, string path) { return Ok(() => Con(c).QueryAndSaveOrdersForMonth(month, path)); }
        /// <summary>
        /// This overload also takes a login and password, passed with the month and path to the
        /// facade.
        /// </summary>
        static int gohub_query_and_save_orders_for_month_with_relogin(IntPtr c, string month, string login, string password, string path) { return Ok(() => Con(c).QueryAndSaveOrdersForMonth(month, login, password, path)); }

        static IntPtr gohub_query_inform_services_document(IntPtr c, ulong id) { return New(() => Con(c).QueryInformServicesDoc(id)); }
        static IntPtr gohub_query_next_inform_services_document(IntPtr c, ulong lastRevision) { return New(() => Con(c).QueryInformServicesDocs(lastRevision).FirstOrDefault()); }
        static int gohub_save_inform_services_document(IntPtr d, string path) { return Ok(() => Isd(d).Save(path)); }
        static int gohub_saveXml_inform_services_document(IntPtr d, string path) { return Ok(() => Isd(d).SaveXml(path)); }
        static int gohub_close_inform_services_document(IntPtr d) { return Close(d); }
        /// <summary>
        /// A null Id or Revision reads as 0.
        /// </summary>
        static ulong gohub_inform_services_document_id(IntPtr d) { return Call(() => Isd(d).Id ?? 0); }
        static ulong gohub_inform_services_document_revision(IntPtr d) { return Call(() => Isd(d).Revision ?? 0); }
        static IntPtr gohub_inform_services_document_filename(IntPtr d) { return Str(() => Isd(d).FileName); }
        static IntPtr gohub_inform_services_document_comment(IntPtr d) { return Str(() => Isd(d).Comment); }
        static IntPtr gohub_inform_services_document_created_date(IntPtr d) { return Str(() => Date(Isd(d).CreatedDate)); }
        static IntPtr gohub_inform_services_document_doc_date(IntPtr d) { return Str(() => Date(Isd(d).DocDate)); }
        /// <summary>
        /// Reads IsEmpty as 1 or 0; a failure also gives 0.
        /// </summary>
        static int gohub_inform_services_document_doc_is_empty(IntPtr d) { return Bool(() => Isd(d).IsEmpty); }

        #endregion

        #region Wagon tech info, saldo, EOrderLoadNumber lists

        static IntPtr gohub_query_wagon_tech_info(IntPtr c, string wagonNum) { return New(() => Con(c).QueryWagonTechInfo(wagonNum)); }
        static IntPtr gohub_wagon_num(IntPtr w) { return Str(() => Wag(w).Num); }
        static IntPtr gohub_wagon_adm_owner_name(IntPtr w) { return Str(() => Wag(w).AdmOwnerName); }
        static IntPtr gohub_wagon_owner(IntPtr w) { return Str(() => Wag(w).Owner); }
        static IntPtr gohub_wagon_adm_renter_name(IntPtr w) { return Str(() => Wag(w).AdmRenterName); }
        static IntPtr gohub_wagon_renter(IntPtr w) { return Str(() => Wag(w).Renter); }
        static IntPtr gohub_wagon_operator(IntPtr w) { return Str(() => Wag(w).Operator); }
        static IntPtr gohub_wagon_tare(IntPtr w) { return Str(() => Wag(w).Tare); }
        static IntPtr gohub_wagon_capacity(IntPtr w) { return Str(() => Wag(w).Capacity); }
        static IntPtr gohub_wagon_resource_before_repair(IntPtr w) { return Str(() => Wag(w).ResourceBeforeRepair); }
        static IntPtr gohub_wagon_plan_repair_date_text(IntPtr w) { return Str(() => Wag(w).PlanRepairDateText); }
        static IntPtr gohub_wagon_long_base_text(IntPtr w) { return Str(() => Wag(w).LongBaseText); }
        static IntPtr gohub_wagon_rtp_ban(IntPtr w) { return Str(() => Wag(w).RtpBan); }
        /// <summary>
        /// A null condition list counts as 0.
        /// </summary>
        static int gohub_wagon_close_route_count(IntPtr w) { return Call(() => Wag(w).CloseRouteSpecialCond?.Count ?? 0); }
        /// <summary>
        /// Each call pins a new handle to the list element, which the specialcondition exports read
        /// and a close export must free. On a null list the index throws, and Call reports it.
        /// </summary>
        static IntPtr gohub_wagon_close_route(IntPtr w, int i) { return New(() => Wag(w).CloseRouteSpecialCond[i]); }
        static int gohub_wagon_new_build_count(IntPtr w) { return Call(() => Wag(w).NewBuildSpecialCond?.Count ?? 0); }
        static IntPtr gohub_wagon_new_build(IntPtr w, int i) { return New(() => Wag(w).NewBuildSpecialCond[i]); }
        static int gohub_wagon_exit_ban_count(IntPtr w) { return Call(() => Wag(w).ExitBanSpecialCond?.Count ?? 0); }
        static IntPtr gohub_wagon_exit_ban(IntPtr w, int i) { return New(() => Wag(w).ExitBanSpecialCond[i]); }
        static int gohub_wagon_other_ban_note_count(IntPtr w) { return Call(() => Wag(w).OtherBanAndNoteSpecialCond?.Count ?? 0); }
        static IntPtr gohub_wagon_other_ban_note(IntPtr w, int i) { return New(() => Wag(w).OtherBanAndNoteSpecialCond[i]); }
        static IntPtr gohub_specialcondition_code(IntPtr s) { return Str(() => Spc(s).Code); }
        static IntPtr gohub_specialcondition_name(IntPtr s) { return Str(() => Spc(s).Name); }
        static IntPtr gohub_specialcondition_mnemocode(IntPtr s) { return Str(() => Spc(s).MnemoCode); }

        /// <summary>
        /// The handle holds the whole saldo list, read by count and index. Like the other lists, it
        /// is freed by any close export.
        /// </summary>
        static IntPtr gohub_query_eTechPdSaldo(IntPtr c) { return New(() => Con(c).QueryETechPdSaldo()); }
        static int gohub_saldo_count(IntPtr l) { return Call(() => H<List<GohubETechPdSaldo>>(l).Count); }
        static IntPtr gohub_eTechPdSaldo_PayerCode(IntPtr l, int i) { return Str(() => Sld(l, i).PayerCode); }
        static IntPtr gohub_eTechPdSaldo_RwCode(IntPtr l, int i) { return Str(() => Sld(l, i).RwCode); }
        static IntPtr gohub_eTechPdSaldo_RwName(IntPtr l, int i) { return Str(() => Sld(l, i).RwName); }
        static IntPtr gohub_eTechPdSaldo_AgreeId(IntPtr l, int i) { return Str(() => Sld(l, i).AgreeId); }
        static IntPtr gohub_eTechPdSaldo_Saldo_UAH(IntPtr l, int i) { return Str(() => Sld(l, i).Saldo_UAH); }
        static IntPtr gohub_eTechPdSaldo_Saldo_USD(IntPtr l, int i) { return Str(() => Sld(l, i).Saldo_USD); }
        static IntPtr gohub_eTechPdSaldo_Saldo(IntPtr l, int i) { return Str(() => Sld(l, i).Saldo); }
        static IntPtr gohub_eTechPdSaldo_SaldoDateTime(IntPtr l, int i) { return Str(() => Sld(l, i).SaldoDateTime); }

        /// <summary>
        /// All three arguments, including planLoadDate, go to the facade as strings without
        /// parsing.
        /// </summary>
        static IntPtr gohub_query_eOrderLoadNumber(IntPtr c, string departureId, string arrivedId, string planLoadDate) { return New(() => Con(c).QueryEOrderLoadNumber(departureId, arrivedId, planLoadDate)); }
        static int gohub_eOrderLoadNumber_count(IntPtr l) { return Call(() => H<List<GohubEOrderLoadNumber>>(l).Count); }
        static IntPtr gohub_eOrderLoadNumber_EONumber(IntPtr l, int i) { return Str(() => Eol(l, i).EONumber); }
        static IntPtr gohub_eOrderLoadNumber_Number(IntPtr l, int i) { return Str(() => Eol(l, i).Number); }
        static IntPtr gohub_eOrderLoadNumber_WagonCount(IntPtr l, int i) { return Str(() => Eol(l, i).WagonCount); }
        static IntPtr gohub_eOrderLoadNumber_WagonCountApproved(IntPtr l, int i) { return Str(() => Eol(l, i).WagonCountApproved); }
        static IntPtr gohub_eOrderLoadNumber_ConditionType(IntPtr l, int i) { return Str(() => Eol(l, i).ConditionType); }
        static IntPtr gohub_eOrderLoadNumber_ConditionText(IntPtr l, int i) { return Str(() => Eol(l, i).ConditionText); }
        static IntPtr gohub_eOrderLoadNumber_KRSCode(IntPtr l, int i) { return Str(() => Eol(l, i).KRSCode); }
        static IntPtr gohub_eOrderLoadNumber_KRSName(IntPtr l, int i) { return Str(() => Eol(l, i).KRSName); }
        static IntPtr gohub_eOrderLoadNumber_WagonOwnerCode(IntPtr l, int i) { return Str(() => Eol(l, i).WagonOwnerCode); }
        static IntPtr gohub_eOrderLoadNumber_WagonOwnerName(IntPtr l, int i) { return Str(() => Eol(l, i).WagonOwnerName); }
        static IntPtr gohub_eOrderLoadNumber_CargoEtsngCode(IntPtr l, int i) { return Str(() => Eol(l, i).CargoEtsngCode); }
        static IntPtr gohub_eOrderLoadNumber_CargoEtsngName(IntPtr l, int i) { return Str(() => Eol(l, i).CargoEtsngName); }
        static IntPtr gohub_eOrderLoadNumber_WagonCountAvailable(IntPtr l, int i) { return Str(() => Eol(l, i).WagonCountAvailable); }
        static IntPtr gohub_eOrderLoadNumber_DoubleOper(IntPtr l, int i) { return Str(() => Eol(l, i).DoubleOper); }
        static IntPtr gohub_eOrderLoadNumber_ShuttleTrain(IntPtr l, int i) { return Str(() => Eol(l, i).ShuttleTrain); }
        static IntPtr gohub_eOrderLoadNumber_Date(IntPtr l, int i) { return Str(() => Eol(l, i).Date); }
        static IntPtr gohub_eOrderLoadNumber_SenderCode(IntPtr l, int i) { return Str(() => Eol(l, i).SenderCode); }
        static IntPtr gohub_eOrderLoadNumber_SenderName(IntPtr l, int i) { return Str(() => Eol(l, i).SenderName); }
        static IntPtr gohub_eOrderLoadNumber_RecipientCode(IntPtr l, int i) { return Str(() => Eol(l, i).RecipientCode); }
        static IntPtr gohub_eOrderLoadNumber_RecipientName(IntPtr l, int i) { return Str(() => Eol(l, i).RecipientName); }
        static IntPtr gohub_eOrderLoadNumber_PayerCode(IntPtr l, int i) { return Str(() => Eol(l, i).PayerCode); }
        static IntPtr gohub_eOrderLoadNumber_PayerName(IntPtr l, int i) { return Str(() => Eol(l, i).PayerName); }
        static IntPtr gohub_eOrderLoadNumber_WagonProperty(IntPtr l, int i) { return Str(() => Eol(l, i).WagonProperty); }
        static IntPtr gohub_eOrderLoadNumber_EOrderId(IntPtr l, int i) { return Str(() => Eol(l, i).EOrderId); }
        static IntPtr gohub_eOrderLoadNumber_EOrderIdMessplane(IntPtr l, int i) { return Str(() => Eol(l, i).EOrderIdMessplane); }
        /// <summary>
        /// Every field of these entries comes back as text, including counts such as WagonCount, so
        /// the caller does any number parsing.
        /// </summary>
        static IntPtr gohub_eOrderLoadNumber_EOrderLoadId(IntPtr l, int i) { return Str(() => Eol(l, i).EOrderLoadId); }

        #endregion
    }
}
