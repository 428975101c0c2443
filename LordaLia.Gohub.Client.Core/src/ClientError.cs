/*
 * Defines the numeric error codes of the Gohub client and turns a code into readable text. Each
 * enum member carries a private TitleAttribute that holds its message. GetTitle finds that
 * attribute by reflection through the member's name and falls back to a generated string when
 * there is no matching member or title.
 */
using System;

namespace LordaLia.Gohub.Client.Core
{
  public class ClientError
  {
    /// <summary>
    /// Callers see these values as numbers, so renumbering a member changes what they receive for
    /// it. Renaming a member does not affect GetTitle, because the attribute stays on the member.
    /// </summary>
    public enum Code
    {
      /// <summary>
      /// Zero is the enum's default value, so a Code variable that was never assigned reads as
      /// success.
      /// </summary>
      [TitleAttribute("Operation is success")]
      gohub_success = 0,

      /// <summary>
      /// The first block runs 1 to 28 with no gaps.
      /// </summary>
      [TitleAttribute("Gohub server connection could not be established")]
      gohub_server_connection_could_not_be_established = 1,

      [TitleAttribute("Gohub server inaccessible")]
      gohub_server_inaccessible = 2,

      [TitleAttribute("Document creation failed")]
      gohub_document_creation_failed = 3,

      [TitleAttribute("Document query failed")]
      gohub_document_query_failed = 4,

      [TitleAttribute("Next document query failed")]
      gohub_next_document_query_failed = 5,

      [TitleAttribute("Document sending failed")]
      gohub_document_sending_failed = 6,

      [TitleAttribute("Document saving failed")]
      gohub_document_saving_failed = 7,

      [TitleAttribute("Document loading failed")]
      gohub_document_loading_failed = 8,

      [TitleAttribute("Invalid code page")]
      gohub_invalid_code_page = 9,

      [TitleAttribute("Private key could not be opened")]
      gohub_private_key_could_not_be_opened = 10,

      [TitleAttribute("Private key path could not be opened")]
      gohub_private_key_path_could_not_be_opened = 11,

      [TitleAttribute("Private key bytes could not be opened")]
      gohub_private_key_bytes_could_not_be_opened = 12,

      [TitleAttribute("Private key is inaccessible")]
      gohub_private_key_is_inaccessible = 13,

      [TitleAttribute("Document could not be signed")]
      gohub_document_could_not_be_signed = 14,

      [TitleAttribute("Document signature verification failed")]
      gohub_document_signature_verification_failed = 15,

      [TitleAttribute("Document has not signature")]
      gohub_document_has_not_signature = 16,

      [TitleAttribute("Gohub Client is obsolete. Upgrade your Gohub Client version.")]
      gohub_client_is_obsolete = 17,

      [TitleAttribute("Gohub Server is obsolete. Upgrade your Gohub Server version.")]
      gohub_server_is_obsolete = 18,

      [TitleAttribute("Document reclamation failed")]
      gohub_document_reclamation_failed = 19,

      [TitleAttribute("Document deletion failed")]
      gohub_document_deletion_failed = 20,

      [TitleAttribute("Attachment creation failed")]
      gohub_attachment_creation_failed = 21,

      [TitleAttribute("Attachment sending failed")]
      gohub_attachment_sending_failed = 22,

      [TitleAttribute("Attachment query failed")]
      gohub_attachment_query_failed = 23,

      [TitleAttribute("Attachment deletion failed")]
      gohub_attachment_deletion_failed = 24,

      [TitleAttribute("Mount of file key failed")]
      gohub_mount_of_file_key_failed = 25,

      [TitleAttribute("Unmount of file key failed")]
      gohub_unmount_of_file_key_failed = 26,

      [TitleAttribute("Enumerating of file keys failed")]
      gohub_enumerating_of_file_keys_failed = 27,

      [TitleAttribute("Mounted file key inaccessible")]
      gohub_mounted_file_key_inaccessible = 28,

      /// <summary>
      /// The second block starts at 4096 and runs without gaps to 4142, leaving 29 to 4095
      /// unassigned. A new code should take an unused number: if two members share a value,
      /// ToString may return either name, and the title lookup inherits that ambiguity.
      /// </summary>
      [TitleAttribute("Internal program error")]
      gohub_programm_error = 4096,

      [TitleAttribute("Client application performed invalid operation")]
      gohub_invalid_operation = 4097,

      [TitleAttribute("FDU-92 saving failed")]
      gohub_fdu92_saving_failed = 4098,

      [TitleAttribute("There is no signature in given FDU-92")]
      gohub_fdu92_has_no_signature = 4099,

      [TitleAttribute("FDU-92 signature verification failed")]
      gohub_fdu92_signature_verification_failed = 4100,

      [TitleAttribute("GU-46 saving failed")]
      gohub_gu46_saving_failed = 4101,

      [TitleAttribute("There is no signature in given GU-46")]
      gohub_gu46_has_no_signature = 4102,

      [TitleAttribute("GU-46 signature verification failed")]
      gohub_gu46_signature_verification_failed = 4103,

      [TitleAttribute("GU-45 saving failed")]
      gohub_gu45_saving_failed = 4104,
  
      [TitleAttribute("There is no signature in given GU-45")]
      gohub_gu45_has_no_signature = 4105,

      [TitleAttribute("GU-45 signature verification failed")]
      gohub_gu45_signature_verification_failed = 4106,

      [TitleAttribute("ETechPdSaldo query failed")]
      gohub_etechpdsaldo_query_failed = 4107,

      [TitleAttribute("EOrderLoadNumber query failed")]
      gohub_eorderloadnumber_query_failed = 4108,

