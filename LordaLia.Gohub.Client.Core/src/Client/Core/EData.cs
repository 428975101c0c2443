/*
 * Wraps an EDataInfo record that is either built and checked here from XML bytes, with or without
 * an attachment file, or handed in as is by internal code. The static Load methods read files and
 * pass them to the public constructors, and every creation failure reaches the caller as a
 * ClientException with gohub_edata_creation_failed. Send and Update push the record through an
 * ICommutator via Query and replace it with the EDataInfo that comes back, so server fields such
 * as Id can only be read after that exchange.
 */
using System;
using System.IO;

using LordaLia.Gohub;
using LordaLia.Gohub.Protocol;


namespace LordaLia.Gohub.Client.Core
{
  public class EData
  {
    /// <summary>
    /// Takes a ready EDataInfo as is, with none of the type-code or argument checks that the public
    /// constructors apply.
    /// </summary>
    internal EData(EDataInfo info)
    {
      m = info;
    }

    // Create EData in order to send through "smgs dokumenty kolejowe" service
    // attachmentSmgsTypeCode - 325 (SS-22), or 380 (GU-27), or 935
    // xmlData - xml serialization of document according to schema (Encoding CP1250)
    // name - name of attached document (pdf)
    // registrationNumber - registration number of attached document in Railways DS
    // registrationDate - registration date of attached document in Railways DS
    // validFrom - valid from date of attached document in Railways DS
    // validTo - valid to date of attached document in Railways DS
    // attData - file container
    public EData(uint attachmentSmgsTypeCode,
                 byte[] xmlData,
                 string name,
                 string registrationNumber,
                 DateTime registrationDate,
                 DateTime validFrom,
                 DateTime validTo,
                 byte[] attData)
    {
      // Any exception raised below, including the ArgumentException and ArgumentNullException from
      // the checks, is wrapped in a ClientException, so callers see one error code and find the
      // real cause in the inner exception.
      try
      {
        switch (attachmentSmgsTypeCode)
        {
          case 325: // SS-22
          case 380: // GU-27
          case 935:
            {
              // An empty array is rejected like null, both as ArgumentNullException; the same
              // holds for attData and for empty strings below.
              if (xmlData == null || xmlData.Length == 0)
              {
                throw new ArgumentNullException("xmlData");
              }

              if (string.IsNullOrEmpty(name))
              {
                throw new ArgumentNullException("name");
              }

              if (string.IsNullOrEmpty(registrationNumber))
              {
                throw new ArgumentNullException("registrationNumber");
              }

              if (attData == null || attData.Length == 0)
              {
                throw new ArgumentNullException("attData");
              }

              // The dates are not checked against each other, only the strings and arrays are. The
              // type code is stored in the attachment as decimal text, so 380 becomes "380".
              m = new EDataInfo
                  {
                    DocType = CalcEDataType(attachmentSmgsTypeCode),
                    Data = xmlData,
                    Attachment = new AttachmentInfo
                                 {
                                   SmgsTypeCode = attachmentSmgsTypeCode.ToString(),
                                   Name = name,
                                   RegistrationNumber = registrationNumber,
                                   RegistrationDate = registrationDate,
                                   ValidFrom = validFrom,
                                   ValidTo = validTo,
                                   Data = attData
                                 }
                  };

              return;
            }
          default:
            throw new ArgumentException("Attachment smgs type code must be equal to 325 or 380, or 935");
        }
      }
      catch(Exception e)
      {
        throw new ClientException(ClientError.Code.gohub_edata_creation_failed, e);
      }
    }

    /// <summary>
    /// Maps the three accepted codes to document type 190 and any other code to 320. The
    /// constructors call it only after their own switch has accepted the code, so from them it
    /// always yields 190.
    /// </summary>
    private static uint CalcEDataType(uint attachmentSmgsTypeCode)
    {
      switch (attachmentSmgsTypeCode)
      {
        case 325:
        case 380:
        case 935:
          return Convert.ToUInt32(190);
        default:
          return Convert.ToUInt32(320);
      }
    }

    // Create EData in order to send through "smgs dokumenty wagonowe" service
    // xmlData - xml serialization of document according to schema (Encoding CP1250)
    public EData(uint attachmentSmgsTypeCode,
                 byte[] xmlData)
    {
      try
      {
        switch (attachmentSmgsTypeCode)
        {
          case 325: // SS-22
          case 380: // GU-27
          case 935:
            {
              if (xmlData == null || xmlData.Length == 0)
              {
                throw new ArgumentNullException("xmlData");
              }

              // Attachment stays null, so AttachmentId returns null for documents created this
              // way.
              m = new EDataInfo
                  {
                    DocType = CalcEDataType(attachmentSmgsTypeCode),
                    Data = xmlData,
                    Attachment = null
                  };
            }
			  break;
          default:
            throw new ArgumentException("Attachment smgs type code must be equal to 325 or 380, or 935");
        }
      }
      catch(Exception e)
      {
        throw new ClientException(ClientError.Code.gohub_edata_creation_failed, e);
      }
    }
    

