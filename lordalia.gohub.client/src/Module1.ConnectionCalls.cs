/*
 * Connects native callers to a managed Connection object and other managed data. A native
 * Connection struct holds an FConnection slot whose first pointer-sized word is a GCHandle. Nearly
 * every entry point turns that word back into the managed Connection, converts WString arguments
 * with ToManagedString and forwards the call. Many methods catch any exception and pass it to
 * ProcessException, yielding a null pointer or zero if that returns, while the Send and Sign
 * helpers let exceptions reach their caller. Handles follow a fixed order: Allocate writes the
 * slot, Resolve and SetTarget need it live, and Free releases it and nulls the slot. The other
 * members forward reference-count releases, destroy objects and free them only when bit 0 of a
 * flags word is set, and copy native byte buffers into managed arrays.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using lordalia.gohub.client;
using lordalia.gohub.client.@string;
using lordalia.gohub.client.locale;

internal unsafe partial class Module1
{
    /// <summary>
    /// Resolves the managed Connection from the FConnection slot and calls SendAttachment on it.
    /// There is no try/catch here, so a failure in resolving the handle or in the send reaches the
    /// native caller as an exception rather than going through ProcessException.
    /// </summary>
    internal unsafe static void SendAttachment2(Connection* connection, LordaLia.Gohub.Client.Core.Attachment attachment)
    {
        ResolveConnectionHandle(&connection->FConnection).SendAttachment(attachment);
    }

    /// <summary>
    /// Same shape as SendAttachment2. It resolves the Connection and then calls SendEData, with no
    /// exception handling of its own.
    /// </summary>
    internal unsafe static void SendEData2(Connection* connection, LordaLia.Gohub.Client.Core.EData data)
    {
        ResolveConnectionHandle(&connection->FConnection).SendEData(data);
    }

    /// <summary>
    /// Like SendEData2, but it calls UpdateEData. Any exception propagates unchanged to the caller.
    /// </summary>
    internal unsafe static void UpdateEData2(Connection* connection, LordaLia.Gohub.Client.Core.EData data)
    {
        ResolveConnectionHandle(&connection->FConnection).UpdateEData(data);
    }

    /// <summary>
    /// The direction is reversed here: the managed document signs itself, with the resolved
    /// Connection passed in as an argument. It does not catch exceptions, so a nulled slot or a
    /// failed signature surfaces directly.
    /// </summary>
    internal unsafe static void SignDocument(Connection* connection, LordaLia.Gohub.Client.Core.Document document)
    {
        document.Sign(ResolveConnection(&connection->FConnection));
    }

    /// <summary>
    /// The Fdu92 file sends itself through the resolved Connection. The next method signs it the
    /// same way, and neither catches exceptions.
    /// </summary>
    internal unsafe static void SendFdu92(Connection* connection, LordaLia.Gohub.Client.Core.SignedDataFile file)
    {
        file.Send(ResolveConnection(&connection->FConnection));
    }

    internal unsafe static void SignFdu92(Connection* connection, LordaLia.Gohub.Client.Core.SignedDataFile file)
    {
        file.Sign(ResolveConnection(&connection->FConnection));
    }

    /// <summary>
    /// Gu46 counterpart of the Fdu92 pair above. The signed document sends or signs itself through
    /// the resolved Connection.
    /// </summary>
    internal unsafe static void SendGu46(Connection* connection, LordaLia.Gohub.Client.Core.SignedDocument document)
    {
        document.Send(ResolveConnection(&connection->FConnection));
    }

    internal unsafe static void SignGu46(Connection* connection, LordaLia.Gohub.Client.Core.SignedDocument document)
    {
        document.Sign(ResolveConnection(&connection->FConnection));
    }

    /// <summary>
    /// C# evaluates the receiver before the arguments, so the Connection is resolved before
    /// ToManagedString converts the id. An exception from either step or from ReclaimDocument is
    /// caught and handed on, and the method then returns normally.
    /// </summary>
    internal unsafe static void ReclaimDocument2(Connection* connection, WString* docId)
    {
        Exception ex = null;
        try
        {
            ResolveConnectionHandle(&connection->FConnection).ReclaimDocument(ToManagedString(docId));
        }
        catch (Exception exc)
        {
            ex = exc;
            // ProcessException decides what the native side sees. A void method has nothing after
            // the catch, so if ProcessException returns, control goes straight back to the caller.
            ProcessException(ex);
        }
    }

    /// <summary>
    /// Same pattern as ReclaimDocument2, but it calls DeleteDocument with the converted id.
    /// </summary>
    internal unsafe static void DeleteDocument2(Connection* connection, WString* docId)
    {
        Exception ex = null;
        try
        {
            ResolveConnectionHandle(&connection->FConnection).DeleteDocument(ToManagedString(docId));
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
    }

    /// <summary>
    /// Converts the password and forwards mediaIndex and deviceIndex as given. Which token is
    /// opened is decided entirely by the managed OpenPrivateKeyToken.
    /// </summary>
    internal unsafe static void OpenPrivateKeyToken2(Connection* connection, WString* password, Int32 mediaIndex, Int32 deviceIndex)
    {
        Exception ex = null;
        try
        {
            ResolveConnectionHandle(&connection->FConnection).OpenPrivateKeyToken(ToManagedString(password), mediaIndex, deviceIndex);
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
    }

    /// <summary>
    /// Selects the OpenPrivateKey overload that takes only a password. The next two methods pick
    /// the overloads that add a path or a byte buffer.
    /// </summary>
    internal unsafe static void OpenPrivateKey2(Connection* connection, WString* password)
    {
        Exception ex = null;
        try
        {
            ResolveConnectionHandle(&connection->FConnection).OpenPrivateKey(ToManagedString(password));
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
    }

    /// <summary>
    /// Converts the password and then the path, in argument order, before OpenPrivateKey runs. A
    /// failure in either conversion is caught like a failure in the call itself.
    /// </summary>
    internal unsafe static void OpenPrivateKeyFromPath(Connection* connection, WString* password, WString* path)
    {
        Exception ex = null;
        try
        {
            ResolveConnectionHandle(&connection->FConnection).OpenPrivateKey(ToManagedString(password), ToManagedString(path));
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
    }

    /// <summary>
    /// CopyBytes copies length bytes from the native buffer into a new managed array, so the
    /// managed side never keeps the native pointer. A null bytes pointer gives a null array, which
    /// is forwarded as it is.
    /// </summary>
    internal unsafe static void OpenPrivateKeyFromBytes(Connection* connection, WString* password, byte* bytes, UInt32 length)
    {
        Exception ex = null;
        try
        {
            ResolveConnectionHandle(&connection->FConnection).OpenPrivateKey(ToManagedString(password), CopyBytes(bytes, length));
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
    }

    /// <summary>
    /// Calls DeleteOldCertsCskUz with the converted password. Failures go to ProcessException.
    /// </summary>
    internal unsafe static void DeleteOldCertificates(Connection* connection, WString* password)
    {
        Exception ex = null;
        try
        {
            ResolveConnectionHandle(&connection->FConnection).DeleteOldCertsCskUz(ToManagedString(password));
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
    }

    /// <summary>
    /// Needs only the connection. A freed FConnection slot makes the handle conversion throw, and
    /// that exception is caught here like any other.
    /// </summary>
    internal unsafe static void ClosePrivateKey2(Connection* connection)
    {
        Exception ex = null;
        try
        {
            ResolveConnectionHandle(&connection->FConnection).ClosePrivateKey();
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
    }

    /// <summary>
    /// Deletes an attachment by its converted id.
    /// </summary>
    internal unsafe static void DeleteAttachment2(Connection* connection, WString* attachmentId)
    {
        Exception ex = null;
        try
        {
            ResolveConnectionHandle(&connection->FConnection).DeleteAttachment(ToManagedString(attachmentId));
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
    }

    /// <summary>
    /// Converts a document id and a target path and asks the Connection to query and save the
    /// printable form in one call. The path is passed through as text, and nothing here checks it.
    /// </summary>
    internal unsafe static void SaveDocumentPrintableForm(Connection* connection, WString* documentId, WString* path)
    {
        Exception ex = null;
        try
        {
            ResolveConnectionHandle(&connection->FConnection).QueryAndSaveDocumentPrintableForm(ToManagedString(documentId), ToManagedString(path));
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
    }

    /// <summary>
    /// Same as SaveDocumentPrintableForm, but saves the document archive instead of the printable
    /// form.
    /// </summary>
    internal unsafe static void SaveDocumentArchive(Connection* connection, WString* documentId, WString* path)
    {
        Exception ex = null;
        try
        {
            ResolveConnectionHandle(&connection->FConnection).QueryAndSaveDocumentArchive(ToManagedString(documentId), ToManagedString(path));
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
    }

    /// <summary>
    /// Fdu92 version of the printable-form save.
    /// </summary>
    internal unsafe static void SaveFdu92PrintableForm(Connection* connection, WString* fdu92Id, WString* path)
    {
        Exception ex = null;
        try
        {
            ResolveConnectionHandle(&connection->FConnection).QueryAndSaveFdu92PrintableForm(ToManagedString(fdu92Id), ToManagedString(path));
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
    }

    /// <summary>
    /// Gu46 version of the printable-form save.
    /// </summary>
    internal unsafe static void SaveGu46PrintableForm(Connection* connection, WString* gu46Id, WString* path)
    {
        Exception ex = null;
        try
        {
            ResolveConnectionHandle(&connection->FConnection).QueryAndSaveGu46PrintableForm(ToManagedString(gu46Id), ToManagedString(path));
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
    }

    /// <summary>
    /// Gu45 version of the printable-form save.
    /// </summary>
    internal unsafe static void SaveGu45PrintableForm(Connection* connection, WString* gu45Id, WString* path)
    {
        Exception ex = null;
        try
        {
            ResolveConnectionHandle(&connection->FConnection).QueryAndSaveGu45PrintableForm(ToManagedString(gu45Id), ToManagedString(path));
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
    }

    /// <summary>
    /// Writes the status twice: first to the managed DocumentFilter, cast from the raw code to
    /// DocumentStatus, then to the native Filter copy. Because the managed write comes first, an
    /// exception there leaves the native code unchanged, so the two copies stay equal. The enum
    /// cast accepts any Int32, including one with no named member.
    /// </summary>
    internal unsafe static void SetDocumentStatus(Connection* connection, Int32 documentStatusCode)
    {
        Exception ex = null;
        try
        {
            ResolveConnectionHandle(&connection->FConnection).DocumentFilter.DocumentStatus = (LordaLia.Gohub.DocumentStatus)documentStatusCode;
            connection->Filter.DocumentStatusCode = documentStatusCode;
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
    }

    /// <summary>
    /// Reads only the native Filter copy, never the managed DocumentFilter. It therefore returns
    /// the last value that SetDocumentStatus finished writing. The initial 0 is returned if the
    /// read throws and ProcessException returns.
    /// </summary>
    internal unsafe static GohubDocumentStatus GetDocumentStatus(Connection* connection)
    {
        Exception ex = null;
        Int32 result = 0;
        try
        {
            result = connection->Filter.DocumentStatusCode;
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
        // The cast keeps the raw value. For example, code 7 stored by SetDocumentStatus comes back
        // as (GohubDocumentStatus)7 whether or not that member exists.
        return (GohubDocumentStatus)result;
    }

    /// <summary>
    /// ReadTextSlot1 through ReadTextSlot8 come in pairs that read the same Filter field. The
    /// Locale overload returns an SByte* from GetLocalizedString, and the other returns a UInt16*
    /// from GetUnicodeString. Slot 1 is DocumentStatusName.
    /// </summary>
    internal unsafe static SByte* ReadTextSlot1(Connection* connection, Locale* locale)
    {
        Exception ex = null;
        SByte* result = default(SByte*);
        try
        {
            result = GetLocalizedString(&connection->Filter.DocumentStatusName, locale);
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
        // Stays a null pointer if the read throws and ProcessException returns, so callers must be
        // ready for null.
        return result;
    }

    /// <summary>
    /// UInt16 form of slot 1. No Locale is involved.
    /// </summary>
    internal unsafe static UInt16* ReadTextSlot1(Connection* connection)
    {
        Exception ex = null;
        UInt16* result = default(UInt16*);
        try
        {
            result = GetUnicodeString(&connection->Filter.DocumentStatusName);
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
        return result;
    }

    /// <summary>
    /// Slot 2 reads DocumentOwnerName through the given Locale.
    /// </summary>
    internal unsafe static SByte* ReadTextSlot2(Connection* connection, Locale* locale)
    {
        Exception ex = null;
        SByte* result = default(SByte*);
        try
        {
            result = GetLocalizedString(&connection->Filter.DocumentOwnerName, locale);
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
        return result;
    }

    /// <summary>
    /// UInt16 form of slot 2.
    /// </summary>
    internal unsafe static UInt16* ReadTextSlot2(Connection* connection)
    {
        Exception ex = null;
        UInt16* result = default(UInt16*);
        try
        {
            result = GetUnicodeString(&connection->Filter.DocumentOwnerName);
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
        return result;
    }

    /// <summary>
    /// Slot 3 reads DocumentOwnerSubdivisionName.
    /// </summary>
    internal unsafe static SByte* ReadTextSlot3(Connection* connection, Locale* locale)
    {
        Exception ex = null;
        SByte* result = default(SByte*);
        try
        {
            result = GetLocalizedString(&connection->Filter.DocumentOwnerSubdivisionName, locale);
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
        return result;
    }

    internal unsafe static UInt16* ReadTextSlot3(Connection* connection)
    {
        Exception ex = null;
        UInt16* result = default(UInt16*);
        try
        {
            result = GetUnicodeString(&connection->Filter.DocumentOwnerSubdivisionName);
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
        return result;
    }

    /// <summary>
    /// Slot 4 reads DocumentCreatorName.
    /// </summary>
    internal unsafe static SByte* ReadTextSlot4(Connection* connection, Locale* locale)
    {
        Exception ex = null;
        SByte* result = default(SByte*);
        try
        {
            result = GetLocalizedString(&connection->Filter.DocumentCreatorName, locale);
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
        return result;
    }

    internal unsafe static UInt16* ReadTextSlot4(Connection* connection)
    {
        Exception ex = null;
        UInt16* result = default(UInt16*);
        try
        {
            result = GetUnicodeString(&connection->Filter.DocumentCreatorName);
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
        return result;
    }

    /// <summary>
    /// Slot 5 reads DocumentCreatorSubdivisionName.
    /// </summary>
    internal unsafe static SByte* ReadTextSlot5(Connection* connection, Locale* locale)
    {
        Exception ex = null;
        SByte* result = default(SByte*);
        try
        {
            result = GetLocalizedString(&connection->Filter.DocumentCreatorSubdivisionName, locale);
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
        return result;
    }

    internal unsafe static UInt16* ReadTextSlot5(Connection* connection)
    {
        Exception ex = null;
        UInt16* result = default(UInt16*);
        try
        {
            result = GetUnicodeString(&connection->Filter.DocumentCreatorSubdivisionName);
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
        return result;
    }

    /// <summary>
    /// Slot 6 reads DocumentSubjectName.
    /// </summary>
    internal unsafe static SByte* ReadTextSlot6(Connection* connection, Locale* locale)
    {
        Exception ex = null;
        SByte* result = default(SByte*);
        try
        {
            result = GetLocalizedString(&connection->Filter.DocumentSubjectName, locale);
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
        return result;
    }

    internal unsafe static UInt16* ReadTextSlot6(Connection* connection)
    {
        Exception ex = null;
        UInt16* result = default(UInt16*);
        try
        {
            result = GetUnicodeString(&connection->Filter.DocumentSubjectName);
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
        return result;
    }

    /// <summary>
    /// Slot 7 reads DocumentSubjectSubdivisionName.
    /// </summary>
    internal unsafe static SByte* ReadTextSlot7(Connection* connection, Locale* locale)
    {
        Exception ex = null;
        SByte* result = default(SByte*);
        try
        {
            result = GetLocalizedString(&connection->Filter.DocumentSubjectSubdivisionName, locale);
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
        return result;
    }

    internal unsafe static UInt16* ReadTextSlot7(Connection* connection)
    {
        Exception ex = null;
        UInt16* result = default(UInt16*);
        try
        {
            result = GetUnicodeString(&connection->Filter.DocumentSubjectSubdivisionName);
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
        return result;
    }

    /// <summary>
    /// Slot 8 reads DocumentAgencyName, the last field that CopyFilters copies.
    /// </summary>
    internal unsafe static SByte* ReadTextSlot8(Connection* connection, Locale* locale)
    {
        Exception ex = null;
        SByte* result = default(SByte*);
        try
        {
            result = GetLocalizedString(&connection->Filter.DocumentAgencyName, locale);
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
        return result;
    }

    internal unsafe static UInt16* ReadTextSlot8(Connection* connection)
    {
        Exception ex = null;
        UInt16* result = default(UInt16*);
        try
        {
            result = GetUnicodeString(&connection->Filter.DocumentAgencyName);
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
        return result;
    }

    /// <summary>
    /// Rejects an Fdu92 item by its converted id. Failures go to ProcessException.
    /// </summary>
    internal unsafe static void RejectFdu922(Connection* connection, WString* fdu92Id)
    {
        Exception ex = null;
        try
        {
            ResolveConnectionHandle(&connection->FConnection).RejectFdu92(ToManagedString(fdu92Id));
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
    }

    /// <summary>
    /// Gu46 form of the reject call.
    /// </summary>
    internal unsafe static void RejectGu462(Connection* connection, WString* gu46Id)
    {
        Exception ex = null;
        try
        {
            ResolveConnectionHandle(&connection->FConnection).RejectGu46(ToManagedString(gu46Id));
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
    }

    /// <summary>
    /// Deletes a Gu27 item by its converted id.
    /// </summary>
    internal unsafe static void DeleteGu272(Connection* connection, WString* gu27Id)
    {
        Exception ex = null;
        try
        {
            ResolveConnectionHandle(&connection->FConnection).DeleteGu27(ToManagedString(gu27Id));
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
    }

    /// <summary>
    /// Reclaims a Gu27 item by its converted id, with the same exception handling as DeleteGu272.
    /// </summary>
    internal unsafe static void ReclaimGu272(Connection* connection, WString* gu27Id)
    {
        Exception ex = null;
        try
        {
            ResolveConnectionHandle(&connection->FConnection).ReclaimGu27(ToManagedString(gu27Id));
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
    }

    /// <summary>
    /// Gu27 version of the printable-form save. It converts the id and then the path.
    /// </summary>
    internal unsafe static void SaveGu27PrintableForm(Connection* connection, WString* gu27Id, WString* path)
    {
        Exception ex = null;
        try
        {
            ResolveConnectionHandle(&connection->FConnection).QueryAndSaveGu27PrintableForm(ToManagedString(gu27Id), ToManagedString(path));
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
    }

    /// <summary>
    /// Unlike the Gu27 delete, reclaim and save calls, which take an id, SendGu27, SendGu27Received
    /// and SignGu27 hand the resolved Connection to the record itself and do not catch exceptions.
    /// </summary>
    internal unsafe static void SendGu27(Connection* connection, LordaLia.Gohub.Client.Core.SignedDataRecord record)
    {
        record.Send(ResolveConnection(&connection->FConnection));
    }

    /// <summary>
    /// Each holder-specific ReleaseSharedCount overload passes the address of the holder's
    /// SharedCount field to the ReleaseSharedCount overload that matches that field's type. The
    /// holder itself is not freed here.
    /// </summary>
    internal unsafe static void ReleaseSharedCount(boost.SharedCountHolderA* holder)
    {
        ReleaseSharedCount(&holder->SharedCount);
    }

    internal unsafe static void ReleaseSharedCount(boost.SharedCountHolderB* holder)
    {
        ReleaseSharedCount(&holder->SharedCount);
    }

    internal unsafe static void ReleaseSharedCount(boost.SharedCountHolderC* holder)
    {
        ReleaseSharedCount(&holder->SharedCount);
    }

    internal unsafe static void ReleaseSharedCount(boost.SharedCountHolderD* holder)
    {
        ReleaseSharedCount(&holder->SharedCount);
    }

    internal unsafe static void ReleaseSharedCount(boost.SharedCountHolderE* holder)
    {
        ReleaseSharedCount(&holder->SharedCount);
    }

    internal unsafe static void ReleaseSharedCount(boost.SharedCountHolderF* holder)
    {
        ReleaseSharedCount(&holder->SharedCount);
    }

    internal unsafe static void ReleaseSharedCount(boost.SharedCountHolderG* holder)
    {
        ReleaseSharedCount(&holder->SharedCount);
    }

    internal unsafe static void ReleaseSharedCount(boost.SharedCountHolderH* holder)
    {
        ReleaseSharedCount(&holder->SharedCount);
    }

    /// <summary>
    /// Copies a Filters block member by member and returns target, so the call can be chained or
    /// used as the value of an assignment. The status code is a plain Int32 copy. Each name field
    /// goes through AssignDualString with both field addresses rather than a bitwise struct copy.
    /// </summary>
    internal unsafe static Connection.Filters* CopyFilters(Connection.Filters* target, Connection.Filters* source)
    {
        target->DocumentStatusCode = source->DocumentStatusCode;

        // The order of these eight fields matches the ReadTextSlot numbering, from slot 1 to slot
        // 8.
        AssignDualString(&target->DocumentStatusName, &source->DocumentStatusName);
        AssignDualString(&target->DocumentOwnerName, &source->DocumentOwnerName);
        AssignDualString(&target->DocumentOwnerSubdivisionName, &source->DocumentOwnerSubdivisionName);
        AssignDualString(&target->DocumentCreatorName, &source->DocumentCreatorName);
        AssignDualString(&target->DocumentCreatorSubdivisionName, &source->DocumentCreatorSubdivisionName);
        AssignDualString(&target->DocumentSubjectName, &source->DocumentSubjectName);
        AssignDualString(&target->DocumentSubjectSubdivisionName, &source->DocumentSubjectSubdivisionName);
        AssignDualString(&target->DocumentAgencyName, &source->DocumentAgencyName);

        return target;
    }

    /// <summary>
    /// Same forwarding to the SharedCount field as the other holder overloads.
    /// </summary>
    internal unsafe static void ReleaseSharedCount(boost.SharedCountHolderI* holder)
    {
        ReleaseSharedCount(&holder->SharedCount);
    }

    internal unsafe static void ReleaseSharedCount(boost.SharedCountHolderJ* holder)
    {
        ReleaseSharedCount(&holder->SharedCount);
    }

    internal unsafe static void ReleaseSharedCount(boost.SharedCountHolderK* holder)
    {
        ReleaseSharedCount(&holder->SharedCount);
    }

    internal unsafe static void ReleaseSharedCount(boost.SharedCountHolderL* holder)
    {
        ReleaseSharedCount(&holder->SharedCount);
    }

    internal unsafe static void ReleaseSharedCount(boost.SharedCountHolderM* holder)
    {
        ReleaseSharedCount(&holder->SharedCount);
    }

    internal unsafe static void ReleaseSharedCount(boost.SharedCountHolderN* holder)
    {
        ReleaseSharedCount(&holder->SharedCount);
    }

    /// <summary>
    /// The Gu27 id arrives already as a managed string, so no ToManagedString conversion happens.
    /// The id and the resolved Connection go to the record's SendReceived.
    /// </summary>
    internal unsafe static void SendGu27Received(Connection* connection, LordaLia.Gohub.Client.Core.SignedDataRecord record, string gu27Id)
    {
        record.SendReceived(ResolveConnection(&connection->FConnection), gu27Id);
    }

    /// <summary>
    /// The record signs itself through the resolved Connection. Exceptions propagate.
    /// </summary>
    internal unsafe static void SignGu27(Connection* connection, LordaLia.Gohub.Client.Core.SignedDataRecord record)
    {
        record.Sign(ResolveConnection(&connection->FConnection));
    }

    /// <summary>
    /// Converts the month and path and passes them to QueryAndSaveOrdersForMonth. Nothing here
    /// parses or checks the month text.
    /// </summary>
    internal unsafe static void SaveOrdersForMonth(Connection* connection, WString* month, WString* path)
    {
        Exception ex = null;
        try
        {
            ResolveConnectionHandle(&connection->FConnection).QueryAndSaveOrdersForMonth(ToManagedString(month), ToManagedString(path));
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
    }

    /// <summary>
    /// Four-string overload. Month, login, password and path are converted in that order, which is
    /// also the order the managed overload receives them.
    /// </summary>
    internal unsafe static void SaveOrdersForMonthWithLogin(Connection* connection, WString* month, WString* login, WString* password, WString* path)
    {
        Exception ex = null;
        try
        {
            ResolveConnectionHandle(&connection->FConnection).QueryAndSaveOrdersForMonth(ToManagedString(month), ToManagedString(login), ToManagedString(password), ToManagedString(path));
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
    }

    /// <summary>
    /// Same forwarding to the SharedCount field as the other holder overloads.
    /// </summary>
    internal unsafe static void ReleaseSharedCount(boost.SharedCountHolderO* holder)
    {
        ReleaseSharedCount(&holder->SharedCount);
    }

    internal unsafe static void ReleaseSharedCount(boost.SharedCountHolderP* holder)
    {
        ReleaseSharedCount(&holder->SharedCount);
    }

    /// <summary>
    /// Creates a GCHandle for the managed Connection and stores its IntPtr form in the first
    /// pointer-sized word of handle. The Connection stays reachable until FreeConnectionHandle
    /// runs. A value already in the slot is overwritten, not freed, so the slot should be empty on
    /// entry.
    /// </summary>
    internal unsafe static ConnectionHandle* AllocateConnectionHandle(ConnectionHandle* handle, LordaLia.Gohub.Client.Core.Connection connection)
    {
        // GCHandle.Alloc without a type argument gives a Normal handle. It keeps the object alive
        // but does not fix its address, so only the handle value crosses to native code.
        IntPtr wdmP = (IntPtr)GCHandle.Alloc(connection);
        *(void**)handle = wdmP.ToPointer();
        // Returns the same pointer so the caller can use the initialized slot directly.
        return handle;
    }

    /// <summary>
    /// Rebuilds the GCHandle from the slot, frees it, then nulls the slot so later resolution
    /// throws instead of reading a stale handle. Calling it again on a nulled slot throws, because
    /// a zero IntPtr cannot be converted to a GCHandle. The attribute makes the debugger step over
    /// it.
    /// </summary>
    [DebuggerStepThroughAttribute()]
    internal unsafe static void FreeConnectionHandle(ConnectionHandle* handle)
    {
        IntPtr ptr_p = new IntPtr(*(void**)handle);
        GCHandle gch = (GCHandle)ptr_p;
        gch.Free();

        *(void**)handle = null;
    }

    /// <summary>
    /// Points an existing handle at another Connection without allocating, so the native slot keeps
    /// its value and the slot must already hold a live handle. GCHandle accepts a null target;
    /// ResolveConnection then returns null, and the forwarding methods fail on their first member
    /// call.
    /// </summary>
    [DebuggerStepThroughAttribute()]
    internal unsafe static ConnectionHandle* SetConnectionHandleTarget(ConnectionHandle* handle, LordaLia.Gohub.Client.Core.Connection connection)
    {
        IntPtr ptr_p = new IntPtr(*(void**)handle);
        GCHandle gch = (GCHandle)ptr_p;
        gch.Target = connection;
        return handle;
    }

    /// <summary>
    /// Reads the slot, rebuilds the GCHandle and casts its target to Connection. A nulled slot
    /// throws InvalidOperationException from the GCHandle conversion, and a target of another type
    /// throws InvalidCastException.
    /// </summary>
    internal unsafe static LordaLia.Gohub.Client.Core.Connection ResolveConnection(ConnectionHandle* handle)
    {
        IntPtr ptr_p = new IntPtr(*(void**)handle);
        System.Runtime.InteropServices.GCHandle gch = (GCHandle)ptr_p;
        return (LordaLia.Gohub.Client.Core.Connection)gch.Target;
    }

    /// <summary>
    /// Same body as ResolveConnection. Methods that pass the Connection into a document, file or
    /// record use ResolveConnection, and methods that call a member on the Connection use this one.
    /// </summary>
    internal unsafe static LordaLia.Gohub.Client.Core.Connection ResolveConnectionHandle(ConnectionHandle* handle)
    {
        IntPtr ptr_p = new IntPtr(*(void**)handle);
        System.Runtime.InteropServices.GCHandle gch = (GCHandle)ptr_p;
        return (LordaLia.Gohub.Client.Core.Connection)gch.Target;
    }

    /// <summary>
    /// The cast reinterprets the pointer, so DisposableHandle and DisposableHandleBox must both
    /// begin with the same pointer-sized slot. SetDisposableHandle then fills that slot.
    /// </summary>
    internal unsafe static DisposableHandle* AllocateDisposableHandle(DisposableHandle* handle, System.IDisposable disposable)
    {
        SetDisposableHandle((DisposableHandleBox*)handle, disposable);
        return handle;
    }

    /// <summary>
    /// Uses the same scheme as AllocateConnectionHandle for any IDisposable: a Normal GCHandle
    /// whose IntPtr is written into the slot and later released by FreeDisposableHandle.
    /// </summary>
    internal unsafe static DisposableHandleBox* SetDisposableHandle(DisposableHandleBox* handle, System.IDisposable disposable)
    {
        IntPtr wdmP = (IntPtr)GCHandle.Alloc(disposable);
        *(void**)handle = wdmP.ToPointer();
        return handle;
    }

    /// <summary>
    /// Mirrors FreeConnectionHandle. Freeing the GCHandle does not call Dispose on the target, so
    /// disposal, if wanted, must happen before this. The slot is then nulled.
    /// </summary>
    [DebuggerStepThroughAttribute()]
    internal unsafe static void FreeDisposableHandle(DisposableHandleBox* handle)
    {
        IntPtr ptr_p = new IntPtr(*(void**)handle);
        GCHandle gch = (GCHandle)ptr_p;
        gch.Free();

        *(void**)handle = null;
    }

    /// <summary>
    /// Returns the target as IDisposable. After FreeDisposableHandle has nulled the slot, this
    /// throws.
    /// </summary>
    internal unsafe static System.IDisposable GetDisposable(DisposableHandleBox* handle)
    {
        IntPtr ptr_p = new IntPtr(*(void**)handle);
        System.Runtime.InteropServices.GCHandle gch = (GCHandle)ptr_p;
        return (System.IDisposable)gch.Target;
    }

    /// <summary>
    /// Each ReleaseCountedBase holder overload reinterprets the holder pointer as a
    /// boost.detail.sp_counted_base pointer and forwards it. Each holder type must therefore have
    /// that base at offset zero.
    /// </summary>
    internal unsafe static void ReleaseCountedBase(boost.detail.CountedBaseHolderA* holder)
    {
        ReleaseCountedBase((boost.detail.sp_counted_base*)holder);
    }

    internal unsafe static void ReleaseCountedBase(boost.detail.CountedBaseHolderB* holder)
    {
        ReleaseCountedBase((boost.detail.sp_counted_base*)holder);
    }

    internal unsafe static void ReleaseCountedBase(boost.detail.CountedBaseHolderC* holder)
    {
        ReleaseCountedBase((boost.detail.sp_counted_base*)holder);
    }

    internal unsafe static void ReleaseCountedBase(boost.detail.CountedBaseHolderD* holder)
    {
        ReleaseCountedBase((boost.detail.sp_counted_base*)holder);
    }

    internal unsafe static void ReleaseCountedBase(boost.detail.CountedBaseHolderE* holder)
    {
        ReleaseCountedBase((boost.detail.sp_counted_base*)holder);
    }

    internal unsafe static void ReleaseCountedBase(boost.detail.CountedBaseHolderF* holder)
    {
        ReleaseCountedBase((boost.detail.sp_counted_base*)holder);
    }

    internal unsafe static void ReleaseCountedBase(boost.detail.CountedBaseHolderG* holder)
    {
        ReleaseCountedBase((boost.detail.sp_counted_base*)holder);
    }

    internal unsafe static void ReleaseCountedBase(boost.detail.CountedBaseHolderH* holder)
    {
        ReleaseCountedBase((boost.detail.sp_counted_base*)holder);
    }

    /// <summary>
    /// Runs DestroyDispatchInfos, then frees the memory only when bit 0 of flags is set. With flags
    /// 1 the object is destroyed and freed; with flags 0 it is only destroyed and its storage is
    /// left alone. The same pointer is returned either way and must not be read after a free.
    /// </summary>
    internal unsafe static void* DeleteDispatchInfos(DispatchInfos* infos, UInt32 flags)
    {
        DestroyDispatchInfos(infos);
        // (1 << 0) is 1, so only the lowest bit is tested. For example, flags 3 also frees, and
        // flags 2 does not.
        if ((flags & (1 << 0)) != 0)
        {
            delete(infos);
        }
        void* result = (void*)infos;
        return result;
    }

    /// <summary>
    /// Same destroy-then-maybe-free scheme, for PSTDInfo.
    /// </summary>
    internal unsafe static void* DeletePstdInfo(PSTDInfo* info, UInt32 flags)
    {
        DestroyPstdInfo(info);
        if ((flags & (1 << 0)) != 0)
        {
            delete(info);
        }
        void* result = (void*)info;
        return result;
    }

    /// <summary>
    /// Same scheme, for PiPackage through DestroyPiPackage.
    /// </summary>
    internal unsafe static void* DeletePiPackageInfo(PiPackage* package, UInt32 flags)
    {
        DestroyPiPackage(package);
        if ((flags & (1 << 0)) != 0)
        {
            delete(package);
        }
        void* result = (void*)package;
        return result;
    }

    /// <summary>
    /// Same scheme, for WagonTechInfo.
    /// </summary>
    internal unsafe static void* DeleteWagonTechInfo(WagonTechInfo* info, UInt32 flags)
    {
        DestroyWagonTechInfo(info);
        if ((flags & (1 << 0)) != 0)
        {
            delete(info);
        }
        void* result = (void*)info;
        return result;
    }

    /// <summary>
    /// Same scheme, for ETechPdSaldo.
    /// </summary>
    internal unsafe static void* DeleteTechPdSaldo(ETechPdSaldo* saldo, UInt32 flags)
    {
        DestroyTechPdSaldo(saldo);
        if ((flags & (1 << 0)) != 0)
        {
            delete(saldo);
        }
        void* result = (void*)saldo;
        return result;
    }

    /// <summary>
    /// Same scheme, for EOrderLoadNumber.
    /// </summary>
    internal unsafe static void* DeleteOrderLoadNumber(EOrderLoadNumber* number, UInt32 flags)
    {
        DestroyOrderLoadNumber(number);
        if ((flags & (1 << 0)) != 0)
        {
            delete(number);
        }
        void* result = (void*)number;
        return result;
    }

    /// <summary>
    /// Returns null for a null source. Otherwise it allocates length bytes and copies them with
    /// Marshal.Copy, so length 4 gives a 4-element array. Length 0 gives an empty array, not null,
    /// so callers can tell an absent buffer from an empty one.
    /// </summary>
    internal unsafe static Byte[] CopyBytes(Byte* src, uint length)
    {
        Byte[] result = null;
        if (src != null)
        {
            result = new Byte[length];
            Marshal.Copy((IntPtr)(void*)src, result, 0, (int)length);
        }
        return (src != null) ? (result) : (null);
    }

    /// <summary>
    /// Reads the media's Name field through the Locale. Returns null if the read throws and
    /// ProcessException returns.
    /// </summary>
    internal unsafe static SByte* ReadCryptoMediaText(CryptoMedia* media, Locale* locale)
    {
        Exception ex = null;
        SByte* result = default(SByte*);
        try
        {
            result = GetLocalizedString(&media->Name, locale);
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
        return result;
    }

    /// <summary>
    /// Returns the CertificateType field as stored. Unlike the neighbouring readers it has no
    /// try/catch, so any exception reaches the caller directly.
    /// </summary>
    internal unsafe static Int32 GetCryptoMediaCount(CryptoMedia* media)
    {
        Int32 result = media->CertificateType;
        return result;
    }

    /// <summary>
    /// The dispatch readers cast the int index to uint before GetVectorItem sees it, so a negative
    /// index becomes a large value; for example, -1 becomes 4294967295. This overload reads
    /// DispatchAreas through a Locale.
    /// </summary>
    internal unsafe static SByte* GetDispatchText(DispatchInfos* infos, int index, Locale* locale)
    {
        Exception ex = null;
        SByte* result = default(SByte*);
        try
        {
            result = GetLocalizedString(GetVectorItem(&infos->DispatchAreas, (uint)index), locale);
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
        return result;
    }

    /// <summary>
    /// Counts entries as the grid's Length divided by 6 with integer division, so 24 gives 4 and 29
    /// also gives 4. Returns 0 if the grid read throws and ProcessException returns.
    /// </summary>
    internal unsafe static int GetDispatchCount(DispatchInfos* infos)
    {
        Exception ex = null;
        int result = 0;
        try
        {
            result = GetStringGrid(&infos->DispatchGrid).Length / 6;
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
        return result;
    }

    /// <summary>
    /// UInt16 form of the DispatchAreas reader. It uses the same uint index conversion.
    /// </summary>
    internal unsafe static UInt16* GetDispatchText(DispatchInfos* infos, int index)
    {
        Exception ex = null;
        UInt16* result = default(UInt16*);
        try
        {
            result = GetUnicodeString(GetVectorItem(&infos->DispatchAreas, (uint)index));
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
        return result;
    }

    /// <summary>
    /// Reads DispatchDestinationStations. Here the Locale comes before the index, unlike in
    /// GetDispatchText.
    /// </summary>
    internal unsafe static SByte* ReadDispatchEntryText(DispatchInfos* infos, Locale* locale, int index)
    {
        Exception ex = null;
        SByte* result = default(SByte*);
        try
        {
            result = GetLocalizedString(GetVectorItem(&infos->DispatchDestinationStations, (uint)index), locale);
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
        return result;
    }

    /// <summary>
    /// UInt16 form of the DispatchDestinationStations reader.
    /// </summary>
    internal unsafe static UInt16* ReadDispatchEntryText(DispatchInfos* infos, int index)
    {
        Exception ex = null;
        UInt16* result = default(UInt16*);
        try
        {
            result = GetUnicodeString(GetVectorItem(&infos->DispatchDestinationStations, (uint)index));
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
        return result;
    }

    /// <summary>
    /// Reads the DispatchSourceRailwaies vector through the Locale.
    /// </summary>
    internal unsafe static SByte* ReadDispatchEntryCode(DispatchInfos* infos, Locale* locale, int index)
    {
        Exception ex = null;
        SByte* result = default(SByte*);
        try
        {
            result = GetLocalizedString(GetVectorItem(&infos->DispatchSourceRailwaies, (uint)index), locale);
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
        return result;
    }

    /// <summary>
    /// UInt16 form of the DispatchSourceRailwaies reader.
    /// </summary>
    internal unsafe static UInt16* ReadDispatchEntryCode(DispatchInfos* infos, int index)
    {
        Exception ex = null;
        UInt16* result = default(UInt16*);
        try
        {
            result = GetUnicodeString(GetVectorItem(&infos->DispatchSourceRailwaies, (uint)index));
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
        return result;
    }

    /// <summary>
    /// Reads the DispatchWayLetters vector through the Locale.
    /// </summary>
    internal unsafe static SByte* ReadDispatchEntryName(DispatchInfos* infos, Locale* locale, int index)
    {
        Exception ex = null;
        SByte* result = default(SByte*);
        try
        {
            result = GetLocalizedString(GetVectorItem(&infos->DispatchWayLetters, (uint)index), locale);
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
        return result;
    }

    /// <summary>
    /// UInt16 form of the DispatchWayLetters reader.
    /// </summary>
    internal unsafe static UInt16* ReadDispatchEntryName(DispatchInfos* infos, int index)
    {
        Exception ex = null;
        UInt16* result = default(UInt16*);
        try
        {
            result = GetUnicodeString(GetVectorItem(&infos->DispatchWayLetters, (uint)index));
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
        return result;
    }

    /// <summary>
    /// Reads the DispatchDocuments vector through the Locale.
    /// </summary>
    internal unsafe static SByte* ReadDispatchEntryStatus(DispatchInfos* infos, Locale* locale, int index)
    {
        Exception ex = null;
        SByte* result = default(SByte*);
        try
        {
            result = GetLocalizedString(GetVectorItem(&infos->DispatchDocuments, (uint)index), locale);
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
        return result;
    }

    /// <summary>
    /// UInt16 form of the DispatchDocuments reader.
    /// </summary>
    internal unsafe static UInt16* ReadDispatchEntryStatus(DispatchInfos* infos, int index)
    {
        Exception ex = null;
        UInt16* result = default(UInt16*);
        try
        {
            result = GetUnicodeString(GetVectorItem(&infos->DispatchDocuments, (uint)index));
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
        return result;
    }

    /// <summary>
    /// Reads the DispatchDistances vector through the Locale.
    /// </summary>
    internal unsafe static SByte* ReadDispatchEntryNote(DispatchInfos* infos, Locale* locale, int index)
    {
        Exception ex = null;
        SByte* result = default(SByte*);
        try
        {
            result = GetLocalizedString(GetVectorItem(&infos->DispatchDistances, (uint)index), locale);
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
        return result;
    }

    /// <summary>
    /// UInt16 form of the DispatchDistances reader, the last of the dispatch pairs.
    /// </summary>
    internal unsafe static UInt16* ReadDispatchEntryNote(DispatchInfos* infos, int index)
    {
        Exception ex = null;
        UInt16* result = default(UInt16*);
        try
        {
            result = GetUnicodeString(GetVectorItem(&infos->DispatchDistances, (uint)index));
        }
        catch (Exception exc)
        {
            ex = exc;
            ProcessException(ex);
        }
        return result;
    }

    /// <summary>
    /// Allocates a Normal GCHandle for a two-dimensional string grid and stores its IntPtr in the
    /// slot. The grid stays reachable until that handle is freed. The grid is not pinned, so native
    /// code holds only the handle, never element addresses.
    /// </summary>
    internal unsafe static GCHandlePtr* AllocateStringGridHandle(GCHandlePtr* handle, string[,] grid)
    {
        IntPtr wdmP = (IntPtr)GCHandle.Alloc(grid);
        *(void**)handle = wdmP.ToPointer();
        return handle;
    }
}
