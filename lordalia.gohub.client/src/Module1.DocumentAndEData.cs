/*
 * Connects native Document, EData and EOrderLoadNumber structures to managed objects. Each native
 * structure keeps a GCHandle, stored as a 32-bit int at byte offset 4, that points to its managed
 * counterpart; the Create/Free/Dereference helpers allocate, release and resolve that handle. Most
 * accessors either read a DualString or NativeVector at a fixed byte offset inside the native
 * structure, or call into the managed object behind the handle. Most accessors catch any
 * exception, pass it to ProcessInternalError and return the type's default. A handle must be
 * created before any accessor that resolves it, and must not be used after it is freed.
 */
using std;
using LordaLia.Gohub.Client.Core;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using CharRange = lordalia.gohub.client.@string.CharRange;
using DualString = lordalia.gohub.client.@string.DualString;
using Locale = lordalia.gohub.client.locale.Locale;
using WString = lordalia.gohub.client.@string.WString;

internal partial class Module1
{
    /// <summary>
    /// Releases a string-table GCHandle and clears its slot. DebuggerStepThrough makes the debugger
    /// step over this body.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void FreeStringTableHandle(GCHandlePtr* t)
    {
        // The slot holds the handle as a 32-bit int, which is widened back to IntPtr before it is
        // turned into a GCHandle.
        IntPtr num = new IntPtr(*(int*)t);
        GCHandle handle = (GCHandle)num;
        // Once freed, the managed table can be collected. The slot is then zeroed, so a second
        // call fails at the cast because converting IntPtr.Zero to GCHandle throws
        // InvalidOperationException.
        handle.Free();
        *(int*)t = 0;
    }

    /// <summary>
    /// Resolves the handle in the slot to its managed two-dimensional string array.
    /// GetLoadNumberCount calls it with the slot at offset 4 of an EOrderLoadNumber.
    /// </summary>
    internal static unsafe string[,] GetStringTable(GCHandlePtr* t)
    {
        IntPtr ptr = new IntPtr(*(int*)t);
        GCHandle gchandle = (GCHandle)ptr;
        // The cast throws InvalidCastException if the handle's target is not a string[,]. A freed,
        // zeroed slot fails earlier, at the GCHandle conversion.
        return (string[,])gchandle.Target;
    }

    /// <summary>
    /// Reinterprets the buffer pointer as its core type at the same address and hands it to
    /// DestroyNativeBufferCore. No managed state is touched.
    /// </summary>
    internal static unsafe void DestroyNativeBuffer(NativeBuffer* t)
    {
        NativeBufferCore* t2 = (NativeBufferCore*)t;
        DestroyNativeBufferCore(t2);
    }

    /// <summary>
    /// Destroys a DualString's contents. Bit 0 of flags chooses whether the DualString's own
    /// storage is also released; for example, flags 1 releases it and flags 0 or 2 leave it
    /// allocated.
    /// </summary>
    internal static unsafe void* DeleteDualString(DualString* t, uint flags)
    {
        DestroyDualString(t);
        // Only bit 0 is tested, so any other bits in flags have no effect here.
        if ((flags & 1u) != 0U)
        {
            delete((void*)t);
        }
        // The same address is returned whether or not it was released. If bit 0 was set, the
        // caller must not dereference it.
        void* result = (void*)t;
        return result;
    }

    /// <summary>
    /// Returns the DualString at byte offset 8 of the native Document as a narrow sbyte string for
    /// the given locale.
    /// </summary>
    internal static unsafe sbyte* GetDocumentText8(lordalia.gohub.client.Document* t, Locale* locale)
    {
        Exception ex = null;
        sbyte* result = default;
        try
        {
            // Byte offset 8 is applied to a byte pointer, so the DualString starts exactly 8 bytes
            // into the structure.
            result = GetLocalizedString((DualString*)((byte*)t + 8), locale);
        }
        catch (Exception ex2)
        {
            ex = ex2;
            // Any failure is routed to ProcessInternalError. If that call returns, result still
            // holds its default, so the caller gets a null pointer.
            ProcessInternalError(ex);
        }
        // Every getter in this file that uses this try/catch shape returns its default value
        // (null, 0 or false) after an error.
        return result;
    }

