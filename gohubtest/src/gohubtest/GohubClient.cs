/*
 * Declares P/Invoke bindings to lordalia.gohub.client.dll and thin wrappers that turn its text
 * results into managed strings. Most text-returning externs carry a leading underscore and are
 * bound by EntryPoint to the native export. That leaves the plain native name free for a public
 * wrapper that passes the pointer to ToString. ToString decodes zero-terminated bytes with the
 * code page the library reports at call time, so setting CodePage changes how all later text is
 * read; the _w wrappers decode UTF-16 instead. Handles are opaque IntPtr values passed from call
 * to call, and results go back unchecked except in MountFileKey and UnmountFileKey.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Text;

namespace LordaLia.gohubtest
{
	public static class GohubClient
	{
		/// <summary>
		/// Returns the code page number the native library currently holds; ToString asks for it
		/// again on every conversion rather than caching it.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern int gohub_codepage();

		/// <summary>
		/// The CodePage setter discards the int this returns, so the only way to see which value
		/// the library holds afterwards is to read CodePage back.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern int gohub_set_codepage(int codepage);

		/// <summary>
		/// Maps an encoding name to a code page number. The name is marshalled with the default
		/// DllImport CharSet, Ansi, like every plain string parameter in this class that has no
		/// MarshalAs attribute.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern int gohub_encoding_codepage(string encodingName);

		/// <summary>
		/// The native code page is the one piece of state every ToString conversion shares. For
		/// example, if the library reports 1251 after a set, each later ToString call decodes with
		/// Encoding.GetEncoding(1251) until it is changed again.
		/// </summary>
		public static int CodePage
		{
			get
			{
				// No managed copy is kept, so each read is a fresh native call.
				return gohub_codepage();
			}
			set
			{
				// The int result is dropped here, so assigning a value never throws from the
				// managed side.
				gohub_set_codepage(value);
			}
		}

		/// <summary>
		/// Returns an opaque connection handle that many query, send, filter and key calls below
		/// take as their first argument; it is never decoded as text.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern IntPtr gohub_connect(string host, int port);

		/// <summary>
		/// bool results are marshalled as a 4-byte Win32 BOOL, the P/Invoke default for bool
		/// returns, as with every bool-returning extern in this class.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_disconnect(IntPtr connection);

		/// <summary>
		/// Takes only a path and no connection, and returns the handle as a raw IntPtr that the
		/// gohub_document_* calls accept.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern IntPtr gohub_load_document(string path);
		/// <summary>
		/// content goes across as an Ansi string and size is passed through unchanged; nothing here
		/// derives size from content, so keeping the two in step is left to the caller.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern IntPtr gohub_create_document(string content, int size);
		/// <summary>
		/// Looks a document up by id string over the connection; a zero pointer from native code
		/// reaches the caller unchanged, since no check is made here.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern IntPtr gohub_query_document(IntPtr connection, string documentId);

		/// <summary>
		/// lastRevision is an int, the same type gohub_document_revision returns, so the revision
		/// read from one document handle can be passed straight back here.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern IntPtr gohub_query_next_document(IntPtr connection, int lastRevision);

		/// <summary>
		/// Has the same signature as gohub_query_next_document but binds to its own native export.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern IntPtr gohub_query_next_document2(IntPtr connection, int lastRevision);

		/// <summary>
		/// Underscore plus EntryPoint: the managed name differs from the native export so the
		/// public gohub_document_id wrapper can keep the native name. Renaming the extern without
		/// keeping EntryPoint would break the binding at call time.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_document_id")]
		public static extern IntPtr _gohub_document_id(IntPtr document);
		/// <summary>
		/// Revision comes back as a plain int with no conversion.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern int gohub_document_revision(IntPtr document);
		/// <summary>
		/// Raw text pointer for the document; the gohub_document_text wrapper decodes it through
		/// ToString with the current code page.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_document_text")]
		public static extern IntPtr _gohub_document_text(IntPtr document);
		/// <summary>
		/// epdVersion is forwarded unchanged; the same int also appears in
		/// gohub_save_document_data.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_document_data_text")]
		public static extern IntPtr _gohub_document_data_text(IntPtr document, int epdVersion);
		/// <summary>
		/// The getter returns a code-page narrow string, while the matching setter further down
		/// sends UTF-16, so reading and writing this field go through different text encodings.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_document_measure_equip_num")]
		public static extern IntPtr _gohub_document_measure_equip_num(IntPtr document);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_document_business_unit_num")]
		public static extern IntPtr _gohub_document_business_unit_num(IntPtr document);
		/// <summary>
		/// Despite the underscore, this returns an int and has no string wrapper, so callers use it
		/// directly; wagonIndex is passed with no range check.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_document_get_verified_empty_weight_for_wagon")]
		public static extern int _gohub_document_get_verified_empty_weight_for_wagon(IntPtr document, int wagonIndex);
		/// <summary>
		/// Takes the same wagonIndex as the getter above and passes the new int value as is.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_document_set_verified_empty_weight_for_wagon(IntPtr document, int wagonIndex, int val);
		/// <summary>
		/// Returns bool directly and has no wrapper, unlike most other underscore-prefixed externs.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_document_get_foreign_not_accept")]
		public static extern bool _gohub_document_get_foreign_not_accept(IntPtr document);
		/// <summary>
		/// The managed name adds get_ while EntryPoint keeps the native
		/// gohub_document_warrant_type; the warrant type is a plain int both ways.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_document_warrant_type")]
		public static extern int gohub_document_get_warrant_type(IntPtr document);

		/// <summary>
		/// Setter paired with gohub_document_get_warrant_type; the managed name and EntryPoint are
		/// the same here.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_document_set_warrant_type")]
		public static extern bool gohub_document_set_warrant_type(IntPtr document, int val);

		/// <summary>
		/// EntryPoint binds to the _w native export and MarshalAs LPWStr sends the value as UTF-16,
		/// so CodePage has no effect on what is written. The In attribute marks the string as
		/// passed in only.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_document_set_measure_equip_num_w")]
		public static extern bool gohub_document_set_measure_equip_num(IntPtr document, [In][MarshalAs(UnmanagedType.LPWStr)]string val);

		/// <summary>
		/// Same UTF-16 setter pattern as gohub_document_set_measure_equip_num, paired with the
		/// code-page getter _gohub_document_business_unit_num.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_document_set_business_unit_num_w")]
		public static extern bool gohub_document_set_business_unit_num(IntPtr document, [In][MarshalAs(UnmanagedType.LPWStr)]string val);

		/// <summary>
		/// Size comes back as a plain int.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern int gohub_document_size(IntPtr document);
		/// <summary>
		/// Takes a connection and a document handle and reports only a bool; no handle is returned.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_send_document(IntPtr connection, IntPtr document);
		/// <summary>
		/// Same as gohub_send_document with an extra docId string.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_send_received_document(IntPtr connection, IntPtr document, string docId);
		/// <summary>
		/// codePage here is an explicit argument, separate from the library-wide CodePage property
		/// that ToString reads; path is an Ansi string.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_save_document(IntPtr document, string path, int codePage);
		/// <summary>
		/// Combines an explicit codePage with the same epdVersion parameter used by
		/// gohub_document_data_text.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_save_document_data(IntPtr document, string path, int codePage, int epdVersion);
		/// <summary>
		/// Nothing in this class closes a document handle on its own; releasing one is this
		/// explicit call.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_close_document(IntPtr document);
		/// <summary>
		/// Reclaim and delete act by docId string over the connection rather than on a document
		/// handle.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_reclaim_document(IntPtr connection, string docId);
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_delete_document(IntPtr connection, string docId);
		/// <summary>
		/// The result is marshalled as the underlying type of GohubDocumentStatus, so that enum's
		/// size must match the native return type.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern GohubDocumentStatus gohub_document_status(IntPtr document);
		/// <summary>
		/// Takes a path argument and returns bool; the next two externs take only the document and
		/// return text pointers instead.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_document_get_otpr(IntPtr document, string path);
		/// <summary>
		/// Narrow form, decoded through ToString with the current code page by
		/// gohub_document_get_otpr_string.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_document_get_otpr_string")]
		public static extern IntPtr _gohub_document_get_otpr_string(IntPtr document);
		/// <summary>
		/// The managed name shortens string to str while EntryPoint keeps
		/// gohub_document_get_otpr_string_w; its wrapper reads UTF-16 with PtrToStringUni instead
		/// of ToString.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_document_get_otpr_string_w")]
		public static extern IntPtr _gohub_document_get_otpr_str_w(IntPtr document);

		/// <summary>
		/// Returns a raw handle; start_esr and end_esr go across as Ansi strings. The
		/// gohub_document_info_* externs below take a handle plus an index.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern IntPtr gohub_query_dispatch_info(IntPtr connection, string start_esr, string end_esr);

		/// <summary>
		/// Count for the indexed gohub_document_info_* accessors; nothing here checks an index
		/// against it before calling native code.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_document_info_count")]
		public static extern int _gohub_document_info_count(IntPtr document);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_document_info_description")]
		public static extern IntPtr _gohub_document_info_description(IntPtr document, int index);
		/// <summary>
		/// is_empty comes back as a text pointer, not a bool, and its wrapper returns the decoded
		/// string.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_document_info_is_empty")]
		public static extern IntPtr _gohub_document_info_is_empty(IntPtr document, int index);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_document_info_wag_owner")]
		public static extern IntPtr _gohub_document_info_wag_owner(IntPtr document, int index);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_document_info_date")]
		public static extern IntPtr _gohub_document_info_date(IntPtr document, int index);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_document_info_number")]
		public static extern IntPtr _gohub_document_info_number(IntPtr document, int index);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_document_info_type")]
		public static extern IntPtr _gohub_document_info_type(IntPtr document, int index);


		/// <summary>
		/// Same shape as gohub_query_dispatch_info with an extra leading work_kind string.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern IntPtr gohub_query_pstd_info(IntPtr connection, string work_kind, string start_esr, string end_esr);

		/// <summary>
		/// Count for the indexed gohub_pstd_info_* accessors, which all return text pointers
		/// decoded by wrappers further down.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_pstd_info_count")]
		public static extern int _gohub_pstd_info_count(IntPtr document);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_pstd_info_arrivaldate")]
		public static extern IntPtr _gohub_pstd_info_arrivaldate(IntPtr document, int index);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_pstd_info_departuredate")]
		public static extern IntPtr _gohub_pstd_info_departuredate(IntPtr document, int index);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_pstd_info_reqdate")]
		public static extern IntPtr _gohub_pstd_info_reqdate(IntPtr document, int index);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_pstd_info_number")]
		public static extern IntPtr _gohub_pstd_info_number(IntPtr document, int index);

		/// <summary>
		/// Each printable-form call fetches by id and writes to path in a single native call,
		/// returning only bool, so no handle comes back to close.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_query_and_save_document_printable_form(IntPtr connection, string documentId, string path);
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_query_and_save_fdu92_printable_form(IntPtr connection, string fdu92Id, string path);
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_query_and_save_gu46_printable_form(IntPtr connection, string gu46Id, string path);
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_query_and_save_gu45_printable_form(IntPtr connection, string gu45Id, string path);

		/// <summary>
		/// Same one-call fetch-and-save shape as the printable-form calls above.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_query_and_save_document_archive(IntPtr connection, string documentId, string path);

		/// <summary>
		/// Filters are set and read back through the connection handle alone; this call takes no
		/// filter argument.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_clear_all_filters(IntPtr connection);
		/// <summary>
		/// Uses the same GohubDocumentStatus enum that gohub_document_status returns, marshalled as
		/// its underlying type.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_set_filter_by_document_status(IntPtr connection, GohubDocumentStatus documentStatusCode);
		/// <summary>
		/// Each string filter setter sends its value as an Ansi string and returns bool; the
		/// matching getters follow further down.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_set_filter_by_document_number(IntPtr connection, string documentNumber);
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_set_filter_by_wagon_number(IntPtr connection, string wagonNumber);
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_set_filter_by_departure_client(IntPtr connection, string clientCode);
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_set_filter_by_departure_payer(IntPtr connection, string payerCode);
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_set_filter_by_departure_station(IntPtr connection, string stationCode);
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_set_filter_by_arrival_client(IntPtr connection, string clientCode);
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_set_filter_by_arrival_payer(IntPtr connection, string payerCode);
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_set_filter_by_arrival_station(IntPtr connection, string stationCode);

		/// <summary>
		/// Getters mirror the setters: status comes back as the enum, the string filters as raw
		/// pointers decoded by the wrappers that carry the gohub_get_filter_by_ names.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern GohubDocumentStatus gohub_get_filter_by_document_status(IntPtr connection);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_get_filter_by_document_number")]
		public static extern IntPtr _gohub_get_filter_by_document_number(IntPtr connection);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_get_filter_by_wagon_number")]
		public static extern IntPtr _gohub_get_filter_by_wagon_number(IntPtr connection);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_get_filter_by_departure_client")]
		public static extern IntPtr _gohub_get_filter_by_departure_client(IntPtr connection);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_get_filter_by_departure_payer")]
		public static extern IntPtr _gohub_get_filter_by_departure_payer(IntPtr connection);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_get_filter_by_departure_station")]
		public static extern IntPtr _gohub_get_filter_by_departure_station(IntPtr connection);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_get_filter_by_arrival_client")]
		public static extern IntPtr _gohub_get_filter_by_arrival_client(IntPtr connection);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_get_filter_by_arrival_payer")]
		public static extern IntPtr _gohub_get_filter_by_arrival_payer(IntPtr connection);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_get_filter_by_arrival_station")]
		public static extern IntPtr _gohub_get_filter_by_arrival_station(IntPtr connection);

		/// <summary>
		/// Builds an attachment from metadata strings and a path without a connection; dates are
		/// passed as strings and are not parsed or checked here.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern IntPtr gohub_load_attachment(
			string typeCode,
			string name,
			string regNumber,
			string regDate,
			string validFrom,
			string validTo,
			string path);
		/// <summary>
		/// Same seven strings as gohub_load_attachment, with the first named smgsTypeCode and bound
		/// to a separate export.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern IntPtr gohub_load_smgs_attachment(
			string smgsTypeCode,
			string name,
			string regNumber,
			string regDate,
			string validFrom,
			string validTo,
			string path);
		/// <summary>
		/// Adds an eighth string, pathUserData, after the gohub_load_attachment parameters.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern IntPtr gohub_load_attachment_with_user_data(
			string typeCode,
			string name,
			string regNumber,
			string regDate,
			string validFrom,
			string validTo,
			string path,
			string pathUserData);
		/// <summary>
		/// The smgs form with the extra pathUserData string.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern IntPtr gohub_load_smgs_attachment_with_user_data(
			string smgsTypeCode,
			string name,
			string regNumber,
			string regDate,
			string validFrom,
			string validTo,
			string path,
			string pathUserData);
		/// <summary>
		/// Sending takes the connection plus an attachment handle and reports only a bool.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_send_attachment(IntPtr connection, IntPtr attachment);
		/// <summary>
		/// Lookup by attachment id string; the with_user_data variant on the next extern has the
		/// same signature.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern IntPtr gohub_query_attachment(IntPtr connection, string attachmentId);
		[DllImport("lordalia.gohub.client.dll")]
		public static extern IntPtr gohub_query_attachment_with_user_data(IntPtr connection, string attachmentId);

		/// <summary>
		/// Plain and with_user_data save take the same arguments and differ only in their export.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_save_attachment(IntPtr attachment, string path);
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_save_attachment_with_user_data(IntPtr attachment, string path);

		/// <summary>
		/// Delete works by id over the connection; closing works on a handle and needs no
		/// connection.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_delete_attachment(IntPtr connection, string attachmentId);
		/// <summary>
		/// Attachment handles are released only through this explicit call; nothing in this class
		/// calls it automatically.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_close_attachment(IntPtr attachment);

		/// <summary>
		/// Each attachment field below comes back as a text pointer decoded by its
		/// gohub_attachment_* wrapper.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_attachment_id")]
		public static extern IntPtr _gohub_attachment_id(IntPtr attachment);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_attachment_description")]
		public static extern IntPtr _gohub_attachment_description(IntPtr attachment);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_attachment_type_code")]
		public static extern IntPtr _gohub_attachment_type_code(IntPtr attachment);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_attachment_name")]
		public static extern IntPtr _gohub_attachment_name(IntPtr attachment);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_attachment_reg_number")]
		public static extern IntPtr _gohub_attachment_reg_number(IntPtr attachment);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_attachment_reg_date")]
		public static extern IntPtr _gohub_attachment_reg_date(IntPtr attachment);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_attachment_valid_from")]
		public static extern IntPtr _gohub_attachment_valid_from(IntPtr attachment);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_attachment_valid_to")]
		public static extern IntPtr _gohub_attachment_valid_to(IntPtr attachment);

		/// <summary>
		/// The parameter is a document handle, and gohub_attachment_id_by_index takes the same
		/// document handle with an index that is not checked here.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern int gohub_attachment_count(IntPtr document);

		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_attachment_id_by_index")]
		public static extern IntPtr _gohub_attachment_id_by_index(IntPtr document, int attachmentIndex);

		/// <summary>
		/// attachmentSmgsTypeCode is an unsigned 32-bit value, the same type gohub_edata_doc_type
		/// returns. The remaining arguments are Ansi strings in the order shown, with xmlPath first
		/// and pdfPath last.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern IntPtr gohub_load_edata(
			UInt32
			attachmentSmgsTypeCode,
			string xmlPath,
			string name,
			string regNumber,
			string regDate,
			string validFrom,
			string validTo,
			string pdfPath);
		/// <summary>
		/// Shorter form that takes only the type code and xmlPath.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern IntPtr gohub_load_edata_simple(UInt32 attachmentSmgsTypeCode,
			string xmlPath);
		/// <summary>
		/// eData revisions are 64-bit unsigned, unlike the int document revisions, so the value
		/// from gohub_edata_revision fits here without narrowing.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern IntPtr gohub_query_next_edata(IntPtr connection, UInt64 lastRevision);
		/// <summary>
		/// Send and update take the same two handles and differ only in export.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_send_edata(IntPtr connection, IntPtr eData);
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_update_edata(IntPtr connection, IntPtr eData);
		/// <summary>
		/// Two lookups returning eData handles: by eData id or by attachment id.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern IntPtr gohub_query_edata(IntPtr connection, string eDataId);
		[DllImport("lordalia.gohub.client.dll")]
		public static extern IntPtr gohub_query_edata_for_attachment(IntPtr connection, string attachmentId);
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_save_edata(IntPtr eData, string path);
		/// <summary>
		/// Takes an existing eData handle plus a path, whereas the gohub_load_edata calls return a
		/// new handle.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_edata_load_data(IntPtr eData, string path);
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_close_edata(IntPtr eData);

		/// <summary>
		/// Mixed result types: id, revision date, version and attachment id come back as text
		/// pointers, revision as UInt64, doc type as UInt32 and status as Int32.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_edata_id")]
		public static extern IntPtr _gohub_edata_id(IntPtr eData);
		[DllImport("lordalia.gohub.client.dll")]
		public static extern UInt64 gohub_edata_revision(IntPtr eData);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_edata_revision_date")]
		public static extern IntPtr _gohub_edata_revision_date(IntPtr eData);
		[DllImport("lordalia.gohub.client.dll")]
		public static extern UInt32 gohub_edata_doc_type(IntPtr eData);
		[DllImport("lordalia.gohub.client.dll")]
		public static extern Int32 gohub_edata_status(IntPtr eData);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_edata_version")]
		public static extern IntPtr _gohub_edata_version(IntPtr eData);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_edata_attachment_id")]
		public static extern IntPtr _gohub_edata_attachment_id(IntPtr eData);

		/// <summary>
		/// pi package calls follow the eData pattern: UInt64 revisions, text fields through
		/// wrappers, and a separate close call for the handle.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern IntPtr gohub_query_pi_package(IntPtr connection, string piPackageId);
		[DllImport("lordalia.gohub.client.dll")]
		public static extern IntPtr gohub_query_next_pi_package(IntPtr connection, UInt64 lastRevision);
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_save_pi_package(IntPtr piPackage, string path);
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_close_pi_package(IntPtr piPackage);

		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_pi_package_id")]
		public static extern IntPtr _gohub_pi_package_id(IntPtr piPackage);
		[DllImport("lordalia.gohub.client.dll")]
		public static extern UInt64 gohub_pi_package_revision(IntPtr piPackage);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_pi_package_revision_date")]
		public static extern IntPtr _gohub_pi_package_revision_date(IntPtr piPackage);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_pi_package_consignment_id")]
		public static extern IntPtr _gohub_pi_package_consignment_id(IntPtr piPackage);
		[DllImport("lordalia.gohub.client.dll")]
		public static extern Int32 gohub_pi_package_status(IntPtr piPackage);
		/// <summary>
		/// Count for gohub_pi_package_pipacktoed; the index passed to that call is not checked
		/// here.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern Int32 gohub_pi_package_pipacktoed_count(IntPtr piPackage);
		/// <summary>
		/// Returns a raw pointer with no wrapper; the gohub_pipacktoed_* externs below take a
		/// handle named piPackageToEData.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern IntPtr gohub_pi_package_pipacktoed(IntPtr piPackage, Int32 index);

		/// <summary>
		/// Text fields are decoded by wrappers of the same name, while status stays a plain Int32.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_pipacktoed_id")]
		public static extern IntPtr _gohub_pipacktoed_id(IntPtr piPackageToEData);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_pipacktoed_edata_id")]
		public static extern IntPtr _gohub_pipacktoed_edata_id(IntPtr piPackageToEData);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_pipacktoed_pi_package_id")]
		public static extern IntPtr _gohub_pipacktoed_pi_package_id(IntPtr piPackageToEData);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_pipacktoed_note")]
		public static extern IntPtr _gohub_pipacktoed_note(IntPtr piPackageToEData);
		[DllImport("lordalia.gohub.client.dll")]
		public static extern Int32 gohub_pipacktoed_status(IntPtr piPackageToEData);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_pipacktoed_edata_version")]
		public static extern IntPtr _gohub_pipacktoed_edata_version(IntPtr piPackageToEData);

		/// <summary>
		/// Takes the connection, an eData handle and a piPackageId string, and returns a raw
		/// IntPtr.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern IntPtr gohub_add_edata_to_pi_package(
			   IntPtr connection,
			   IntPtr eData,
			   string piPackageId);

		/// <summary>
		/// Document signatures: has and check return bool, the signer fields come back as text, and
		/// the by-index forms take an index alongside the document.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_document_has_signature(IntPtr document);

		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_document_check_signature(IntPtr document);

		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_document_signer_name")]
		public static extern IntPtr _gohub_document_signer_name(IntPtr document);

		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_document_signer_info")]
		public static extern IntPtr _gohub_document_signer_info(IntPtr document);

		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_document_sign_time")]
		public static extern IntPtr _gohub_document_sign_time(IntPtr document);

		/// <summary>
		/// The managed name sign_count binds to the native gohub_document_signature_count, and the
		/// by-index externs below also shorten signer to sign, so keep each EntryPoint when
		/// renaming.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_document_signature_count")]
		public static extern int gohub_document_sign_count(IntPtr document);

		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_document_signer_info_by_index")]
		public static extern IntPtr _gohub_document_sign_info_by_index(IntPtr document, int index);

		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_document_sign_time_by_index")]
		public static extern IntPtr _gohub_document_sign_time_by_index(IntPtr document, int index);

		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_document_signer_name_by_index")]
		public static extern IntPtr _gohub_document_sign_name_by_index(IntPtr document, int index);

		/// <summary>
		/// Returns UzRwcDocStatus rather than GohubDocumentStatus, marshalled as that enum's
		/// underlying type.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern UzRwcDocStatus gohub_document_sign_status_by_index(IntPtr document, int index);

		/// <summary>
		/// Error text for one signature index, decoded by gohub_document_sign_error_by_index.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_document_sign_error_by_index")]
		public static extern IntPtr _gohub_document_sign_error_by_index(IntPtr document, int index);

		/// <summary>
		/// fdu92, gu46 and gu45 each repeat the document signature set without the by-index forms.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_fdu92_has_signature(IntPtr fdu92);

		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_fdu92_check_signature(IntPtr fdu92);

		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_fdu92_signer_name")]
		public static extern IntPtr _gohub_fdu92_signer_name(IntPtr fdu92);

		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_fdu92_signer_info")]
		public static extern IntPtr _gohub_fdu92_signer_info(IntPtr fdu92);

		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_fdu92_sign_time")]
		public static extern IntPtr _gohub_fdu92_sign_time(IntPtr fdu92);

		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_gu46_has_signature(IntPtr gu46);

		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_gu46_check_signature(IntPtr gu46);

		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_gu46_signer_name")]
		public static extern IntPtr _gohub_gu46_signer_name(IntPtr gu46);

		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_gu46_signer_info")]
		public static extern IntPtr _gohub_gu46_signer_info(IntPtr gu46);

		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_gu46_sign_time")]
		public static extern IntPtr _gohub_gu46_sign_time(IntPtr gu46);

		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_gu45_has_signature(IntPtr gu45);

		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_gu45_check_signature(IntPtr gu45);

		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_gu45_signer_name")]
		public static extern IntPtr _gohub_gu45_signer_name(IntPtr gu45);

		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_gu45_signer_info")]
		public static extern IntPtr _gohub_gu45_signer_info(IntPtr gu45);

		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_gu45_sign_time")]
		public static extern IntPtr _gohub_gu45_sign_time(IntPtr gu45);

		/// <summary>
		/// Key calls take only the connection, so no key handle is ever returned to managed code;
		/// the password is marshalled as an Ansi string.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_open_private_key(
			   IntPtr connection,
			   string passwordToKey);

		/// <summary>
		/// Same as gohub_open_private_key with an extra path string.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_open_private_key_from_path(
			   IntPtr connection,
			   string passwordToKey,
			   string path);

		/// <summary>
		/// Owner name and info are read through the connection and decoded by the wrappers further
		/// down.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_private_key_owner_name")]
		public static extern IntPtr _gohub_private_key_owner_name(IntPtr connection);

		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_private_key_owner_info")]
		public static extern IntPtr _gohub_private_key_owner_info(IntPtr connection);

		/// <summary>
		/// Signing passes the connection with the target handle and reports only a bool.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_sign_document(IntPtr connection, IntPtr document);

		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_sign_fdu92(IntPtr connection, IntPtr document);

		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_sign_gu46(IntPtr connection, IntPtr document);
		/// <summary>
		/// Takes only the connection, like the open calls.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_close_private_key(IntPtr connection);

		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_sign_gu27(IntPtr connection, IntPtr gu27);

		/// <summary>
		/// Takes a password string of its own alongside the connection.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_delete_old_certs_csk_uz(IntPtr connection, string passwordToKey);

		/// <summary>
		/// The whole key list comes back as one text pointer, decoded by gohub_keys_list.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_keys_list")]
		public static extern IntPtr _gohub_keys_list(IntPtr connection);

		/// <summary>
		/// MediaIndex and DeviceIndex are ints passed through unchanged.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_open_private_key_by_index(IntPtr connection, string password, int MediaIndex, int DeviceIndex);


		/// <summary>
		/// File-key calls take no connection, so the mounted list is not tied to any connection
		/// handle; MountFileKey, UnmountFileKey and GetMountedFileKeys wrap them.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_mount_file_key(string keyId, string path);

		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_unmount_file_key(string keyId);

		/// <summary>
		/// GetMountedFileKeys calls this first and uses its result as the loop bound for the two
		/// index accessors below.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern int gohub_query_mounted_file_keys();

		/// <summary>
		/// Both index accessors take just an index and return text pointers decoded by wrappers
		/// further down.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_mounted_file_key_id")]
		public static extern IntPtr _gohub_mounted_file_key_id(int index);

		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_mounted_file_key_dir")]
		public static extern IntPtr _gohub_mounted_file_key_dir(int index);

		/// <summary>
		/// Turns the native bool into an exception: false throws GohubError and true returns
		/// normally, so callers never see the bool.
		/// </summary>
		public static void MountFileKey(string keyId, string keyDir)
		{
			if (gohub_mount_file_key(keyId, keyDir) == false)
			{
				throw new GohubError();
			}
		}

		/// <summary>
		/// Same false-to-GohubError pattern as MountFileKey, keyed by id alone.
		/// </summary>
		public static void UnmountFileKey(string keyId)
		{
			if (gohub_unmount_file_key(keyId) == false)
			{
				throw new GohubError();
			}
		}

		/// <summary>
		/// Builds an id-to-directory map from the native mounted key list.
		/// </summary>
		public static Dictionary<string, string> GetMountedFileKeys()
		{
			Dictionary<string, string> result = new Dictionary<string, string>();
			// The count is read once and bounds the loop; zero or a negative count gives an empty
			// dictionary.
			int count = gohub_query_mounted_file_keys();
			for (int i = 0; i < count; i++)
			{
				// Assigning through the indexer means a repeated id keeps the last directory: ids
				// k1, k1 with dirs a, b give { k1: b }. A null id from ToString makes the
				// Dictionary indexer throw ArgumentNullException.
				result[gohub_mounted_file_key_id(i)] = gohub_mounted_file_key_dir(i);
			}
			return result;
		}

		/// <summary>
		/// Converts a native zero-terminated narrow string into a managed string using the
		/// library's current code page.
		/// </summary>
		public static string ToString(IntPtr source)
		{
			// IntPtr.Zero becomes null, so every wrapper built on this returns null for a zero
			// pointer rather than throwing.
			if (source == IntPtr.Zero)
			{
				return null;
			}

			// The length is the count of bytes up to the terminating zero, which is then used as
			// the number of bytes to copy.
			int length = 0;
			// For bytes 41 42 00 the loop reads three bytes and ends with length 2; a native empty
			// string gives length 0, and the method returns an empty string.
			while (Marshal.ReadByte(source, length) != 0)
				length++;

			// Bytes are copied into a managed array before decoding; the native buffer is only
			// read, never freed here.
			Byte[] managedArray = new Byte[length];
			Marshal.Copy(source, managedArray, 0, length);

			// The code page is fetched at conversion time, so a CodePage change between two calls
			// changes how the second is decoded; Encoding.GetEncoding throws if the runtime does
			// not support the reported code page.
			Encoding codepage = Encoding.GetEncoding(gohub_codepage());
			return codepage.GetString(managedArray);
		}

		/// <summary>
		/// Wrapper pattern used throughout: the public method keeps the native name and returns
		/// ToString of the underscore extern, or null when the pointer is zero.
		/// </summary>
		public static string gohub_document_id(IntPtr document)
		{
			return ToString(_gohub_document_id(document));
		}

		public static string gohub_document_text(IntPtr document)
		{
			return ToString(_gohub_document_text(document));
		}

		public static string gohub_document_data_text(IntPtr document, int epdVersion)
		{
			return ToString(_gohub_document_data_text(document, epdVersion));
		}

		public static string gohub_document_measure_equip_num(IntPtr document)
		{
			return ToString(_gohub_document_measure_equip_num(document));
		}

		public static string gohub_document_business_unit_num(IntPtr document)
		{
			return ToString(_gohub_document_business_unit_num(document));
		}

		public static string gohub_document_get_otpr_string(IntPtr document)
		{
			return ToString(_gohub_document_get_otpr_string(document));
		}

		/// <summary>
		/// Unlike the ToString wrappers, this decodes UTF-16 with Marshal.PtrToStringUni, which
		/// also returns null for IntPtr.Zero, and CodePage has no effect on it.
		/// </summary>
		public static string gohub_document_get_otpr_str_w(IntPtr document)
		{
			return Marshal.PtrToStringUni(_gohub_document_get_otpr_str_w(document));
		}

		public static string gohub_document_info_description(IntPtr document, int index)
		{
			return ToString(_gohub_document_info_description(document, index));
		}

		/// <summary>
		/// Returns the is_empty value as text; no bool conversion is done, so callers compare the
		/// string itself.
		/// </summary>
		public static string gohub_document_info_is_empty(IntPtr document, int index)
		{
			return ToString(_gohub_document_info_is_empty(document, index));
		}

		public static string gohub_document_info_wag_owner(IntPtr document, int index)
		{
			return ToString(_gohub_document_info_wag_owner(document, index));
		}

		public static string gohub_document_info_date(IntPtr document, int index)
		{
			return ToString(_gohub_document_info_date(document, index));
		}

		public static string gohub_document_info_number(IntPtr document, int index)
		{
			return ToString(_gohub_document_info_number(document, index));
		}

		public static string gohub_document_info_type(IntPtr document, int index)
		{
			return ToString(_gohub_document_info_type(document, index));
		}

		/// <summary>
		/// pstd wrappers take the handle and index unchanged and decode with the current code page.
		/// </summary>
		public static string gohub_pstd_info_arrivaldate(IntPtr document, int index)
		{
			return ToString(_gohub_pstd_info_arrivaldate(document, index));
		}

		public static string gohub_pstd_info_departuredate(IntPtr document, int index)
		{
			return ToString(_gohub_pstd_info_departuredate(document, index));
		}

		public static string gohub_pstd_info_reqdate(IntPtr document, int index)
		{
			return ToString(_gohub_pstd_info_reqdate(document, index));
		}

		public static string gohub_pstd_info_number(IntPtr document, int index)
		{
			return ToString(_gohub_pstd_info_number(document, index));
		}

		/// <summary>
		/// Filter getters decode each stored filter value with the current code page, so the text
		/// can differ from what was set if CodePage changed in between.
		/// </summary>
		public static string gohub_get_filter_by_document_number(IntPtr connection)
		{
			return ToString(_gohub_get_filter_by_document_number(connection));
		}

		public static string gohub_get_filter_by_wagon_number(IntPtr connection)
		{
			return ToString(_gohub_get_filter_by_wagon_number(connection));
		}

		public static string gohub_get_filter_by_departure_client(IntPtr connection)
		{
			return ToString(_gohub_get_filter_by_departure_client(connection));
		}

		public static string gohub_get_filter_by_departure_payer(IntPtr connection)
		{
			return ToString(_gohub_get_filter_by_departure_payer(connection));
		}

		public static string gohub_get_filter_by_departure_station(IntPtr connection)
		{
			return ToString(_gohub_get_filter_by_departure_station(connection));
		}

		public static string gohub_get_filter_by_arrival_client(IntPtr connection)
		{
			return ToString(_gohub_get_filter_by_arrival_client(connection));
		}

		public static string gohub_get_filter_by_arrival_payer(IntPtr connection)
		{
			return ToString(_gohub_get_filter_by_arrival_payer(connection));
		}

		public static string gohub_get_filter_by_arrival_station(IntPtr connection)
		{
			return ToString(_gohub_get_filter_by_arrival_station(connection));
		}

		/// <summary>
		/// Attachment field wrappers, each null for a zero pointer.
		/// </summary>
		public static string gohub_attachment_id(IntPtr attachment)
		{
			return ToString(_gohub_attachment_id(attachment));
		}

		public static string gohub_attachment_description(IntPtr attachment)
		{
			return ToString(_gohub_attachment_description(attachment));
		}

		public static string gohub_attachment_type_code(IntPtr attachment)
		{
			return ToString(_gohub_attachment_type_code(attachment));
		}

		public static string gohub_attachment_name(IntPtr attachment)
		{
			return ToString(_gohub_attachment_name(attachment));
		}

		public static string gohub_attachment_reg_number(IntPtr attachment)
		{
			return ToString(_gohub_attachment_reg_number(attachment));
		}

		public static string gohub_attachment_reg_date(IntPtr attachment)
		{
			return ToString(_gohub_attachment_reg_date(attachment));
		}

		public static string gohub_attachment_valid_from(IntPtr attachment)
		{
			return ToString(_gohub_attachment_valid_from(attachment));
		}

		public static string gohub_attachment_valid_to(IntPtr attachment)
		{
			return ToString(_gohub_attachment_valid_to(attachment));
		}

		/// <summary>
		/// Takes a document handle and an index, matching gohub_attachment_count; the index is not
		/// checked here.
		/// </summary>
		public static string gohub_attachment_id_by_index(IntPtr document, int attachmentIndex)
		{
			return ToString(_gohub_attachment_id_by_index(document, attachmentIndex));
		}

		/// <summary>
		/// eData text fields are decoded here, while the numeric eData fields are read straight
		/// from the externs above.
		/// </summary>
		public static string gohub_edata_id(IntPtr eData)
		{
			return ToString(_gohub_edata_id(eData));
		}

		public static string gohub_edata_revision_date(IntPtr eData)
		{
			return ToString(_gohub_edata_revision_date(eData));
		}

		public static string gohub_edata_version(IntPtr eData)
		{
			return ToString(_gohub_edata_version(eData));
		}

		public static string gohub_edata_attachment_id(IntPtr eData)
		{
			return ToString(_gohub_edata_attachment_id(eData));
		}

		/// <summary>
		/// pi package text fields decoded through ToString.
		/// </summary>
		public static string gohub_pi_package_id(IntPtr piPackage)
		{
			return ToString(_gohub_pi_package_id(piPackage));
		}

		public static string gohub_pi_package_revision_date(IntPtr piPackage)
		{
			return ToString(_gohub_pi_package_revision_date(piPackage));
		}

		public static string gohub_pi_package_consignment_id(IntPtr piPackage)
		{
			return ToString(_gohub_pi_package_consignment_id(piPackage));
		}

		/// <summary>
		/// Each pipacktoed wrapper takes the piPackageToEData handle returned by
		/// gohub_pi_package_pipacktoed.
		/// </summary>
		public static string gohub_pipacktoed_id(IntPtr piPackageToEData)
		{
			return ToString(_gohub_pipacktoed_id(piPackageToEData));
		}

		public static string gohub_pipacktoed_edata_id(IntPtr piPackageToEData)
		{
			return ToString(_gohub_pipacktoed_edata_id(piPackageToEData));
		}

		public static string gohub_pipacktoed_pi_package_id(IntPtr piPackageToEData)
		{
			return ToString(_gohub_pipacktoed_pi_package_id(piPackageToEData));
		}

		public static string gohub_pipacktoed_note(IntPtr piPackageToEData)
		{
			return ToString(_gohub_pipacktoed_note(piPackageToEData));
		}

		public static string gohub_pipacktoed_edata_version(IntPtr piPackageToEData)
		{
			return ToString(_gohub_pipacktoed_edata_version(piPackageToEData));
		}

		/// <summary>
		/// Signer name, info and time come back as text, so the time is not parsed here.
		/// </summary>
		public static string gohub_document_signer_name(IntPtr document)
		{
			return ToString(_gohub_document_signer_name(document));
		}

		public static string gohub_document_signer_info(IntPtr document)
		{
			return ToString(_gohub_document_signer_info(document));
		}

		public static string gohub_document_sign_time(IntPtr document)
		{
			return ToString(_gohub_document_sign_time(document));
		}

		/// <summary>
		/// These wrappers use the signer names of the native exports, while the externs they call
		/// use the shortened sign_ names.
		/// </summary>
		public static string gohub_document_signer_info_by_index(IntPtr document, int index)
		{
			return ToString(_gohub_document_sign_info_by_index(document, index));
		}

		public static string gohub_document_sign_time_by_index(IntPtr document, int index)
		{
			return ToString(_gohub_document_sign_time_by_index(document, index));
		}

		public static string gohub_document_signer_name_by_index(IntPtr document, int index)
		{
			return ToString(_gohub_document_sign_name_by_index(document, index));
		}

		/// <summary>
		/// Error text for a signature index; null when the native pointer is zero.
		/// </summary>
		public static string gohub_document_sign_error_by_index(IntPtr document, int index)
		{
			return ToString(_gohub_document_sign_error_by_index(document, index));
		}

		/// <summary>
		/// fdu92 signer fields, decoded the same way as the document ones.
		/// </summary>
		public static string gohub_fdu92_signer_name(IntPtr fdu92)
		{
			return ToString(_gohub_fdu92_signer_name(fdu92));
		}

		public static string gohub_fdu92_signer_info(IntPtr fdu92)
		{
			return ToString(_gohub_fdu92_signer_info(fdu92));
		}

		public static string gohub_fdu92_sign_time(IntPtr fdu92)
		{
			return ToString(_gohub_fdu92_sign_time(fdu92));
		}

		public static string gohub_gu46_signer_name(IntPtr gu46)
		{
			return ToString(_gohub_gu46_signer_name(gu46));
		}

		public static string gohub_gu46_signer_info(IntPtr gu46)
		{
			return ToString(_gohub_gu46_signer_info(gu46));
		}

		public static string gohub_gu46_sign_time(IntPtr gu46)
		{
			return ToString(_gohub_gu46_sign_time(gu46));
		}

		public static string gohub_gu45_signer_name(IntPtr gu45)
		{
			return ToString(_gohub_gu45_signer_name(gu45));
		}

		public static string gohub_gu45_signer_info(IntPtr gu45)
		{
			return ToString(_gohub_gu45_signer_info(gu45));
		}

		public static string gohub_gu45_sign_time(IntPtr gu45)
		{
			return ToString(_gohub_gu45_sign_time(gu45));
		}

		/// <summary>
		/// Owner fields are read through the connection handle alone, with no key handle involved.
		/// </summary>
		public static string gohub_private_key_owner_name(IntPtr connection)
		{
			return ToString(_gohub_private_key_owner_name(connection));
		}

		public static string gohub_private_key_owner_info(IntPtr connection)
		{
			return ToString(_gohub_private_key_owner_info(connection));
		}

		/// <summary>
		/// The list arrives as one string; any splitting into entries is left to the caller.
		/// </summary>
		public static string gohub_keys_list(IntPtr connection)
		{
			return ToString(_gohub_keys_list(connection));
		}

		/// <summary>
		/// Used by GetMountedFileKeys with indexes from 0 up to the count it has just read.
		/// </summary>
		public static string gohub_mounted_file_key_id(int index)
		{
			return ToString(_gohub_mounted_file_key_id(index));
		}

		public static string gohub_mounted_file_key_dir(int index)
		{
			return ToString(_gohub_mounted_file_key_dir(index));
		}

		/// <summary>
		/// The last-error code comes back as an int, while the title and text come back as pointers
		/// decoded by the wrappers below.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern int gohub_last_error_code();

		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_last_error_title")]
		public static extern IntPtr _gohub_last_error_title();

		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_last_error_text")]
		public static extern IntPtr _gohub_last_error_text();

		/// <summary>
		/// Decoded with the current code page, like the other narrow-text wrappers.
		/// </summary>
		public static string gohub_last_error_title()
		{
			return ToString(_gohub_last_error_title());
		}

		public static string gohub_last_error_text()
		{
			return ToString(_gohub_last_error_text());
		}

		/// <summary>
		/// Warning text has this narrow form and a UTF-16 form further down.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_document_warning")]
		public static extern IntPtr _gohub_document_warning(IntPtr document);

		public static string gohub_document_warning(IntPtr document)
		{
			return ToString(_gohub_document_warning(document));
		}

		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_document_warning_w")]
		public static extern IntPtr _gohub_document_warning_w(IntPtr document);

		/// <summary>
		/// UTF-16 decoding, independent of CodePage and null for a zero pointer.
		/// </summary>
		public static string gohub_document_warning_w(IntPtr document)
		{
			return Marshal.PtrToStringUni(_gohub_document_warning_w(document));
		}

		/// <summary>
		/// Returns an eTechPdSaldo handle; the field accessors below take that handle plus an
		/// index.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern IntPtr gohub_query_eTechPdSaldo(IntPtr connection);

		/// <summary>
		/// The count takes the connection, not the handle returned by gohub_query_eTechPdSaldo.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern int gohub_saldo_count(IntPtr connection);

		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_eTechPdSaldo_PayerCode")]
		public static extern IntPtr _gohub_eTechPdSaldo_PayerCode(IntPtr eTechPdSaldo, int index);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_eTechPdSaldo_RwCode")]
		public static extern IntPtr _gohub_eTechPdSaldo_RwCode(IntPtr eTechPdSaldo, int index);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_eTechPdSaldo_RwName")]
		public static extern IntPtr _gohub_eTechPdSaldo_RwName(IntPtr eTechPdSaldo, int index);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_eTechPdSaldo_AgreeId")]
		public static extern IntPtr _gohub_eTechPdSaldo_AgreeId(IntPtr eTechPdSaldo, int index);
		/// <summary>
		/// Balance fields come back as text pointers, not numbers.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_eTechPdSaldo_Saldo_UAH")]
		public static extern IntPtr _gohub_eTechPdSaldo_Saldo_UAH(IntPtr eTechPdSaldo, int index);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_eTechPdSaldo_Saldo_USD")]
		public static extern IntPtr _gohub_eTechPdSaldo_Saldo_USD(IntPtr eTechPdSaldo, int index);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_eTechPdSaldo_Saldo")]
		public static extern IntPtr _gohub_eTechPdSaldo_Saldo(IntPtr eTechPdSaldo, int index);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_eTechPdSaldo_SaldoDateTime")]
		public static extern IntPtr _gohub_eTechPdSaldo_SaldoDateTime(IntPtr eTechPdSaldo, int index);

		/// <summary>
		/// Each eTechPdSaldo wrapper forwards the handle and index unchanged.
		/// </summary>
		public static string gohub_eTechPdSaldo_PayerCode(IntPtr eTechPdSaldo, int index)
		{
			return ToString(_gohub_eTechPdSaldo_PayerCode(eTechPdSaldo, index));
		}

		public static string gohub_eTechPdSaldo_RwCode(IntPtr eTechPdSaldo, int index)
		{
			return ToString(_gohub_eTechPdSaldo_RwCode(eTechPdSaldo, index));
		}

		public static string gohub_eTechPdSaldo_RwName(IntPtr eTechPdSaldo, int index)
		{
			return ToString(_gohub_eTechPdSaldo_RwName(eTechPdSaldo, index));
		}

		public static string gohub_eTechPdSaldo_AgreeId(IntPtr eTechPdSaldo, int index)
		{
			return ToString(_gohub_eTechPdSaldo_AgreeId(eTechPdSaldo, index));
		}

		/// <summary>
		/// The UAH, USD and plain Saldo wrappers return the decoded text as is; nothing here parses
		/// it into a number.
		/// </summary>
		public static string gohub_eTechPdSaldo_Saldo_UAH(IntPtr eTechPdSaldo, int index)
		{
			return ToString(_gohub_eTechPdSaldo_Saldo_UAH(eTechPdSaldo, index));
		}

		public static string gohub_eTechPdSaldo_Saldo_USD(IntPtr eTechPdSaldo, int index)
		{
			return ToString(_gohub_eTechPdSaldo_Saldo_USD(eTechPdSaldo, index));
		}

		public static string gohub_eTechPdSaldo_Saldo(IntPtr eTechPdSaldo, int index)
		{
			return ToString(_gohub_eTechPdSaldo_Saldo(eTechPdSaldo, index));
		}

		public static string gohub_eTechPdSaldo_SaldoDateTime(IntPtr eTechPdSaldo, int index)
		{
			return ToString(_gohub_eTechPdSaldo_SaldoDateTime(eTechPdSaldo, index));
		}

		/// <summary>
		/// fdu92 handles come from query by id, query next by int revision, query by number or
		/// load, and are released with gohub_close_fdu92.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern IntPtr gohub_query_fdu92(IntPtr connection, string fdu92Id);

		[DllImport("lordalia.gohub.client.dll")]
		public static extern IntPtr gohub_query_next_fdu92(IntPtr connection, int lastRevision);

		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_send_fdu92(IntPtr connection, IntPtr fdu92);

		/// <summary>
		/// The EntryPoint repeats the managed name, so it has no effect here.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_reject_fdu92")]
		public static extern bool gohub_reject_fdu92(IntPtr connection, string fdu92Id);

		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_fdu92_id")]
		public static extern IntPtr _gohub_fdu92_id(IntPtr fdu92);

		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_fdu92_revision")]
		public static extern int gohub_fdu92_revision(IntPtr fdu92);

		/// <summary>
		/// The parameter is named document but receives the fdu92 handle; the enum is marshalled as
		/// its underlying type.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_fdu92_status")]
		public static extern GohubFdu92Status gohub_fdu92_status(IntPtr document);
		/// <summary>
		/// A blank line follows the attribute, and it still applies to the extern below.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_fdu92_text")]

		public static extern IntPtr _gohub_fdu92_text(IntPtr fdu92);

		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_fdu92_size")]
		public static extern int gohub_fdu92_size(IntPtr fdu92);

		/// <summary>
		/// Explicit codePage argument, independent of the CodePage property.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_save_fdu92(IntPtr fdu92, string path, int codePage);

		/// <summary>
		/// Takes an id as well as a path, unlike gohub_load_document.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern IntPtr gohub_load_fdu92(string id, string path);

		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_close_fdu92(IntPtr document);

		/// <summary>
		/// Lookup by registration_esr and registration_num strings over the connection.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern IntPtr gohub_query_fdu92_by_number(IntPtr connection, string registration_esr, string registration_num
		);

		/// <summary>
		/// fdu92 id and text are decoded with the current code page.
		/// </summary>
		public static string gohub_fdu92_id(IntPtr fdu92)
		{
			return ToString(_gohub_fdu92_id(fdu92));
		}

		public static string gohub_fdu92_text(IntPtr fdu92)
		{
			return ToString(_gohub_fdu92_text(fdu92));
		}

		/// <summary>
		/// gu46 repeats the fdu92 set: query by id, next by int revision, send, reject, accessors,
		/// save, load, close and by-number lookup.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern IntPtr gohub_query_gu46(IntPtr connection, string gu46Id);

		[DllImport("lordalia.gohub.client.dll")]
		public static extern IntPtr gohub_query_next_gu46(IntPtr connection, int lastRevision);

		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_send_gu46(IntPtr connection, IntPtr gu46);

		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_reject_gu46")]
		public static extern bool gohub_reject_gu46(IntPtr connection, string gu46Id);

		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_gu46_id")]
		public static extern IntPtr _gohub_gu46_id(IntPtr gu46);

		[DllImport("lordalia.gohub.client.dll")]
		public static extern int gohub_gu46_revision(IntPtr gu46);

		[DllImport("lordalia.gohub.client.dll")]
		public static extern GohubGu46Status gohub_gu46_status(IntPtr document);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_gu46_text")]
		public static extern IntPtr _gohub_gu46_text(IntPtr gu46);

		[DllImport("lordalia.gohub.client.dll")]
		public static extern int gohub_gu46_size(IntPtr gu46);

		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_save_gu46(IntPtr gu46, string path, int codePage);

		[DllImport("lordalia.gohub.client.dll")]
		public static extern IntPtr gohub_load_gu46(string id, string path);

		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_close_gu46(IntPtr document);

		/// <summary>
		/// Lookup by registration_esr and registration_num strings, like the fdu92 form.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern IntPtr gohub_query_gu46_by_number(IntPtr connection, string registration_esr, string registration_num
		);

		public static string gohub_gu46_id(IntPtr gu46)
		{
			return ToString(_gohub_gu46_id(gu46));
		}

		public static string gohub_gu46_text(IntPtr gu46)
		{
			return ToString(_gohub_gu46_text(gu46));
		}

		/// <summary>
		/// gu45 has no send, reject or load call in this class, only queries, accessors, save and
		/// close.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern IntPtr gohub_query_gu45(IntPtr connection, string gu45Id);

		[DllImport("lordalia.gohub.client.dll")]
		public static extern IntPtr gohub_query_next_gu45(IntPtr connection, int lastRevision);

		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_gu45_id")]
		public static extern IntPtr _gohub_gu45_id(IntPtr gu45);

		[DllImport("lordalia.gohub.client.dll")]
		public static extern int gohub_gu45_revision(IntPtr gu45);

		[DllImport("lordalia.gohub.client.dll")]
		public static extern GohubGu45Status gohub_gu45_status(IntPtr document);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_gu45_text")]
		public static extern IntPtr _gohub_gu45_text(IntPtr gu45);

		[DllImport("lordalia.gohub.client.dll")]
		public static extern int gohub_gu45_size(IntPtr gu45);

		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_save_gu45(IntPtr gu45, string path, int codePage);

		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_close_gu45(IntPtr document);

		/// <summary>
		/// Unlike the fdu92 and gu46 lookups, this also takes a registration_date string.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern IntPtr gohub_query_gu45_by_number(IntPtr connection, string registration_esr,
			         string registration_num, string registration_date);

		public static string gohub_gu45_id(IntPtr gu45)
		{
			return ToString(_gohub_gu45_id(gu45));
		}

		public static string gohub_gu45_text(IntPtr gu45)
		{
			return ToString(_gohub_gu45_text(gu45));
		}

		/// <summary>
		/// gu27 mirrors the document calls: load, create, query, send, send_received, save,
		/// save_data, reclaim, delete and close, with an int revision.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern IntPtr gohub_load_gu27(string path);

		[DllImport("lordalia.gohub.client.dll")]
		public static extern IntPtr gohub_create_gu27(string content, int size);

		[DllImport("lordalia.gohub.client.dll")]
		public static extern IntPtr gohub_query_gu27(IntPtr connection, string gu27Id);

		[DllImport("lordalia.gohub.client.dll")]
		public static extern IntPtr gohub_query_next_gu27(IntPtr connection, int lastRevision);

		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_gu27_id")]
		public static extern IntPtr _gohub_gu27_id(IntPtr gu27);

		[DllImport("lordalia.gohub.client.dll")]
		public static extern int gohub_gu27_revision(IntPtr gu27);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_gu27_text")]
		public static extern IntPtr _gohub_gu27_text(IntPtr gu27);

		/// <summary>
		/// gu27Version is forwarded unchanged, as in gohub_gu27_data_text and gohub_save_gu27_data.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_gu27_data_text")]
		public static extern IntPtr _gohub_gu27_data_text(IntPtr gu27, int gu27Version);

		[DllImport("lordalia.gohub.client.dll")]
		public static extern int gohub_gu27_size(IntPtr gu27);

		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_send_gu27(IntPtr connection, IntPtr gu27);

		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_send_received_gu27(IntPtr connection, IntPtr gu27, string gu27Id);

		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_save_gu27(IntPtr gu27, string path, int codePage);

		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_save_gu27_data(IntPtr gu27, string path, int codePage, int gu27Version);

		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_close_gu27(IntPtr gu27);

		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_reclaim_gu27(IntPtr connection, string gu27Id);

		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_delete_gu27(IntPtr connection, string gu27Id);

		/// <summary>
		/// Marshalled as the underlying type of GohubGu27Status.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern GohubGu27Status gohub_gu27_status(IntPtr gu27);

		public static string gohub_gu27_id(IntPtr gu27)
		{
			return ToString(_gohub_gu27_id(gu27));
		}

		public static string gohub_gu27_text(IntPtr gu27)
		{
			return ToString(_gohub_gu27_text(gu27));
		}

		public static string gohub_gu27_data_text(IntPtr gu27, int gu27Version)
		{
			return ToString(_gohub_gu27_data_text(gu27, gu27Version));
		}

		/// <summary>
		/// Takes a codePage argument of its own, but get_mp_months decodes the result with
		/// gohub_codepage, so the two code pages can differ.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern IntPtr gohub_get_mp_months(IntPtr connection, int codePage);

		/// <summary>
		/// Named without the gohub_ prefix because the extern above already uses the native name.
		/// </summary>
		public static string get_mp_months(IntPtr connection, int codePage)
		{
			return ToString(gohub_get_mp_months(connection, codePage));
		}

		/// <summary>
		/// Fetch-and-save by month string into path in one call, returning bool.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_query_and_save_orders_for_month(IntPtr connection, string month, string path);

		/// <summary>
		/// The relogin variant passes login and password strings alongside the month and path.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_query_and_save_orders_for_month_with_relogin(
				   IntPtr connection,
				   string month,
				   string login,
				   string password,
				   string path);

		/// <summary>
		/// Inform-services documents use UInt64 ids as well as UInt64 revisions, unlike the string
		/// ids used elsewhere.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern IntPtr gohub_query_inform_services_document(IntPtr connection, UInt64 documentId);

		[DllImport("lordalia.gohub.client.dll")]
		public static extern IntPtr gohub_query_next_inform_services_document(IntPtr connection, UInt64 lastRevision);

		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_save_inform_services_document(IntPtr document, string path);

		/// <summary>
		/// The saveXml variant takes the same arguments as gohub_save_inform_services_document.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_saveXml_inform_services_document(IntPtr document, string path);

		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_close_inform_services_document(IntPtr document);

		[DllImport("lordalia.gohub.client.dll")]
		public static extern UInt64 gohub_inform_services_document_id(IntPtr document);

		[DllImport("lordalia.gohub.client.dll")]
		public static extern UInt64 gohub_inform_services_document_revision(IntPtr document);

		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_inform_services_document_filename")]
		public static extern IntPtr _gohub_inform_services_document_filename(IntPtr document);

		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_inform_services_document_comment")]
		public static extern IntPtr _gohub_inform_services_document_comment(IntPtr document);

		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_inform_services_document_created_date")]
		public static extern IntPtr _gohub_inform_services_document_created_date(IntPtr document);

		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_inform_services_document_doc_date")]
		public static extern IntPtr _gohub_inform_services_document_doc_date(IntPtr document);

		/// <summary>
		/// Returns bool directly, unlike gohub_document_info_is_empty, which returns text.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern bool gohub_inform_services_document_doc_is_empty(IntPtr document);

		/// <summary>
		/// The filename, comment and date wrappers decode text with the current code page; the
		/// dates are not parsed.
		/// </summary>
		public static string gohub_inform_services_document_filename(IntPtr document)
		{
			return ToString(_gohub_inform_services_document_filename(document));
		}

		public static string gohub_inform_services_document_comment(IntPtr document)
		{
			return ToString(_gohub_inform_services_document_comment(document));
		}

		public static string gohub_inform_services_document_created_date(IntPtr document)
		{
			return ToString(_gohub_inform_services_document_created_date(document));
		}

		public static string gohub_inform_services_document_doc_date(IntPtr document)
		{
			return ToString(_gohub_inform_services_document_doc_date(document));
		}

		/// <summary>
		/// Returns a wagon handle; its text fields go through wrappers and its lists through count
		/// and index calls.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern IntPtr gohub_query_wagon_tech_info(IntPtr connection, string wagonNum);

		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_wagon_num")]
		public static extern IntPtr _gohub_wagon_num(IntPtr wagon);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_wagon_adm_owner_name")]
		public static extern IntPtr _gohub_wagon_adm_owner_name(IntPtr wagon);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_wagon_owner")]
		public static extern IntPtr _gohub_wagon_owner(IntPtr wagon);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_wagon_adm_renter_name")]
		public static extern IntPtr _gohub_wagon_adm_renter_name(IntPtr wagon);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_wagon_renter")]
		public static extern IntPtr _gohub_wagon_renter(IntPtr wagon);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_wagon_operator")]
		public static extern IntPtr _gohub_wagon_operator(IntPtr wagon);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_wagon_tare")]
		public static extern IntPtr _gohub_wagon_tare(IntPtr wagon);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_wagon_capacity")]
		public static extern IntPtr _gohub_wagon_capacity(IntPtr wagon);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_wagon_resource_before_repair")]
		public static extern IntPtr _gohub_wagon_resource_before_repair(IntPtr wagon);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_wagon_plan_repair_date_text")]
		public static extern IntPtr _gohub_wagon_plan_repair_date_text(IntPtr wagon);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_wagon_long_base_text")]
		public static extern IntPtr _gohub_wagon_long_base_text(IntPtr wagon);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_wagon_rtp_ban")]
		public static extern IntPtr _gohub_wagon_rtp_ban(IntPtr wagon);
		/// <summary>
		/// The list accessors here return raw pointers with no wrapper, each paired with a count
		/// call; indexes are not checked.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern int gohub_wagon_close_route_count(IntPtr wagon);
		[DllImport("lordalia.gohub.client.dll")]
		public static extern IntPtr gohub_wagon_close_route(IntPtr wagon, int index);
		[DllImport("lordalia.gohub.client.dll")]
		public static extern int gohub_wagon_new_build_count(IntPtr wagon);
		[DllImport("lordalia.gohub.client.dll")]
		public static extern IntPtr gohub_wagon_new_build(IntPtr wagon, int index);
		[DllImport("lordalia.gohub.client.dll")]
		public static extern int gohub_wagon_exit_ban_count(IntPtr wagon);
		[DllImport("lordalia.gohub.client.dll")]
		public static extern IntPtr gohub_wagon_exit_ban(IntPtr wagon, int index);
		[DllImport("lordalia.gohub.client.dll")]
		public static extern int gohub_wagon_other_ban_note_count(IntPtr wagon);
		[DllImport("lordalia.gohub.client.dll")]
		public static extern IntPtr gohub_wagon_other_ban_note(IntPtr wagon, int index);

		/// <summary>
		/// Wagon wrappers, each null for a zero pointer.
		/// </summary>
		public static string gohub_wagon_num(IntPtr wagon)
		{
			return ToString(_gohub_wagon_num(wagon));
		}
		public static string gohub_wagon_adm_owner_name(IntPtr wagon)
		{
			return ToString(_gohub_wagon_adm_owner_name(wagon));
		}
		public static string gohub_wagon_owner(IntPtr wagon)
		{
			return ToString(_gohub_wagon_owner(wagon));
		}
		public static string gohub_wagon_adm_renter_name(IntPtr wagon)
		{
			return ToString(_gohub_wagon_adm_renter_name(wagon));
		}
		public static string gohub_wagon_renter(IntPtr wagon)
		{
			return ToString(_gohub_wagon_renter(wagon));
		}
		public static string gohub_wagon_operator(IntPtr wagon)
		{
			return ToString(_gohub_wagon_operator(wagon));
		}
		/// <summary>
		/// Tare and capacity arrive as text, so any numeric parsing is left to the caller.
		/// </summary>
		public static string gohub_wagon_tare(IntPtr wagon)
		{
			return ToString(_gohub_wagon_tare(wagon));
		}
		public static string gohub_wagon_capacity(IntPtr wagon)
		{
			return ToString(_gohub_wagon_capacity(wagon));
		}
		public static string gohub_wagon_resource_before_repair(IntPtr wagon)
		{
			return ToString(_gohub_wagon_resource_before_repair(wagon));
		}
		public static string gohub_wagon_plan_repair_date_text(IntPtr wagon)
		{
			return ToString(_gohub_wagon_plan_repair_date_text(wagon));
		}
		public static string gohub_wagon_long_base_text(IntPtr wagon)
		{
			return ToString(_gohub_wagon_long_base_text(wagon));
		}
		public static string gohub_wagon_rtp_ban(IntPtr wagon)
		{
			return ToString(_gohub_wagon_rtp_ban(wagon));
		}

		/// <summary>
		/// Each special condition field is a text pointer decoded by a wrapper below.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_specialcondition_code")]
		public static extern IntPtr _gohub_specialcondition_code(IntPtr specialCond);

		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_specialcondition_name")]
		public static extern IntPtr _gohub_specialcondition_name(IntPtr specialCond);

		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_specialcondition_mnemocode")]
		public static extern IntPtr _gohub_specialcondition_mnemocode(IntPtr specialCond);

		public static string gohub_specialcondition_code(IntPtr specialCond)
		{
			return ToString(_gohub_specialcondition_code(specialCond));
		}

		public static string gohub_specialcondition_name(IntPtr specialCond)
		{
			return ToString(_gohub_specialcondition_name(specialCond));
		}

		public static string gohub_specialcondition_mnemocode(IntPtr specialCond)
		{
			return ToString(_gohub_specialcondition_mnemocode(specialCond));
		}

		/// <summary>
		/// Takes departure, arrival and plan load date strings and returns a handle that the field
		/// accessors below take along with an index.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern IntPtr gohub_query_eOrderLoadNumber(IntPtr connection, string departureId, string arrivedId,
			      string planLoadDate);

		/// <summary>
		/// The count is read from the connection, not from the handle returned by
		/// gohub_query_eOrderLoadNumber.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll")]
		public static extern int gohub_eOrderLoadNumber_count(IntPtr connection);

		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_eOrderLoadNumber_EONumber")]
		public static extern IntPtr _gohub_eOrderLoadNumber_EONumber(IntPtr eOrderLoadNumber, int index);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_eOrderLoadNumber_Number")]
		public static extern IntPtr _gohub_eOrderLoadNumber_Number(IntPtr eOrderLoadNumber, int index);
		/// <summary>
		/// WagonCount and the other count fields come back as text pointers, not ints.
		/// </summary>
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_eOrderLoadNumber_WagonCount")]
		public static extern IntPtr _gohub_eOrderLoadNumber_WagonCount(IntPtr eOrderLoadNumber, int index);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_eOrderLoadNumber_WagonCountApproved")]
		public static extern IntPtr _gohub_eOrderLoadNumber_WagonCountApproved(IntPtr eOrderLoadNumber, int index);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_eOrderLoadNumber_ConditionType")]
		public static extern IntPtr _gohub_eOrderLoadNumber_ConditionType(IntPtr eOrderLoadNumber, int index);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_eOrderLoadNumber_ConditionText")]
		public static extern IntPtr _gohub_eOrderLoadNumber_ConditionText(IntPtr eOrderLoadNumber, int index);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_eOrderLoadNumber_KRSCode")]
		public static extern IntPtr _gohub_eOrderLoadNumber_KRSCode(IntPtr eOrderLoadNumber, int index);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_eOrderLoadNumber_KRSName")]
		public static extern IntPtr _gohub_eOrderLoadNumber_KRSName(IntPtr eOrderLoadNumber, int index);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_eOrderLoadNumber_WagonOwnerCode")]
		public static extern IntPtr _gohub_eOrderLoadNumber_WagonOwnerCode(IntPtr eOrderLoadNumber, int index);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_eOrderLoadNumber_WagonOwnerName")]
		public static extern IntPtr _gohub_eOrderLoadNumber_WagonOwnerName(IntPtr eOrderLoadNumber, int index);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_eOrderLoadNumber_CargoEtsngCode")]
		public static extern IntPtr _gohub_eOrderLoadNumber_CargoEtsngCode(IntPtr eOrderLoadNumber, int index);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_eOrderLoadNumber_CargoEtsngName")]
		public static extern IntPtr _gohub_eOrderLoadNumber_CargoEtsngName(IntPtr eOrderLoadNumber, int index);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_eOrderLoadNumber_WagonCountAvailable")]
		public static extern IntPtr _gohub_eOrderLoadNumber_WagonCountAvailable(IntPtr eOrderLoadNumber, int index);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_eOrderLoadNumber_DoubleOper")]
		public static extern IntPtr _gohub_eOrderLoadNumber_DoubleOper(IntPtr eOrderLoadNumber, int index);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_eOrderLoadNumber_ShuttleTrain")]
		public static extern IntPtr _gohub_eOrderLoadNumber_ShuttleTrain(IntPtr eOrderLoadNumber, int index);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_eOrderLoadNumber_Date")]
		public static extern IntPtr _gohub_eOrderLoadNumber_Date(IntPtr eOrderLoadNumber, int index);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_eOrderLoadNumber_SenderCode")]
		public static extern IntPtr _gohub_eOrderLoadNumber_SenderCode(IntPtr eOrderLoadNumber, int index);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_eOrderLoadNumber_SenderName")]
		public static extern IntPtr _gohub_eOrderLoadNumber_SenderName(IntPtr eOrderLoadNumber, int index);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_eOrderLoadNumber_RecipientCode")]
		public static extern IntPtr _gohub_eOrderLoadNumber_RecipientCode(IntPtr eOrderLoadNumber, int index);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_eOrderLoadNumber_RecipientName")]
		public static extern IntPtr _gohub_eOrderLoadNumber_RecipientName(IntPtr eOrderLoadNumber, int index);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_eOrderLoadNumber_PayerCode")]
		public static extern IntPtr _gohub_eOrderLoadNumber_PayerCode(IntPtr eOrderLoadNumber, int index);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_eOrderLoadNumber_PayerName")]
		public static extern IntPtr _gohub_eOrderLoadNumber_PayerName(IntPtr eOrderLoadNumber, int index);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_eOrderLoadNumber_WagonProperty")]
		public static extern IntPtr _gohub_eOrderLoadNumber_WagonProperty(IntPtr eOrderLoadNumber, int index);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_eOrderLoadNumber_EOrderId")]
		public static extern IntPtr _gohub_eOrderLoadNumber_EOrderId(IntPtr eOrderLoadNumber, int index);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_eOrderLoadNumber_EOrderIdMessplane")]
		public static extern IntPtr _gohub_eOrderLoadNumber_EOrderIdMessplane(IntPtr eOrderLoadNumber, int index);
		[DllImport("lordalia.gohub.client.dll", EntryPoint = "gohub_eOrderLoadNumber_EOrderLoadId")]
		public static extern IntPtr _gohub_eOrderLoadNumber_EOrderLoadId(IntPtr eOrderLoadNumber, int index);

		/// <summary>
		/// Each wrapper forwards the handle and index unchanged and decodes with the current code
		/// page.
		/// </summary>
		public static string gohub_eOrderLoadNumber_EONumber(IntPtr eOrderLoadNumber, int index)
		{
			return ToString(_gohub_eOrderLoadNumber_EONumber(eOrderLoadNumber, index));
		}

		public static string gohub_eOrderLoadNumber_Number(IntPtr eOrderLoadNumber, int index)
		{
			return ToString(_gohub_eOrderLoadNumber_Number(eOrderLoadNumber, index));
		}

		/// <summary>
		/// The count-like fields are returned as decoded strings, so callers parse them.
		/// </summary>
		public static string gohub_eOrderLoadNumber_WagonCount(IntPtr eOrderLoadNumber, int index)
		{
			return ToString(_gohub_eOrderLoadNumber_WagonCount(eOrderLoadNumber, index));
		}

		public static string gohub_eOrderLoadNumber_WagonCountApproved(IntPtr eOrderLoadNumber, int index)
		{
			return ToString(_gohub_eOrderLoadNumber_WagonCountApproved(eOrderLoadNumber, index));
		}

		public static string gohub_eOrderLoadNumber_ConditionType(IntPtr eOrderLoadNumber, int index)
		{
			return ToString(_gohub_eOrderLoadNumber_ConditionType(eOrderLoadNumber, index));
		}

		public static string gohub_eOrderLoadNumber_ConditionText(IntPtr eOrderLoadNumber, int index)
		{
			return ToString(_gohub_eOrderLoadNumber_ConditionText(eOrderLoadNumber, index));
		}

		public static string gohub_eOrderLoadNumber_KRSCode(IntPtr eOrderLoadNumber, int index)
		{
			return ToString(_gohub_eOrderLoadNumber_KRSCode(eOrderLoadNumber, index));
		}

		public static string gohub_eOrderLoadNumber_KRSName(IntPtr eOrderLoadNumber, int index)
		{
			return ToString(_gohub_eOrderLoadNumber_KRSName(eOrderLoadNumber, index));
		}

		public static string gohub_eOrderLoadNumber_WagonOwnerCode(IntPtr eOrderLoadNumber, int index)
		{
			return ToString(_gohub_eOrderLoadNumber_WagonOwnerCode(eOrderLoadNumber, index));
		}

		public static string gohub_eOrderLoadNumber_WagonOwnerName(IntPtr eOrderLoadNumber, int index)
		{
			return ToString(_gohub_eOrderLoadNumber_WagonOwnerName(eOrderLoadNumber, index));
		}

		public static string gohub_eOrderLoadNumber_CargoEtsngCode(IntPtr eOrderLoadNumber, int index)
		{
			return ToString(_gohub_eOrderLoadNumber_CargoEtsngCode(eOrderLoadNumber, index));
		}

		public static string gohub_eOrderLoadNumber_CargoEtsngName(IntPtr eOrderLoadNumber, int index)
		{
			return ToString(_gohub_eOrderLoadNumber_CargoEtsngName(eOrderLoadNumber, index));
		}

		public static string gohub_eOrderLoadNumber_WagonCountAvailable(IntPtr eOrderLoadNumber, int index)
		{
			return ToString(_gohub_eOrderLoadNumber_WagonCountAvailable(eOrderLoadNumber, index));
		}

		/// <summary>
		/// DoubleOper and ShuttleTrain come back as text, with no bool conversion here.
		/// </summary>
		public static string gohub_eOrderLoadNumber_DoubleOper(IntPtr eOrderLoadNumber, int index)
		{
			return ToString(_gohub_eOrderLoadNumber_DoubleOper(eOrderLoadNumber, index));
		}

		public static string gohub_eOrderLoadNumber_ShuttleTrain(IntPtr eOrderLoadNumber, int index)
		{
			return ToString(_gohub_eOrderLoadNumber_ShuttleTrain(eOrderLoadNumber, index));
		}

		public static string gohub_eOrderLoadNumber_Date(IntPtr eOrderLoadNumber, int index)
		{
			return ToString(_gohub_eOrderLoadNumber_Date(eOrderLoadNumber, index));
		}

		public static string gohub_eOrderLoadNumber_SenderCode(IntPtr eOrderLoadNumber, int index)
		{
			return ToString(_gohub_eOrderLoadNumber_SenderCode(eOrderLoadNumber, index));
		}

		public static string gohub_eOrderLoadNumber_SenderName(IntPtr eOrderLoadNumber, int index)
		{
			return ToString(_gohub_eOrderLoadNumber_SenderName(eOrderLoadNumber, index));
		}

		public static string gohub_eOrderLoadNumber_RecipientCode(IntPtr eOrderLoadNumber, int index)
		{
			return ToString(_gohub_eOrderLoadNumber_RecipientCode(eOrderLoadNumber, index));
		}

		public static string gohub_eOrderLoadNumber_RecipientName(IntPtr eOrderLoadNumber, int index)
		{
			return ToString(_gohub_eOrderLoadNumber_RecipientName(eOrderLoadNumber, index));
		}

		public static string gohub_eOrderLoadNumber_PayerCode(IntPtr eOrderLoadNumber, int index)
		{
			return ToString(_gohub_eOrderLoadNumber_PayerCode(eOrderLoadNumber, index));
		}

		public static string gohub_eOrderLoadNumber_PayerName(IntPtr eOrderLoadNumber, int index)
		{
			return ToString(_gohub_eOrderLoadNumber_PayerName(eOrderLoadNumber, index));
		}

		public static string gohub_eOrderLoadNumber_WagonProperty(IntPtr eOrderLoadNumber, int index)
		{
			return ToString(_gohub_eOrderLoadNumber_WagonProperty(eOrderLoadNumber, index));
		}

		public static string gohub_eOrderLoadNumber_EOrderId(IntPtr eOrderLoadNumber, int index)
		{
			return ToString(_gohub_eOrderLoadNumber_EOrderId(eOrderLoadNumber, index));
		}

		public static string gohub_eOrderLoadNumber_EOrderIdMessplane(IntPtr eOrderLoadNumber, int index)
		{
			return ToString(_gohub_eOrderLoadNumber_EOrderIdMessplane(eOrderLoadNumber, index));
		}

		/// <summary>
		/// As with every ToString wrapper here, null when the native pointer is zero.
		/// </summary>
		public static string gohub_eOrderLoadNumber_EOrderLoadId(IntPtr eOrderLoadNumber, int index)
		{
			return ToString(_gohub_eOrderLoadNumber_EOrderLoadId(eOrderLoadNumber, index));
		}


	}

}
