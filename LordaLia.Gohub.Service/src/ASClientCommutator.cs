/*
 * Exposes IStorage and a set of document operations by converting between document bytes sent by
 * callers and the web-office client's consignment, EData, PiPackage, cover-document and
 * FDU92/GU45/GU46 objects. A constructor logs the client in once, and every later call reuses that
 * session in _webOfficeClient. Wagon and saldo queries go through utlcHubService, and
 * inform-service queries go through informServices. Consignments move between CONSIGNMENT and
 * ConsignmentDocumentData by XML round trips through the nested ArmGOConsignment wrapper, with a
 * category code rewritten in each direction. Printable-form and archive downloads are serialized
 * on one shared lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using System.Security.Cryptography.X509Certificates;
using System.Diagnostics;
using System.Reflection;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using LordaLia.Gohub.Protocol;
using LordaLia.PreInform.DocService.Interface;
using LordaLia.WCFErrorHandlers;
using LordaLia.WebOffice.Dom;
using LordaLia.WebOffice.Dom.Core;
using LordaLia.WebOffice.Dom.Nsi;
using LordaLia.WebOffice.Dom.Utils;
using LordaLia.WebOffice.ExternalFormats;
using LordaLia.WebOffice.Client;
using LordaLia.WebOffice.Hub.Interfaces;
using LordaLia.WebOffice;
using LordaLia.CryptoLib2.Asfpd.Canonicals2;
using LordaLia.CryptoLib2.Asfpd.Tvklib.Net;
using AEDO.Logging;
using LordaLia.Gohub.Service.Settings;
using LordaLia.TicketServer.Client;
using LordaLia.EDocs.FDU92.Service;
using LordaLia.EDocs.GU46.Service;
using LordaLia.EDocs.GU45.Service;
using LordaLia.MonthPlan.Data;
using LordaLia.UzDocuments;
using LordaLia.CryptoDoc.Fdu92;
using LordaLia.CryptoDoc.Gu46;
using LordaLia.EDocs.Data;
using LordaLia.WebOffice.Dom.UzDocuments;

namespace LordaLia.Gohub.Service
{
   public class ASClientCommutator: IStorage
   {
      /// <summary>
      /// Lock object shared by every printable-form and archive download, so only one such request
      /// per instance reaches the web-office client at a time. The null check and logging after
      /// each download run outside the lock.
      /// </summary>
      private object     _printableFormMutex = new object();
      /// <summary>
      /// Client session created and logged in by each constructor; every later call reuses it
      /// without logging in again.
      /// </summary>
      private IService   _webOfficeClient;
      /// <summary>
      /// Wrapper around the UtlcHubService endpoint, used for wagon technical info and saldo
      /// reports; only the two parameterized constructors set it.
      /// </summary>
      private UtlcHubServiceCommutator utlcHubService;
      /// <summary>
      /// Wrapper used for inform-service change lists and documents; only the two parameterized
      /// constructors set it.
      /// </summary>
      private InformServicesCommutator informServices;
      

      /// <summary>
      /// Builds the instance from application settings: it finds the user certificate by subject,
      /// creates the client with only that certificate and logs in with the stored password hash.
      /// informServices and utlcHubService stay null here, so methods that use them need one of the
      /// other constructors.
      /// </summary>
      public ASClientCommutator()
      {
         Log.Information("Loading certificate:\n\t{0}",  Properties.Settings.Default.UserCertificateSubject);
         var certificate = CertificateManager.FindCertificateBySubject(Properties.Settings.Default.UserCertificateSubject, true);

         // A missing certificate stops construction at once, before any connection attempt, and
         // the message carries the subject that was searched for.
         if (certificate == null)
         {
            throw new ApplicationException("Certificate not found:\n\t" + Properties.Settings.Default.UserCertificateSubject);
         }
         Log.Information("Found user certificate:\n\t{0}", certificate);

         Log.Information("Connecting to AS Client-UZ");
         _webOfficeClient = new global::LordaLia.WebOffice.Client.Client(certificate);

         Log.Information("Logon to AS Client-UZ");
         _webOfficeClient.Login(Properties.Settings.Default.UserPasswordHash);
         Log.Information("Logon to AS Client-UZ is done");
      }

      /// <summary>
      /// Looks the certificate up by subject, then sets up the same three connections as the
      /// X509Certificate2 overload below; port appears only in log and error text. The client logs
      /// in first, and a failure there throws before either commutator is created.
      /// </summary>
      public ASClientCommutator(string userCertSubj, string userPasswordHash, string hubServiceUri,
		 TicketServerClient ticketServerClient, string port, string utlcHubServiceUri)
      {
         Log.Information("Port: {1}. Loading certificate:\n\t{0}", userCertSubj, port);
         var certificate = CertificateManager.FindCertificateBySubject(userCertSubj, true);
         
         if (certificate == null)
         {
            throw new ApplicationException("Port: " + port + ". Certificate not found: " + userCertSubj);
         }
         Log.Information("Port: {1}. Found user certificate:\n\t{0}", certificate, port);

         Log.Information("Port: {0}. Connecting to AS Client-UZ", port);
         string version = Assembly.GetEntryAssembly().GetName().Version.ToString();
         string vrs_str = null;
         var p = version.Split('.');
         if (p.Length >= 3)
         {
            vrs_str = string.Format("{0}.{1:d3}.{2:d4}", int.Parse(p[0]), int.Parse(p[1]), int.Parse(p[2]));
         }
         _webOfficeClient = new global::LordaLia.WebOffice.Client.Client(certificate, hubServiceUri, ticketServerClient, "SMS", vrs_str);

         Log.Information("Port: {0}. Logon to AS Client-UZ", port);
         _webOfficeClient.Login(userPasswordHash);
         Log.Information("Port: {0}. Logon to AS Client-UZ is done", port);

		  // Both commutators get the user certificate plus the ticket server's CA certificate, and
		  // they share the same ticketServerClient.
		  informServices = new InformServicesCommutator(certificate, ticketServerClient.CACertificate, ticketServerClient, port);
		 utlcHubService = new UtlcHubServiceCommutator(certificate, ticketServerClient.CACertificate, ticketServerClient, port, utlcHubServiceUri);
 
         // Only EndpointNotFoundException is caught, so an unreachable UtlcHubService still lets
         // the instance be built and only logs the error. Any other login exception propagates out
         // of the constructor.
         try
         {
             utlcHubService.UtlcHubService.Login(userPasswordHash);
         }
         catch (EndpointNotFoundException ex)
         {
             Log.Error("Port: {1}.\n\tLogin UtlcHubService is fail: {0}", ex.ToString(), port);
         }
      }

      /// <summary>
      /// Same setup as the subject-based overload, but the caller supplies the certificate; a null
      /// certificate throws ApplicationException before anything connects.
      /// </summary>
      public ASClientCommutator(X509Certificate2 usCert, string userPasswordHash, string hubServiceUri, TicketServerClient ticketServerClient, string port, string utlcHubServiceUri)
      {
          Log.Information("Port: {0}. ASClientCommutator with X509Certificate2", port);
          if (usCert == null)
          {
              throw new ApplicationException("Port: " + port + ". Certificate of AsClientUZ not found.");
          }
          Log.Information("Port: {0}. Loading certificate:\n\t{1}", port, usCert.Subject);

          Log.Information("Port: {0}. Connecting to AS Client-UZ", port);
          string version = Assembly.GetEntryAssembly().GetName().Version.ToString();
          string vrs_str = null;
          var p = version.Split('.');
          if (p.Length >= 3)
          {
              vrs_str = string.Format("{0}.{1:d3}.{2:d4}", int.Parse(p[0]), int.Parse(p[1]), int.Parse(p[2]));
          }
          _webOfficeClient = new global::LordaLia.WebOffice.Client.Client(usCert, hubServiceUri, ticketServerClient, "SMS", vrs_str);

          Log.Information("Port: {0}. Logon to AS Client-UZ", port);
          _webOfficeClient.Login(userPasswordHash);
          Log.Information("Port: {0}. Logon to AS Client-UZ is done", port);

          informServices = new InformServicesCommutator(usCert, ticketServerClient.CACertificate, ticketServerClient, port);

          utlcHubService = new UtlcHubServiceCommutator(usCert, ticketServerClient.CACertificate, ticketServerClient, port, utlcHubServiceUri);

          try
          {
              utlcHubService.UtlcHubService.Login(userPasswordHash);
          }
          catch (EndpointNotFoundException ex)
          {
              Log.Error("Port: {1}.\n\tLogin UtlcHubService is fail: {0}", ex.ToString(), port);
          }

      }

      /// <summary>
      /// Creates a consignment from signed or unsigned document bytes in two steps: save as draft,
      /// then send. The bytes are parsed to UzRwcDoc, mapped to CONSIGNMENT and converted to
      /// ConsignmentDocumentData, which is then forced to Trust treatment and draft state before
      /// blanks are filled from adInfo. A save fault carrying only warning-level or lower errors is
      /// logged and the flow continues. A send failure never throws; it comes back as Draft status
      /// with ASClientErrorText set.
      /// </summary>
      public SendDocumentResponse StoreDocument(
         byte[]   bytes, 
         string   signerName_optional,
         string[] attachments,
         DocumentAdditionalInfo adInfo = null
      )
      {
         var uzrw_do   = UzRwcDoc.Deserialize(bytes);
         var consignment_protocol = CONSIGNMENT.FromUzRwcDoc(uzrw_do);
         var consignmentDocumentData = ConvertConsignment(consignment_protocol);
         consignmentDocumentData.Treatment = Treatment.Trust;
         consignmentDocumentData.StateName = "DraftStateName";

         MaybeAddAttachment(attachments, consignmentDocumentData);

         // Fields already present in the document win, and adInfo only fills gaps.
         // WeighingDeviceSerialNumber and the recipient's BusinessUnitNum are filled when null or
         // empty, and ForeignNotAccept only when null. WarrantType is overwritten whenever a
         // Consignee exists.
         if (consignmentDocumentData.Content.WeighingDeviceSerialNumber == null || consignmentDocumentData.Content.WeighingDeviceSerialNumber == "")
         {
            consignmentDocumentData.Content.WeighingDeviceSerialNumber = adInfo.MeasureEquipNum;
         }
         if (consignmentDocumentData.Content.Recipient != null)
         {
             if (consignmentDocumentData.Content.Recipient.BusinessUnitNum == null || consignmentDocumentData.Content.Recipient.BusinessUnitNum == "")
             {
                 consignmentDocumentData.Content.Recipient.BusinessUnitNum = adInfo.BusinessUnitNum;
             }
         }
         if (consignmentDocumentData.Content.ForeignNotAccept == null)
         {
            consignmentDocumentData.Content.ForeignNotAccept = adInfo.ForeignNotAccept;
         }
         if (consignmentDocumentData.Content.Consignee != null)
         {
             consignmentDocumentData.Content.Consignee.WarrantType = adInfo.WarrantType;
         }

         // Aligns wagon empty weights and container ordinal numbers with adInfo and the wagon list
         // before saving; it does nothing when there are no wagons.
         UpdateLoadingStructure(consignmentDocumentData.Content.LoadingStructure, adInfo);

         // The returned object replaces consignmentDocumentData, so the response carries the
         // server's OID, revision and state. If the fault below is swallowed, the pre-save object
         // stays in use with whatever OID and revision the parsed document carried.
         try
         {
            consignmentDocumentData = _webOfficeClient.SaveDocument(consignmentDocumentData);
         }
         catch (FaultException<ErrorsFault> ex)
         {
            var errorMessage = String.Format("Document Id={0} was saved in draft status due to error occured:\n{1}",
                consignmentDocumentData.OID, Utility.ErrorsFromASClientToString(ex.Detail));
            Log.Error(errorMessage);

            // Any Critical or Error entry rethrows the fault to the caller. If every entry has a
            // lower severity, for example only warnings, the loop ends and sending still goes
            // ahead.
            foreach (var error in ex.Detail.Errors)
            {
               if (error.Severity == TraceEventType.Critical || error.Severity == TraceEventType.Error)
               {
                  throw ex;
               }
            }
         }

         // Status here reflects the saved state, normally Draft; it is overwritten below once the
         // send outcome is known.
         var response = new SendDocumentResponse()
         {
            Revision = consignmentDocumentData.Revision,
            Id = consignmentDocumentData.OID,
            Status = ParseDocumentStatus(consignmentDocumentData.StateName),
            ASClientWarningText = null,
            ASClientErrorText = null
         };

         // Each validation warning is appended as one line in the form "- (code) description\n",
         // so a warning with code 7 and description "X" adds "- (7) X\n". The string starts as
         // null, and concatenation treats null as empty, so the first line starts cleanly.
         if (consignmentDocumentData != null && consignmentDocumentData.ValidationResult != null &&
             consignmentDocumentData.ValidationResult.Warnings != null && consignmentDocumentData.ValidationResult.Warnings.Count > 0)
         {
             string warning = null;
             foreach (var warningItem in consignmentDocumentData.ValidationResult.Warnings)
             {
                 warning += string.Format("- ({0}) {1}\n", warningItem.ValidationMessage.Code, warningItem.ValidationMessage.Description);
             }
             response.ASClientWarningText = warning;
         }

         try
         {
             // Signed documents go to SendDocument with the original bytes, so the signature
             // travels unchanged, and a null signer name is replaced by an empty string. Unsigned
             // documents are sent by OID through SendConsignment.
             if(uzrw_do.Signature != null)
             {
                 if (signerName_optional == null)
                 {
                     signerName_optional = "";
                 }
                 _webOfficeClient.SendDocument(consignmentDocumentData.OID, bytes, signerName_optional);
             }
             else
             {
                 _webOfficeClient.SendConsignment(consignmentDocumentData.OID);
             }

             response.Status = DocumentStatus.Sending;
         }
         catch(Exception ex)
         {
            // Every send exception is caught. Fault details are formatted through
            // Utility.ErrorsFromASClientToString and other exceptions through their ToString. The
            // text goes both to the log and to ASClientErrorText, and the status reverts to Draft.
            string errorMessage = null;
            if(ex is FaultException<ErrorsFault>)
            {
                  errorMessage = String.Format("Document Id={0} was saved in draft status due to error occured:\n{1}",
                     consignmentDocumentData.OID, Utility.ErrorsFromASClientToString((ex as FaultException<ErrorsFault>).Detail));
            }
            else
            {
                errorMessage = String.Format("Document Id={0} was saved in draft status due to error occured:\n{1}", consignmentDocumentData.OID, ex);
            }
            
            Log.Error(errorMessage);

            response.ASClientErrorText = errorMessage;
            response.Status = DocumentStatus.Draft;
         }

         return response;
      }

      /// <summary>
      /// Adds each attachment id to CoverDocs unless an entry with the same Id is already there,
      /// creating the list when needed. Null or empty attachments leave the document untouched. Ids
      /// ["a","b","a"] against an existing ["b"] give ["b","a"].
      /// </summary>
      private static void MaybeAddAttachment(string[] attachments, ConsignmentDocumentData cons)
      {
         if (null != attachments && attachments.Length > 0)
         {
            if (null == cons.Content.CoverDocs)
            {
               cons.Content.CoverDocs = new List<CoverDocInfo>();
            }

            foreach (var attachment in attachments)
            {
               if (!cons.Content.CoverDocs.Any(c => c.Id == attachment))
               {
                  cons.Content.CoverDocs.Add(new CoverDocInfo { Id = attachment });
               }
            }
         }
      }
      /// <summary>
      /// Runs only when the loading structure has at least one wagon. Weights are applied before
      /// container ordinals, and neither step reads what the other writes.
      /// </summary>
      private static void UpdateLoadingStructure(LoadingStructure ls, DocumentAdditionalInfo adInfo)
      {
         if (null != ls && null != ls.Wagons && ls.Wagons.Count > 0)
         {
           
            UpdateVerifiedEmptyWeight(ls, adInfo);
            UpdateContainersCarriageOrdinalNumbers(ls);
         }
      }
      /// <summary>
      /// Sets each container's OrdinalCarriageNumber to the 1-based position of its wagon in
      /// ls.Wagons, matched on Number; with wagons [A, B, C], a container on B gets 2. A container
      /// whose CarriageNumber matches no wagon keeps its existing value.
      /// </summary>
      private static void UpdateContainersCarriageOrdinalNumbers(LoadingStructure ls)
      {
         if (null != ls.Containers && ls.Containers.Count > 0)
         {
            foreach (var container in ls.Containers)
            {
               var n = ls.Wagons.FindIndex(w => w.Number == container.CarriageNumber);
               if (0 <= n)
               {
                  container.OrdinalCarriageNumber = (uint)(n + 1);
               }
            }
         }
      }
      /// <summary>
      /// Keys of WagonVerifiedEmptyWeightDictionary are zero-based indexes into ls.Wagons, the same
      /// shape SetAdditionalInfo produces when reading a document back. An entry {1: 23000} sets
      /// the second wagon's VerifiedEmptyWeight to 23000. Keys at or past Wagons.Count, and wagons
      /// without RollingStock, are skipped.
      /// </summary>
      private static void UpdateVerifiedEmptyWeight(LoadingStructure ls, DocumentAdditionalInfo adInfo)
      {
         if (null != adInfo &&
             null != adInfo.WagonVerifiedEmptyWeightDictionary &&
             adInfo.WagonVerifiedEmptyWeightDictionary.Count > 0)
         {
            foreach (KeyValuePair<int, int> item in adInfo.WagonVerifiedEmptyWeightDictionary)
            {
               var n = item.Key;
               var verifiedEmptyWeight = item.Value;

               if (n < ls.Wagons.Count && null != ls.Wagons[n].RollingStock)
               {
                  ls.Wagons[n].RollingStock.VerifiedEmptyWeight = Convert.ToUInt32(verifiedEmptyWeight);
               }
            }
         }
      }

      /// <summary>
      /// Parses the document bytes the same way StoreDocument does, but makes no client call; id,
      /// revision and status come from the parsed data. Data holds the DocumentBytes carried
      /// through the conversion when present, otherwise a freshly serialized version-113 document.
      /// </summary>
      public GetDocumentInfoResponse GetDocumentInfo(byte[] bytes)
      {
         var uzrw_do    = UzRwcDoc.Deserialize(bytes);
         var consignment_protocol = CONSIGNMENT.FromUzRwcDoc(uzrw_do);
         var consignmentDocumentData = ConvertConsignment(consignment_protocol);

         var response = new GetDocumentInfoResponse()
         {
            Id          = consignmentDocumentData.OID,
            Revision    = consignmentDocumentData.Revision,
            Status      = ParseDocumentStatus(consignmentDocumentData.StateName),
            Data        = GetContent(consignmentDocumentData),
            Attachments = GetAttachments(consignmentDocumentData)
         };

         return response;
      }

      /// <summary>
      /// Stores the receiver's part of an existing document identified by docId. Only the Consignee
      /// block from the bytes is saved, as a received draft, and the draft is then sent signed or
      /// unsigned. Save errors of Critical or Error severity are thrown, and warnings become
      /// ASClientWarningText. Send failures are only logged and reported in ASClientErrorText. The
      /// response is built from a fresh GetConsignment, so status and revision reflect the server
      /// after both steps.
      /// </summary>
      public SendDocumentResponse StoreReceivedDocument(string docId, byte[] bytes, string receiverName, ArrivedDocumentAdditionalInfo adInfo = null)
      {
          string errorMessage = null;
          string warningText = null;

          // Save consignment in RecDraft status          
          var uzrw_do = UzRwcDoc.Deserialize(bytes);

          var consignment_protocol = CONSIGNMENT.FromUzRwcDoc(uzrw_do);
          ConsignmentDocumentData consignmentDocumentData = ConvertConsignment(consignment_protocol);
          if (uzrw_do.Signature != null)
          {
              // For signed documents the consignee name is replaced by receiverName before saving.
              consignmentDocumentData.Content.Consignee.Name = receiverName;
          }               
          // Получатель может редактировать "Дату выдачи довереннности" и "Номер довереннности"
          if(!string.IsNullOrEmpty(consignmentDocumentData.Content.Consignee.LetterOfAttorneyDate))
          {
              // Keeps only the text before the first space, so "abc def" becomes "abc". A value
              // without a space, or one starting with a space, is left as is.
              var del_place_date = consignmentDocumentData.Content.Consignee.LetterOfAttorneyDate.IndexOf(' ');
              if (del_place_date > 0)
              {
                  consignmentDocumentData.Content.Consignee.LetterOfAttorneyDate = consignmentDocumentData.Content.Consignee.LetterOfAttorneyDate.Substring(0, del_place_date);
              }
          }          

          ConsignmentDocumentData doc;

          // WarrantType always comes from adInfo and becomes null when adInfo is null.
          if (consignmentDocumentData.Content != null && consignmentDocumentData.Content.Consignee != null)
          {
              consignmentDocumentData.Content.Consignee.WarrantType = adInfo == null ? null : adInfo.WarrantType;
          }

          try
          {
              doc = _webOfficeClient.SaveRecievedDraftDocument(docId, consignmentDocumentData.Content.Consignee);
              // On an otherwise successful save, validation results are turned into a thrown
              // FaultException by showErrorSaveDraftRecieved. The catch below receives it, so
              // these results pass through the same severity filter as server faults.
              if (doc.ValidationResult != null)
              {
                  showErrorSaveDraftRecieved(doc);
              }
          }
          catch (FaultException<ErrorsFault> ex)
          {
              Log.Error(string.Format("Document Id={0} was saved in draft status due to error occured:\n{1}",
                        docId, Utility.ErrorsFromASClientToString(ex.Detail)));
              // Critical or Error rethrows the fault. Each Warning overwrites warningText, so only
              // the last warning in the list is reported. Entries of other severities appear only
              // in the combined log message above.
              foreach (var error in ex.Detail.Errors)
              {
                  if (error.Severity == TraceEventType.Critical || error.Severity == TraceEventType.Error)
                  {
                      throw ex;
                  }
                  if (error.Severity == TraceEventType.Warning)
                  {
                      warningText = string.Format("({0}) {1}", error.Code, error.Message);
                  }
              }
          }

          try
          {
              // Signed bytes are sent unchanged so the signature stays intact, while unsigned
              // drafts are sent by id alone.
              if (uzrw_do.Signature != null)
              {
                  _webOfficeClient.SendSignedRecievedDocument(docId, bytes);
              }
              else
              {
                  _webOfficeClient.SendRecievedDraft(docId);
              }
          }
          catch (FaultException<ErrorsFault> ex)
          {
              errorMessage = string.Format("Document Id={0} was saved in draft status due to error occured:\n{1}",
                             docId, Utility.ErrorsFromASClientToString(ex.Detail));
              Log.Error(errorMessage);
          }
          catch (Exception ex)
          {
              errorMessage = string.Format("Document Id={0} was saved in draft status due to error occured:\n{1}", docId, ex);
              Log.Error(errorMessage);
          }
          
          // Re-read after both steps even when sending failed, so the response shows the server's
          // actual state and revision rather than values parsed from the bytes.
          var updconsignmentDocumentData = _webOfficeClient.GetConsignment(docId);

          var response = new SendDocumentResponse()
          {
              Revision = updconsignmentDocumentData.Revision,
              Id = docId,
              Status = ParseDocumentStatus(updconsignmentDocumentData.StateName),
              ASClientErrorText = errorMessage,
              ASClientWarningText = warningText
          };

          return response;
      }

      /// <summary>
      /// Converts every entry of ValidationResult.AllResults, not only errors, into an Error and
      /// throws them all as one FaultException&lt;ErrorsFault&gt;. It returns normally only when
      /// AllResults is null or empty. Codes go through Convert.ToInt32, so a non-numeric code
      /// throws FormatException instead.
      /// </summary>
      private void showErrorSaveDraftRecieved(ConsignmentDocumentData resSaveRecievedDraft)
      {
         if (resSaveRecievedDraft.ValidationResult.AllResults != null && resSaveRecievedDraft.ValidationResult.AllResults.Count > 0)
         {
            var errorsList = new List<Error>();
            foreach (var item in resSaveRecievedDraft.ValidationResult.AllResults)
            {
               errorsList.Add(new Error {
                  Code     = Convert.ToInt32(item.ValidationMessage.Code),
                  Message  = item.ValidationMessage.Description,
                  Severity = item.ValidationMessage.Severity
               });
            }
            FaultException<ErrorsFault> soap = new FaultException<ErrorsFault>(new ErrorsFault
            {
               Errors = errorsList
            });
            throw soap;
         }
      }

      /// <summary>
      /// Returns the month identifiers reported by the month-plan call, and a null answer becomes
      /// an empty list. Fault details are logged before rethrowing; other exceptions are logged and
      /// rethrown unchanged.
      /// </summary>
      List<string> IStorage.GetMPMonths()
      {
         Log.Information("Start quering months");
         IEnumerable<string> resultQeriedMonths = null;
         try
         {
            resultQeriedMonths = _webOfficeClient.GetMPWorkMonths();
         }
         catch (FaultException<ErrorsFault> ex)
         {
            string errorMessage = string.Format(Utility.ErrorsFromASClientToString(ex.Detail));
            Log.Error(errorMessage);
            Log.Error("Relogin needed:\n\t{0}", ex.ToString());
            throw;
         }
         catch (Exception ex)
         {
            Log.Error("Error in getting month plans:\n\t{0}", ex.ToString()); 
            throw;
         }

         if (null == resultQeriedMonths)
         {
            return new List<string>();
         }

         return resultQeriedMonths.ToList();
      }

      /// <summary>
      /// Opens the month plan for the given month, then downloads all orders and returns them as
      /// XML bytes from SetXmlData. MonthPlanLogin returns true or throws. When no orders are
      /// found, the result is an empty byte array rather than an XML document with an empty list.
      /// </summary>
      byte[] IStorage.MonthPlanForMonth(string month)
      {
         if (MonthPlanLogin(month))
         {
            Log.Information(string.Format("MonthPlanLogin({0}) is done.", month));
            List<Order> orders = GetOrders();
            if (0 != orders.Count)
            {
               // set result as XML string
               return SetXmlData(orders);
            }
         }
         return new byte[] { };
      }

      /// <summary>
      /// Same as the other overload, except that the month-plan login uses the supplied login and
      /// password through MonthPlanLogin_ExtIdentification.
      /// </summary>
      byte[] IStorage.MonthPlanForMonth(string month, string login, string password)
      {
         if (MonthPlanLogin(month, login, password))
         {
            Log.Information(String.Format("MonthPlanLogin({0}) is done.", month));
            List<Order> orders = GetOrders();
            if (0 != orders.Count)
            {
               // set result as XML string
               return SetXmlData(orders);
            }
         }
         return new byte[] { };
      }

      /// <summary>
      /// Serializes the whole order list with XmlSerializer into an in-memory buffer and returns
      /// the complete XML document as bytes.
      /// </summary>
      private static byte[] SetXmlData(List<Order> ordersList)
      {
         byte[] XmlBufferWriter = new byte[] { };
         XmlSerializer serializer = new XmlSerializer(typeof(List<Order>));
         using (MemoryStream ms = new MemoryStream())
         {
            serializer.Serialize(ms, ordersList);
            XmlBufferWriter = ms.ToArray();
         }
         return XmlBufferWriter;
      }

      /// <summary>
      /// Regex evaluator for CorrectJson: it keeps the key-and-opening-quote group and the closing
      /// group unchanged and escapes every quote in the middle group only.
      /// </summary>
      private static string JsonReplace(Match m)
      {
         return String.Format("{0}{1}{2}", m.Groups[1].Value, m.Groups[2].Value.Replace("\"", "\\\""), m.Groups[3].Value);
      }

      // Замена найденных комбинаций " на \"
      public static string CorrectJson(string s)
      {
         // Matches a non-space key, a colon, a space and an opening quote, then lazily the
         // shortest run up to a closing quote followed by ", " or " }" or " ]". For 'uid: "a"b",
         // x', group 2 is 'a"b', so the output is 'uid: "a\"b", x'.
         Regex pattern = new Regex("(\\S+: \")(.*?)(\", |\" }|\" \\])", RegexOptions.Multiline);
         return pattern.Replace(s, JsonReplace);
      }

      /// <summary>
      /// Maps each DispatchInfo returned for the departure and arrival codes to a response, taking
      /// the text fields TypeText, WagOwnerText and IsEmptyText. Any exception is logged and
      /// rethrown, so the caller gets either the full list or an exception.
      /// </summary>
      public List<QueryDispatchInfoResponse> GetDispatchInfo(string departue_esr, string arrival_esr)
      {
          List<QueryDispatchInfoResponse> result = new List<QueryDispatchInfoResponse>();
          try
          {
              List<DispatchInfo> response = _webOfficeClient.Planning_GetDispatchInfo(departue_esr, arrival_esr);
              foreach (var item in response)
              {
                  result.Add(new QueryDispatchInfoResponse { Date = item.Date, Number = item.Number, Type = item.TypeText, WagOwner = item.WagOwnerText, Description = item.Description, IsEmpty = item.IsEmptyText });
              }
          }
          catch (Exception ex)
          {
              Log.Error("GetDispatchInfo wasn't completed: {0}", ex.ToString());
              throw;
          }
          return result;
      }

      /// <summary>
      /// Same pattern: each ReqsInfo returned for the work kind and station codes becomes a
      /// QueryPSTDInfoResponse with its dates and number, and errors are logged and rethrown.
      /// </summary>
      public List<QueryPSTDInfoResponse> GetPSTDInfo(string workKindInfoCode, string departure_esr, string arrival_esr)
      {
          List<QueryPSTDInfoResponse> result = new List<QueryPSTDInfoResponse>();
          try
          {
              List<ReqsInfo> response = _webOfficeClient.FRD_GetReqsInfo(workKindInfoCode, departure_esr, arrival_esr);
              foreach (var item in response)
              {
                  result.Add(new QueryPSTDInfoResponse { ArrivalDate = item.ArrivalDate, DepartureDate = item.DepartureDate, Number = item.Number, ReqDate = item.ReqDate });
              }
          }
          catch (Exception ex)
          {
              Log.Error("GetPSTDNumber wasn't completed: {0}", ex.ToString());
              throw;
          }
          return result;
      }

      /// <summary>
      /// Reads the orders page by page, calling GetOrders with 1, 2, 3 and so on until a page holds
      /// no more than its first element. Each remaining element is a JSON string that is first
      /// passed through CorrectJson, then parsed into a draft Order used only for its uid_plan; the
      /// full Order is fetched by GetOrder. A page with a header and three strings leads to up to
      /// three GetOrder calls.
      /// </summary>
      private List<Order> GetOrders()
      {
         int numPart = 1;
         int numPartOld;
         List<Order> orders = new List<Order>();
         while (true)
         {
            numPartOld = numPart;
            Log.Information("Getting next orders...");
            // numPartOld keeps the part number for the log line, because numPart is
            // post-incremented in this call.
            List<string> resultQeriedOrders = _webOfficeClient.GetOrders(numPart++);
            Log.Information(String.Format("Orders({0}) were received.", numPartOld));
            if (resultQeriedOrders.Count <= 1) // Пустым всегда приходит любая строка с указанным ключом
            {
               break;
            }
            for (int i = 1; i < resultQeriedOrders.Count; ++i)// 0 - это msgType
            {
               try
               {
                  Order draftOrder = JsonConvert.DeserializeObject<Order>(CorrectJson(resultQeriedOrders[i]));
                  // Strings that deserialize to null, and orders the server returns as null, are
                  // skipped. Only faults are logged here before rethrowing; other exceptions leave
                  // the method directly.
                  if (null != draftOrder)
                  {
                     Order order = _webOfficeClient.GetOrder(draftOrder.uid_plan);
                     if (null != order)
                     {
                        orders.Add(order);
                     }
                  }
               }
               catch (FaultException<ErrorsFault> ex)
               {
                  Log.Error(string.Format(Utility.ErrorsFromASClientToString(ex.Detail)));
                  throw;
               }
            }
         }
         return orders;
      }
      /// <summary>
      /// Opens the month-plan context for the month on the client session. It returns true on
      /// success; otherwise it logs and rethrows, and never returns false.
      /// </summary>
      private bool MonthPlanLogin(string month)
      {
         Log.Information(string.Format("Start MonthPlanLogin({0})", month));
         try
         {
            _webOfficeClient.MonthPlanLogin(month);
            return true;
         }
         catch (FaultException<ErrorsFault> ex)
         {
            Log.Error(String.Format(Utility.ErrorsFromASClientToString(ex.Detail)));
            throw;
         }
         catch (Exception ex)
         {
            Log.Error("MonthPlanLogin wasn't completed: {0}", ex.ToString());
            throw;
         }
      }
      /// <summary>
      /// Same as the overload above, with explicit credentials passed to
      /// MonthPlanLogin_ExtIdentification.
      /// </summary>
      private bool MonthPlanLogin(string month, string login, string passw)
      {
         Log.Information(string.Format("Start MonthPlanLogin({0})", month));
         try
         {
             _webOfficeClient.MonthPlanLogin_ExtIdentification(month, login, passw);
            return true;
         }
         catch (FaultException<ErrorsFault> ex)
         {
            Log.Error(String.Format(Utility.ErrorsFromASClientToString(ex.Detail)));
            throw;
         }
         catch (Exception ex)
         {
            Log.Error("MonthPlanLogin wasn't completed: {0}", ex.ToString());
            throw;
         }
      }

      /// <summary>
      /// The explicit IStorage members delegate to the public methods of the same name, which
      /// return more specific collection types.
      /// </summary>
      IEnumerable<KeyValuePair<int, string>> IStorage.GetModificationList(int lastRevision, DocumentListFilter filter)
      {
         return GetModificationList(lastRevision, filter);
      }

      IEnumerable<DocumentChanged> IStorage.GetDocChanges(int lastRevision, DocumentListFilter filter)
      {
         return GetDocChanges(lastRevision, filter);
      }

      /// <summary>
      /// Maps revision to OID for the window found by FindAllDocumentsOnServer; a repeated revision
      /// overwrites the earlier OID through the indexer. The SortedList orders keys ascending even
      /// though the query asks for descending revisions.
      /// </summary>
      public SortedList<int, string> GetModificationList(int lastRevision, DocumentListFilter filter)
      {
         var newRevisions = FindAllDocumentsOnServer(lastRevision, filter);
         SortedList<int, string> modructionList = new SortedList<int, string>();
         foreach (var item in newRevisions.Items)
         {
            modructionList[item.Revision] = item.OID;
         }
         return modructionList;
      }

      /// <summary>
      /// Runs the same query as GetModificationList but keeps every item with its id, revision and
      /// treatment text (null when Treatment is null), in the order the server returned them.
      /// </summary>
      public IEnumerable<DocumentChanged> GetDocChanges(int lastRevision, DocumentListFilter filter)
      {
         var newChanges = FindAllDocumentsOnServer(lastRevision, filter);
         var changesList = new List<DocumentChanged>();
         foreach (var item in newChanges.Items)
         {
            changesList.Add(new DocumentChanged
            {
               Id = item.OID,
               Revision = item.Revision,
               Treatment = item.Treatment == null ? null : item.Treatment.ToString()
            });
         }
         return changesList;
      }


      /// <summary>
      /// Asks for documents with revision at least lastRevision, newest first, in windows of 12.
      /// The loop stops at the first window that has items, or when the server reports nothing
      /// more. Empty windows with more available move Start forward by 12, for at most 20 windows.
      /// Only that single window is returned, so one call yields at most 12 items.
      /// </summary>
      private PagedArray<PartialConsignmentDocumentData> FindAllDocumentsOnServer(int lastRevision, DocumentListFilter filter)
      {
         Log.Information("Getting modification list. Last revision = {0}", lastRevision);

         DocumentQuery docQuery = new DocumentQuery
         {
            IndexRange = new IndexRange { Count = 12 },
            SearchInfo = MakeSearchInfo(lastRevision, filter),
            Order = DocumentOrder.RevisionDescending
         };
         PagedArray<PartialConsignmentDocumentData> documents = null;
         for (int shift = 0; shift < 20 ; ++shift)
         {
            Log.Information("Window: {0} {1}", docQuery.IndexRange.Start, docQuery.IndexRange.Count);
            documents = _webOfficeClient.FindAll(docQuery);
            Log.Information(
               "{0} documents found ({1})", 
               documents.Items == null ? 0 : documents.Items.Length, 
               documents.MoreAvailable ? "more available" : "no more available"
            );
            if (!documents.MoreAvailable)
            {
               break;
            }
            if (null != documents.Items && documents.Items.Length > 0)
            {
               break;
            }
            docQuery.IndexRange.Start += docQuery.IndexRange.Count;
         }
         return documents;
      }
      /// <summary>
      /// Builds the server filter: lastRevision becomes MinRevision, and when a filter is given
      /// every text field passes through IfNotEmpty, so empty strings are sent as null. With a
      /// filter, the nested sender, recipient, station and state objects are always created, even
      /// when all their fields are null.
      /// </summary>
      private static DocumentSearchInfo MakeSearchInfo(int lastRevision, DocumentListFilter filter)
      {
         DocumentSearchInfo searchInfo = new DocumentSearchInfo
         {
            MinRevision = (ulong)lastRevision,
         };
         if (null != filter)
         {
            searchInfo.CarriageNumber = IfNotEmpty(filter.WagonNumber);
            searchInfo.DocumentNumber = IfNotEmpty(filter.DocumentNumber);
            searchInfo.DocumentStateInfo = new DocumentStateInfo
            {
               Identifier = GetDocumentStateIdentifier(filter.DocumentStatus)
            };
            searchInfo.Sender = new DbClientInfo
            {
               Code = IfNotEmpty(filter.DepartureClientCode),
               PayerCode = IfNotEmpty(filter.DeparturePayerCode)
            };
            searchInfo.StartStation = new Station
            {
               EsrCode = IfNotEmpty(filter.DepartureStationCode)
            };
            searchInfo.Recipient = new DbClientInfo
            {
               Code  = IfNotEmpty(filter.ArrivalClientCode),
               PayerCode = IfNotEmpty(filter.ArrivalPayerCode)
            };
            searchInfo.EndStation = new Station
            {
               EsrCode = IfNotEmpty(filter.ArrivalStationCode)
            };
         }
         return searchInfo;
      }
      /// <summary>
      /// Maps the public status to the server's state name, the reverse of ParseDocumentStatus for
      /// these cases. Null and Unknown give null. A value without a case here, such as Draft,
      /// throws ArgumentException.
      /// </summary>
      private static string GetDocumentStateIdentifier(DocumentStatus? docStatus)
      {
         if (null != docStatus)
         {
            switch (docStatus.Value)
            {
               case DocumentStatus.Unknown:
                  break;

               case DocumentStatus.Accepted:
                  return "AcceptedStateName";

               case DocumentStatus.Delivered:
                  return "DeliveredStateName";

               case DocumentStatus.Received:
                  return "RecievedStateName";

               case DocumentStatus.Registered:
                  return "RegisteredStateName";

               case DocumentStatus.Declined:
                  return "UncreditedStateName";
               
               case DocumentStatus.Canceled:
                  return "CanceledStateName";
               
               default:
                  throw new ArgumentException(
                     String.Format("Invalid value of the document status filter: {0}", docStatus.Value.ToString())
                  );
            }
         }
         return null;
      }
      /// <summary>
      /// Turns "" into null and leaves other strings, including whitespace-only ones, unchanged.
      /// </summary>
      private static string IfNotEmpty(string text)
      {
         return String.IsNullOrEmpty(text) ? null : text;
      }

      /// <summary>
      /// Fetches the consignment for the given treatment and builds the same response shape as
      /// QueryDocument; a null result throws ArgumentException.
      /// </summary>
      public QueryDocumentWithTreatmentResponse QueryDocumentByTreatment(string oid, string treatment)
      {
         Log.Information("Querying document with treatment {0} by oid: {1}", treatment, oid);

         var consignment = _webOfficeClient.GetConsignmentWithTreatment(oid, treatment);

         return SetAdditionalInfoWithTreatment(oid, consignment);
      }
   
      /// <summary>
      /// Fetches the current consignment by OID and returns its content, attachments and additional
      /// info through SetAdditionalInfo.
      /// </summary>
      public QueryDocumentResponse QueryDocument(string oid)
      {
         Log.Information("Querying document by oid: {0}", oid);

         var consignment = _webOfficeClient.GetConsignment(oid);

         return SetAdditionalInfo(oid, consignment);
      }

      /// <summary>
      /// Collects all loading records for the two codes and the plan date, paging 25 at a time with
      /// exact-match filters, until a response reports MoreAvailable as false. Short numbers are
      /// preferred: EONumber is EOShortNumber unless that is null or empty, and Number follows the
      /// same rule with ShortNumber.
      /// </summary>
      public List<EOrderLoadNumberResponse> GetEOrderLoadNumbers(string departureId, string arrivedId, string planLoadDate)
      {
          Log.Information("Querying EOrderLoadNumbers with departureId: {0}, arrivedId: {1} and planLoadDate: {2}", departureId, arrivedId, planLoadDate);
          var result = new List<EOrderLoadNumberResponse>();
          int i = 0;
          while (true)
          {
              var q = new PagedQuery
              {
                  IndexRange = new IndexRange { Count = 25, Start = i },
                  FieldFilter = null,
                  StrictFilter = new Dictionary<string, string>()
              };

              q.StrictFilter.Add("DepartureEsr", departureId);
              q.StrictFilter.Add("ArrivalEsr", arrivedId);
              q.StrictFilter.Add("PlanLoadDate", planLoadDate);

              var responces = _webOfficeClient.EO_GetNsiLoads(q);		   
              foreach (var item in responces.Items)
              {
                  result.Add(new EOrderLoadNumberResponse
                  {
                      EONumber = string.IsNullOrEmpty(item.EOShortNumber) ? item.EONumber : item.EOShortNumber,
                      Number = string.IsNullOrEmpty(item.ShortNumber) ? item.Number : item.ShortNumber,
                      WagonCount = item.WagCount,
                      WagonCountApproved = item.WagCountApproved,
                      ConditionType = item.Condition.Type,
                      ConditionText = item.Condition.ShowText,
                      KRSCode = item.Wagon.KRSCode,
                      KRSName = item.Wagon.KRSName,
                      WagonOwnerCode = item.Wagon.OwnerCode,
                      WagonOwnerName = item.Wagon.OwnerName,
                      CargoEtsngCode = item.Cargo.EtsngCode,
                      CargoEtsngName = item.Cargo.EtsngName,
                      WagonCountAvailable = item.WagCountAvailable,
                      DoubleOper = item.DoubleOper,
                      ShuttleTrain = item.ShuttleTrain,
                      Date = item.Date,
                      SenderCode = item.Sender.Code4,
                      SenderName = item.Sender.ShortName,
                      RecipientCode = item.Recipient.Code4,
                      RecipientName = item.Recipient.ShortName,
                      PayerCode = item.Payer.PayerCode,
                      PayerName = item.Payer.ShortName,
                      WagonProperty = item.Wagon.Property,
                      EOrderId = item.EOId,
                      EOrderIdMessplane = item.EOIdent,
                      EOrderLoadId = item.Id
                  });
              }
              if (!responces.MoreAvailable)
              {
                  break;
              }
              // The next window starts right after this page of 25.
              i += 25;
          }
          return result;
      }

      /// <summary>
      /// Builds the query response together with a DocumentAdditionalInfo whose fields mirror what
      /// StoreDocument reads from adInfo. A null consignment throws ArgumentException naming the
      /// OID. Data prefers the stored document bytes, while DocumentData is always regenerated as
      /// version 113.
      /// </summary>
      private static QueryDocumentResponse SetAdditionalInfo(string oid, ConsignmentDocumentData consignment)
      {
         if (null == consignment)
         {
            throw new ArgumentException(string.Format("Document with id={0} not found", oid));
         }

         Log.Information(
             "Document queried:\n\tid={0} revision={1} status='{2}'",
             consignment.OID, consignment.Revision, consignment.StateName
         );

         var response = new QueryDocumentResponse
         {
             Id = consignment.OID,
             Revision = consignment.Revision,
             Status = ParseDocumentStatus(consignment.StateName),
             Data = GetContent(consignment),
             Attachments = GetAttachments(consignment),
             DocumentData = GetDocumentDataContent(consignment)
         };

         // Index-to-weight map of the wagons that have a verified empty weight, the inverse of
         // UpdateVerifiedEmptyWeight; wagons [no weight, 22000] give {1: 22000}. Weights are
         // converted to int.
         Dictionary<int, int> dic = new Dictionary<int,int>();
         var ls = consignment.Content.LoadingStructure;
         if ((null != ls) && (null != ls.Wagons) && ls.Wagons.Count > 0)
         {
            for (int i = 0; i < ls.Wagons.Count; i++)
            {
               if ((null != ls.Wagons[i].RollingStock)&&
                  (null != ls.Wagons[i].RollingStock.VerifiedEmptyWeight))
               {
                  dic.Add(i, Convert.ToInt32(ls.Wagons[i].RollingStock.VerifiedEmptyWeight.Value));
               }
            }
         }

         // The two branches differ only in BusinessUnitNum, which is read from Recipient only when
         // a Recipient exists.
         response.AdInfo = consignment.Content.Recipient == null ? // Это ЭТГС или ГУ-12
             new DocumentAdditionalInfo { MeasureEquipNum = consignment.Content.WeighingDeviceSerialNumber,
                WagonVerifiedEmptyWeightDictionary = dic,
                ForeignNotAccept = consignment.Content.ForeignNotAccept,
                WarrantType = consignment.Content.Consignee == null ? null : consignment.Content.Consignee.WarrantType
             } : // Это ГУ-29Д
             new DocumentAdditionalInfo { MeasureEquipNum = consignment.Content.WeighingDeviceSerialNumber,
                WagonVerifiedEmptyWeightDictionary = dic,
                ForeignNotAccept = consignment.Content.ForeignNotAccept,
                WarrantType = consignment.Content.Consignee == null ? null : consignment.Content.Consignee.WarrantType,
                BusinessUnitNum = consignment.Content.Recipient.BusinessUnitNum
             };

         return response;
      }

      /// <summary>
      /// Same construction as SetAdditionalInfo, producing the treatment-specific response type.
      /// </summary>
      private static QueryDocumentWithTreatmentResponse SetAdditionalInfoWithTreatment(string oid, ConsignmentDocumentData consignment)
      {
         if (null == consignment)
         {
            throw new ArgumentException(string.Format("Document with id={0} not found", oid));
         }

         Log.Information(
             "Document queried:\n\tid={0} revision={1} status='{2}'",
             consignment.OID, consignment.Revision, consignment.StateName
         );

         var response = new QueryDocumentWithTreatmentResponse
         {
             Id = consignment.OID,
             Revision = consignment.Revision,
             Status = ParseDocumentStatus(consignment.StateName),
             Data = GetContent(consignment),
             Attachments = GetAttachments(consignment),
             DocumentData = GetDocumentDataContent(consignment)
         };

         Dictionary<int, int> dic = new Dictionary<int, int>();
         var ls = consignment.Content.LoadingStructure;
         if ((null != ls) && (null != ls.Wagons) && ls.Wagons.Count > 0)
         {
            for (int i = 0; i < ls.Wagons.Count; i++)
            {
               if ((null != ls.Wagons[i].RollingStock) &&
                  (null != ls.Wagons[i].RollingStock.VerifiedEmptyWeight))
               {
                  dic.Add(i, Convert.ToInt32(ls.Wagons[i].RollingStock.VerifiedEmptyWeight.Value));
               }
            }
         }

         response.AdInfo = consignment.Content.Recipient == null ? // Это ЭТГС или ГУ-12
             new DocumentAdditionalInfo { MeasureEquipNum = consignment.Content.WeighingDeviceSerialNumber,
                WagonVerifiedEmptyWeightDictionary = dic,
                ForeignNotAccept = consignment.Content.ForeignNotAccept,
                WarrantType = consignment.Content.Consignee == null ? null : consignment.Content.Consignee.WarrantType
             } : // Это ГУ-29Д
             new DocumentAdditionalInfo { MeasureEquipNum = consignment.Content.WeighingDeviceSerialNumber,
                WagonVerifiedEmptyWeightDictionary = dic,
                ForeignNotAccept = consignment.Content.ForeignNotAccept,
                WarrantType = consignment.Content.Consignee == null ? null : consignment.Content.Consignee.WarrantType,
                BusinessUnitNum = consignment.Content.Recipient.BusinessUnitNum
             };

         return response;
      }

      /// <summary>
      /// Like QueryDocument, but without attachments or additional info, and with the status mapped
      /// through ParseGu27Status.
      /// </summary>
      public QueryGu27Response QueryGu27(string oid)
      {
         Log.Information("Querying Gu27 by oid: {0}", oid);

         var consignment = _webOfficeClient.GetConsignment(oid);

         if (null == consignment)
         {
            throw new ArgumentException(string.Format("Document with id={0} not found", oid));
         }

         Log.Information(
             "Gu27 queried: id={0} revision={1} status='{2}'", 
             consignment.OID, consignment.Revision, consignment.StateName
         );

         var response = new QueryGu27Response
         {
             Id = consignment.OID,
             Revision = consignment.Revision,
             Status = ParseGu27Status(consignment.StateName),
             Data = GetContent(consignment),
            DocumentData = GetDocumentDataContent(consignment)
         };

         return response;
      }

      /// <summary>
      /// Fetches EData with Version "1" for the id and flattens header, status, DocType and
      /// cover-document id into EDataInfo; a null result throws ArgumentException. The nullable
      /// cover-document id is converted with ToString, so a null id becomes an empty string.
      /// </summary>
      public EDataInfo QueryEData(string id)
      {
         Log.Information("Querying EData by id: {0}", id);
         var d = new EDataHeader{Id = id, Version = "1"};
         var eData = _webOfficeClient.GetEData(d);

         if (null == eData)
         {
            throw new ArgumentException(string.Format("EData with id={0} not found", id));
         }

         Log.Information(
            "EData queried: id={0} revision={1} status={2} attachmentId={3}",
            eData.Header.Id, eData.Header.Revision, eData.Status, eData.СoverDocId
         );

         var response = new EDataInfo
         {
            Id = eData.Header.Id,
            Revision = eData.Header.Revision,
            RevisionDate = eData.Header.RevisionDate,
            Version = eData.Header.Version,
            Status = eData.Status.HasValue ? (int?)eData.Status.Value : null,
            DocType = (uint)eData.DocType,
            Attachment = new AttachmentInfo { Id = eData.СoverDocId.ToString() },
            Data = eData.Data
         };

         return response;
      }

      /// <summary>
      /// Finds the EData linked to a cover document; a null or empty list throws ArgumentException.
      /// </summary>
      public EDataInfo QueryEDataForCoverDoc(long attachmentId)
      {
         Log.Information("Querying EData by attachment id: {0}", attachmentId);

         var edataList = _webOfficeClient.GetEDataForCoverDoc(attachmentId);

         if (null == edataList || edataList.Count == 0)
         {
            throw new ArgumentException(string.Format("EData for attachment id={0} not found", attachmentId));
         }

         Log.Information("EData for attachment id={0} queried", attachmentId);

         // The seed is the first entry with DocType 190, then every entry in the list replaces the
         // running pick when its numeric version is higher. With versions 2, 5 and 3 and a DocType
         // 190 entry present, the entry with version 5 wins, whatever its DocType; ties keep the
         // earlier pick.
         var eData = edataList.Aggregate(edataList.FirstOrDefault(ed => null != ed && ed.DocType == 190), (max, ed) => get_num_version(ed) > get_num_version(max) ? ed : max);

         if (null == eData)
         {
            throw new ArgumentException(string.Format("EDataInfo for attachment id={0} not found", attachmentId));
         }

         Log.Information(
            "EDataInfo: id={0} revision={1} status={2} attachmentId={3}",
            eData.Header.Id, eData.Header.Revision, eData.Status, eData.СoverDocId
         );

         var response = new EDataInfo
         {
            Id = eData.Header.Id,
            Revision = eData.Header.Revision,
            RevisionDate = eData.Header.RevisionDate,
            Version = eData.Header.Version,
            Status = eData.Status.HasValue ? (int?)eData.Status.Value : null,
            DocType = (uint)eData.DocType,
            Attachment = new AttachmentInfo { Id = eData.СoverDocId.ToString() },
            Data = eData.Data
         };

         return response;
      }
      /// <summary>
      /// Numeric version used in the comparison above. A missing header or empty version counts as
      /// 0; otherwise the text goes through long.Parse, which throws on non-numeric text.
      /// </summary>
      private static long get_num_version(PreInform.DocService.Interface.EDataInfo ed)
      {
         if (null == ed.Header || string.IsNullOrEmpty(ed.Header.Version))
         {
            return 0;
         }
         return long.Parse(ed.Header.Version);
      }

      /// <summary>
      /// Maps each EData revision returned for the given revision to its id; equal revisions keep
      /// the last id. A header without a revision makes .Value throw InvalidOperationException.
      /// </summary>
      public SortedList<ulong, string> GetEDataList(ulong revision)
      {
         var result = new SortedList<ulong, string>();

         var headers = _webOfficeClient.GetEDataChanges(revision);

         foreach (var eData in headers)
         {
            result[eData.Revision.Value] = eData.Id;
         }
         return result;
      }

      /// <summary>
      /// Loads the package and throws ArgumentException when it is missing. Each link entry is
      /// copied into PiPackageToEDataInfo, and the whole server object is also returned, serialized
      /// as XML, in Data.
      /// </summary>
      public PiPackageInfo QueryPiPackage(string id)
      {
         Log.Information("Querying PiPackage by id: {0}", id);

         var piPackage = _webOfficeClient.GetPiPackage(new PiPackageHeader { Id = id });

         if (null == piPackage)
         {
            throw new ArgumentException(string.Format("PiPackage with id={0} not found", id));
         }

         Log.Information(
            "PiPackage queried: id={0} revision={1} status={2}",
            piPackage.Header.Id, piPackage.Header.Revision, piPackage.Status
         );

         var edataList = new List<PiPackageToEDataInfo>();

         foreach (var edata in piPackage.PiPackageToEDataList)
         {
            edataList.Add(new PiPackageToEDataInfo
            {
               Id = edata.PiPackageToEDataId,
               EDataId = edata.EDataId,
               EDataVersion = edata.EDataVersion,
               PiPackageId = edata.PiPackageId,
               Status = edata.Status.HasValue ? (int?)edata.Status.Value : null,
               Note = edata.Note
            });
         }

         var response = new PiPackageInfo
         {
            Id = piPackage.Header.Id,
            Revision = piPackage.Header.Revision,
            RevisionDate = piPackage.Header.RevisionDate,
            ConsignmentId = piPackage.ConsIdent,
            Status = piPackage.Status.HasValue ? (int?)piPackage.Status.Value : null,
            PiPackageToEDataList = edataList,
            Data = GetPiPackageXmlData(piPackage)
         };

         return response;
      }

      /// <summary>
      /// Reads wagon data from UtlcHubService and copies it into WagTechInfo. Each
      /// special-condition list stays null when the source is null and becomes a copied list
      /// otherwise, so callers can tell a missing list from an empty one. Tare and Capacity are
      /// passed on as text.
      /// </summary>
      public WagTechInfo QueryWagonTechInfo(string id)
      {
          Log.Information("Querying WagonInfo with number: {0}", id);
          var wagInfo = utlcHubService.UtlcHubService.GetWagonInfo(id);
          if (null == wagInfo)
          {
              throw new ArgumentException(string.Format("WagonInfo  with number={0} not found", id));
          }
          List<WagSpecCondInfo> CloseRouteSpecialCond = null;
          if (wagInfo.CloseRouteSpecialCond != null)
          {
              CloseRouteSpecialCond = new List<WagSpecCondInfo>();
              foreach (var item in wagInfo.CloseRouteSpecialCond)
              {
                  CloseRouteSpecialCond.Add(new WagSpecCondInfo { Code = item.Code, Name = item.Name, MnemoCode = item.MnemoCode });
              }
          }
          List<WagSpecCondInfo> NewBuildSpecialCond = null;
          if (wagInfo.NewBuildSpecialCond != null)
          {
              NewBuildSpecialCond = new List<WagSpecCondInfo>();
              foreach (var item in wagInfo.NewBuildSpecialCond)
              {
                  NewBuildSpecialCond.Add(new WagSpecCondInfo { Code = item.Code, Name = item.Name, MnemoCode = item.MnemoCode });
              }
          }
          List<WagSpecCondInfo> ExitBanSpecialCond = null;
          if (wagInfo.ExitBanSpecialCond != null)
          {
              ExitBanSpecialCond = new List<WagSpecCondInfo>();
              foreach (var item in wagInfo.ExitBanSpecialCond)
              {
                  ExitBanSpecialCond.Add(new WagSpecCondInfo { Code = item.Code, Name = item.Name, MnemoCode = item.MnemoCode });
              }
          }
          List<WagSpecCondInfo> OtherBanAndNoteSpecialCond = null;
          if (wagInfo.OtherBanAndNoteSpecialCond != null)
          {
              OtherBanAndNoteSpecialCond = new List<WagSpecCondInfo>();
              foreach (var item in wagInfo.OtherBanAndNoteSpecialCond)
              {
                  OtherBanAndNoteSpecialCond.Add(new WagSpecCondInfo { Code = item.Code, Name = item.Name, MnemoCode = item.MnemoCode });
              }
          }

          var wagonInfo = new WagTechInfo
          {
              Num                          = wagInfo.Num,
              AdmOwnerName                 = wagInfo.AdmOwnerName,
              Owner                        = wagInfo.Owner,
              AdmRenterName                = wagInfo.AdmRenterName,
              Renter                       = wagInfo.Renter,
              Operator                     = wagInfo.Operator,
              Tare                         = wagInfo.Tare.ToString(),
              Capacity                     = wagInfo.Capacity.ToString(),
              ResourceBeforeRepair         = wagInfo.ResourceBeforeRepair,
              PlanRepairDateText           = wagInfo.PlanRepairDateText,
              LongBaseText                 = wagInfo.LongBaseText,
              RtpBan                       = wagInfo.RtpBan,
              CloseRouteSpecialCond        = CloseRouteSpecialCond,
              NewBuildSpecialCond          = NewBuildSpecialCond,
              ExitBanSpecialCond           = ExitBanSpecialCond,
              OtherBanAndNoteSpecialCond   = OtherBanAndNoteSpecialCond
          };
          return wagonInfo;
      }

      /// <summary>
      /// Returns the report text for the wagon numbers exactly as UtlcHubService produces it.
      /// </summary>
      public string QueryWagonTechInfoHTML(List<string> wagonNumbers)
      {
          Log.Information("Querying WagonInfo HTML");
          var html = utlcHubService.UtlcHubService.GetWagonInfoReport(wagonNumbers);
          return html;
      }

      /// <summary>
      /// Serializes the server's PiPackageInfo with XmlSerializer through a UTF-8 StreamWriter and
      /// returns the memory stream's bytes.
      /// </summary>
      private byte[] GetPiPackageXmlData(PreInform.DocService.Interface.PiPackageInfo pi)
      {
         var serializer = new XmlSerializer(typeof(PreInform.DocService.Interface.PiPackageInfo));
         using (var ms = new MemoryStream())
         using (var sw = new StreamWriter(ms, System.Text.Encoding.UTF8))
         {
            serializer.Serialize(sw, pi);
            return ms.ToArray();
         }
      }

      /// <summary>
      /// Same as GetEDataList, but for package changes.
      /// </summary>
      public SortedList<ulong, string> GetPiPackageList(ulong revision)
      {
         var result = new SortedList<ulong, string>();

         var headers = _webOfficeClient.GetPiPackageChanges(revision);

         foreach (var piPackage in headers)
         {
            result[piPackage.Revision.Value] = piPackage.Id;
         }
         return result;
      }

      /// <summary>
      /// Fetches the consignment and renders it in the requested document format version; an
      /// unsupported version throws ArgumentOutOfRangeException from GetDocumentDataContent.
      /// </summary>
      public byte[] GetDocumentData(string oid, int epdVersion)
      {
         Log.Information("Getting DocumentData with EpdVersion={0}. Querying document by oid: {1}", epdVersion, oid);
         var consignment = _webOfficeClient.GetConsignment(oid);
         if (null == consignment)
         {
            throw new ArgumentException(string.Format("Document with id={0} not found", oid));
         }

         Log.Information(
             "Document queried: id={0} revision={1} status='{2}'",
             consignment.OID, consignment.Revision, consignment.StateName
         );
         return GetDocumentDataContent(consignment, epdVersion);
      }

      /// <summary>
      /// Only the GetVisualForm call is inside the lock. Waiting callers log first, so a "Waiting"
      /// line without a matching "Querying" line shows a request blocked behind another download.
      /// </summary>
      public byte[] QueryDocumentPrintableForm(string oid)
      {
         Log.Information("Waiting document printable form, id='{0}'", oid);
         byte[] data = null;
         lock (_printableFormMutex)
         {
            Log.Information("Querying document printable form, id='{0}'", oid);
            data = _webOfficeClient.GetVisualForm(oid);
         }
         if (null == data)
         {
            throw new ArgumentException(string.Format("Document with id={0} not found", oid));
         }

         Log.Information("Document printable form received: id='{0}' ", oid);

         return data;
      }
      /// <summary>
      /// Shares the printable-form lock. GetConsignmentVerify is called with an empty second
      /// argument, and the final log line uses the printable-form wording.
      /// </summary>
      public byte[] QueryDocumentArchive(string oid)
      {
          Log.Information("Waiting document archive, id='{0}'", oid);
          byte[] data = null;
          lock (_printableFormMutex)
          {
              Log.Information("Querying document archive, id='{0}'", oid);
              data = _webOfficeClient.GetConsignmentVerify(oid, "");
          }
          if (null == data)
          {
              throw new ArgumentException(string.Format("Document with id={0} not found", oid));
          }

          Log.Information("Document printable form received: id='{0}' ", oid);

          return data;
      }

      /// <summary>
      /// FDU92 printable form under the same shared lock. GU46 and GU45 below follow the identical
      /// pattern, each throwing ArgumentException when the client returns null.
      /// </summary>
      public byte[] QueryFdu92PrintableForm(string oid)
      {
          Log.Information("Waiting fdu92 printable form, id='{0}'", oid);
          byte[] data = null;
          lock (_printableFormMutex)
          {
              Log.Information("Querying fdu92 printable form, id='{0}'", oid);
              data = _webOfficeClient.GetFDU92VisualForm(oid);
          }
          if (null == data)
          {
              throw new ArgumentException(string.Format("Fdu92 with id={0} not found", oid));
          }

          Log.Information("Fdu92 printable form received: id='{0}' ", oid);

          return data;
      }
      public byte[] QueryGu46PrintableForm(string oid)
      {
          Log.Information("Waiting gu46 printable form, id='{0}'", oid);
          byte[] data = null;
          lock (_printableFormMutex)
          {
              Log.Information("Querying gu46 printable form, id='{0}'", oid);
              data = _webOfficeClient.GetGU46VisualForm(oid);
          }
          if (null == data)
          {
              throw new ArgumentException(string.Format("Gu46 with id={0} not found", oid));
          }

          Log.Information("Gu46 printable form received: id='{0}' ", oid);

          return data;
      }

      public byte[] QueryGu45PrintableForm(string oid)
      {
          Log.Information("Waiting gu45 printable form, id='{0}'", oid);
          byte[] data = null;
          lock (_printableFormMutex)
          {
              Log.Information("Querying gu45 printable form, id='{0}'", oid);
              data = _webOfficeClient.GetGU45VisualForm(oid);
          }
          if (null == data)
          {
              throw new ArgumentException(string.Format("Gu45 with id={0} not found", oid));
          }

          Log.Information("Gu45 printable form received: id='{0}' ", oid);

          return data;
      }

      /// <summary>
      /// Passes the OID to ReclaimConsignment and lets any failure propagate.
      /// </summary>
      public void ReclaimDocument(string oid)
      {
         Log.Information("Reclaiming document by oid: {0}", oid);
         _webOfficeClient.ReclaimConsignment(oid);
      }

      /// <summary>
      /// Passes the OID to DeleteConsignment and lets any failure propagate.
      /// </summary>
      public void DeleteDocument(string oid)
      {
         Log.Information("Deleting document by oid: {0}", oid);
         _webOfficeClient.DeleteConsignment(oid);
      }

      /// <summary>
      /// Reads the cover-document header, then its data stream, which is read fully and disposed
      /// before the response is built. Dates go through AttachmentInfo.ToDate, and UserData is
      /// always null here.
      /// </summary>
      public AttachmentInfo QueryAttachment(string id)
      {
         var cover_header = _webOfficeClient.GetCoverDocHeader(id);
         byte[] data = null;
         using (var data_input = _webOfficeClient.GetCoverDocData(id))
         {
            data = ReadToEnd(data_input);
         }
         var response = new AttachmentInfo
         {
            Description     = cover_header.Description,
            Id              = cover_header.Id,
            Name            = cover_header.Name,
            RegistrationDate= AttachmentInfo.ToDate(cover_header.RegistrationDate),
            RegistrationNumber = cover_header.RegistrationNumber,
            TypeCode        = cover_header.TypeCode,
            SmgsTypeCode    = cover_header.TypeCodeSmgs,
            ValidFrom       = AttachmentInfo.ToDate(cover_header.ValidFrom),
            ValidTo         = AttachmentInfo.ToDate(cover_header.ValidTo),
            Data            = data,
            UserData        = null
         };

         return response;
      }

      /// <summary>
      /// Same as QueryAttachment, plus the optional XML user data. Only a fault from
      /// GetCoverDocDataXML is tolerated: it is logged and UserData stays null, as it also does
      /// when the returned stream is null.
      /// </summary>
      public AttachmentInfo QueryAttachmentWithUserData(string id)
      {
         var cover_header = _webOfficeClient.GetCoverDocHeader(id);
         byte[] data = null;
         using (var data_input = _webOfficeClient.GetCoverDocData(id))
         {
            data = ReadToEnd(data_input);
         }
         //попытаемся получить пользовательские данные:
         byte[] userData = null;
         try
         {
            using (var data_input = _webOfficeClient.GetCoverDocDataXML(id))
            {
               if (null != data_input)
               {
                  userData = ReadToEnd(data_input);
               }
            }
         }
         catch(FaultException<ErrorsFault> ex)
         {
            Log.Error(string.Format("Attachment Id={0}. GetCoverDocDataXML({0}) thrown exception:\n{1}", id, Utility.ErrorsFromASClientToString(ex.Detail)));
         }

         var response = new AttachmentInfo
         {
            Description     = cover_header.Description,
            Id              = cover_header.Id,
            Name            = cover_header.Name,
            RegistrationDate= AttachmentInfo.ToDate(cover_header.RegistrationDate),
            RegistrationNumber = cover_header.RegistrationNumber,
            TypeCode        = cover_header.TypeCode,
            SmgsTypeCode    = cover_header.TypeCodeSmgs,
            ValidFrom       = AttachmentInfo.ToDate(cover_header.ValidFrom),
            ValidTo         = AttachmentInfo.ToDate(cover_header.ValidTo),
            Data            = data,
            UserData        = userData
         };

         return response;
      }

      /// <summary>
      /// Copies the stream into memory in 4096-byte chunks until Read returns 0; a 10000-byte
      /// stream takes reads of 4096, 4096 and 1808, then a final 0. The input stream is not
      /// disposed here.
      /// </summary>
      private static byte[] ReadToEnd(Stream dataInput)
      {
         using (MemoryStream outp = new MemoryStream())
         {
            byte[] buffer = new byte[4096];
            int nRead = 0;
            while (0 < (nRead = dataInput.Read(buffer, 0, 4096)))
            {
               outp.Write(buffer, 0, nRead);
            }
            return outp.ToArray();
         }
      }

      /// <summary>
      /// Creates a cover document. The description combines the type name the server gives for
      /// TypeCode (or for SmgsTypeCode when TypeCode is empty) with the registration number and
      /// date; with neither code, Description stays null. Optional UserData is attached afterwards
      /// with AddCoverDocXML, which needs the header's current revision, so the header is read back
      /// first. The response carries only the new id and the description.
      /// </summary>
      public AttachmentInfo SendAttachment(AttachmentInfo request)
      {
         string typeDescription = null;
         if (!string.IsNullOrEmpty(request.TypeCode))
         {
            Log.Information("Getting attachment description info by TypeCode: {0}", request.TypeCode);
            var type_desc = _webOfficeClient.DescribeCoverDocType(request.TypeCode);
            typeDescription = string.Format("{0}, № {1}, від {2}", 
                                        type_desc, 
                                        request.RegistrationNumber, 
                                        AttachmentInfo.ToString(request.RegistrationDate)); 
         }
         else if (!string.IsNullOrEmpty(request.SmgsTypeCode))
         {
            Log.Information("Getting attachment description info by SmgsTypeCode: {0}", request.SmgsTypeCode);
            var type_desc = _webOfficeClient.DescribeCoverDocTypeSmgs(request.SmgsTypeCode);
            typeDescription = string.Format("{0}, № {1}, від {2}", 
                                        type_desc, 
                                        request.RegistrationNumber, 
                                        AttachmentInfo.ToString(request.RegistrationDate)); 
         }

         var cover_header = 
            new CoverDocHeader
            {
               Description     = typeDescription,
               Name            = request.Name,
               RegistrationDate= AttachmentInfo.ToString(request.RegistrationDate),
               RegistrationNumber = request.RegistrationNumber,
               TypeCode        = request.TypeCode,
               TypeCodeSmgs    = request.SmgsTypeCode,
               ValidFrom       = AttachmentInfo.ToString(request.ValidFrom),
               ValidTo         = AttachmentInfo.ToString(request.ValidTo)
            };

         var cover = new CoverDoc
         {
            Header = cover_header,
            Data = request.Data
         };

         Log.Information("Sending attachment");
         var idAttachment = _webOfficeClient.AddCoverDoc(cover);
         Log.Information("Attachment sent id={0}", idAttachment);

         if (null != request.UserData)
         {
            Log.Information("Sending (user data) attachment");
            var createdCoverDocHeader = _webOfficeClient.GetCoverDocHeader(idAttachment.ToString());
            if (null != createdCoverDocHeader)
            {
               _webOfficeClient.AddCoverDocXML(idAttachment.ToString(), createdCoverDocHeader.Revision.ToString(), request.UserData);
               Log.Information("Attachment (user data) sent id={0}", idAttachment);
            }
            else
            {
               Log.Information("Send Attachment (user data) is unsuccessfully");
            }
         }

         var response = new AttachmentInfo
         {
            Id = idAttachment.ToString(),
            Description = typeDescription
         };

         return response;
      }

      /// <summary>
      /// Deletes by id and logs before and after, so a missing second line means DeleteCoverDoc
      /// threw.
      /// </summary>
      public void DeleteAttachment(string id)
      {
         Log.Information("Deleting attachment by id: {0}", id);
         _webOfficeClient.DeleteCoverDoc(id);
         Log.Information("Attachment with id={0} deleted", id);
      }

      /// <summary>
      /// Creates an attachment, then an EData pointing at it, then binds the two. The attachment id
      /// from SendAttachment becomes СoverDocId, and long.Parse requires it to be numeric. The
      /// binding needs both headers as stored on the server. The request object itself is updated
      /// with ids, revision and status, then returned.
      /// </summary>
      public EDataInfo SendEData(EDataInfo request)
      {
         Log.Information("Sending EData started...");

         // Save Attachment
         var att = SendAttachment(request.Attachment);

         // Save EData
         var edata = new PreInform.DocService.Interface.EDataInfo
         {
            Header = new EDataHeader
            {
               Id           = request.Id,
               Revision     = request.Revision,
               RevisionDate = request.RevisionDate,
               Version      = request.Version
            },
            DocType = (ulong)request.DocType,
            СoverDocId = long.Parse(att.Id),
            Data = request.Data
         };

         var createdEData = _webOfficeClient.SaveEData(edata);

         Log.Information(
             "EData saved: id={0}, revision={1}, docType={2}, status={3}",
             createdEData.Header.Id, createdEData.Header.Revision, createdEData.DocType, createdEData.Status
         );

         // Бинд EData с вложением пользовательскими внешними ссылками
         var coverDocHeader = _webOfficeClient.GetCoverDocHeader(att.Id);

         Log.Information(
             "Attachment created: id={0}, revision={1}, typeCode={2}, smgsTypeCode={3}",
             coverDocHeader.Id, coverDocHeader.Revision, coverDocHeader.TypeCode, coverDocHeader.TypeCodeSmgs
         );

         // Revision, date and version in the result come from this binding call, while status
         // comes from the saved EData.
         var addedEData = _webOfficeClient.AddEDataToCoverDoc(createdEData.Header, coverDocHeader);

         Log.Information(
              "Added EData (id={0}) to attachment (id={1}). EData: id={2}, revision={3}",
              createdEData.Header.Id, coverDocHeader.Id, addedEData.Id, addedEData.Revision
          );

         request.Attachment.Id = coverDocHeader.Id;
         request.Attachment.Description = coverDocHeader.Description;
         request.Id = createdEData.Header.Id;
         request.Revision = addedEData.Revision;
         request.RevisionDate = addedEData.RevisionDate;
         request.Version = addedEData.Version;
         request.Status = createdEData.Status.HasValue ? (int?)createdEData.Status.Value : null;

         return request;   
      }
      
      /// <summary>
      /// Saves the changed EData fields under the existing id and revision, sending the attachment
      /// link only when an attachment id is present. The request is updated in place with the new
      /// revision, date, version and status.
      /// </summary>
      public EDataInfo UpdateEData(EDataInfo request)
      {
         Log.Information("Updating EData started...");

         // Save EData
         var edata = new PreInform.DocService.Interface.EDataInfo
         {
            Header = new EDataHeader
            {
               Id           = request.Id,
               Revision     = request.Revision,
               RevisionDate = request.RevisionDate,
               Version      = request.Version
            },
            DocType = (ulong)request.DocType,
            Status = (null == request.Status ? null : (long?)request.Status),
            СoverDocId = (null == request.Attachment || string.IsNullOrEmpty(request.Attachment.Id))? null : (long?)long.Parse(request.Attachment.Id),
            Data = request.Data
         };

         var updEData = _webOfficeClient.SaveEData(edata);

         Log.Information(
             "EData updated: id={0}, revision={1}, docType={2}, status={3}",
             updEData.Header.Id, updEData.Header.Revision, updEData.DocType, updEData.Status
         );

         request.Revision = updEData.Header.Revision;
         request.RevisionDate = updEData.Header.RevisionDate;
         request.Version = updEData.Header.Version;
         request.Status = updEData.Status.HasValue ? (int?)updEData.Status.Value : null;

         return request;
      }

      /// <summary>
      /// Saves the EData without an attachment and copies the server's values back into eData,
      /// which is therefore mutated. It then links the EData to the package header, looked up by id
      /// only, and re-queries the package so the result includes the new link.
      /// </summary>
      public PiPackageInfo AddEDataToPiPackage(EDataInfo eData, string piPackageId)
      {
         Log.Information("Adding EData to PiPackage started...");

         var edataI = new PreInform.DocService.Interface.EDataInfo
         {
            Header = new EDataHeader
            {
               Id           = eData.Id,
               Revision     = eData.Revision,
               RevisionDate = eData.RevisionDate,
               Version      = eData.Version
            },
            DocType = (ulong)eData.DocType,
            СoverDocId = null,
            Data = eData.Data
         };
         var edata = _webOfficeClient.SaveEData(edataI);

         Log.Information(
             "EData created: id={0}, revision={1}, docType={2}, status={3}",
             edata.Header.Id, edata.Header.Revision, edata.DocType, edata.Status
         );

         eData.Id = edata.Header.Id;
         eData.Revision = edata.Header.Revision;
         eData.RevisionDate = edata.Header.RevisionDate;
         eData.Version = edata.Header.Version;
         eData.Status = edata.Status.HasValue ? (int?)edata.Status.Value : null;

         var piPackage = _webOfficeClient.GetPiPackage(
            new PiPackageHeader
            {
               Id = piPackageId,
               Revision = null,
               RevisionDate = null
            }
         );

         var updatedPiPackage = _webOfficeClient.AddEDataToPiPackage(edata.Header, piPackage.Header);

         Log.Information(
              "EData (id={0}) added to PiPackage (id={1}). PiPackage: id={2}, revision={3}",
              edata.Header.Id, piPackageId, updatedPiPackage.Id, updatedPiPackage.Revision
          );

         return QueryPiPackage(piPackageId);
      }
      
      /// <summary>
      /// Prefers the bytes stored with the consignment; when those are absent, the document is
      /// regenerated in version 113 format.
      /// </summary>
      private static byte[] GetContent(ConsignmentDocumentData consignment)
      {
         if (null != consignment.DocumentBytes)
         {
            return consignment.DocumentBytes;
         }
         return GetDocumentDataContent(consignment);
      }

      /// <summary>
      /// The default rendering uses version 113.
      /// </summary>
      private static byte[] GetDocumentDataContent(ConsignmentDocumentData consignment)
      {
         return GetDocumentDataContent(consignment, 113);
      }

      /// <summary>
      /// Converts to CONSIGNMENT and serializes it with the UzRwcDoc, OTPR and converter types for
      /// the requested version: 113 uses the _v1_13 types, 19 the _v1_9 types, and so on down to
      /// 12. Any other number, including 11 or 114, throws ArgumentOutOfRangeException.
      /// </summary>
      private static byte[] GetDocumentDataContent(ConsignmentDocumentData consignment, int epdVersion)
      {
         var konsignment = ConvertConsignment(consignment);

         if (epdVersion == 113)
         {
            var uzrw_do_v1_13 = (UzRwcDoc_v1_13) konsignment.ToUzRwcDoc<
               UzRwcDoc_v1_13,
               OTPR_v1_13,
               Consignment2UzRwcDoc_v1_13>();
            return uzrw_do_v1_13.Serialize();
         }

         if (epdVersion == 112)
         {
            var uzrw_do_v1_12 = (UzRwcDoc_v1_12) konsignment.ToUzRwcDoc<
               UzRwcDoc_v1_12,
               OTPR_v1_12,
               Consignment2UzRwcDoc_v1_12>();
            return uzrw_do_v1_12.Serialize();
         }

         if (epdVersion == 111)
         {
            var uzrw_do_v1_11 = (UzRwcDoc_v1_11) konsignment.ToUzRwcDoc<
               UzRwcDoc_v1_11,
               OTPR_v1_11,
               Consignment2UzRwcDoc_v1_11>();
            return uzrw_do_v1_11.Serialize();
         }

         if (epdVersion == 110)
         {
            var uzrw_do_v1_10 = (UzRwcDoc_v1_10) konsignment.ToUzRwcDoc<
               UzRwcDoc_v1_10,
               OTPR_v1_10,
               Consignment2UzRwcDoc_v1_10>();
            return uzrw_do_v1_10.Serialize();
         }

         if (epdVersion == 19)
         {
            var uzrw_do_v1_9 = (UzRwcDoc_v1_9)konsignment.ToUzRwcDoc<
               UzRwcDoc_v1_9,
               OTPR_v1_9,
               Consignment2UzRwcDoc_v1_9>();
            return uzrw_do_v1_9.Serialize();
         }

         if (epdVersion == 18)
         {
            var uzrw_do_v1_8 = (UzRwcDoc_v1_8)konsignment.ToUzRwcDoc<
               UzRwcDoc_v1_8,
               OTPR_v1_8,
               Consignment2UzRwcDoc_v1_8>();
            return uzrw_do_v1_8.Serialize();
         }

         if (epdVersion == 17)
         {
            var uzrw_do_v1_7 = (UzRwcDoc_v1_7)konsignment.ToUzRwcDoc<
               UzRwcDoc_v1_7,
               OTPR_v1_7,
               Consignment2UzRwcDoc_v1_7>();
            return uzrw_do_v1_7.Serialize();
         }

         if (epdVersion == 16)
         {
            var uzrw_do_v1_6 = (UzRwcDoc_v1_6)konsignment.ToUzRwcDoc<
               UzRwcDoc_v1_6,
               OTPR_v1_6,
               Consignment2UzRwcDoc_v1_6>();
            return uzrw_do_v1_6.Serialize();
         }

         if (epdVersion == 15)
         {
            var uzrw_do_v1_5 = (UzRwcDoc_v1_5)konsignment.ToUzRwcDoc<
               UzRwcDoc_v1_5,
               OTPR_v1_5,
               Consignment2UzRwcDoc_v1_5>();
            return uzrw_do_v1_5.Serialize();
         }

         if (epdVersion == 14)
         {
            var uzrw_do_v1_4 = (UzRwcDoc_v1_4)konsignment.ToUzRwcDoc<
               UzRwcDoc_v1_4,
               OTPR_v1_4,
               Consignment2UzRwcDoc_v1_4>();
            return uzrw_do_v1_4.Serialize();
         }

         if (epdVersion == 13)
         {
            var uzrw_do_v1_3 = (UzRwcDoc_v1_3)konsignment.ToUzRwcDoc<
               UzRwcDoc_v1_3,
               OTPR_v1_3,
               Consignment2UzRwcDoc_v1_3>();
            return uzrw_do_v1_3.Serialize();
         }

         if (epdVersion == 12)
         {
            var uzrw_do_v1_2 = (UzRwcDoc_v1_2)konsignment.ToUzRwcDoc<
               UzRwcDoc_v1_2,
               OTPR_v1_2,
               Consignment2UzRwcDoc_v1_2>();
            return uzrw_do_v1_2.Serialize();
         }

         throw new ArgumentOutOfRangeException("EpdVersion", "EpdVersion must be in range of [12..19,110,111,112,113]");
      }
      
      /// <summary>
      /// Returns the cover-document ids in list order, or an empty array when CoverDocs is null.
      /// </summary>
      private static string[] GetAttachments(ConsignmentDocumentData consignment)
      {
          List<string> atts = new List<string>();


          if (null != consignment.Content.CoverDocs)
          {
              foreach (var item in consignment.Content.CoverDocs)
              {
                  atts.Add(item.Id);
              }
          }

          return atts.ToArray();
      }

      /// <summary>
      /// Serializes the client's consignment with SgrSerializer and reads those bytes back as the
      /// ARMGO wrapper to obtain a CONSIGNMENT, the inverse of the overload below. The category
      /// rewrite then runs on the result.
      /// </summary>
      private static CONSIGNMENT ConvertConsignment(ConsignmentDocumentData consignment)
      {
          using (MemoryStream serialized_stream = new MemoryStream())
          {
              var factory = new SgrSerializer();
              factory.Serialize(serialized_stream, consignment);

              var patch = LordaLia.CryptoLib2.Asfpd.Canonicals2.XmlParser.Deserialize<ArmGOConsignment>(serialized_stream.ToArray());

              Fix(patch.CONSIGNMENT);

              return patch.CONSIGNMENT;
          }
      }

       /// <summary>
       /// Single post-processing step for conversions into CONSIGNMENT; it only runs the
       /// multiple-cargo category rewrite.
       /// </summary>
       private static void Fix(CONSIGNMENT consignment)
      {
         FixMultipleCargos(consignment);
      }
      /// <summary>
      /// Maps category "12" to "2" on the way out, and leaves other categories and a null
      /// consignment alone. It pairs with the rewrite in the reverse conversion, which produces
      /// "12" only for one wagon carrying at least two cargos.
      /// </summary>
      private static void FixMultipleCargos(CONSIGNMENT consignment)
      {
         if (null == consignment)
         {
            return;
         }
         if (consignment.category == "12") // Отправка груза на привильный склад (один вагон несколько видов груза)
         {
            consignment.category = "2"; // Отправка груза на привильный склад (один вагон одиин вид груза)
         }
      }

      /// <summary>
      /// Wraps the CONSIGNMENT in ArmGOConsignment, writes it as UTF-8 XML and reads it back with
      /// SgrSerializer. The stream is disposed in finally, even when deserialization throws.
      /// </summary>
      private static ConsignmentDocumentData ConvertConsignment(CONSIGNMENT consignment)
      {
          ArmGOConsignment xml_consignment = new ArmGOConsignment { CONSIGNMENT = consignment };
         // serial-to-memory:
         var ba = LordaLia.CryptoLib2.Asfpd.Canonicals2.XmlParser.Serialize(xml_consignment, Encoding.UTF8);
         MemoryStream serialized_stream = new MemoryStream(ba);
         try
         {
            // serial-to-memory:
            SgrSerializer factory = new SgrSerializer();
            ConsignmentDocumentData x = factory.Deserialize(serialized_stream);

            Fix(x);

            return x;
         }
         finally
         {
            if (null != serialized_stream)
            {
               serialized_stream.Dispose();
            }
         }
      }
      private static void Fix(ConsignmentDocumentData consData)
      {
         FixMultipleCargos(consData);
      }

       /// <summary>
       /// Sets LSKindInfo.Code to "12" only when it is "2", there is exactly one wagon, and that
       /// wagon has two or more cargos; any missing piece leaves the data unchanged. One wagon with
       /// cargos [x, y] and code "2" becomes "12", while two wagons, or a single cargo, keep "2".
       /// </summary>
       private static void FixMultipleCargos(ConsignmentDocumentData consData)
       {
           if (null == consData || null == consData.Content || null == consData.Content.LoadingStructure)
           {
               return;
           }

           if (null == consData.Content.LoadingStructure.LSKindInfo ||
               null == consData.Content.LoadingStructure.LSKindInfo.Code ||
               consData.Content.LoadingStructure.LSKindInfo.Code != "2")
           {
               return;
           }

           if (null == consData.Content.LoadingStructure ||
               null == consData.Content.LoadingStructure.Wagons ||
               consData.Content.LoadingStructure.Wagons.Count != 1)

           {
               return;
           }

           if (null == consData.Content.LoadingStructure.Wagons[0].Cargos ||
               consData.Content.LoadingStructure.Wagons[0].Cargos.Count < 2)
           {
               return;
           }

           consData.Content.LoadingStructure.LSKindInfo.Code = "12";
       }

      /// <summary>
      /// Maps server state names to DocumentStatus; an unrecognized or null name gives Unknown
      /// rather than an exception.
      /// </summary>
      private static DocumentStatus ParseDocumentStatus(string statusTitle)
      {
         switch (statusTitle)
         {
            case "AcceptedStateName":
               //Принят к оформлению
               return DocumentStatus.Accepted;

            case "DeliveredStateName":
               //Выдан
               return DocumentStatus.Delivered;

            case "DraftStateName":
               //Черновик
               return DocumentStatus.Draft;

            case "RecDraftStateName":
               //Черновик получения
               return DocumentStatus.ReadyForReceive;

            case "RecSendingStateName":
               //Получается
               return DocumentStatus.Receiving;

            case "RecievedStateName":
               //Принят получателем
               return DocumentStatus.Received;

            case "RecReclaimingStateName":
               //Возвращается принятие получателем
               return DocumentStatus.ReclaimingReceipt;

            case "ReclaimingStateName":
               //Возвращается
               return DocumentStatus.Revoking;

            case "RegisteredStateName":
               //Cданный в обработку
               return DocumentStatus.Registered;

            case "SendingStateName":
               //Cдается
               return DocumentStatus.Sending;

            case "UncreditedStateName":
               //Отвергнут
               return DocumentStatus.Declined;

            case "CanceledStateName":
               //Аннулирован
               return DocumentStatus.Canceled;

            default:
               return DocumentStatus.Unknown;
         }
      }
      /// <summary>
      /// Same mapping for GU27, except that "CanceledStateName" has no case here and so yields
      /// Unknown.
      /// </summary>
      private static Gu27Status ParseGu27Status(string statusTitle)
      {
         switch (statusTitle)
         {
            case "AcceptedStateName":
               //Принят к оформлению
               return Gu27Status.Accepted;

            case "DeliveredStateName":
               //Выдан
               return Gu27Status.Delivered;

            case "DraftStateName":
               //Черновик
               return Gu27Status.Draft;

            case "RecDraftStateName":
               //Черновик получения
               return Gu27Status.ReadyForReceive;

            case "RecSendingStateName":
               //Получается
               return Gu27Status.Receiving;

            case "RecievedStateName":
               //Принят получателем
               return Gu27Status.Received;

            case "RecReclaimingStateName":
               //Возвращается принятие получателем
               return Gu27Status.ReclaimingReceipt;

            case "ReclaimingStateName":
               //Возвращается
               return Gu27Status.Revoking;

            case "RegisteredStateName":
               //Cданный в обработку
               return Gu27Status.Registered;

            case "SendingStateName":
               //Cдается
               return Gu27Status.Sending;

            case "UncreditedStateName":
               //Отвергнут
               return Gu27Status.Declined;

            default:
               return Gu27Status.Unknown;
         }
      }

      /// <summary>
      /// Copies the saldo entries from UtlcHubService into response objects field by field; a null
      /// list gives an empty result.
      /// </summary>
      public List<QueryETechPdSaldoResponse> QueryETechPdSaldo()
      {
         var reportList = utlcHubService.UtlcHubService.GetETehPdSaldoList();
         if (null == reportList)
         {
            reportList = new List<Reporter.Client.Interface.ETehPdSaldoEntry>();
         }

         var responseList = new List<QueryETechPdSaldoResponse>();

         foreach (var item in reportList)
         {
            responseList.Add(new QueryETechPdSaldoResponse
            {
               PayerCode = item.PayerCode,
               RwCode = item.RwCode,
               RwName = item.RwName,
               AgreeId = item.AgreeId,
               Saldo_UAH = item.Saldo_UAH,
               Saldo_USD = item.Saldo_USD,
               Saldo = item.Saldo,
               SaldoDateTime = item.SaldoDateTime
            });
         }

         return responseList;
      }

      //Методы работы с ГУ-92
      public QueryFdu92Response QueryFdu92(string id)
      {
         // Makes two separate calls: the document body is XML-serialized into Data, while status
         // and revision come from the state call, with the state number cast directly to
         // Fdu92Status.
         var epd = _webOfficeClient.GetFDU92(id);
         var state = _webOfficeClient.GetFDU92State(id);
         var response = new QueryFdu92Response
         {
            Id = id,
            Data = ToBytes(epd),
            Status = (Fdu92Status)state.State,
            Revision = state.Revision,
         };
         return response;
      }

      /// <summary>
      /// Looks the document up by registration code and number in one call, so body, revision and
      /// state all come from the same returned object.
      /// </summary>
      public QueryFdu92Response QueryFdu92_ByNumber(string registration_esr, string registration_num)
      {
         var doc = _webOfficeClient.GetFDU92_ByNumber(registration_esr, registration_num);

         var response = new QueryFdu92Response
         {
            Id = doc.Id,
            Data = ToBytes(doc.DocBody),
            Revision = doc.Revision,
            Status = (Fdu92Status)doc.State
         };
         return response;
      }

      /// <summary>
      /// Same single-call lookup for GU45, which also takes the registration date.
      /// </summary>
      public QueryGu45Response QueryGu45_ByNumber(string registration_esr, string registration_num, string registration_date)
      {
         var doc = _webOfficeClient.GetGU45_ByNumber(registration_esr, registration_num, registration_date);

         var response = new QueryGu45Response
         {
            Id = doc.Id,
            Data = ToBytes(doc.DocBody),
            Status = (Gu45Status)doc.State,
            Revision = doc.Revision
         };
         return response;
      }

      /// <summary>
      /// Same single-call lookup for GU46 by registration code and number.
      /// </summary>
      public QueryGu46Response QueryGu46_ByNumber(string registration_esr, string registration_num)
      {
         var doc = _webOfficeClient.GetGU46_ByNumber(registration_esr, registration_num);

         var response = new QueryGu46Response
         {
            Id = doc.Id,
            Data = ToBytes(doc.DocBody),
            Status = (Gu46Status)doc.State,
            Revision = doc.Revision
         };
         return response;
      }

      /// <summary>
      /// Same two-call pattern as QueryFdu92: body from GetGU46 and state from GetGU46State.
      /// </summary>
      public QueryGu46Response QueryGu46(string id)
      {
         var epd = _webOfficeClient.GetGU46(id);
         var state = _webOfficeClient.GetGU46State(id);
         var response = new QueryGu46Response
         {
            Id = id,
            Data = ToBytes(epd),
            Status = (Gu46Status)state.State,
            Revision = state.Revision,
         };
         return response;
      }

      /// <summary>
      /// Serializes the object with an XmlSerializer built for the static type T and returns the
      /// bytes written to memory.
      /// </summary>
      private byte[] ToBytes<T>(T doc)
      {
         var serializer = new XmlSerializer(typeof(T));
         using (var ms = new MemoryStream())
         {
            serializer.Serialize(ms, doc);
            return ms.ToArray();
         }
      }

      public QueryGu45Response QueryGu45(string id)
      {
         var epd = _webOfficeClient.GetGU45(id);
         var state = _webOfficeClient.GetGU45State(id);
         var response = new QueryGu45Response
         {
            Id = id,
            Data = ToBytes(epd),
            Status = (Gu45Status)state.State,
            Revision = state.Revision,
         };
         return response;
      }

      /// <summary>
      /// Maps revision to id for FDU92 changes. SortedList.Add throws ArgumentException when two
      /// items share a revision, unlike the indexer used in GetEDataList; the GU46 and GU45 lists
      /// below behave the same way.
      /// </summary>
      public SortedList<ulong, string> GetFdu92List(ulong revision)
      {
         var result = new SortedList<ulong, string>();
         var docs = _webOfficeClient.GetFDU92Changes(revision);
         foreach (var doc in docs.Items)
         {
            result.Add(doc.Revision, doc.Id);
         }
         return result;
      }

      public SortedList<ulong, string> GetGu46List(ulong revision)
      {
         var result = new SortedList<ulong, string>();
         var docs = _webOfficeClient.GetGU46Changes(revision);
         foreach (var doc in docs.Items)
         {
            result.Add(doc.Revision, doc.Id);
         }
         return result;
      }

      public SortedList<ulong, string> GetGu45List(ulong revision)
      {
         var result = new SortedList<ulong, string>();
         var docs = _webOfficeClient.GetGU45Changes(revision);
         foreach (var doc in docs.Items)
         {
            result.Add(doc.Revision, doc.Id);
         }
         return result;
      }

      /// <summary>
      /// Sends the signed document in two steps, remarks first and then the signature with payer
      /// code and name, and returns the state read back afterwards. The bytes are loaded with
      /// EFdu92Manager, and only their notes and signature reach the server.
      /// </summary>
      public SendFdu92Response StoreFdu92(string id, byte[] bytes, string signerName_optional, string payer_code, string payer_name)
      {
         var fdu92 = EFdu92Manager.Load(bytes);
         _webOfficeClient.RemarkFDU92(id, ExtractRemarks(fdu92));
         _webOfficeClient.SendFDU92(id, fdu92.GetSignature(), payer_code, payer_name);

         var updatedEpdDocument = QueryFdu92(id);
         var response = new SendFdu92Response
         {
            Revision = updatedEpdDocument.Revision,
            Id = updatedEpdDocument.Id,
            Status = updatedEpdDocument.Status
         };

         return response;
      }

      public RejectFdu92Response RejectFdu92(string id)
      {
         _webOfficeClient.RejectFDU92(id);

         var updatedEpdDocument = QueryFdu92(id);
         var response = new RejectFdu92Response
         {
            Revision = updatedEpdDocument.Revision,
            Id = updatedEpdDocument.Id,
            Status = updatedEpdDocument.Status
         };

         return response;
      }

      /// <summary>
      /// Turns non-null notes into remarks, with Target as id and Text as content. No notes, or
      /// none left after filtering, gives null instead of an empty list.
      /// </summary>
      private List<Remark_0_1> ExtractRemarks(IEFdu92 epd)
      {
         var notes = EFdu92Manager.GetNotes(epd);
         var remarks = notes == null ? null : notes
            .Where(x => null != x)
            .Select(x => new Remark_0_1 { id = x.Target, content = x.Text }).ToList();
         return remarks == null || remarks.Count <= 0 ? null : remarks;
      }

      /// <summary>
      /// Same flow as StoreFdu92 for GU46, loading the bytes with EGu46Helper.GeneralDeserialize.
      /// </summary>
      public SendGu46Response StoreGu46(string id, byte[] bytes, string signerName_optional, string payer_code, string payer_name)
      {
         var gu46 = EGu46Helper.GeneralDeserialize(bytes);
         _webOfficeClient.RemarkGU46(id, ExtractRemarks(gu46));
         _webOfficeClient.SendGU46(id, gu46.GetSignature(), payer_code, payer_name);

         var updatedGu46 = QueryGu46(id);
         var response = new SendGu46Response
         {
            Revision = updatedGu46.Revision,
            Id = updatedGu46.Id,
            Status = updatedGu46.Status
         };

         return response;
      }

      public RejectGu46Response RejectGu46(string id)
      {
         _webOfficeClient.RejectGU46(id);

         var updatedGu46 = QueryGu46(id);
         var response = new RejectGu46Response
         {
            Revision = updatedGu46.Revision,
            Id = updatedGu46.Id,
            Status = updatedGu46.Status
         };

         return response;
      }

      private List<Remark_0_1> ExtractRemarks(EGu46Base epd)
      {
         var notes = EGu46Helper.GetNotes(epd);
         var remarks = notes == null ? null : notes
            .Where(x => null != x)
            .Select(x => new Remark_0_1 { id = x.Target, content = x.Text }).ToList();
         return remarks == null || remarks.Count <= 0 ? null : remarks;
      }

      /// <summary>
      /// Never throws: communication and other exceptions are logged, and an empty response with
      /// changesInfServDocIdents unset is returned.
      /// </summary>
      public QueryChangesInformServicesUZResponse GetChangesInformServicesUZ(ulong? minRevision)
      {

         try
         {
            Log.Information("Start get changes inform services of UZ with revision {0}", minRevision);
            var result = informServices.InformServicesUZ.GetChanges(minRevision);
            Log.Information("Get changes inform services of UZ is finished");
            return new QueryChangesInformServicesUZResponse { changesInfServDocIdents = result };

         }
         catch (System.ServiceModel.CommunicationException ex)
         {
            Log.Error("Communication Exception getting changes inform services of UZ is fail. Trouble with connection.\n {0}", ex.Message);
         }
         catch (Exception ex)
         {
            Log.Error("Get changes inform services of UZ is fail: {0}", ex.ToString());
         }


         return new QueryChangesInformServicesUZResponse();

      }


      /// <summary>
      /// Also never throws: on any exception, a default response is returned. IsEmpty is the
      /// negation of DocIsNotEmpty.
      /// </summary>
      public QueryDocInformServicesResponse GetInfoDocumentInformServicesUZ(ulong id)
      {
         try
         {
            Log.Information("Querying document of inform services by id {0}", id);

            var root = informServices.InformServicesUZ.GetInfoDocument(id);
            Log.Information("Querying document is successfull");
            Log.Information("Railway document is received. id: {0}, revision: {1}", root.DocId, root.Revision);

            return new QueryDocInformServicesResponse
            {
               Id = root.DocId,
               Revision = root.Revision,
               Comment = root.Comment,
               CreatedDate = root.CreatedDate,
               CreatingType = root.CreatingType,
               DocDate = root.DocDate,
               FileBody = root.FileBody,
               FileName = root.FileName,
               FileBodyXML = root.FileBodyXml,
               IsEmpty = !DocIsNotEmpty(root),
            };
         }
         catch (Exception ex)
         {
            Log.Error("Get document of inform services is fail: {0}", ex.ToString());
         }


         return new QueryDocInformServicesResponse();
      }

      /// <summary>
      /// Checks only documents whose service name equals one fixed title: their body is decoded as
      /// UTF-8 and counts as empty when it contains one fixed phrase. Any other service, or a
      /// missing ServiceInfo, returns false, so IsEmpty is true for those documents.
      /// </summary>
      private bool DocIsNotEmpty(Reporter.Dom.DocumentInfo doc)
      {
         if (doc.ServiceInfo != null && doc.ServiceInfo.Name == "Перелік залізничних документів")
         {
            var docData = System.Text.Encoding.UTF8.GetString(doc.FileBody);
            if (docData.Contains("Сальдо на початок розрахункової доби"))
            {
               return false;
            }
            return true;
         }

         return false;
      }

       #region IStorage type cast
       /// <summary>
       /// XML wrapper with root element ARMGO holding one CONSIGNMENT element; both
       /// ConvertConsignment overloads read and write consignments through it.
       /// </summary>
       [XmlRoot("ARMGO")]
       public class ArmGOConsignment
       {
          [XmlElement]
          public LordaLia.CryptoLib2.Asfpd.Tvklib.Net.CONSIGNMENT CONSIGNMENT;
       }
      #endregion IStorage type cast
   }
}
