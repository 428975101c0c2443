/*
 * Gives native code flat accessor functions for several native records: signed documents,
 * inform-services documents, packages and their to-E data, PSTD info, wagon spec conditions and
 * wagon tech info. Each function takes the record pointer, casts it to bytes and adds a fixed
 * offset to reach a field. String fields are DualString values, returned either through a locale
 * as narrow sbyte text or as UTF-16 ushort text. Status, revision, signer and saving go to a
 * managed Core object instead, reached through a GCHandle stored as a 32-bit integer at offset 4
 * of the record. Create*Handle must fill that slot before those getters run, and the matching
 * Free*Handle must release it once. Getters that have a try block pass any exception to guard and
 * return a null pointer, zero, false or a default struct.
 */
using System;
using System.Runtime.InteropServices;
using lordalia.gohub.client;
using locale = lordalia.gohub.client.locale;
using @string = lordalia.gohub.client.@string;
using Core = LordaLia.Gohub.Client.Core;

#pragma warning disable 1591

internal partial class Module1
{
	//* NativeSignedDocument *//

	unsafe internal static sbyte* GetDocumentStringAt8Localized(NativeSignedDocument *t, locale.Locale *loc)
	{
		// Offset 8 holds a DualString that GetLocalizedString converts through loc into narrow
		// text. On any exception, guard receives it and the caller gets a null pointer, so the
		// native side must check for null before reading.
		try
		{
			return GetLocalizedString((@string.DualString*)((byte*)t + 8), loc);
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	/// <summary>
	/// Reads the same field as the localized getter above, but as UTF-16 code units with no locale
	/// involved. An exception again maps to null.
	/// </summary>
	unsafe internal static ushort *GetDocumentStringAt8(NativeSignedDocument *t)
	{
		try
		{
			return GetUnicodeString((@string.DualString*)((byte*)t + 8));
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	/// <summary>
	/// The 4 bytes at offset 4 are the slot written by CreateDocumentHandle, and Status comes from
	/// the managed document behind it. If the lookup throws, including for a slot already zeroed by
	/// FreeDocumentHandle, the caller receives a default-constructed status.
	/// </summary>
	unsafe internal static GohubGu46Status GetDocumentStatus(NativeSignedDocument *t)
	{
		try
		{
			return GetDocumentFromHandle((SignedDocumentHandle*)((byte*)t + 4)).Status;
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return new GohubGu46Status();
	}

	/// <summary>
	/// Reads the second DualString of the record, at offset 120, through loc. Returns null on any
	/// exception.
	/// </summary>
	unsafe internal static sbyte* GetDocumentStringAt120Localized(NativeSignedDocument *t, locale.Locale *loc)
	{
		try
		{
			return GetLocalizedString((@string.DualString*)((byte*)t + 120), loc);
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	/// <summary>
	/// UTF-16 form of the string at offset 120. Returns null on failure.
	/// </summary>
	unsafe internal static ushort *GetDocumentStringAt120(NativeSignedDocument *t)
	{
		try
		{
			return GetUnicodeString((@string.DualString*)((byte*)t + 120));
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	/// <summary>
	/// This getter has no try block, so an exception from GetCharRange or GetCharRangeLength
	/// reaches the native caller. The length is measured on the range GetCharRange picks for loc
	/// and is then narrowed to int.
	/// </summary>
	unsafe internal static int GetDocumentStringAt120Length(NativeSignedDocument *t, locale.Locale *loc)
	{
		return (int)GetCharRangeLength((@string.CharRange*)GetCharRange((@string.DualString*)((byte*)t + 120), loc));
	}

	/// <summary>
	/// Revision from the managed document is cast to int. The method returns 0 when the lookup
	/// throws, so 0 does not prove that the real revision is 0.
	/// </summary>
	unsafe internal static int GetDocumentRevision(NativeSignedDocument *t)
	{
		try
		{
			return (int)GetDocumentFromHandle((SignedDocumentHandle*)((byte*)t + 4)).Revision;
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return 0;
	}

	/// <summary>
	/// An exception also yields false, so false means either no signature or a failed lookup.
	/// </summary>
	unsafe internal static bool GetDocumentHasSignature(NativeSignedDocument *t)
	{
		try
		{
			return GetDocumentFromHandle((SignedDocumentHandle*)((byte*)t + 4)).HasSignature;
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return false;
	}

	/// <summary>
	/// Returns true exactly when the managed document's SignerInfo is non-null. Exceptions also
	/// give false.
	/// </summary>
	unsafe internal static bool GetDocumentHasSigner(NativeSignedDocument *t)
	{
		try
		{
			return GetDocumentFromHandle((SignedDocumentHandle*)((byte*)t + 4)).SignerInfo != null;
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return false;
	}

	/// <summary>
	/// Converts path to a managed string and uses the code page of loc to choose the encoding
	/// through MakeEncoding before Save runs. A failure is reported only to guard, and the native
	/// caller gets nothing back.
	/// </summary>
	unsafe internal static void SaveDocumentAs(NativeSignedDocument *t, @string.WString *path, locale.Locale *loc)
	{
		try
		{
			GetDocumentFromHandle((SignedDocumentHandle*)((byte*)t + 4)).Save(ToManagedString(path), Core.SignedDocument.MakeEncoding(GetLocaleCodePage(loc)));
		}
		catch (Exception ex)
		{
			guard(ex);
		}
	}
	
#region Untility
	/// <summary>
	/// GCHandle.Alloc creates a normal handle, which keeps impl reachable while native memory holds
	/// only its value. That value is written into the first 4 bytes of t, so the slot is exactly
	/// one int wide. Returns t so the caller can use it in the same expression.
	/// </summary>
	unsafe internal static SignedDocumentHandle* CreateDocumentHandle(SignedDocumentHandle *t, Core.SignedDocument impl)
	{
		*(int*)t = (int)GCHandle.ToIntPtr(GCHandle.Alloc(impl));
		return t;
	}

	/// <summary>
	/// Frees the handle stored in the slot and writes 0 back, so each Create call needs exactly one
	/// Free. After this, a lookup through t throws in GCHandle.FromIntPtr instead of reaching a
	/// freed handle.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough()]
	unsafe internal static void FreeDocumentHandle(SignedDocumentHandle *t)
	{
		GCHandle.FromIntPtr(new IntPtr(*(int*)t)).Free();
		*(int*)t = 0;
	}

	/// <summary>
	/// Same body as GetDocumentFromHandle. The cast to Core.SignedDocument throws
	/// InvalidCastException if the handle holds another type.
	/// </summary>
	unsafe internal static Core.SignedDocument GetDocumentFromHandleAlt(SignedDocumentHandle *t)
	{
		return (Core.SignedDocument)GCHandle.FromIntPtr(new IntPtr(*(int*)t)).Target;
	}

	/// <summary>
	/// Every signed-document getter above calls this with t + 4. It does no checks of its own, so
	/// errors surface in the callers' try blocks.
	/// </summary>
	unsafe internal static Core.SignedDocument GetDocumentFromHandle(SignedDocumentHandle *t)
	{
		return (Core.SignedDocument)GCHandle.FromIntPtr(new IntPtr(*(int*)t)).Target;
	}
#endregion

	//* InformServicesDoc *//

	internal static ulong UnwrapOrZeroULong(ulong? t)
	{
		// GetValueOrDefault maps null to 0 and leaves other values as they are, so 7 stays 7 while
		// null and 0 both give 0.
		return t.GetValueOrDefault();
	}

	/// <summary>
	/// Same rule for int?: null gives 0.
	/// </summary>
	internal static int UnwrapOrZeroInt(int? t)
	{
		return t.GetValueOrDefault();
	}
	/// <summary>
	/// This record also keeps its handle at offset 4. A null Id and a failed lookup both come back
	/// as 0.
	/// </summary>
	unsafe internal static ulong GetInformServicesId(InformServicesDoc *t)
	{
		try
		{
			return UnwrapOrZeroULong(GetInformServicesFromHandle((InformServicesDocumentHandle*)((byte*)t + 4)).Id);
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return new ulong();
	}

	/// <summary>
	/// Revision is nullable on the managed object and is unwrapped the same way, so null, an
	/// exception and a real 0 all read as 0.
	/// </summary>
	unsafe internal static ulong GetInformServicesRevision(InformServicesDoc *t)
	{
		try
		{
			return UnwrapOrZeroULong(GetInformServicesFromHandle((InformServicesDocumentHandle*)((byte*)t + 4)).Revision);
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return new ulong();
	}

	/// <summary>
	/// The strings here sit at 24, 52, 80 and 112. Consecutive DualString fields in this class are
	/// 28 bytes apart, so moving one field shifts every offset after it.
	/// </summary>
	unsafe internal static sbyte* GetInformServicesStringAt24Localized(InformServicesDoc *t, locale.Locale *loc)
	{
		try
		{
			return GetLocalizedString((@string.DualString*)((byte*)t + 24), loc);
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	unsafe internal static ushort *GetInformServicesStringAt24(InformServicesDoc *t)
	{
		try
		{
			return GetUnicodeString((@string.DualString*)((byte*)t + 24));
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	/// <summary>
	/// Reads the DualString at offset 52 through loc; returns null on failure.
	/// </summary>
	unsafe internal static sbyte* GetInformServicesStringAt52Localized(InformServicesDoc *t, locale.Locale *loc)
	{
		try
		{
			return GetLocalizedString((@string.DualString*)((byte*)t + 52), loc);
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	unsafe internal static ushort *GetInformServicesStringAt52(InformServicesDoc *t)
	{
		try
		{
			return GetUnicodeString((@string.DualString*)((byte*)t + 52));
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	/// <summary>
	/// Reads the DualString at offset 80 through loc; returns null on failure.
	/// </summary>
	unsafe internal static sbyte* GetInformServicesStringAt80Localized(InformServicesDoc *t, locale.Locale *loc)
	{
		try
		{
			return GetLocalizedString((@string.DualString*)((byte*)t + 80), loc);
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	unsafe internal static ushort *GetInformServicesStringAt80(InformServicesDoc *t)
	{
		try
		{
			return GetUnicodeString((@string.DualString*)((byte*)t + 80));
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	/// <summary>
	/// Reads a raw int at offset 108, right after the string at 80 ends (80 + 28). The value is
	/// taken from native memory and never passes through the managed object.
	/// </summary>
	unsafe internal static int GetInformServicesIntAt108(InformServicesDoc *t)
	{
		try
		{
			return *(int*)((byte*)t + 108);
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return new int();
	}

	/// <summary>
	/// Reads the DualString at offset 112, which directly follows the int at 108.
	/// </summary>
	unsafe internal static sbyte* GetInformServicesStringAt112Localized(InformServicesDoc *t, locale.Locale *loc)
	{
		try
		{
			return GetLocalizedString((@string.DualString*)((byte*)t + 112), loc);
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	unsafe internal static ushort *GetInformServicesStringAt112(InformServicesDoc *t)
	{
		try
		{
			return GetUnicodeString((@string.DualString*)((byte*)t + 112));
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	/// <summary>
	/// Reads the single byte at offset 140, which follows the string at 112 (112 + 28). Any nonzero
	/// byte, such as 0x01 or 0xFF, gives true; only 0x00 gives false.
	/// </summary>
	unsafe internal static bool GetInformServicesFlagAt140(InformServicesDoc *t)
	{
		try
		{
			return *((byte*)t + 140) != 0;
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return new bool();
	}

	/// <summary>
	/// Writes the file through the managed object's Save. Errors go to guard, and nothing is
	/// returned to signal them.
	/// </summary>
	unsafe internal static void SaveInformServices(InformServicesDoc *t, @string.WString *path)
	{
		try
		{
			GetInformServicesFromHandle((InformServicesDocumentHandle*)((byte*)t + 4)).Save(ToManagedString(path));
		}
		catch (Exception ex)
		{
			guard(ex);
		}
	}

	
	/// <summary>
	/// Uses the same lookup but calls SaveXml, so the two methods differ only in which managed
	/// method writes the file.
	/// </summary>
	unsafe internal static void SaveInformServicesXml(InformServicesDoc *t, @string.WString *path)
	{
		try
		{
			GetInformServicesFromHandle((InformServicesDocumentHandle*)((byte*)t + 4)).SaveXml(ToManagedString(path));
		}
		catch (Exception ex)
		{
			guard(ex);
		}
	}
#region Untility
	/// <summary>
	/// Uses the same 32-bit slot scheme as CreateDocumentHandle, here holding a
	/// Core.InformServicesDoc.
	/// </summary>
	unsafe internal static InformServicesDocumentHandle* CreateInformServicesHandle(InformServicesDocumentHandle *t, Core.InformServicesDoc impl)
	{
		*(int*)t = (int)GCHandle.ToIntPtr(GCHandle.Alloc(impl));
		return t;
	}

	/// <summary>
	/// Pairs with CreateInformServicesHandle and zeroes the slot after freeing it.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough()]
	unsafe internal static void FreeInformServicesHandle(InformServicesDocumentHandle *t)
	{
		GCHandle.FromIntPtr(new IntPtr(*(int*)t)).Free();
		*(int*)t = 0;
	}

	/// <summary>
	/// The cast throws InvalidCastException if the handle holds another type; the callers' try
	/// blocks catch it.
	/// </summary>
	unsafe internal static Core.InformServicesDoc GetInformServicesFromHandle(InformServicesDocumentHandle *t)
	{
		return (Core.InformServicesDoc)GCHandle.FromIntPtr(new IntPtr(*(int*)t)).Target;
	}
#endregion
	//* PiPackageToEData *//

	internal static ulong UnwrapOrZeroULongAlt(ulong? t)
	{
		return t.GetValueOrDefault();
	}

	internal static int UnwrapOrZeroIntAlt(int? t)
	{
		return t.GetValueOrDefault();
	}

	internal static uint UnwrapOrZeroUInt(uint? t)
	{
		// Null gives 0 for uint? as well.
		return t.GetValueOrDefault();
	}
	unsafe internal static sbyte *GetPackageToEDataStringAt8Localized(PiPackageToEData* t, locale.Locale *loc)
	{
		// This record has DualStrings at 8, 36, 64, 92 and 124, with a raw int at 120 between the
		// fourth and fifth. Its getters read native memory only and use no handle.
		try
		{
			return GetLocalizedString((@string.DualString*)((byte*)t + 8), loc);
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	unsafe internal static ushort *GetPackageToEDataStringAt8(PiPackageToEData* t)
	{
		try
		{
			return GetUnicodeString((@string.DualString*)((byte*)t + 8));
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	unsafe internal static sbyte *GetPackageToEDataStringAt36Localized(PiPackageToEData* t, locale.Locale *loc)
	{
		try
		{
			return GetLocalizedString((@string.DualString*)((byte*)t + 36), loc);
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	unsafe internal static ushort *GetPackageToEDataStringAt36(PiPackageToEData* t)
	{
		try
		{
			return GetUnicodeString((@string.DualString*)((byte*)t + 36));
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	unsafe internal static sbyte *GetPackageToEDataStringAt64Localized(PiPackageToEData* t, locale.Locale *loc)
	{
		try
		{
			return GetLocalizedString((@string.DualString*)((byte*)t + 64), loc);
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	unsafe internal static ushort *GetPackageToEDataStringAt64(PiPackageToEData* t)
	{
		try
		{
			return GetUnicodeString((@string.DualString*)((byte*)t + 64));
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	unsafe internal static sbyte *GetPackageToEDataStringAt92Localized(PiPackageToEData* t, locale.Locale *loc)
	{
		try
		{
			return GetLocalizedString((@string.DualString*)((byte*)t + 92), loc);
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	unsafe internal static ushort *GetPackageToEDataStringAt92(PiPackageToEData* t)
	{
		try
		{
			return GetUnicodeString((@string.DualString*)((byte*)t + 92));
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	/// <summary>
	/// This getter has no try block; the int at offset 120 is read and returned as it is.
	/// </summary>
	unsafe internal static int GetPackageToEDataIntAt120(PiPackageToEData* t)
	{
		return *(int*)((byte*)t + 120);
	}

	unsafe internal static sbyte *GetPackageToEDataStringAt124Localized(PiPackageToEData* t, locale.Locale *loc)
	{
		// Reads the last string of the record, at 124, which directly follows the int at 120.
		try
		{
			return GetLocalizedString((@string.DualString*)((byte*)t + 124), loc);
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	unsafe internal static ushort *GetPackageToEDataStringAt124(PiPackageToEData* t)
	{
		try
		{
			return GetUnicodeString((@string.DualString*)((byte*)t + 124));
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}
	//* PiPackage *//

	unsafe internal static sbyte *GetPackageStringAt8Localized(PiPackage* t, locale.Locale *loc)
	{
		// Package strings sit at 8, 48 and 76, and an 8-byte value at 40 lies between the first
		// and second.
		try
		{
			return GetLocalizedString((@string.DualString*)((byte*)t + 8), loc);
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	unsafe internal static ushort *GetPackageStringAt8(PiPackage* t)
	{
		try
		{
			return GetUnicodeString((@string.DualString*)((byte*)t + 8));
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	unsafe internal static sbyte *GetPackageStringAt48Localized(PiPackage* t, locale.Locale *loc)
	{
		try
		{
			return GetLocalizedString((@string.DualString*)((byte*)t + 48), loc);
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	unsafe internal static ushort *GetPackageStringAt48(PiPackage* t)
	{
		try
		{
			return GetUnicodeString((@string.DualString*)((byte*)t + 48));
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	unsafe internal static sbyte *GetPackageStringAt76Localized(PiPackage* t, locale.Locale *loc)
	{
		try
		{
			return GetLocalizedString((@string.DualString*)((byte*)t + 76), loc);
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	unsafe internal static ushort *GetPackageStringAt76(PiPackage* t)
	{
		try
		{
			return GetUnicodeString((@string.DualString*)((byte*)t + 76));
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	/// <summary>
	/// Reinterprets the signed 64-bit value at offset 40 as unsigned with no range check, so -1
	/// comes back as 18446744073709551615. This getter has no try block.
	/// </summary>
	unsafe internal static ulong GetPackageLongAt40(PiPackage* t)
	{
		return (ulong)*(long*)((byte*)t + 40);
	}

	/// <summary>
	/// The shared count lives 4 bytes into the block, after the pointer slot that
	/// AssignSharedPointerBlock copies.
	/// </summary>
	unsafe internal static void ReleasePackageSharedCount(boost.SharedPointerBlock* t)
	{
		ReleaseSharedCount((boost.detail.shared_count*)((byte*)t + 4));
	}

	/// <summary>
	/// Reads a raw int at 104, directly after the string at 76 (76 + 28). There is no try block.
	/// </summary>
	unsafe internal static int GetPackageIntAt104(PiPackage* t)
	{
		return *(int*)((byte*)t + 104);
	}

	unsafe internal static void SavePackage(PiPackage* t, @string.WString *path)
	{
		try
		{
			// The package's managed object is reached through the handle at offset 4, and path is
			// converted before Save runs. Failures go to guard.
			GetPackageFromHandle((PackageHandle*)((byte*)t + 4)).Save(ToManagedString(path));
		}
		catch (Exception ex)
		{
			guard(ex);
		}
	}

	/// <summary>
	/// The returned int is the element count that GetVectorSize reports for the std vector at
	/// offset 108, narrowed to int.
	/// </summary>
	unsafe internal static int GetPackageIntAt108(PiPackage* t)
	{
		return (int)GetVectorSize((std.StdVectorBase*)((byte*)t + 108));
	}
	
#region Untility

	/// <summary>
	/// Copies the 4-byte pointer slot first, then passes both counts at offset 4 to
	/// AssignSharedCount. Returns t so assignments can be chained.
	/// </summary>
	unsafe internal static boost.SharedPointerBlock *AssignSharedPointerBlock(boost.SharedPointerBlock *t, boost.SharedPointerBlock *x)
	{
		*(int*)t = *(int*)x;
		AssignSharedCount((boost.detail.shared_count*)((byte*)t + 4), (boost.detail.shared_count*)((byte*)x + 4));
		return t;
	}

	/// <summary>
	/// Stores a Core.PiPackageToEData in the same 32-bit slot scheme.
	/// </summary>
	unsafe internal static PackageToEDataHandle* CreatePackageToEDataHandle(PackageToEDataHandle* t, Core.PiPackageToEData impl)
	{
		*(int*)t = (int)GCHandle.ToIntPtr(GCHandle.Alloc(impl));
		return t;
	}

	[System.Diagnostics.DebuggerStepThrough()]
	unsafe internal static void FreePackageToEDataHandle(PackageToEDataHandle* t)
	{
		GCHandle.FromIntPtr(new IntPtr(*(int*)t)).Free();
		*(int*)t = 0;
	}

	/// <summary>
	/// Stores a Core.PiPackage in the slot that SavePackage later reads at offset 4 of the package.
	/// </summary>
	unsafe internal static PackageHandle* CreatePackageHandle(PackageHandle* t, Core.PiPackage impl)
	{
		*(int*)t = (int)GCHandle.ToIntPtr(GCHandle.Alloc(impl));
		return t;
	}

	[System.Diagnostics.DebuggerStepThrough()]
	unsafe internal static void FreePackageHandle(PackageHandle* t)
	{
		GCHandle.FromIntPtr(new IntPtr(*(int*)t)).Free();
		*(int*)t = 0;
	}

	/// <summary>
	/// Throws InvalidCastException if the slot holds a handle to another type.
	/// </summary>
	unsafe internal static Core.PiPackage GetPackageFromHandle(PackageHandle* t)
	{
		return (Core.PiPackage)GCHandle.FromIntPtr(new IntPtr(*(int*)t)).Target;
	}

	unsafe internal static void ClearStdBuffer(std.StdBufferBase* t)
	{
		// Treats the base pointer as a full StdBuffer and destroys it, so t must really point at a
		// StdBuffer.
		DestroyStdBuffer((std.StdBuffer*)t);
	}

	#endregion

	unsafe static internal void *DeleteSharedPointerBlock(boost.SharedPointerBlock *t, uint delete_flag)
	{
		// The shared count is always released first. Bit 0 of delete_flag then decides whether the
		// block's memory is also freed: 1 or 3 free it, while 0 or 2 only release the count. The
		// same address is returned either way and must not be dereferenced after a free.
		ReleasePackageSharedCount(t);
		if ((delete_flag & 1) != 0)
		{
			delete(t);
		}
		return t;
	}

	unsafe internal static void ReleaseSharedCountedHandle(boost.detail.SharedCountedHandle* t)
	{
		// Hands the handle to ReleaseCountedBase as an sp_counted_base.
		ReleaseCountedBase((boost.detail.sp_counted_base*)t);
	}
	
	unsafe static internal void *DeletePackageToEData(PiPackageToEData *t, uint delete_flag)
	{
		// Follows the same delete-flag rule: DestroyPackageToEData always runs, and delete runs
		// only when bit 0 is set.
		DestroyPackageToEData(t);
		if ((delete_flag & 1) != 0)
		{
			delete(t);
		}
		return t;
	}
	//* PSTDInfo *//

	unsafe internal static int GetPstdInfoCount(PSTDInfo *t)
	{
		try
		{
			// The count comes from the managed array referenced by the handle pointer at offset
			// 68, divided by 4 with integer division. A length of 12 gives 3 and a length of 10
			// gives 2; an exception gives 0.
			return GetManagedArray((GCHandlePtr*)((byte*)t + 68)).Length / 4;
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return new int();
	}

	unsafe internal static sbyte *GetPstdInfoStringAt20Localized(PSTDInfo *t, locale.Locale *loc, int index)
	{
		try
		{
			// The vectors sit at 4, 20, 36 and 52, 16 bytes apart. index is cast to uint, so -1
			// reaches GetVectorElement as 4294967295, and any exception there becomes null.
			return GetLocalizedString(GetVectorElement((std.NativeVector*)((byte*)t + 20), (uint)index), loc);
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	unsafe internal static ushort *GetPstdInfoStringAt20(PSTDInfo *t, int index)
	{
		try
		{
			return GetUnicodeString(GetVectorElement((std.NativeVector*)((byte*)t + 20), (uint)index));
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	unsafe internal static sbyte *GetPstdInfoStringAt4Localized(PSTDInfo *t, locale.Locale *loc, int index)
	{
		try
		{
			// Reads from the vector at offset 4, following the same index and null rules.
			return GetLocalizedString(GetVectorElement((std.NativeVector*)((byte*)t + 4), (uint)index), loc);
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	unsafe internal static ushort *GetPstdInfoStringAt4(PSTDInfo *t, int index)
	{
		try
		{
			return GetUnicodeString(GetVectorElement((std.NativeVector*)((byte*)t + 4), (uint)index));
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	unsafe internal static sbyte *GetPstdInfoStringAt36Localized(PSTDInfo *t, locale.Locale *loc, int index)
	{
		try
		{
			// Reads from the vector at offset 36; the index is converted the same way.
			return GetLocalizedString(GetVectorElement((std.NativeVector*)((byte*)t + 36), (uint)index), loc);
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	unsafe internal static ushort *GetPstdInfoStringAt36(PSTDInfo *t, int index)
	{
		try
		{
			return GetUnicodeString(GetVectorElement((std.NativeVector*)((byte*)t + 36), (uint)index));
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	unsafe internal static sbyte *GetPstdInfoStringAt52Localized(PSTDInfo *t, locale.Locale *loc, int index)
	{
		try
		{
			// Reads from the vector at offset 52, the last of the four.
			return GetLocalizedString(GetVectorElement((std.NativeVector*)((byte*)t + 52), (uint)index), loc);
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	unsafe internal static ushort *GetPstdInfoStringAt52(PSTDInfo *t, int index)
	{
		try
		{
			return GetUnicodeString(GetVectorElement((std.NativeVector*)((byte*)t + 52), (uint)index));
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	//* WagSpecCond *//

	unsafe internal static sbyte *GetWagSpecCondStringAt8Localized(WagSpecCond *t, locale.Locale *loc)
	{
		try
		{
			// The three condition strings sit at 8, 36 and 64, following the 28-byte spacing.
			return GetLocalizedString((@string.DualString*)((byte*)t + 8), loc);
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	unsafe internal static ushort *GetWagSpecCondStringAt8(WagSpecCond *t)
	{
		try
		{
			return GetUnicodeString((@string.DualString*)((byte*)t + 8));
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	unsafe internal static sbyte *GetWagSpecCondStringAt36Localized(WagSpecCond *t, locale.Locale *loc)
	{
		try
		{
			return GetLocalizedString((@string.DualString*)((byte*)t + 36), loc);
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	unsafe internal static ushort *GetWagSpecCondStringAt36(WagSpecCond *t)
	{
		try
		{
			return GetUnicodeString((@string.DualString*)((byte*)t + 36));
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	unsafe internal static sbyte *GetWagSpecCondStringAt64Localized(WagSpecCond *t, locale.Locale *loc)
	{
		try
		{
			return GetLocalizedString((@string.DualString*)((byte*)t + 64), loc);
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	unsafe internal static ushort *GetWagSpecCondStringAt64(WagSpecCond *t)
	{
		try
		{
			return GetUnicodeString((@string.DualString*)((byte*)t + 64));
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	//* WagonTechInfo *//

	unsafe internal static sbyte *GetWagonTechStringAt8Localized(WagonTechInfo *t, locale.Locale *loc)
	{
		try
		{
			// The five tech-info strings sit at 8, 36, 64, 92 and 120, each 28 bytes after the
			// previous.
			return GetLocalizedString((@string.DualString*)((byte*)t + 8), loc);
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	unsafe internal static ushort *GetWagonTechStringAt8(WagonTechInfo *t)
	{
		try
		{
			return GetUnicodeString((@string.DualString*)((byte*)t + 8));
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	unsafe internal static sbyte *GetWagonTechStringAt36Localized(WagonTechInfo *t, locale.Locale *loc)
	{
		try
		{
			return GetLocalizedString((@string.DualString*)((byte*)t + 36), loc);
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	unsafe internal static ushort *GetWagonTechStringAt36(WagonTechInfo *t)
	{
		try
		{
			return GetUnicodeString((@string.DualString*)((byte*)t + 36));
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	unsafe internal static sbyte *GetWagonTechStringAt64Localized(WagonTechInfo *t, locale.Locale *loc)
	{
		try
		{
			return GetLocalizedString((@string.DualString*)((byte*)t + 64), loc);
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	unsafe internal static ushort *GetWagonTechStringAt64(WagonTechInfo *t)
	{
		try
		{
			return GetUnicodeString((@string.DualString*)((byte*)t + 64));
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	unsafe internal static sbyte *GetWagonTechStringAt92Localized(WagonTechInfo *t, locale.Locale *loc)
	{
		try
		{
			return GetLocalizedString((@string.DualString*)((byte*)t + 92), loc);
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	unsafe internal static ushort *GetWagonTechStringAt92(WagonTechInfo *t)
	{
		try
		{
			return GetUnicodeString((@string.DualString*)((byte*)t + 92));
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	unsafe internal static sbyte *GetWagonTechStringAt120Localized(WagonTechInfo *t, locale.Locale *loc)
	{
		try
		{
			return GetLocalizedString((@string.DualString*)((byte*)t + 120), loc);
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}

	unsafe internal static ushort *GetWagonTechStringAt120(WagonTechInfo *t)
	{
		try
		{
			// UTF-16 form of the string at offset 120; returns null if the conversion throws.
			return GetUnicodeString((@string.DualString*)((byte*)t + 120));
		}
		catch (Exception ex)
		{
			guard(ex);
		}

		return null;
	}
}

#pragma warning restore 1591