    // Null if not sended
    public string Id 
    {
      get
      {
        return m.Id;
      }
    }

    // Null if not sended
    public ulong? Revision
    {
      get
      {
        return m.Revision;
      }
    }

    // Null if not sended
    public DateTime? RevisionDate
    {
      get
      {
        return m.RevisionDate;
      }
    }

    // Null if not sended
    public string Version
    {
      get
      {
        return m.Version;
      }
    }

    public uint DocType
    {
      get
      {
        return m.DocType;
      }
    }

    public int? Status
    {
      get
      {
        return m.Status;
      }
    }
  
    // Null if not sended; or null if attachment not sended
    public string AttachmentId
    {
      get
      {
        if (m.Attachment == null)
        {
          return null;
        }
        return m.Attachment.Id;
      }
    }

    /// <summary>
    /// Data is the only field callers can change. The setter runs no checks, so a null or empty
    /// array can replace the data the constructors checked.
    /// </summary>
    public byte[] Data
    {
      get
      {
        return m.Data;
      }
      set
      {
        m.Data = value;
      }
    }

    /// <summary>
    /// Writes the Data bytes without the ClientException wrapping that the Load methods use, so
    /// file errors reach the caller as the raw IO exceptions.
    /// </summary>
    public void Save(string path)
    {
      System.IO.File.WriteAllBytes(path, Data);
    }

    public static EData Load(uint attachmentSmgsTypeCode,
                             string xmlPath,
                             string name,
                             string registrationNumber,
                             DateTime registrationDate,
                             DateTime validFrom,
                             DateTime validTo,
                             string pdfPath)
    {
      try
      {
        // Both files are read before the constructor runs. A missing file therefore fails with an
        // IO exception, which the second catch wraps. A failed check arrives already wrapped, and
        // the first catch rethrows it unchanged so it is not wrapped twice.
        return new EData(attachmentSmgsTypeCode,
                         File.ReadAllBytes(xmlPath),
                         name,
                         registrationNumber,
                         registrationDate,
                         validFrom,
                         validTo,
                         File.ReadAllBytes(pdfPath));
      }
      catch (ClientException)
      {
        throw;
      }
      catch(Exception e)
      {
        throw new ClientException(ClientError.Code.gohub_edata_creation_failed, e);
      }
    }

    public static EData Load(uint attachmentSmgsTypeCode,
                             string xmlPath)
    {
      try
      {
        return new EData(attachmentSmgsTypeCode, File.ReadAllBytes(xmlPath));
      }
      catch(ClientException)
      {
        throw;
      }
      catch (Exception e)
      {
        throw new ClientException(ClientError.Code.gohub_edata_creation_failed, e);
      }
    }

    public void LoadData(string path)
    {
      try
      {
        Data = File.ReadAllBytes(path);
      }
      catch (ClientException)
      {
        throw;
      }
      catch(Exception e)
      {
        throw new ClientException(ClientError.Code.gohub_edata_creation_failed, e);
      }
    }


    internal void Send(ICommutator commutator)
    {
      // The record itself is the request. The reply must be an EDataInfo, or the cast throws
      // InvalidCastException. On success it replaces the local record, which is how Id, Revision
      // and the other server fields get filled.
      m = (EDataInfo)Query(commutator, m);
    }

    internal void Update(ICommutator commutator)
    {
      // Same round trip as Send, but the record travels inside an UpdateEDataRequest.
      m = (EDataInfo)Query(commutator, new UpdateEDataRequest
                                       {
                                         EData = m
                                       });
    }

    internal EDataInfo Core 
    {
      get
      {
        return m;
      }
      set
      {
        m = value;
      }
    }

    /// <summary>
    /// Sends one request and takes the next object received as its reply, so it relies on nothing
    /// else using the commutator between the two calls.
    /// </summary>
    private object Query(ICommutator commutator, object request)
    {
      commutator.Send(request);

      object response = commutator.Receive();

      // The commutator can return a failure as an Exception object instead of throwing it.
      // Rethrowing it here means Send and Update never reach their assignment, so m stays
      // unchanged when an exchange fails.
      Exception ex = response as Exception;

      if (ex != null)
      {
        throw ex;
      }

      return response;
    }


    /// <summary>
    /// The single record behind every property. Send, Update and the Core setter replace it as a
    /// whole; only Data is changed in place.
    /// </summary>
    private EDataInfo m;
  }
} // LordaLia.Gohub.Client.Core
