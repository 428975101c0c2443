/*
 * Wraps native handles from the GohubClient library in disposable classes, one per kind of loaded
 * object, and exposes their fields as properties and methods. Each class keeps a single handle,
 * rejects a zero handle in its constructor and passes the handle to one native call per member.
 * Most members then call GohubError.CheckLastError before returning. Static loaders and Save
 * methods turn a zero handle or a false result into a GohubError. Dispose zeroes the handle before
 * closing it, and the package class builds wrappers for its child records when it is constructed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LordaLia.Gohub.Client;

namespace LordaLia.gohubtest
{
  /// <summary>
  /// Instances come from Load. Status and Size each make a fresh native call on every read.
  /// </summary>
  public class GohubGu27 : IDisposable
  {
    private IntPtr m;

    internal GohubGu27(IntPtr gu27Ptr)
    {
      if (gu27Ptr == IntPtr.Zero)
        throw new ArgumentNullException("gu27Ptr");
      m = gu27Ptr;
    }

    /// <summary>
    /// Gives code in the same assembly the raw handle. After Dispose it returns zero.
    /// </summary>
    internal IntPtr InpPtr
    {
      get { return m; }
    }

    public GohubGu27Status Status
    {
      get
      {
        var result = GohubClient.gohub_gu27_status(m);
        GohubError.CheckLastError();
        return result;
      }
    }

    public int Size
    {
      get
      {
        int result = GohubClient.gohub_gu27_size(m);
        GohubError.CheckLastError();
        return result;
      }
    }

    /// <summary>
    /// The field is zeroed before the native close, so a second call finds zero and skips it. Any
    /// exception from the close is discarded.
    /// </summary>
    public void Dispose()
    {
      if (m != IntPtr.Zero)
      {
        var t = m;
        m = IntPtr.Zero;
        try
        {
          GohubClient.gohub_close_gu27(t);
        }
        catch { }
      }
    }

    /// <summary>
    /// A zero handle from the native loader becomes a GohubError here, before the constructor's own
    /// zero check could throw ArgumentNullException.
    /// </summary>
    public static GohubGu27 Load(string path)
    {
      IntPtr ptr = GohubClient.gohub_load_gu27(path);
      if (ptr == IntPtr.Zero)
        throw new GohubError();

      return new GohubGu27(ptr);
    }
  }

  /// <summary>
  /// Document wrapper. It covers header fields, three fields that can be written back through
  /// native setters, per-wagon weights, single and indexed signature data, attachments, and save or
  /// export calls.
  /// </summary>
  public class GohubDocument : IDisposable
  {
    private IntPtr m;

    internal GohubDocument(IntPtr documentPtr)
    {
      if (documentPtr == IntPtr.Zero)
        throw new ArgumentNullException("documentPtr");
      m = documentPtr;
    }

    internal IntPtr InpPtr
    {
      get { return m; }
    }

    public String Warning
    {
      get
      {
        string result = GohubClient.gohub_document_warning(m);
        GohubError.CheckLastError();
        return result;
      }
    }

    public GohubDocumentStatus Status
    {
      get
      {
        var result = GohubClient.gohub_document_status(m);
        GohubError.CheckLastError();
        return result;
      }
    }

    public string Id
    {
      get
      {
        string result = GohubClient.gohub_document_id(m);
        GohubError.CheckLastError();
        return result;
      }
    }

    public int Revision
    {
      get
      {
        int result = GohubClient.gohub_document_revision(m);
        GohubError.CheckLastError();
        return result;
      }
    }

    public int Size
    {
      get
      {
        int result = GohubClient.gohub_document_size(m);
        GohubError.CheckLastError();
        return result;
      }
    }

    public string Text
    {
      get
      {
        string result = GohubClient.gohub_document_text(m);
        GohubError.CheckLastError();
        return result;
      }
    }

    /// <summary>
    /// The epdVersion value reaches the native call unchanged, as it does in SaveData.
    /// </summary>
    public string DataText(int epdVersion)
    {
      string result = GohubClient.gohub_document_data_text(m, epdVersion);
      GohubError.CheckLastError();
      return result;
    }

    /// <summary>
    /// Both accessors follow their native call with GohubError.CheckLastError, so anything it
    /// throws surfaces on the read or on the assignment itself.
    /// </summary>
    public string MeasureEquipNum
    {
      get
      {
        string result = GohubClient.gohub_document_measure_equip_num(m);
        GohubError.CheckLastError();
        return result;
      }

      set
      {
        GohubClient.gohub_document_set_measure_equip_num(m, value);
        GohubError.CheckLastError();
      }
    }

    public string BusinessUnitNum
    {
      get
      {
        string result = GohubClient.gohub_document_business_unit_num(m);
        GohubError.CheckLastError();
        return result;
      }

      set
      {
        GohubClient.gohub_document_set_business_unit_num(m, value);
        GohubError.CheckLastError();
      }
    }

    public int WarrantType
    {
      get
      {
        int result = GohubClient.gohub_document_get_warrant_type(m);
        GohubError.CheckLastError();
        return result;
      }

      set
      {
        GohubClient.gohub_document_set_warrant_type(m, value);
        GohubError.CheckLastError();
      }
    }

    /// <summary>
    /// wagonIndex is not range-checked here. The getter and the setter below both pass it to the
    /// native call as given.
    /// </summary>
    public int GetVerifiedEmptyWeightForWagon(int wagonIndex)
    {
      int result = GohubClient._gohub_document_get_verified_empty_weight_for_wagon(m,	wagonIndex);	
      GohubError.CheckLastError();
      return result;
    }

    public void SetVerifiedEmptyWeightForWagon(int wagonIndex, int weight)
    {
      GohubClient.gohub_document_set_verified_empty_weight_for_wagon(m,	wagonIndex, weight);	
      GohubError.CheckLastError();
    }

      public bool GetForeignNotAccept()
    {
      bool result = GohubClient._gohub_document_get_foreign_not_accept(m);	
      GohubError.CheckLastError();
      return result;
    }

    public bool HasSignature
    {
      get
      {
        bool result = GohubClient.gohub_document_has_signature(m);
        GohubError.CheckLastError();
        return result;
      }
    }

    public string SignerName
    {
      get
      {
        string result = GohubClient.gohub_document_signer_name(m);
        GohubError.CheckLastError();
        return result;
      }
    }

    public string SignerInfo
    {
      get
      {
        string result = GohubClient.gohub_document_signer_info(m);
        GohubError.CheckLastError();
        return result;
      }
    }

    public string SignTime
    {
      get
      {
        string result = GohubClient.gohub_document_sign_time(m);
        GohubError.CheckLastError();
        return result;
      }
    }

    /// <summary>
    /// Returns the native sign count. The ByIndex methods below take an index that is passed to the
    /// native call without a check against this count.
    /// </summary>
    public int SignLength 
    {
      get
      {
        int result = GohubClient.gohub_document_sign_count(m);
        GohubError.CheckLastError();
        return result;
      }
    }

    public String SignerNameByIndex(int index)
    {
      var result = GohubClient.gohub_document_signer_name_by_index(m, index);
      GohubError.CheckLastError();
      return result;
    }

    public String SignerInfoByIndex(int index)
    {
      var result = GohubClient.gohub_document_signer_info_by_index(m, index);
      GohubError.CheckLastError();
      return result;
    }

    public String SignTimeByIndex(int index)
    {
      var result = GohubClient.gohub_document_sign_time_by_index(m, index);
      GohubError.CheckLastError();
      return result;
    }

    /// <summary>
    /// The result is a UzRwcDocStatus value from the native call, not the GohubDocumentStatus used
    /// by Status.
    /// </summary>
    public UzRwcDocStatus SignStatusByIndex(int index)
    {
      var result = GohubClient.gohub_document_sign_status_by_index(m, index);
      GohubError.CheckLastError();
      return result;
    }

    public string SignErrorByIndex(int index)
    {
      var result = GohubClient.gohub_document_sign_error_by_index(m, index);
      GohubError.CheckLastError();
      return result;
    }

    public int AttachmentsCount
    {
      get
      {
        int result = GohubClient.gohub_attachment_count(m);
        GohubError.CheckLastError();
        return result;
      }
    }

    /// <summary>
    /// Reads the count once, then fetches each id by position from 0 to n-1, running the error
    /// check after each fetch. A count of 0 yields an empty array, and every read of this property
    /// repeats all of these native calls.
    /// </summary>
    public String[] Attachments
    {
      get
      {
        var n = AttachmentsCount;
        var result = new string[n];
        for (int i = 0; i < result.Length; i++)
        {
          result[i] = GohubClient.gohub_attachment_id_by_index(m, i);
          GohubError.CheckLastError();
        }
        return result;
      }
    }

    /// <summary>
    /// The field is zeroed before the native close, so a repeated call skips it. Any exception from
    /// the close is discarded.
    /// </summary>
    public void Dispose()
    {
      if (m != IntPtr.Zero)
      {
        var t = m;
        m = IntPtr.Zero;
        try
        {
          GohubClient.gohub_close_document(t);
        }
        catch { }
      }
    }

    /// <summary>
    /// A zero handle from the native loader is turned into a GohubError instead of a wrapper.
    /// </summary>
    public static GohubDocument Load(string path)
    {
      IntPtr ptr = GohubClient.gohub_load_document(path);
      if (ptr == IntPtr.Zero)
        throw new GohubError();

      return new GohubDocument(ptr);
    }

    /// <summary>
    /// A false return from the native save becomes a GohubError. The codepage value is passed
    /// through unchanged.
    /// </summary>
    public void Save(string path, int codepage)
    {
      if (! GohubClient.gohub_save_document(m, path, codepage))
        throw new GohubError();
    }

    public void SaveData(String path, int codepage, int epdVersion)
    {
      if (!GohubClient.gohub_save_document_data(m, path, codepage, epdVersion))
        throw new GohubError();
    }

    public override string ToString()
    {
      return ToString(false);
    }

    /// <summary>
    /// Each property named in the format call makes its own native call. Example header: "id = A
    /// revision = 2 status = ... size = 10 has signature = False attachments count = 0".
    /// </summary>
    public string ToString(bool includeSignatureInfo)
    {
      string result = String.Format("id = {0} revision = {1} status = {2} size = {3} has signature = {4} attachments count = {5}"
      , Id, Revision, Status, Size, HasSignature, AttachmentsCount);
      // AttachmentsCount is queried again here, and Attachments queries it a third time. The ids
      // are appended after "Attachments: ", each preceded by a space.
      if (AttachmentsCount != 0)
      {
        result += "\nAttachments: ";
        foreach (var attachment in Attachments)
        {
          result += " " + attachment;
        }
      }
      if (includeSignatureInfo && HasSignature)
      {
        // Any exception while reading the signer info or sign time is replaced by a fixed
        // invalid-signature line instead of propagating. The header reads above have no such
        // guard.
        try
        {
          result += String.Format("\n{0}\n{1}", SignerInfo, SignTime);
        }
        catch
        {
          result += "\n Document has invalid signature";
        } 
      }
      return result;
    }

      /// <summary>
      /// Passes path to the native call. A false return becomes a GohubError.
      /// </summary>
      public void GetOTPR(string path)
      {
          if (!GohubClient.gohub_document_get_otpr(m, path))
              throw new GohubError();
      }

      /// <summary>
      /// Read as a property. Each read makes a new native call followed by the error check.
      /// </summary>
      public string GetOTPRString
      {
          get
          {
              var result = GohubClient.gohub_document_get_otpr_string(m);
              GohubError.CheckLastError();
              return result;
          }
      }
  }

  /// <summary>
  /// Loaded by id and path through LoadFdu92. It exposes status, size, text and a single
  /// signature's fields.
  /// </summary>
  public class GohubFdu92 : IDisposable
  {
    private IntPtr m;

    internal GohubFdu92(IntPtr fdu92Ptr)
    {
      if (fdu92Ptr == IntPtr.Zero)
        throw new ArgumentNullException("fdu92Ptr");
      m = fdu92Ptr;
    }

    internal IntPtr InpPtr
    {
      get { return m; }
    }

    public GohubFdu92Status Status
    {
      get
      {
        var result = GohubClient.gohub_fdu92_status(m);
        GohubError.CheckLastError();
        return result;
      }
    }

    public string Id
    {
      get
      {
        string result = GohubClient.gohub_fdu92_id(m);
        GohubError.CheckLastError();
        return result;
      }
    }

    public int Revision
    {
      get
      {
        int result = GohubClient.gohub_fdu92_revision(m);
        GohubError.CheckLastError();
        return result;
      }
    }

    public int Size
    {
      get
      {
        int result = GohubClient.gohub_fdu92_size(m);
        GohubError.CheckLastError();
        return result;
      }
    }

    public string Text
    {
      get
      {
        string result = GohubClient.gohub_fdu92_text(m);
        GohubError.CheckLastError();
        return result;
      }
    }

    public bool HasSignature
    {
      get
      {
        bool result = GohubClient.gohub_fdu92_has_signature(m);
        GohubError.CheckLastError();
        return result;
      }
    }

    public string SignerName
    {
      get
      {
        string result = GohubClient.gohub_fdu92_signer_name(m);
        GohubError.CheckLastError();
        return result;
      }
    }

    public string SignerInfo
    {
      get
      {
        string result = GohubClient.gohub_fdu92_signer_info(m);
        GohubError.CheckLastError();
        return result;
      }
    }

    public string SignTime
    {
      get
      {
        string result = GohubClient.gohub_fdu92_sign_time(m);
        GohubError.CheckLastError();
        return result;
      }
    }

    /// <summary>
    /// The field is zeroed before the native close, so a repeated call skips it. Any exception from
    /// the close is discarded.
    /// </summary>
    public void Dispose()
    {
      if (m != IntPtr.Zero)
      {
        var t = m;
        m = IntPtr.Zero;
        try
        {
          GohubClient.gohub_close_fdu92(t);
        }
        catch { }
      }
    }

    public void Save(string path, int codepage)
    {
      if (!GohubClient.gohub_save_fdu92(m, path, codepage))
        throw new GohubError();
    }

    /// <summary>
    /// Both id and path go to the native loader. A zero handle becomes a GohubError.
    /// </summary>
    public static GohubFdu92 LoadFdu92(string id, string path)
    {
      IntPtr ptr = GohubClient.gohub_load_fdu92(id, path);
      if (ptr == IntPtr.Zero)
        throw new GohubError();

      return new GohubFdu92(ptr);
    }

    public override string ToString()
    {
      return ToString(false);
    }

    /// <summary>
    /// The placeholders are numbered out of argument order: {2} is Size and {3} is Status. The text
    /// therefore reads id, revision, status, size, and includeSignatureInfo does not change it.
    /// </summary>
    public string ToString(bool includeSignatureInfo)
    {
      string result = String.Format("id = {0} revision = {1} status = {3} size = {2}"
      , Id, Revision, Size, Status);
      return result;
    }
  }

  /// <summary>
  /// Same shape as the Fdu92 wrapper, but backed by the gu46 family of native calls.
  /// </summary>
  public class GohubGu46 : IDisposable
  {
    private IntPtr m;

    internal GohubGu46(IntPtr gu46Ptr)
    {
      if (gu46Ptr == IntPtr.Zero)
        throw new ArgumentNullException("gu46Ptr");
      m = gu46Ptr;
    }

    internal IntPtr InpPtr
    {
      get { return m; }
    }

    public GohubGu46Status Status
    {
      get
      {
        var result = GohubClient.gohub_gu46_status(m);
        GohubError.CheckLastError();
        return result;
      }
    }

    public string Id
    {
      get
      {
        string result = GohubClient.gohub_gu46_id(m);
        GohubError.CheckLastError();
        return result;
      }
    }

    public int Revision
    {
      get
      {
        int result = GohubClient.gohub_gu46_revision(m);
        GohubError.CheckLastError();
        return result;
      }
    }

    public int Size
    {
      get
      {
        int result = GohubClient.gohub_gu46_size(m);
        GohubError.CheckLastError();
        return result;
      }
    }

    public string Text
    {
      get
      {
        string result = GohubClient.gohub_gu46_text(m);
        GohubError.CheckLastError();
        return result;
      }
    }

    public bool HasSignature
    {
      get
      {
        bool result = GohubClient.gohub_gu46_has_signature(m);
        GohubError.CheckLastError();
        return result;
      }
    }

    public string SignerName
    {
      get
      {
        string result = GohubClient.gohub_gu46_signer_name(m);
        GohubError.CheckLastError();
        return result;
      }
    }

    public string SignerInfo
    {
      get
      {
        string result = GohubClient.gohub_gu46_signer_info(m);
        GohubError.CheckLastError();
        return result;
      }
    }

    public string SignTime
    {
      get
      {
        string result = GohubClient.gohub_gu46_sign_time(m);
        GohubError.CheckLastError();
        return result;
      }
    }

    public void Dispose()
    {
      if (m != IntPtr.Zero)
      {
        var t = m;
        m = IntPtr.Zero;
        try
        {
          GohubClient.gohub_close_gu46(t);
        }
        catch { }
      }
    }

    public void Save(string path, int codepage)
    {
      if (!GohubClient.gohub_save_gu46(m, path, codepage))
        throw new GohubError();
    }

    /// <summary>
    /// Both id and path go to the native loader. A zero handle becomes a GohubError.
    /// </summary>
    public static GohubGu46 LoadGu46(string id, string path)
    {
      IntPtr ptr = GohubClient.gohub_load_gu46(id, path);
      if (ptr == IntPtr.Zero)
        throw new GohubError();

      return new GohubGu46(ptr);
    }

    public override string ToString()
    {
      return ToString(false);
    }

    /// <summary>
    /// As in the Fdu92 wrapper, {3} is Status and {2} is Size, so status is printed before size.
    /// </summary>
    public string ToString(bool includeSignatureInfo)
    {
      string result = String.Format("id = {0} revision = {1} status = {3} size = {2}"
      , Id, Revision, Size, Status);
      return result;
    }
  }


  /// <summary>
  /// Internal class. Its id and revision are unsigned 64-bit values, and its two dates are parsed
  /// into nullable DateTime values by ToDate.
  /// </summary>
  class GohubInformServicesDoc : IDisposable
  {
    private IntPtr m;

    internal GohubInformServicesDoc(IntPtr documentPtr)
    {
      if (documentPtr == IntPtr.Zero)
        throw new ArgumentNullException("documentPtr");
      m = documentPtr;
    }

    public ulong Id
    {
      get
      {
        ulong result = GohubClient.gohub_inform_services_document_id(m);
        GohubError.CheckLastError();
        return result;
      }
    }

    public ulong Revision
    {
      get
      {
        ulong result = GohubClient.gohub_inform_services_document_revision(m);
        GohubError.CheckLastError();
        return result;
      }
    }

    public string Filename
    {
      get
      {
        string result = GohubClient.gohub_inform_services_document_filename(m);
        GohubError.CheckLastError();
        return result;
      }
    }

    public string Comment
    {
      get
      {
        string result = GohubClient.gohub_inform_services_document_comment(m);
        GohubError.CheckLastError();
        return result;
      }
    }

    /// <summary>
    /// ToDate runs before CheckLastError, so a malformed date string throws ArgumentException
    /// before the error check is reached.
    /// </summary>
    public DateTime? CreatedDate
    {
      get
      {
        var result = ToDate(GohubClient.gohub_inform_services_document_created_date(m));
        GohubError.CheckLastError();
        return result;
      }
    }

    public DateTime? DocDate
    {
      get
      {
        var result = ToDate(GohubClient.gohub_inform_services_document_doc_date(m));
        GohubError.CheckLastError();
        return result;
      }
    }

    public bool IsEmpty
    {
      get
      {
        bool result = GohubClient.gohub_inform_services_document_doc_is_empty(m);	
        GohubError.CheckLastError();
        return result;
      }
    }

    /// <summary>
    /// Takes no codepage, unlike the other Save methods. A false native result becomes a
    /// GohubError, and SaveXml below follows the same rule.
    /// </summary>
    public void Save(string path)
    {
      if (!GohubClient.gohub_save_inform_services_document(m, path))
        throw new GohubError();
    }

    public void SaveXml(string path)
    {
      if (!GohubClient.gohub_saveXml_inform_services_document(m, path))
        throw new GohubError();
    }

      /// <summary>
      /// Null or empty input gives null. Anything else must match dd.MM.yyyy HH:mm:ss exactly, with
      /// two-digit day and month, a four-digit year and a 24-hour time. A single-digit day or a
      /// missing time part throws ArgumentException. The null provider means the current culture's
      /// format info is used.
      /// </summary>
      private static DateTime? ToDate(String dateString)
      {
          DateTime result;
          if (string.IsNullOrEmpty(dateString))
              return null;
          if (DateTime.TryParseExact(dateString, 
              "dd.MM.yyyy HH:mm:ss", 
              null,
              System.Globalization.DateTimeStyles.None,
              out result))
              return result;
          throw new ArgumentException(String.Format("Invalid date string format: '{0}'", dateString));
      }

      /// <summary>
      /// Reads every property, so a malformed date or a failing error check throws out of ToString.
      /// A null date prints as an empty value.
      /// </summary>
      public override string ToString()
      {
          string result = String.Format("Id = {0}\n Revision = {1}\n Filename = {2}\n Comment = {3}\n CreatedDate = {4}\n DocDate = {5}\n IsEmpty = {6}\n"
              , Id, Revision, Filename, Comment, CreatedDate, DocDate, IsEmpty);
          return result;
      }

    /// <summary>
    /// The field is zeroed before the native close, so a repeated call skips it. Any exception from
    /// the close is discarded.
    /// </summary>
    public void Dispose()
    {
      if (m != IntPtr.Zero)
      {
        var t = m;
        m = IntPtr.Zero;
        try
        {
          GohubClient.gohub_close_inform_services_document(t);
        }
        catch { }
      }
    }

    internal IntPtr InpPtr
    {
      get { return m; }
    }
  }

    /// <summary>
    /// Has no static loader. Instances come only through the internal constructor, and members use
    /// the gu45 family of native calls.
    /// </summary>
    public class GohubGu45 : IDisposable
    {
        private IntPtr m;

        internal GohubGu45(IntPtr gu45Ptr)
        {
            if (gu45Ptr == IntPtr.Zero)
                throw new ArgumentNullException("gu45Ptr");
            m = gu45Ptr;
        }

        internal IntPtr InpPtr
        {
            get { return m; }
        }

        public GohubGu45Status Status
        {
            get
            {
                var result = GohubClient.gohub_gu45_status(m);
                GohubError.CheckLastError();
                return result;
            }
        }

        public string Id
        {
            get
            {
                string result = GohubClient.gohub_gu45_id(m);
                GohubError.CheckLastError();
                return result;
            }
        }

        public int Revision
        {
            get
            {
                int result = GohubClient.gohub_gu45_revision(m);
                GohubError.CheckLastError();
                return result;
            }
        }

        public int Size
        {
            get
            {
                int result = GohubClient.gohub_gu45_size(m);
                GohubError.CheckLastError();
                return result;
            }
        }

        public string Text
        {
            get
            {
                string result = GohubClient.gohub_gu45_text(m);
                GohubError.CheckLastError();
                return result;
            }
        }

        public bool HasSignature
        {
            get
            {
                bool result = GohubClient.gohub_gu45_has_signature(m);
                GohubError.CheckLastError();
                return result;
            }
        }

        public string SignerName
        {
            get
            {
                string result = GohubClient.gohub_gu45_signer_name(m);
                GohubError.CheckLastError();
                return result;
            }
        }

        public string SignerInfo
        {
            get
            {
                string result = GohubClient.gohub_gu45_signer_info(m);
                GohubError.CheckLastError();
                return result;
            }
        }

        public string SignTime
        {
            get
            {
                string result = GohubClient.gohub_gu45_sign_time(m);
                GohubError.CheckLastError();
                return result;
            }
        }

        /// <summary>
        /// The field is zeroed before the native close, so a repeated call skips it. Any exception
        /// from the close is discarded.
        /// </summary>
        public void Dispose()
        {
            if (m != IntPtr.Zero)
            {
                var t = m;
                m = IntPtr.Zero;
                try
                {
                    GohubClient.gohub_close_gu45(t);
                }
                catch { }
            }
        }

        public void Save(string path, int codepage)
        {
            if (!GohubClient.gohub_save_gu45(m, path, codepage))
                throw new GohubError();
        }

        public override string ToString()
        {
            return ToString(false);
        }

        /// <summary>
        /// {3} is Status and {2} is Size, so status is printed before size, and
        /// includeSignatureInfo does not change the text.
        /// </summary>
        public string ToString(bool includeSignatureInfo)
        {
            string result = String.Format("id = {0} revision = {1} status = {3} size = {2}"
            , Id, Revision, Size, Status);
            return result;
        }
    }

    public class GohubPiPackage : IDisposable
    {
        private IntPtr m = IntPtr.Zero;

        /// <summary>
        /// Reads the child count once and wraps each child handle right away, so PiPackageToEData
        /// is a snapshot taken at construction. A zero child handle makes the child constructor
        /// throw ArgumentNullException, and that ends this constructor as well.
        /// </summary>
        internal GohubPiPackage(IntPtr piPackagePtr)
        {
            if (piPackagePtr == IntPtr.Zero)
                throw new ArgumentNullException("piPackagePtr");
            m = piPackagePtr;
            int n = GohubClient.gohub_pi_package_pipacktoed_count(m);
            PiPackageToEData = new List<GohubPiPackageToEData>();
            for (int i = 0; i < n; i++)
                PiPackageToEData.Add(new GohubPiPackageToEData (GohubClient.gohub_pi_package_pipacktoed(m, i)));
        }

        public string Id
        {
            get
            {
                string result = GohubClient.gohub_pi_package_id(m);
                GohubError.CheckLastError();
                return result;
            }
        }

        public UInt64 Revision
        {
            get
            {
                ulong result = GohubClient.gohub_pi_package_revision(m);
                GohubError.CheckLastError();
                return result;
            }
        }

        public DateTime? RevisionDate
        {
            get
            {
                // Dates here are parsed by this class's own ToDate, which expects a date with no
                // time part.
                var result = ToDate(GohubClient.gohub_pi_package_revision_date(m));
                GohubError.CheckLastError();
                return result;
            }
        }

        /// <summary>
        /// A plain int straight from the native call, not an enum.
        /// </summary>
        public int Status
        {
            get
            {
                var result = GohubClient.gohub_pi_package_status(m);
                GohubError.CheckLastError();
                return result;
            }
        }

        public string ConsignmentId
        {
            get
            {
                string result = GohubClient.gohub_pi_package_consignment_id(m);
                GohubError.CheckLastError();
                return result;
            }
        }

        /// <summary>
        /// Assigned only by the constructor. Every read returns the same List instance.
        /// </summary>
        public List<GohubPiPackageToEData> PiPackageToEData { get; private set; }

        public void Save(string path)
        {
            if (!GohubClient.gohub_save_pi_package(m, path))
                throw new GohubError();
        }

        /// <summary>
        /// Clears the field before closing the native handle, so a second call does nothing.
        /// </summary>
        public void Dispose()
        {
            if (m != IntPtr.Zero)
            {
                var t = m;
                m = IntPtr.Zero;
                // This close is not wrapped in try/catch, so an exception from it reaches the
                // caller. By then the field is already zero.
                GohubClient.gohub_close_pi_package(t);
            }
        }

        /// <summary>
        /// Same role as InpPtr in the other wrappers: the raw handle for code in the same assembly,
        /// zero after Dispose.
        /// </summary>
        internal IntPtr Impl
        {
            get { return m; }
        }

        /// <summary>
        /// Uses the same dd.MM.yyyy pattern that ToDate below parses.
        /// </summary>
        private static string ToString(DateTime date)
        {
            return date.ToString("dd.MM.yyyy");
        }

        /// <summary>
        /// Date-only variant of the parser. Null or empty gives null, and a string carrying a time
        /// part fails the exact match and throws ArgumentException.
        /// </summary>
        private static DateTime? ToDate(String dateString)
        {
            DateTime result;
            if (string.IsNullOrEmpty(dateString))
                return null;
            if (DateTime.TryParseExact(dateString,
                "dd.MM.yyyy",
                null,
                System.Globalization.DateTimeStyles.None,
                out result))
                return result;
            throw new ArgumentException(String.Format("Invalid date string format: '{0}'", dateString));
        }

        /// <summary>
        /// Each child adds one parenthesised group followed by a space, at a cost of six native
        /// reads per child. The groups then appear inside [ ] after the package's own fields.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (var document in PiPackageToEData)
            {
                sb.AppendFormat("(Id={0}, EDataId={1}, PiPackageId={2}, Note={3}, EDataVersion={4}, Status={5}) "
                    , document.Id
                    , document.EDataId
                    , document.PiPackageId
                    , document.Note
                    , document.EDataVersion
                    , document.Status
                    );
            }

            string result = String.Format("Id={0}, Revision={1}, RevisionDate={2}, ConsignmentId={3}, Status={4}, PiPackageToEData=[{5}]"
                    , Id
                    , Revision
                    , RevisionDate
                    , ConsignmentId
                    , Status
                    , sb.ToString()
                    );
            return result;
        }
    }

    /// <summary>
    /// Read-only view over a child handle obtained from its package. It has no Dispose, and this
    /// class never closes the handle.
    /// </summary>
    public class GohubPiPackageToEData
    {
        private IntPtr m = IntPtr.Zero;

        public string Id
        {
            get
            {
                string result = GohubClient.gohub_pipacktoed_id(m);
                GohubError.CheckLastError();
                return result;
            }
        }
        public string EDataId
        {
            get
            {
                string result = GohubClient.gohub_pipacktoed_edata_id(m);
                GohubError.CheckLastError();
                return result;
            }
        }

        public string PiPackageId
        {
            get
            {
                string result = GohubClient.gohub_pipacktoed_pi_package_id(m);
                GohubError.CheckLastError();
                return result;
            }
        }

        public string Note
        {
            get
            {
                string result = GohubClient.gohub_pipacktoed_note(m);
                GohubError.CheckLastError();
                return result;
            }
        }

        public string EDataVersion
        {
            get
            {
                string result = GohubClient.gohub_pipacktoed_edata_version(m);
                GohubError.CheckLastError();
                return result;
            }
        }

        public int Status
        {
            get
            {
                var result = GohubClient.gohub_pipacktoed_status(m);
                GohubError.CheckLastError();
                return result;
            }
        }

        /// <summary>
        /// Rejects a zero handle, so the getters always receive the pointer supplied by the
        /// package.
        /// </summary>
        internal GohubPiPackageToEData(IntPtr piPackageToEDataPtr)
        {
            if (piPackageToEDataPtr == IntPtr.Zero)
                throw new ArgumentNullException("piPackageToEDataPtr");
            m = piPackageToEDataPtr;
        }

    }
}