      [TitleAttribute("FDU-92 query failed")]
      gohub_fdu92_query_failed = 4109,

      [TitleAttribute("Next FDU-92 query failed")]
      gohub_next_fdu92_query_failed = 4110,
  
      [TitleAttribute("GU-46 query failed")]
      gohub_gu46_query_failed = 4111,

      [TitleAttribute("Next GU-46 query failed")]
      gohub_next_gu46_query_failed = 4112,

      [TitleAttribute("GU-45 query failed")]
      gohub_gu45_query_failed = 4113,

      [TitleAttribute("Next GU-45 query failed")]
      gohub_next_gu45_query_failed = 4114,

      /// <summary>
      /// The EData class reports every failure to build or load a document under this code, whether
      /// a check or a file read failed.
      /// </summary>
      [TitleAttribute("EData creation failed")]
      gohub_edata_creation_failed = 4115,

      [TitleAttribute("EData sending failed")]
      gohub_edata_sending_failed = 4116,

      [TitleAttribute("EData updating failed")]
      gohub_edata_updating_failed = 4117,

      [TitleAttribute("EData query failed")]
      gohub_edata_query_failed = 4118,

      [TitleAttribute("Next EData query failed")]
      gohub_next_edata_query_failed = 4119,

      [TitleAttribute("Add EData to PiPackage failed")]
      gohub_add_edata_to_pipackage_failed = 4120,

      [TitleAttribute("PiPackage query failed")]
      gohub_pipackage_query_failed = 4121,
      
      [TitleAttribute("WagonInfo query failed")]
      gohub_wagoninfo_query_failed = 4122,

      [TitleAttribute("Next PiPackage query failed")]
      gohub_next_pipackage_query_failed = 4123,

      [TitleAttribute("Add VerifiedEmptyWeight to Wagon info failed")]
      gohub_add_verifiedemptyweight_to_wagon_failed = 4124,

      [TitleAttribute("Wagon has not VerifiedEmptyWeight")]
      gohub_wagon_has_not_verifiedemptyweight = 4125,

      [TitleAttribute("Incorrect index of Wagon")]
      gohub_incorrect_index_of_wagon = 4126,

      [TitleAttribute("Attachment user data not existed")]
      gohub_attachment_user_data_not_existed = 4127,

      [TitleAttribute("MP months query failed")]
      gohub_mp_months_query_failed = 4128,

      [TitleAttribute("Orders of month query failed")]
      gohub_orders_of_months_query_failed = 4129,

      [TitleAttribute("Inform services doc saving failed")]
      gohub_inform_services_doc_saving_failed = 4130,

      [TitleAttribute("Inform services doc query failed")]
      gohub_inform_services_doc_query_failed = 4131,

      [TitleAttribute("Query changes inform services failed")]
      gohub_query_changes_inform_services_failed = 4132,
  
      [TitleAttribute("Query next inform services document failed")]
      gohub_query_next_inform_services_document_failed = 4133,

      [TitleAttribute("GU-45 get XMl text failed")]
      gohub_gu45_get_xml_text_failed = 4134,

      [TitleAttribute("GU-45 to XMl failed")]
      gohub_gu45_to_xml_failed = 4135,

      [TitleAttribute("GU-46 get XMl text failed")]
      gohub_gu46_get_xml_text_failed = 4136,

      [TitleAttribute("GU-46 to XMl failed")]
      gohub_gu46_to_xml_failed = 4137,

      [TitleAttribute("FDU-92 to XMl failed")]
      gohub_fdu92_get_xml_text_failed = 4138,

      [TitleAttribute("FDU-92 to XMl failed")]
      gohub_fdu92_to_xml_failed = 4139,

      [TitleAttribute("FDU-92 Load failed")]
      gohub_fdu92_load_failed = 4140,

      [TitleAttribute("Query Dispatch Info failed")]
      gohub_dispatch_info_failed = 4141,

      /// <summary>
      /// This last member has no trailing comma, so one must be added here before a new member can
      /// follow.
      /// </summary>
      [TitleAttribute("Query PSTD Info failed")]
      gohub_pstd_info_failed = 4142
    }
  
    /// <summary>
    /// Returns the attached title, so gohub_invalid_code_page yields "Invalid code page". A value
    /// with no member, such as (Code)50, has the ToString "50"; GetField finds no field of that
    /// name, and the result is "GohubError[50]".
    /// </summary>
    public static string GetTitle(Code errCode)
    {
      string errCodeName = errCode.ToString();

      // Enum members are public static fields of the enum type, so the name from ToString finds
      // the field that carries the attribute.
      System.Reflection.FieldInfo fi = typeof (Code).GetField(errCodeName);

      if (fi != null)
      {
        // The call returns only TitleAttribute instances, which is why the cast holds. A member
        // with no title gives an empty array and falls through to the generated string.
        TitleAttribute[] attributes = (TitleAttribute[])fi.GetCustomAttributes(typeof(TitleAttribute), false); 

        if (attributes.Length > 0)
        {
          // AllowMultiple is false, so a member has at most one title and the first entry is that
          // title.
          TitleAttribute ta = attributes[0];
          return ta.Title;
        }
      }

      // Built from ToString, so an unknown value still shows its number and a member without a
      // title shows its name.
      return "GohubError[" + errCode.ToString() + "]";
    }
  
    /// <summary>
    /// The attribute is private and nested, so titles can only be attached inside ClientError and
    /// read only through GetTitle.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    private class TitleAttribute : Attribute
    {
      /// <summary>
      /// Set once by the constructor from the attribute argument; nothing else writes it.
      /// </summary>
      public string Title;
      public TitleAttribute(string title)
      {
        this.Title = title;
      }
    }
  }
}