    /// <summary>
    /// Overload without a locale: returns the DualString at offset 8 as a pointer to 16-bit units
    /// from GetUnicodeString.
    /// </summary>
    internal static unsafe ushort* GetDocumentText8(lordalia.gohub.client.Document* t)
    {
        Exception ex = null;
        ushort* result = default;
        try
        {
            // Reads the same field as the locale overload above, but without any locale
            // conversion.
            result = GetUnicodeString((DualString*)((byte*)t + 8));
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// Resolves the managed Document through the handle at offset 4 and returns its Status. After
    /// an error the result is the enum's default, which is its zero value.
    /// </summary>
    internal static unsafe GohubDocumentStatus GetDocumentStatus(lordalia.gohub.client.Document* t)
    {
        Exception ex = null;
        GohubDocumentStatus result = default;
        try
        {
            // Each call resolves the handle again, so nothing is cached between calls. A zeroed
            // handle throws here, and the catch below handles it.
            result = DereferenceDocument((DocumentHandle*)((byte*)t + 4)).Status;
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// Same pattern as GetDocumentText8, for the DualString at byte offset 232.
    /// </summary>
    internal static unsafe sbyte* GetDocumentText232(lordalia.gohub.client.Document* t, Locale* locale)
    {
        Exception ex = null;
        sbyte* result = default;
        try
        {
            result = GetLocalizedString((DualString*)((byte*)t + 232), locale);
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// Unlocalized 16-bit form of the field at offset 232.
    /// </summary>
    internal static unsafe ushort* GetDocumentText232(lordalia.gohub.client.Document* t)
    {
        Exception ex = null;
        ushort* result = default;
        try
        {
            result = GetUnicodeString((DualString*)((byte*)t + 232));
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// Returns the length of the locale-specific range of the field at offset 232. Unlike its
    /// neighbours this method has no try/catch, so any exception goes straight to the caller.
    /// </summary>
    internal static unsafe int GetDocumentText232Length(lordalia.gohub.client.Document* t, Locale* locale)
    {
        // GetRangeSize's result is cast to int, so a size above int.MaxValue would not keep its
        // value.
        int result = (int)GetRangeSize((CharRange*)GetLocalizedRange((DualString*)((byte*)t + 232), locale));
        return result;
    }

    /// <summary>
    /// Returns the managed Document's Revision, or 0 if resolving or reading fails.
    /// </summary>
    internal static unsafe int GetDocumentRevision(lordalia.gohub.client.Document* t)
    {
        Exception ex = null;
        int result = default;
        try
        {
            result = DereferenceDocument((DocumentHandle*)((byte*)t + 4)).Revision;
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// MarshalAs U1 marshals the bool as a single byte for native callers. The result is false on
    /// error.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DocumentHasSignature(lordalia.gohub.client.Document* t)
    {
        Exception ex = null;
        bool result = default;
        try
        {
            result = DereferenceDocument((DocumentHandle*)((byte*)t + 4)).HasSignature;
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// True when the managed Document's SignerInfo is non-null. Errors yield false, the same as no
    /// signer info.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DocumentHasSignerInfo(lordalia.gohub.client.Document* t)
    {
        Exception ex = null;
        bool result = default;
        try
        {
            // Casting to object makes this a reference comparison with null, so any overloaded !=
            // operator on the type is bypassed.
            result = (object)DereferenceDocument((DocumentHandle*)((byte*)t + 4)).SignerInfo != null;
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// Counts signers by copying SignerInfos into a new list and taking its Count. A null
    /// SignerInfos makes the List constructor throw ArgumentNullException, which the catch turns
    /// into 0.
    /// </summary>
    internal static unsafe int GetSignerCount(lordalia.gohub.client.Document* t)
    {
        Exception ex = null;
        List<SignerInfo> list = null;
        int result = default;
        try
        {
            // The copy enumerates the whole sequence on every call. An empty sequence gives a
            // count of 0.
            list = new List<SignerInfo>(DereferenceDocument((DocumentHandle*)((byte*)t + 4)).SignerInfos);
            result = list.Count;
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// Returns the status of the signer at index, using the same copied list as GetSignerCount.
    /// </summary>
    internal static unsafe UzRwcDocStatus GetSignerStatus(lordalia.gohub.client.Document* t, int index)
    {
        Exception ex = null;
        List<SignerInfo> list = null;
        UzRwcDocStatus result = default;
        try
        {
            list = new List<SignerInfo>(DereferenceDocument((DocumentHandle*)((byte*)t + 4)).SignerInfos);
            // An index below 0 or at least Count throws ArgumentOutOfRangeException. The catch
            // turns that into the default status, so callers should check the index against
            // GetSignerCount first.
            result = list[index].Status;
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// Locale-specific narrow text of the DualString at byte offset 332.
    /// </summary>
    internal static unsafe sbyte* GetDocumentText332(lordalia.gohub.client.Document* t, Locale* locale)
    {
        Exception ex = null;
        sbyte* result = default;
        try
        {
            result = GetLocalizedString((DualString*)((byte*)t + 332), locale);
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// Locale-specific narrow text of the DualString at byte offset 360.
    /// </summary>
    internal static unsafe sbyte* GetDocumentText360(lordalia.gohub.client.Document* t, Locale* locale)
    {
        Exception ex = null;
        sbyte* result = default;
        try
        {
            result = GetLocalizedString((DualString*)((byte*)t + 360), locale);
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// Forwards wagonIndex unchanged to the managed Document. Whatever it throws for a bad index
    /// becomes a result of 0.
    /// </summary>
    internal static unsafe int GetVerifiedEmptyWeightForWagon(lordalia.gohub.client.Document* t, int wagonIndex)
    {
        Exception ex = null;
        int result = default;
        try
        {
            result = DereferenceDocument((DocumentHandle*)((byte*)t + 4)).GetVerifiedEmptyWeightForWagon(wagonIndex);
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// Forwards the index and weight to the managed setter. On error the call does nothing visible
    /// beyond ProcessInternalError, because there is no return value to signal failure.
    /// </summary>
    internal static unsafe void SetVerifiedEmptyWeightForWagon(lordalia.gohub.client.Document* t, int wagonIndex, int verifiedEmptyWeight)
    {
        Exception ex = null;
        try
        {
            DereferenceDocument((DocumentHandle*)((byte*)t + 4)).SetVerifiedEmptyWeightForWagon(wagonIndex, verifiedEmptyWeight);
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
    }

    /// <summary>
    /// Unlocalized 16-bit form of the field at offset 332.
    /// </summary>
    internal static unsafe ushort* GetDocumentText332(lordalia.gohub.client.Document* t)
    {
        Exception ex = null;
        ushort* result = default;
        try
        {
            result = GetUnicodeString((DualString*)((byte*)t + 332));
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// Unlocalized 16-bit form of the field at offset 360.
    /// </summary>
    internal static unsafe ushort* GetDocumentText360(lordalia.gohub.client.Document* t)
    {
        Exception ex = null;
        ushort* result = default;
        try
        {
            result = GetUnicodeString((DualString*)((byte*)t + 360));
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// Maps the nullable ForeignNotAccept to a plain bool: null and false both give false, and only
    /// true gives true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsForeignNotAccept(lordalia.gohub.client.Document* t)
    {
        Exception ex = null;
        bool result = default;
        try
        {
            bool? flag = DereferenceDocument((DocumentHandle*)((byte*)t + 4)).ForeignNotAccept;
            // The Document is resolved a second time to read Value. That works because the null
            // check just above has already passed.
            result = (flag != null && DereferenceDocument((DocumentHandle*)((byte*)t + 4)).ForeignNotAccept.Value);
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// Saves the managed Document to the given path, using an encoding built from the locale's
    /// name.
    /// </summary>
    internal static unsafe void SaveDocument(lordalia.gohub.client.Document* t, WString* path, Locale* locale)
    {
        Exception ex = null;
        try
        {
            // The path is converted to a managed string first, then the locale name goes to
            // Document.MakeEncoding, and both are passed to Save. A failure at any step skips the
            // save and is reported through ProcessInternalError.
            DereferenceDocument((DocumentHandle*)((byte*)t + 4)).Save(ToManagedString(path), global::LordaLia.Gohub.Client.Core.Document.MakeEncoding(GetLocaleName(locale)));
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
    }

    /// <summary>
    /// Like SaveDocument, but calls SaveData and also passes epdVersion through unchanged.
    /// </summary>
    internal static unsafe void SaveDocumentData(lordalia.gohub.client.Document* t, WString* path, Locale* locale, int epdVersion)
    {
        Exception ex = null;
        try
        {
            // The order is the same as in SaveDocument: path conversion, then encoding, then
            // SaveData.
            DereferenceDocument((DocumentHandle*)((byte*)t + 4)).SaveData(ToManagedString(path), global::LordaLia.Gohub.Client.Core.Document.MakeEncoding(GetLocaleName(locale)), epdVersion);
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
    }

    /// <summary>
    /// Reports how many DualString items the NativeVector at byte offset 316 holds.
    /// </summary>
    internal static unsafe int GetDocumentTextListCount(lordalia.gohub.client.Document* t)
    {
        Exception ex = null;
        int result = default;
        try
        {
            // GetVectorSize's result is cast to int. After an error the count is 0, which callers
            // cannot tell apart from an empty list.
            result = (int)GetVectorSize((NativeVector*)((byte*)t + 316));
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// Returns the item at index in the vector at offset 316 as narrow text for the locale.
    /// </summary>
    internal static unsafe sbyte* GetDocumentTextListItem(lordalia.gohub.client.Document* t, int index, Locale* locale)
    {
        Exception ex = null;
        sbyte* result = default;
        try
        {
            // The int index is cast to uint, so -1 becomes 4294967295. Callers should keep index
            // between 0 and GetDocumentTextListCount minus 1.
            result = GetLocalizedString(GetVectorItem((NativeVector*)((byte*)t + 316), (uint)index), locale);
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// 16-bit form of a list item from the vector at offset 316, with the same index rule as the
    /// locale overload.
    /// </summary>
    internal static unsafe ushort* GetDocumentTextListItem(lordalia.gohub.client.Document* t, int index)
    {
        Exception ex = null;
        ushort* result = default;
        try
        {
            result = GetUnicodeString(GetVectorItem((NativeVector*)((byte*)t + 316), (uint)index));
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// Returns WarrantType with null mapped to 0, so an unset value and a stored 0 look the same to
    /// the caller.
    /// </summary>
    internal static unsafe int GetWarrantType(lordalia.gohub.client.Document* t)
    {
        Exception ex = null;
        int result = default;
        try
        {
            int? num = DereferenceDocument((DocumentHandle*)((byte*)t + 4)).WarrantType;
            // The second resolution reads Value only on the non-null branch, so it cannot throw
            // InvalidOperationException for a missing value.
            result = ((num != null) ? DereferenceDocument((DocumentHandle*)((byte*)t + 4)).WarrantType.Value : 0);
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// Always stores a non-null value. The native side cannot set WarrantType back to null through
    /// this method.
    /// </summary>
    internal static unsafe void SetWarrantType(lordalia.gohub.client.Document* t, int val)
    {
        Exception ex = null;
        try
        {
            // The implicit conversion wraps val, so 0 is stored as the value 0 and not as null.
            int? warrantType = val;
            DereferenceDocument((DocumentHandle*)((byte*)t + 4)).WarrantType = warrantType;
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
    }

    /// <summary>
    /// Passes the converted path to the managed Document's ToOTPR. Any failure goes to
    /// ProcessInternalError.
    /// </summary>
    internal static unsafe void ExportToOtpr(lordalia.gohub.client.Document* t, WString* path)
    {
        Exception ex = null;
        try
        {
            DereferenceDocument((DocumentHandle*)((byte*)t + 4)).ToOTPR(ToManagedString(path));
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
    }

    /// <summary>
    /// Locale-specific narrow text of the DualString at byte offset 388.
    /// </summary>
    internal static unsafe sbyte* GetDocumentText388(lordalia.gohub.client.Document* t, Locale* locale)
    {
        Exception ex = null;
        sbyte* result = default;
        try
        {
            result = GetLocalizedString((DualString*)((byte*)t + 388), locale);
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// Unlocalized 16-bit form of the field at offset 388.
    /// </summary>
    internal static unsafe ushort* GetDocumentText388(lordalia.gohub.client.Document* t)
    {
        Exception ex = null;
        ushort* result = default;
        try
        {
            result = GetUnicodeString((DualString*)((byte*)t + 388));
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// Allocates a normal GCHandle that keeps doc alive and writes it as a 32-bit int into the
    /// caller's slot. It returns the same slot pointer, so the call can be chained. Each allocation
    /// must be paired with FreeDocumentHandle, or doc is never collected.
    /// </summary>
    internal static unsafe DocumentHandle* CreateDocumentHandle(DocumentHandle* result, Document doc)
    {
        // GCHandle.Alloc with no type argument creates a Normal handle. A Normal handle keeps the
        // object reachable but does not pin it.
        IntPtr value = (IntPtr)GCHandle.Alloc(doc);
        *(int*)result = value.ToInt32();
        // The slot pointer is returned unchanged. Nothing else is written to the structure.
        return result;
    }

    /// <summary>
    /// Frees the Document handle and zeroes the slot. Any later DereferenceDocument or
    /// GetDocumentObject on this slot throws at the GCHandle conversion.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void FreeDocumentHandle(DocumentHandle* t)
    {
        IntPtr num = new IntPtr(*(int*)t);
        GCHandle handle = (GCHandle)num;
        handle.Free();
        *(int*)t = 0;
    }

    /// <summary>
    /// Resolves the slot to its Document. It has the same body as DereferenceDocument, so either
    /// one can be used.
    /// </summary>
    internal static unsafe Document GetDocumentObject(DocumentHandle* t)
    {
        IntPtr ptr = new IntPtr(*(int*)t);
        GCHandle gchandle = (GCHandle)ptr;
        return (Document)gchandle.Target;
    }

    /// <summary>
    /// Turns the 32-bit slot value back into a GCHandle and casts its target to Document. A zeroed
    /// slot or a target of another type throws.
    /// </summary>
    internal static unsafe Document DereferenceDocument(DocumentHandle* t)
    {
        IntPtr ptr = new IntPtr(*(int*)t);
        GCHandle gchandle = (GCHandle)ptr;
        return (Document)gchandle.Target;
    }

    /// <summary>
    /// Returns the value, or 0 for null. For example, 7 gives 7 and null gives 0.
    /// </summary>
    internal static ulong ValueOrZero(ulong? t)
    {
        ulong? num = t;
        ulong? num2 = num;
        // GetValueOrDefault does not throw on null, unlike Value.
        ulong result = num2.GetValueOrDefault();
        return result;
    }

    /// <summary>
    /// int form: null gives 0, and -3 stays -3.
    /// </summary>
    internal static int ValueOrZero(int? t)
    {
        int? num = t;
        int? num2 = num;
        int result = num2.GetValueOrDefault();
        return result;
    }

    /// <summary>
    /// uint form: null gives 0, and other values pass through unchanged.
    /// </summary>
    internal static uint ValueOrZero(uint? t)
    {
        uint? num = t;
        uint? num2 = num;
        uint result = num2.GetValueOrDefault();
        return result;
    }

    /// <summary>
    /// Locale-specific narrow text of the DualString at byte offset 8 of a native EData.
    /// </summary>
    internal static unsafe sbyte* GetEDataText8(lordalia.gohub.client.EData* t, Locale* locale)
    {
        Exception ex = null;
        sbyte* result = default;
        try
        {
            result = GetLocalizedString((DualString*)((byte*)t + 8), locale);
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// Unlocalized 16-bit form of the EData field at offset 8.
    /// </summary>
    internal static unsafe ushort* GetEDataText8(lordalia.gohub.client.EData* t)
    {
        Exception ex = null;
        ushort* result = default;
        try
        {
            result = GetUnicodeString((DualString*)((byte*)t + 8));
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// Reads 8 bytes at offset 40 directly from native memory, with no try/catch.
    /// </summary>
    internal static unsafe ulong GetEDataValue40(lordalia.gohub.client.EData* t)
    {
        // The signed value is reinterpreted as unsigned without changing any bits. For example, a
        // stored -1 is returned as 18446744073709551615.
        ulong result = (ulong)(*(long*)((byte*)t + 40));
        return result;
    }

    /// <summary>
    /// Locale-specific narrow text of the EData DualString at offset 48.
    /// </summary>
    internal static unsafe sbyte* GetEDataText48(lordalia.gohub.client.EData* t, Locale* locale)
    {
        Exception ex = null;
        sbyte* result = default;
        try
        {
            result = GetLocalizedString((DualString*)((byte*)t + 48), locale);
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// Unlocalized 16-bit form of the EData field at offset 48.
    /// </summary>
    internal static unsafe ushort* GetEDataText48(lordalia.gohub.client.EData* t)
    {
        Exception ex = null;
        ushort* result = default;
        try
        {
            result = GetUnicodeString((DualString*)((byte*)t + 48));
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// Direct 4-byte read at offset 104, with no exception handling.
    /// </summary>
    internal static unsafe uint GetEDataValue104(lordalia.gohub.client.EData* t)
    {
        // The bits are kept: a stored int of -1 comes back as 4294967295.
        uint result = (uint)(*(int*)((byte*)t + 104));
        return result;
    }

    /// <summary>
    /// Direct signed 4-byte read at offset 108, returned as it is stored.
    /// </summary>
    internal static unsafe int GetEDataValue108(lordalia.gohub.client.EData* t)
    {
        int result = *(int*)((byte*)t + 108);
        return result;
    }

    /// <summary>
    /// Locale-specific narrow text of the EData DualString at offset 76.
    /// </summary>
    internal static unsafe sbyte* GetEDataText76(lordalia.gohub.client.EData* t, Locale* locale)
    {
        Exception ex = null;
        sbyte* result = default;
        try
        {
            result = GetLocalizedString((DualString*)((byte*)t + 76), locale);
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// Unlocalized 16-bit form of the EData field at offset 76.
    /// </summary>
    internal static unsafe ushort* GetEDataText76(lordalia.gohub.client.EData* t)
    {
        Exception ex = null;
        ushort* result = default;
        try
        {
            result = GetUnicodeString((DualString*)((byte*)t + 76));
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// Locale-specific narrow text of the EData DualString at offset 112.
    /// </summary>
    internal static unsafe sbyte* GetEDataText112(lordalia.gohub.client.EData* t, Locale* locale)
    {
        Exception ex = null;
        sbyte* result = default;
        try
        {
            result = GetLocalizedString((DualString*)((byte*)t + 112), locale);
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// Unlocalized 16-bit form of the EData field at offset 112.
    /// </summary>
    internal static unsafe ushort* GetEDataText112(lordalia.gohub.client.EData* t)
    {
        Exception ex = null;
        ushort* result = default;
        try
        {
            result = GetUnicodeString((DualString*)((byte*)t + 112));
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// Resolves the managed EData through the handle at offset 4 and saves it to the converted
    /// path. Errors go to ProcessInternalError.
    /// </summary>
    internal static unsafe void SaveEData(lordalia.gohub.client.EData* t, WString* path)
    {
        Exception ex = null;
        try
        {
            DereferenceEData((EDataHandle*)((byte*)t + 4)).Save(ToManagedString(path));
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
    }

    /// <summary>
    /// Sends the managed EData over the connection, then calls SyncEDataFields on the native
    /// structure. There is no try/catch, so if SendEData2 throws, the exception reaches the caller
    /// and SyncEDataFields is skipped.
    /// </summary>
    internal static unsafe void SendEData(lordalia.gohub.client.EData* t, lordalia.gohub.client.Connection* con)
    {
        // GetEDataObject is resolved before the send. A freed handle throws here, before anything
        // is sent.
        SendEData2(con, GetEDataObject((EDataHandle*)((byte*)t + 4)));
        // Runs only after SendEData2 has returned normally.
        SyncEDataFields(t);
    }

    /// <summary>
    /// Same order as SendEData: UpdateEData2 first, then SyncEDataFields, with no exception
    /// handling.
    /// </summary>
    internal static unsafe void UpdateEData(lordalia.gohub.client.EData* t, lordalia.gohub.client.Connection* con)
    {
        UpdateEData2(con, GetEDataObject((EDataHandle*)((byte*)t + 4)));
        SyncEDataFields(t);
    }

    /// <summary>
    /// Loads data from the converted path into the managed EData. A failure leaves the call to
    /// ProcessInternalError and returns nothing.
    /// </summary>
    internal static unsafe void LoadEData(lordalia.gohub.client.EData* t, WString* path)
    {
        Exception ex = null;
        try
        {
            DereferenceEData((EDataHandle*)((byte*)t + 4)).LoadData(ToManagedString(path));
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
    }

    /// <summary>
    /// Returns the managed EData behind the handle at offset 4. There is no catch, so a freed
    /// handle throws to the caller.
    /// </summary>
    internal static unsafe EData GetManagedEData(lordalia.gohub.client.EData* t)
    {
        EData result = GetEDataObject((EDataHandle*)((byte*)t + 4));
        return result;
    }

    /// <summary>
    /// Same as CreateDocumentHandle, for EData. Each handle must be paired with FreeEDataHandle.
    /// </summary>
    internal static unsafe EDataHandle* CreateEDataHandle(EDataHandle* result, EData eData)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(eData);
        *(int*)result = value.ToInt32();
        return result;
    }

    /// <summary>
    /// Frees the EData handle and zeroes the slot, so a repeated free or a later dereference
    /// throws.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void FreeEDataHandle(EDataHandle* t)
    {
        IntPtr num = new IntPtr(*(int*)t);
        GCHandle handle = (GCHandle)num;
        handle.Free();
        *(int*)t = 0;
    }

    /// <summary>
    /// It has the same body as DereferenceEData.
    /// </summary>
    internal static unsafe EData GetEDataObject(EDataHandle* t)
    {
        IntPtr ptr = new IntPtr(*(int*)t);
        GCHandle gchandle = (GCHandle)ptr;
        return (EData)gchandle.Target;
    }

    /// <summary>
    /// Casts the handle's target to EData. The cast throws if the target is another type.
    /// </summary>
    internal static unsafe EData DereferenceEData(EDataHandle* t)
    {
        IntPtr ptr = new IntPtr(*(int*)t);
        GCHandle gchandle = (GCHandle)ptr;
        return (EData)gchandle.Target;
    }

    /// <summary>
    /// Derives the row count from the string table whose handle sits at offset 4 of the native
    /// EOrderLoadNumber.
    /// </summary>
    internal static unsafe int GetLoadNumberCount(lordalia.gohub.client.EOrderLoadNumber* t)
    {
        Exception ex = null;
        int result = default;
        try
        {
            // Length of a string[,] counts every element, and integer division by 26 drops any
            // remainder. For example, 52 elements give 2 and 51 give 1. After an error the count
            // is 0.
            result = GetStringTable((GCHandlePtr*)((byte*)t + 4)).Length / 26;
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// Returns item index of the vector at offset 8 as narrow text for the locale. The item getters
    /// below read vectors 16 bytes apart, at offsets 8 through 216.
    /// </summary>
    internal static unsafe sbyte* GetLoadNumberText8(lordalia.gohub.client.EOrderLoadNumber* t, Locale* locale, int index)
    {
        Exception ex = null;
        sbyte* result = default;
        try
        {
            // These item vectors are separate from the string table that GetLoadNumberCount
            // measures. The index is cast to uint, so a negative index becomes a very large one.
            result = GetLocalizedString(GetVectorItem((NativeVector*)((byte*)t + 8), (uint)index), locale);
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// 16-bit form of item index from the vector at offset 8.
    /// </summary>
    internal static unsafe ushort* GetLoadNumberText8(lordalia.gohub.client.EOrderLoadNumber* t, int index)
    {
        Exception ex = null;
        ushort* result = default;
        try
        {
            result = GetUnicodeString(GetVectorItem((NativeVector*)((byte*)t + 8), (uint)index));
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// Locale-specific narrow text of item index from the vector at offset 24.
    /// </summary>
    internal static unsafe sbyte* GetLoadNumberText24(lordalia.gohub.client.EOrderLoadNumber* t, Locale* locale, int index)
    {
        Exception ex = null;
        sbyte* result = default;
        try
        {
            result = GetLocalizedString(GetVectorItem((NativeVector*)((byte*)t + 24), (uint)index), locale);
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// 16-bit form of item index from the vector at offset 24.
    /// </summary>
    internal static unsafe ushort* GetLoadNumberText24(lordalia.gohub.client.EOrderLoadNumber* t, int index)
    {
        Exception ex = null;
        ushort* result = default;
        try
        {
            result = GetUnicodeString(GetVectorItem((NativeVector*)((byte*)t + 24), (uint)index));
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// Locale-specific narrow text of item index from the vector at offset 40.
    /// </summary>
    internal static unsafe sbyte* GetLoadNumberText40(lordalia.gohub.client.EOrderLoadNumber* t, Locale* locale, int index)
    {
        Exception ex = null;
        sbyte* result = default;
        try
        {
            result = GetLocalizedString(GetVectorItem((NativeVector*)((byte*)t + 40), (uint)index), locale);
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// 16-bit form of item index from the vector at offset 40.
    /// </summary>
    internal static unsafe ushort* GetLoadNumberText40(lordalia.gohub.client.EOrderLoadNumber* t, int index)
    {
        Exception ex = null;
        ushort* result = default;
        try
        {
            result = GetUnicodeString(GetVectorItem((NativeVector*)((byte*)t + 40), (uint)index));
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// Locale-specific narrow text of item index from the vector at offset 56.
    /// </summary>
    internal static unsafe sbyte* GetLoadNumberText56(lordalia.gohub.client.EOrderLoadNumber* t, Locale* locale, int index)
    {
        Exception ex = null;
        sbyte* result = default;
        try
        {
            result = GetLocalizedString(GetVectorItem((NativeVector*)((byte*)t + 56), (uint)index), locale);
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// 16-bit form of item index from the vector at offset 56.
    /// </summary>
    internal static unsafe ushort* GetLoadNumberText56(lordalia.gohub.client.EOrderLoadNumber* t, int index)
    {
        Exception ex = null;
        ushort* result = default;
        try
        {
            result = GetUnicodeString(GetVectorItem((NativeVector*)((byte*)t + 56), (uint)index));
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// Locale-specific narrow text of item index from the vector at offset 72.
    /// </summary>
    internal static unsafe sbyte* GetLoadNumberText72(lordalia.gohub.client.EOrderLoadNumber* t, Locale* locale, int index)
    {
        Exception ex = null;
        sbyte* result = default;
        try
        {
            result = GetLocalizedString(GetVectorItem((NativeVector*)((byte*)t + 72), (uint)index), locale);
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// 16-bit form of item index from the vector at offset 72.
    /// </summary>
    internal static unsafe ushort* GetLoadNumberText72(lordalia.gohub.client.EOrderLoadNumber* t, int index)
    {
        Exception ex = null;
        ushort* result = default;
        try
        {
            result = GetUnicodeString(GetVectorItem((NativeVector*)((byte*)t + 72), (uint)index));
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// Locale-specific narrow text of item index from the vector at offset 88.
    /// </summary>
    internal static unsafe sbyte* GetLoadNumberText88(lordalia.gohub.client.EOrderLoadNumber* t, Locale* locale, int index)
    {
        Exception ex = null;
        sbyte* result = default;
        try
        {
            result = GetLocalizedString(GetVectorItem((NativeVector*)((byte*)t + 88), (uint)index), locale);
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// 16-bit form of item index from the vector at offset 88.
    /// </summary>
    internal static unsafe ushort* GetLoadNumberText88(lordalia.gohub.client.EOrderLoadNumber* t, int index)
    {
        Exception ex = null;
        ushort* result = default;
        try
        {
            result = GetUnicodeString(GetVectorItem((NativeVector*)((byte*)t + 88), (uint)index));
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// Locale-specific narrow text of item index from the vector at offset 104.
    /// </summary>
    internal static unsafe sbyte* GetLoadNumberText104(lordalia.gohub.client.EOrderLoadNumber* t, Locale* locale, int index)
    {
        Exception ex = null;
        sbyte* result = default;
        try
        {
            result = GetLocalizedString(GetVectorItem((NativeVector*)((byte*)t + 104), (uint)index), locale);
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// 16-bit form of item index from the vector at offset 104.
    /// </summary>
    internal static unsafe ushort* GetLoadNumberText104(lordalia.gohub.client.EOrderLoadNumber* t, int index)
    {
        Exception ex = null;
        ushort* result = default;
        try
        {
            result = GetUnicodeString(GetVectorItem((NativeVector*)((byte*)t + 104), (uint)index));
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// Locale-specific narrow text of item index from the vector at offset 120.
    /// </summary>
    internal static unsafe sbyte* GetLoadNumberText120(lordalia.gohub.client.EOrderLoadNumber* t, Locale* locale, int index)
    {
        Exception ex = null;
        sbyte* result = default;
        try
        {
            result = GetLocalizedString(GetVectorItem((NativeVector*)((byte*)t + 120), (uint)index), locale);
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// 16-bit form of item index from the vector at offset 120.
    /// </summary>
    internal static unsafe ushort* GetLoadNumberText120(lordalia.gohub.client.EOrderLoadNumber* t, int index)
    {
        Exception ex = null;
        ushort* result = default;
        try
        {
            result = GetUnicodeString(GetVectorItem((NativeVector*)((byte*)t + 120), (uint)index));
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// Locale-specific narrow text of item index from the vector at offset 136.
    /// </summary>
    internal static unsafe sbyte* GetLoadNumberText136(lordalia.gohub.client.EOrderLoadNumber* t, Locale* locale, int index)
    {
        Exception ex = null;
        sbyte* result = default;
        try
        {
            result = GetLocalizedString(GetVectorItem((NativeVector*)((byte*)t + 136), (uint)index), locale);
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// 16-bit form of item index from the vector at offset 136.
    /// </summary>
    internal static unsafe ushort* GetLoadNumberText136(lordalia.gohub.client.EOrderLoadNumber* t, int index)
    {
        Exception ex = null;
        ushort* result = default;
        try
        {
            result = GetUnicodeString(GetVectorItem((NativeVector*)((byte*)t + 136), (uint)index));
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// Locale-specific narrow text of item index from the vector at offset 152.
    /// </summary>
    internal static unsafe sbyte* GetLoadNumberText152(lordalia.gohub.client.EOrderLoadNumber* t, Locale* locale, int index)
    {
        Exception ex = null;
        sbyte* result = default;
        try
        {
            result = GetLocalizedString(GetVectorItem((NativeVector*)((byte*)t + 152), (uint)index), locale);
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// 16-bit form of item index from the vector at offset 152.
    /// </summary>
    internal static unsafe ushort* GetLoadNumberText152(lordalia.gohub.client.EOrderLoadNumber* t, int index)
    {
        Exception ex = null;
        ushort* result = default;
        try
        {
            result = GetUnicodeString(GetVectorItem((NativeVector*)((byte*)t + 152), (uint)index));
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// Locale-specific narrow text of item index from the vector at offset 168.
    /// </summary>
    internal static unsafe sbyte* GetLoadNumberText168(lordalia.gohub.client.EOrderLoadNumber* t, Locale* locale, int index)
    {
        Exception ex = null;
        sbyte* result = default;
        try
        {
            result = GetLocalizedString(GetVectorItem((NativeVector*)((byte*)t + 168), (uint)index), locale);
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// 16-bit form of item index from the vector at offset 168.
    /// </summary>
    internal static unsafe ushort* GetLoadNumberText168(lordalia.gohub.client.EOrderLoadNumber* t, int index)
    {
        Exception ex = null;
        ushort* result = default;
        try
        {
            result = GetUnicodeString(GetVectorItem((NativeVector*)((byte*)t + 168), (uint)index));
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// Locale-specific narrow text of item index from the vector at offset 184.
    /// </summary>
    internal static unsafe sbyte* GetLoadNumberText184(lordalia.gohub.client.EOrderLoadNumber* t, Locale* locale, int index)
    {
        Exception ex = null;
        sbyte* result = default;
        try
        {
            result = GetLocalizedString(GetVectorItem((NativeVector*)((byte*)t + 184), (uint)index), locale);
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// 16-bit form of item index from the vector at offset 184.
    /// </summary>
    internal static unsafe ushort* GetLoadNumberText184(lordalia.gohub.client.EOrderLoadNumber* t, int index)
    {
        Exception ex = null;
        ushort* result = default;
        try
        {
            result = GetUnicodeString(GetVectorItem((NativeVector*)((byte*)t + 184), (uint)index));
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// Locale-specific narrow text of item index from the vector at offset 200.
    /// </summary>
    internal static unsafe sbyte* GetLoadNumberText200(lordalia.gohub.client.EOrderLoadNumber* t, Locale* locale, int index)
    {
        Exception ex = null;
        sbyte* result = default;
        try
        {
            result = GetLocalizedString(GetVectorItem((NativeVector*)((byte*)t + 200), (uint)index), locale);
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// 16-bit form of item index from the vector at offset 200.
    /// </summary>
    internal static unsafe ushort* GetLoadNumberText200(lordalia.gohub.client.EOrderLoadNumber* t, int index)
    {
        Exception ex = null;
        ushort* result = default;
        try
        {
            result = GetUnicodeString(GetVectorItem((NativeVector*)((byte*)t + 200), (uint)index));
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// Locale-specific narrow text of item index from the vector at offset 216, the last of the
    /// fourteen vectors spaced 16 bytes apart.
    /// </summary>
    internal static unsafe sbyte* GetLoadNumberText216(lordalia.gohub.client.EOrderLoadNumber* t, Locale* locale, int index)
    {
        Exception ex = null;
        sbyte* result = default;
        try
        {
            result = GetLocalizedString(GetVectorItem((NativeVector*)((byte*)t + 216), (uint)index), locale);
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }

    /// <summary>
    /// 16-bit form of item index from the vector at offset 216. A failed lookup returns a null
    /// pointer.
    /// </summary>
    internal static unsafe ushort* GetLoadNumberText216(lordalia.gohub.client.EOrderLoadNumber* t, int index)
    {
        Exception ex = null;
        ushort* result = default;
        try
        {
            // Same uint index cast and error path as the other item getters.
            result = GetUnicodeString(GetVectorItem((NativeVector*)((byte*)t + 216), (uint)index));
        }
        catch (Exception ex2)
        {
            ex = ex2;
            ProcessInternalError(ex);
        }
        return result;
    }
}
