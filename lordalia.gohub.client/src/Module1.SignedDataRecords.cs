/*
 * Gives native callers access to managed data through raw struct pointers. Each native struct
 * keeps a 32-bit GCHandle value at byte offset 4 and string data at fixed byte offsets. The
 * readers either pick an item from a vector at one of those offsets, or read a dual string
 * directly, and return it as a locale-dependent byte string (sbyte*) or as UTF-16 (ushort*).
 * Status, revision, signature and save calls go to the Core object reached through the handle. A
 * Create call must store the handle before any accessor runs, and the matching Release frees it
 * and zeroes the slot. Nearly every function catches exceptions, passes them to HandleException
 * and returns the type's default.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

using std;
using lordalia.gohub.client;
using lordalia.gohub.client.@string;
using lordalia.gohub.client.locale;
using Core = LordaLia.Gohub.Client.Core;

internal partial class Module1
{

	#region EOrderLoadNumber

	/// <summary>
	/// Reads the first string vector of an EOrderLoadNumber, which sits at byte offset 232, takes
	/// item index, and converts it to the byte-string form chosen by locale.
	/// </summary>
	internal unsafe static sbyte* ReadOrderLoadNumberField1(EOrderLoadNumber* t, Locale* locale, Int32 index)
	{
		// Each wrapper in this file follows the same shape: the local keeps the caught exception
		// so it can be passed to HandleException, and result starts at default so a failure
		// returns null, 0 or false.
		Exception exception = null;
		sbyte* result = default;
		try
		{
			// The signed index is cast to uint before lookup, so -1 reaches GetVectorItem as
			// 4294967295 rather than as a negative value.
			result = GetLocalizedString(GetVectorItem((NativeVector*)((byte*)t + 232), (uint)index), locale);
		}
		catch (Exception ex)
		{
			exception = ex;
			// The exception is not rethrown, so the native caller never sees it and only gets the
			// default result.
			HandleException(exception);
		}
		// On any failure inside the try, this is a null pointer, which callers must check before
		// reading.
		return result;
	}

	/// <summary>
	/// UTF-16 overload of the same field. It needs no locale because GetUnicodeString takes only
	/// the vector item.
	/// </summary>
	internal unsafe static ushort* ReadOrderLoadNumberField1(EOrderLoadNumber* t, Int32 index)
	{
		Exception exception = null;
		ushort* result = default;
		try
		{
			// Same vector at offset 232 as the locale overload, so both overloads always read the
			// same item for the same index.
			result = GetUnicodeString(GetVectorItem((NativeVector*)((byte*)t + 232), (uint)index));
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}
	/// <summary>
	/// Field n of EOrderLoadNumber is at 232 + 16 × (n − 1). For field 2 that is 232 + 16 = 248, so
	/// each vector takes 16 bytes.
	/// </summary>
	internal unsafe static sbyte* ReadOrderLoadNumberField2(EOrderLoadNumber* t, Locale* locale, Int32 index)
	{
		Exception exception = null;
		sbyte* result = default;
		try
		{
			// Offset 248 must stay in step with the UTF-16 overload below. Changing only one would
			// make the two overloads return different fields.
			result = GetLocalizedString(GetVectorItem((NativeVector*)((byte*)t + 248), (uint)index), locale);
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}

	/// <summary>
	/// UTF-16 read of the vector at offset 248.
	/// </summary>
	internal unsafe static ushort* ReadOrderLoadNumberField2(EOrderLoadNumber* t, Int32 index)
	{
		Exception exception = null;
		ushort* result = default;
		try
		{
			result = GetUnicodeString(GetVectorItem((NativeVector*)((byte*)t + 248), (uint)index));
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}
	/// <summary>
	/// Third vector: 232 + 16 × 2 = 264.
	/// </summary>
	internal unsafe static sbyte* ReadOrderLoadNumberField3(EOrderLoadNumber* t, Locale* locale, Int32 index)
	{
		Exception exception = null;
		sbyte* result = default;
		try
		{
			// A wrong offset would still compile, but it would read bytes of a neighbouring field
			// as a NativeVector.
			result = GetLocalizedString(GetVectorItem((NativeVector*)((byte*)t + 264), (uint)index), locale);
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}

	/// <summary>
	/// UTF-16 read of the vector at offset 264.
	/// </summary>
	internal unsafe static ushort* ReadOrderLoadNumberField3(EOrderLoadNumber* t, Int32 index)
	{
		Exception exception = null;
		ushort* result = default;
		try
		{
			result = GetUnicodeString(GetVectorItem((NativeVector*)((byte*)t + 264), (uint)index));
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}
	/// <summary>
	/// Fourth vector: 232 + 16 × 3 = 280.
	/// </summary>
	internal unsafe static sbyte* ReadOrderLoadNumberField4(EOrderLoadNumber* t, Locale* locale, Int32 index)
	{
		Exception exception = null;
		sbyte* result = default;
		try
		{
			result = GetLocalizedString(GetVectorItem((NativeVector*)((byte*)t + 280), (uint)index), locale);
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}

	/// <summary>
	/// UTF-16 read of the vector at offset 280.
	/// </summary>
	internal unsafe static ushort* ReadOrderLoadNumberField4(EOrderLoadNumber* t, Int32 index)
	{
		Exception exception = null;
		ushort* result = default;
		try
		{
			result = GetUnicodeString(GetVectorItem((NativeVector*)((byte*)t + 280), (uint)index));
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}
	/// <summary>
	/// Fifth vector: 232 + 16 × 4 = 296.
	/// </summary>
	internal unsafe static sbyte* ReadOrderLoadNumberField5(EOrderLoadNumber* t, Locale* locale, Int32 index)
	{
		Exception exception = null;
		sbyte* result = default;
		try
		{
			result = GetLocalizedString(GetVectorItem((NativeVector*)((byte*)t + 296), (uint)index), locale);
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}

	/// <summary>
	/// UTF-16 read of the vector at offset 296.
	/// </summary>
	internal unsafe static ushort* ReadOrderLoadNumberField5(EOrderLoadNumber* t, Int32 index)
	{
		Exception exception = null;
		ushort* result = default;
		try
		{
			result = GetUnicodeString(GetVectorItem((NativeVector*)((byte*)t + 296), (uint)index));
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}
	/// <summary>
	/// Sixth vector: 232 + 16 × 5 = 312.
	/// </summary>
	internal unsafe static sbyte* ReadOrderLoadNumberField6(EOrderLoadNumber* t, Locale* locale, Int32 index)
	{
		Exception exception = null;
		sbyte* result = default;
		try
		{
			result = GetLocalizedString(GetVectorItem((NativeVector*)((byte*)t + 312), (uint)index), locale);
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}

	/// <summary>
	/// UTF-16 read of the vector at offset 312.
	/// </summary>
	internal unsafe static ushort* ReadOrderLoadNumberField6(EOrderLoadNumber* t, Int32 index)
	{
		Exception exception = null;
		ushort* result = default;
		try
		{
			result = GetUnicodeString(GetVectorItem((NativeVector*)((byte*)t + 312), (uint)index));
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}
	/// <summary>
	/// Seventh vector: 232 + 16 × 6 = 328.
	/// </summary>
	internal unsafe static sbyte* ReadOrderLoadNumberField7(EOrderLoadNumber* t, Locale* locale, Int32 index)
	{
		Exception exception = null;
		sbyte* result = default;
		try
		{
			result = GetLocalizedString(GetVectorItem((NativeVector*)((byte*)t + 328), (uint)index), locale);
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}

	/// <summary>
	/// UTF-16 read of the vector at offset 328.
	/// </summary>
	internal unsafe static ushort* ReadOrderLoadNumberField7(EOrderLoadNumber* t, Int32 index)
	{
		Exception exception = null;
		ushort* result = default;
		try
		{
			result = GetUnicodeString(GetVectorItem((NativeVector*)((byte*)t + 328), (uint)index));
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}
	/// <summary>
	/// Eighth vector: 232 + 16 × 7 = 344.
	/// </summary>
	internal unsafe static sbyte* ReadOrderLoadNumberField8(EOrderLoadNumber* t, Locale* locale, Int32 index)
	{
		Exception exception = null;
		sbyte* result = default;
		try
		{
			result = GetLocalizedString(GetVectorItem((NativeVector*)((byte*)t + 344), (uint)index), locale);
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}

	/// <summary>
	/// UTF-16 read of the vector at offset 344.
	/// </summary>
	internal unsafe static ushort* ReadOrderLoadNumberField8(EOrderLoadNumber* t, Int32 index)
	{
		Exception exception = null;
		ushort* result = default;
		try
		{
			result = GetUnicodeString(GetVectorItem((NativeVector*)((byte*)t + 344), (uint)index));
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}
	/// <summary>
	/// Ninth vector: 232 + 16 × 8 = 360.
	/// </summary>
	internal unsafe static sbyte* ReadOrderLoadNumberField9(EOrderLoadNumber* t, Locale* locale, Int32 index)
	{
		Exception exception = null;
		sbyte* result = default;
		try
		{
			result = GetLocalizedString(GetVectorItem((NativeVector*)((byte*)t + 360), (uint)index), locale);
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}

	/// <summary>
	/// UTF-16 read of the vector at offset 360.
	/// </summary>
	internal unsafe static ushort* ReadOrderLoadNumberField9(EOrderLoadNumber* t, Int32 index)
	{
		Exception exception = null;
		ushort* result = default;
		try
		{
			result = GetUnicodeString(GetVectorItem((NativeVector*)((byte*)t + 360), (uint)index));
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}
	/// <summary>
	/// Tenth vector: 232 + 16 × 9 = 376.
	/// </summary>
	internal unsafe static sbyte* ReadOrderLoadNumberField10(EOrderLoadNumber* t, Locale* locale, Int32 index)
	{
		Exception exception = null;
		sbyte* result = default;
		try
		{
			result = GetLocalizedString(GetVectorItem((NativeVector*)((byte*)t + 376), (uint)index), locale);
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}

	/// <summary>
	/// UTF-16 read of the vector at offset 376.
	/// </summary>
	internal unsafe static ushort* ReadOrderLoadNumberField10(EOrderLoadNumber* t, Int32 index)
	{
		Exception exception = null;
		ushort* result = default;
		try
		{
			result = GetUnicodeString(GetVectorItem((NativeVector*)((byte*)t + 376), (uint)index));
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}
	/// <summary>
	/// Eleventh vector: 232 + 16 × 10 = 392.
	/// </summary>
	internal unsafe static sbyte* ReadOrderLoadNumberField11(EOrderLoadNumber* t, Locale* locale, Int32 index)
	{
		Exception exception = null;
		sbyte* result = default;
		try
		{
			result = GetLocalizedString(GetVectorItem((NativeVector*)((byte*)t + 392), (uint)index), locale);
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}

	/// <summary>
	/// UTF-16 read of the vector at offset 392.
	/// </summary>
	internal unsafe static ushort* ReadOrderLoadNumberField11(EOrderLoadNumber* t, Int32 index)
	{
		Exception exception = null;
		ushort* result = default;
		try
		{
			result = GetUnicodeString(GetVectorItem((NativeVector*)((byte*)t + 392), (uint)index));
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}
	/// <summary>
	/// Twelfth and last vector: 232 + 16 × 11 = 408. With a 16-byte stride it ends at byte 424.
	/// </summary>
	internal unsafe static sbyte* ReadOrderLoadNumberField12(EOrderLoadNumber* t, Locale* locale, Int32 index)
	{
		Exception exception = null;
		sbyte* result = default;
		try
		{
			result = GetLocalizedString(GetVectorItem((NativeVector*)((byte*)t + 408), (uint)index), locale);
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}

	/// <summary>
	/// UTF-16 read of the vector at offset 408.
	/// </summary>
	internal unsafe static ushort* ReadOrderLoadNumberField12(EOrderLoadNumber* t, Int32 index)
	{
		Exception exception = null;
		ushort* result = default;
		try
		{
			result = GetUnicodeString(GetVectorItem((NativeVector*)((byte*)t + 408), (uint)index));
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}
	#endregion

	#region ETechPdSaldo

	/// <summary>
	/// Counts entries by resolving the array handle stored at offset 4 of the ETechPdSaldo and
	/// dividing its Length by 8. On any exception it returns 0, which looks the same as an empty
	/// array.
	/// </summary>
	internal unsafe static Int32 CountTechBalanceEntries(ETechPdSaldo* t)
	{
		Exception exception = null;
		Int32 result = default;
		try
		{
			// The division is integer division, so a Length of 24 gives 3 and a Length of 20 gives
			// 2: a partial group of fewer than 8 is dropped.
			result = ResolveArrayHandle((GCHandlePtr*)((byte*)t + 4)).Length / 8;
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}

	/// <summary>
	/// ETechPdSaldo vectors start at offset 8, just after the 4-byte handle slot at offset 4, and
	/// follow a 16-byte stride: field n is at 8 + 16 × (n − 1).
	/// </summary>
	internal unsafe static sbyte* ReadTechBalanceField1(ETechPdSaldo* t, Locale* locale, Int32 index)
	{
		Exception exception = null;
		sbyte* result = default;
		try
		{
			// Field 1 is at 8 + 16 × 0 = 8.
			result = GetLocalizedString(GetVectorItem((NativeVector*)((byte*)t + 8), (uint)index), locale);
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}

	/// <summary>
	/// UTF-16 read of the vector at offset 8.
	/// </summary>
	internal unsafe static ushort* ReadTechBalanceField1(ETechPdSaldo* t, Int32 index)
	{
		Exception exception = null;
		ushort* result = default;
		try
		{
			result = GetUnicodeString(GetVectorItem((NativeVector*)((byte*)t + 8), (uint)index));
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}
	/// <summary>
	/// Field 3 comes before field 2 in this file, but offsets follow the field number: 8 + 16 × 2 =
	/// 40.
	/// </summary>
	internal unsafe static sbyte* ReadTechBalanceField3(ETechPdSaldo* t, Locale* locale, Int32 index)
	{
		Exception exception = null;
		sbyte* result = default;
		try
		{
			result = GetLocalizedString(GetVectorItem((NativeVector*)((byte*)t + 40), (uint)index), locale);
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}

	/// <summary>
	/// UTF-16 read of the vector at offset 40.
	/// </summary>
	internal unsafe static ushort* ReadTechBalanceField3(ETechPdSaldo* t, Int32 index)
	{
		Exception exception = null;
		ushort* result = default;
		try
		{
			result = GetUnicodeString(GetVectorItem((NativeVector*)((byte*)t + 40), (uint)index));
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}
	/// <summary>
	/// Field 2 is at 8 + 16 × 1 = 24, between fields 1 and 3 in memory.
	/// </summary>
	internal unsafe static sbyte* ReadTechBalanceField2(ETechPdSaldo* t, Locale* locale, Int32 index)
	{
		Exception exception = null;
		sbyte* result = default;
		try
		{
			result = GetLocalizedString(GetVectorItem((NativeVector*)((byte*)t + 24), (uint)index), locale);
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}

	/// <summary>
	/// UTF-16 read of the vector at offset 24.
	/// </summary>
	internal unsafe static ushort* ReadTechBalanceField2(ETechPdSaldo* t, Int32 index)
	{
		Exception exception = null;
		ushort* result = default;
		try
		{
			result = GetUnicodeString(GetVectorItem((NativeVector*)((byte*)t + 24), (uint)index));
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}
	/// <summary>
	/// Field 4 is at 8 + 16 × 3 = 56.
	/// </summary>
	internal unsafe static sbyte* ReadTechBalanceField4(ETechPdSaldo* t, Locale* locale, Int32 index)
	{
		Exception exception = null;
		sbyte* result = default;
		try
		{
			result = GetLocalizedString(GetVectorItem((NativeVector*)((byte*)t + 56), (uint)index), locale);
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}

	/// <summary>
	/// UTF-16 read of the vector at offset 56.
	/// </summary>
	internal unsafe static ushort* ReadTechBalanceField4(ETechPdSaldo* t, Int32 index)
	{
		Exception exception = null;
		ushort* result = default;
		try
		{
			result = GetUnicodeString(GetVectorItem((NativeVector*)((byte*)t + 56), (uint)index));
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}
	/// <summary>
	/// Field 5 is at 8 + 16 × 4 = 72.
	/// </summary>
	internal unsafe static sbyte* ReadTechBalanceField5(ETechPdSaldo* t, Locale* locale, Int32 index)
	{
		Exception exception = null;
		sbyte* result = default;
		try
		{
			result = GetLocalizedString(GetVectorItem((NativeVector*)((byte*)t + 72), (uint)index), locale);
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}

	/// <summary>
	/// UTF-16 read of the vector at offset 72.
	/// </summary>
	internal unsafe static ushort* ReadTechBalanceField5(ETechPdSaldo* t, Int32 index)
	{
		Exception exception = null;
		ushort* result = default;
		try
		{
			result = GetUnicodeString(GetVectorItem((NativeVector*)((byte*)t + 72), (uint)index));
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}
	/// <summary>
	/// Field 6 is at 8 + 16 × 5 = 88.
	/// </summary>
	internal unsafe static sbyte* ReadTechBalanceField6(ETechPdSaldo* t, Locale* locale, Int32 index)
	{
		Exception exception = null;
		sbyte* result = default;
		try
		{
			result = GetLocalizedString(GetVectorItem((NativeVector*)((byte*)t + 88), (uint)index), locale);
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}

	/// <summary>
	/// UTF-16 read of the vector at offset 88.
	/// </summary>
	internal unsafe static ushort* ReadTechBalanceField6(ETechPdSaldo* t, Int32 index)
	{
		Exception exception = null;
		ushort* result = default;
		try
		{
			result = GetUnicodeString(GetVectorItem((NativeVector*)((byte*)t + 88), (uint)index));
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}
	/// <summary>
	/// Field 7 is at 8 + 16 × 6 = 104.
	/// </summary>
	internal unsafe static sbyte* ReadTechBalanceField7(ETechPdSaldo* t, Locale* locale, Int32 index)
	{
		Exception exception = null;
		sbyte* result = default;
		try
		{
			result = GetLocalizedString(GetVectorItem((NativeVector*)((byte*)t + 104), (uint)index), locale);
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}

	/// <summary>
	/// UTF-16 read of the vector at offset 104.
	/// </summary>
	internal unsafe static ushort* ReadTechBalanceField7(ETechPdSaldo* t, Int32 index)
	{
		Exception exception = null;
		ushort* result = default;
		try
		{
			result = GetUnicodeString(GetVectorItem((NativeVector*)((byte*)t + 104), (uint)index));
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}
	/// <summary>
	/// Field 8, the last, is at 8 + 16 × 7 = 120.
	/// </summary>
	internal unsafe static sbyte* ReadTechBalanceField8(ETechPdSaldo* t, Locale* locale, Int32 index)
	{
		Exception exception = null;
		sbyte* result = default;
		try
		{
			result = GetLocalizedString(GetVectorItem((NativeVector*)((byte*)t + 120), (uint)index), locale);
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}

	/// <summary>
	/// UTF-16 read of the vector at offset 120.
	/// </summary>
	internal unsafe static ushort* ReadTechBalanceField8(ETechPdSaldo* t, Int32 index)
	{
		Exception exception = null;
		ushort* result = default;
		try
		{
			result = GetUnicodeString(GetVectorItem((NativeVector*)((byte*)t + 120), (uint)index));
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}
	#endregion

	#region SignedDataFile

	/// <summary>
	/// A SignedDataFile struct has a handle at offset 4, a primary DualString at offset 8 and a
	/// secondary DualString at offset 120. This reads the primary one in the locale's byte form.
	/// </summary>
	internal unsafe static sbyte* ReadSignedDataFileTextPrimary(SignedDataFile* t, Locale* locale)
	{
		Exception exception = null;
		sbyte* result = default;
		try
		{
			// The DualString is read in place, with no vector and no index, so this field holds
			// one string rather than a list.
			result = GetLocalizedString((DualString*)((byte*)t + 8), locale);
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}

	/// <summary>
	/// UTF-16 form of the primary string at offset 8.
	/// </summary>
	internal unsafe static ushort* ReadSignedDataFileTextPrimary(SignedDataFile* t)
	{
		Exception exception = null;
		ushort* result = default;
		try
		{
			result = GetUnicodeString((DualString*)((byte*)t + 8));
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}
	/// <summary>
	/// Status is not stored in the native struct. It comes from the managed Core.SignedDataFile,
	/// found through the handle at offset 4.
	/// </summary>
	internal unsafe static GohubFdu92Status GetSignedDataFileStatus(SignedDataFile* t)
	{
		Exception exception = null;
		GohubFdu92Status result = default;
		try
		{
			// If the handle slot holds 0 (never created, or already released), GCHandle.FromIntPtr
			// throws. That exception is caught below, and the default status is returned.
			result = ResolveSignedDataFileHandle((SignedDataFileHandle*)((byte*)t + 4)).Status;
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}

	/// <summary>
	/// Reads the secondary string at offset 120 in the locale's byte form.
	/// </summary>
	internal unsafe static sbyte* ReadSignedDataFileTextSecondary(SignedDataFile* t, Locale* locale)
	{
		Exception exception = null;
		sbyte* result = default;
		try
		{
			result = GetLocalizedString((DualString*)((byte*)t + 120), locale);
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}

	/// <summary>
	/// UTF-16 form of the secondary string at offset 120.
	/// </summary>
	internal unsafe static ushort* ReadSignedDataFileTextSecondary(SignedDataFile* t)
	{
		Exception exception = null;
		ushort* result = default;
		try
		{
			result = GetUnicodeString((DualString*)((byte*)t + 120));
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}
	/// <summary>
	/// Returns the length of the locale-specific range of the secondary string at offset 120. It
	/// has no try/catch, so exceptions from either helper go straight to the caller instead of to
	/// HandleException.
	/// </summary>
	internal unsafe static Int32 CountSignedDataFileTextUnits(SignedDataFile* t, Locale* locale)
	{
		// GetLocalizedRange gives the range for the locale, and GetRangeLength measures it. The
		// result is narrowed to Int32 by a cast.
		Int32 result = (Int32)GetRangeLength((CharRange*)GetLocalizedRange((DualString*)((byte*)t + 120), locale));
		return result;
	}
	/// <summary>
	/// The revision comes from the managed object and is cast to Int32. On failure the caller gets
	/// 0.
	/// </summary>
	internal unsafe static Int32 GetSignedDataFileRevision(SignedDataFile* t)
	{
		Exception exception = null;
		Int32 result = default;
		try
		{
			// On failure the default 0 is returned, so a real revision of 0 cannot be told apart
			// from a failed lookup.
			result = (Int32)ResolveSignedDataFileHandle((SignedDataFileHandle*)((byte*)t + 4)).Revision;
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}
	/// <summary>
	/// MarshalAs U1 makes the bool cross to native code as a single byte, 1 or 0, instead of the
	/// 4-byte default.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HasSignedDataFileSignature(SignedDataFile* t)
	{
		Exception exception = null;
		bool result = default;
		try
		{
			// Returns the managed object's HasSignature flag as it is, or false if resolving the
			// handle throws.
			result = ResolveSignedDataFileHandle((SignedDataFileHandle*)((byte*)t + 4)).HasSignature;
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}
	/// <summary>
	/// Reports whether the managed object has signer information. It is false both when SignerInfo
	/// is null and when the lookup fails.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HasSignedDataFileSigner(SignedDataFile* t)
	{
		Exception exception = null;
		bool result = default;
		try
		{
			// Casting to object makes the null test a plain reference comparison that skips any
			// overloaded operator. The ternary followed by != 0 just turns that test into a bool.
			result = (((object)ResolveSignedDataFileHandle((SignedDataFileHandle*)((byte*)t + 4)).SignerInfo != null) ? 1 : 0) != 0;
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}
	/// <summary>
	/// Saves the managed object to the file at path, using an encoding that Core.SignedDataFile
	/// builds from the native locale.
	/// </summary>
	internal unsafe static void SaveSignedDataFile(SignedDataFile* t, WString* path, Locale* locale)
	{
		Exception exception = null;
		try
		{
			// Arguments are evaluated left to right: the handle is resolved, then the path is
			// converted, then the locale. An exception at any step stops the save and goes to
			// HandleException.
			ResolveSignedDataFileHandle((SignedDataFileHandle*)((byte*)t + 4)).Save(ToManagedString(path), Core.SignedDataFile.MakeEncoding(ToManagedLocale(locale)));
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
	}

	/// <summary>
	/// Pins impl behind a normal GCHandle and writes the handle's integer form into the first four
	/// bytes of the caller's slot. It returns that same slot pointer, so the call can be chained.
	/// </summary>
	internal unsafe static SignedDataFileHandle* CreateSignedDataFileHandle(SignedDataFileHandle* handle, Core.SignedDataFile impl)
	{
		// A normal GCHandle keeps impl alive even when no managed reference remains, until
		// ReleaseSignedDataFileHandle frees it.
		GCHandle gcHandle = GCHandle.Alloc(impl);
		*(int*)handle = GCHandle.ToIntPtr(gcHandle).ToInt32();
		// The returned pointer is the argument itself; no new memory is allocated here.
		return handle;
	}
	/// <summary>
	/// Frees the GCHandle stored in the slot and then writes 0 into it. Each Create must be matched
	/// by exactly one Release.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void ReleaseSignedDataFileHandle(SignedDataFileHandle* handle)
	{
		IntPtr value = new IntPtr(*(int*)handle);
		// This turns the stored 32-bit value back into a GCHandle. It depends on the slot still
		// holding what Create wrote.
		GCHandle gCHandle = GCHandle.FromIntPtr(value);
		// After Free, the managed object may be collected if nothing else refers to it.
		gCHandle.Free();
		*(int*)handle = 0;
	}

	/// <summary>
	/// Turns the slot back into the managed object. The body does exactly the same lookup as
	/// ResolveSignedDataFileHandle.
	/// </summary>
	internal unsafe static Core.SignedDataFile GetSignedDataFileFromHandle(SignedDataFileHandle* handle)
	{
		IntPtr value = new IntPtr(*(int*)handle);
		GCHandle gCHandle = GCHandle.FromIntPtr(value);
		// Target is cast to Core.SignedDataFile, so a slot holding a handle to some other type
		// throws InvalidCastException.
		return (Core.SignedDataFile)gCHandle.Target;
	}
	/// <summary>
	/// Every SignedDataFile accessor in this region uses this method. A slot that was released to 0
	/// makes FromIntPtr throw.
	/// </summary>
	internal unsafe static Core.SignedDataFile ResolveSignedDataFileHandle(SignedDataFileHandle* handle)
	{
		IntPtr value = new IntPtr(*(int*)handle);
		GCHandle gCHandle = GCHandle.FromIntPtr(value);
		return (Core.SignedDataFile)gCHandle.Target;
	}
	#endregion

	#region SignedDataRecord

	/// <summary>
	/// SignedDataRecord uses the same layout as SignedDataFile: handle at 4, primary DualString at
	/// 8, secondary at 120. This reads the primary string in the locale's byte form.
	/// </summary>
	internal unsafe static sbyte* ReadSignedDataRecordTextPrimary(SignedDataRecord* t, Locale* locale)
	{
		Exception exception = null;
		sbyte* result = default;
		try
		{
			result = GetLocalizedString((DualString*)((byte*)t + 8), locale);
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}

	/// <summary>
	/// UTF-16 form of the record's primary string at offset 8.
	/// </summary>
	internal unsafe static ushort* ReadSignedDataRecordTextPrimary(SignedDataRecord* t)
	{
		Exception exception = null;
		ushort* result = default;
		try
		{
			result = GetUnicodeString((DualString*)((byte*)t + 8));
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}
	/// <summary>
	/// The status type for records is GohubGu27Status, not the file's type. It is read from the
	/// managed Core.SignedDataRecord.
	/// </summary>
	internal unsafe static GohubGu27Status GetSignedDataRecordStatus(SignedDataRecord* t)
	{
		Exception exception = null;
		GohubGu27Status result = default;
		try
		{
			result = ResolveSignedDataRecordHandle((SignedDataRecordHandle*)((byte*)t + 4)).Status;
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}

	/// <summary>
	/// Reads the record's secondary string at offset 120 for the given locale.
	/// </summary>
	internal unsafe static sbyte* ReadSignedDataRecordTextSecondary(SignedDataRecord* t, Locale* locale)
	{
		Exception exception = null;
		sbyte* result = default;
		try
		{
			result = GetLocalizedString((DualString*)((byte*)t + 120), locale);
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}

	/// <summary>
	/// UTF-16 form of the record's secondary string at offset 120.
	/// </summary>
	internal unsafe static ushort* ReadSignedDataRecordTextSecondary(SignedDataRecord* t)
	{
		Exception exception = null;
		ushort* result = default;
		try
		{
			result = GetUnicodeString((DualString*)((byte*)t + 120));
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}
	/// <summary>
	/// Same range-length count as for files, and it also has no try/catch, so exceptions reach the
	/// caller.
	/// </summary>
	internal unsafe static Int32 CountSignedDataRecordTextUnits(SignedDataRecord* t, Locale* locale)
	{
		Int32 result = (Int32)GetRangeLength((CharRange*)GetLocalizedRange((DualString*)((byte*)t + 120), locale));
		return result;
	}
	/// <summary>
	/// Unlike the file and bundle versions, this assigns Revision with no explicit cast. The
	/// default 0 is returned on failure.
	/// </summary>
	internal unsafe static Int32 GetSignedDataRecordRevision(SignedDataRecord* t)
	{
		Exception exception = null;
		Int32 result = default;
		try
		{
			result = ResolveSignedDataRecordHandle((SignedDataRecordHandle*)((byte*)t + 4)).Revision;
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}
	/// <summary>
	/// One-byte bool for native callers. It reports the record's HasSignature flag, or false on
	/// failure.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HasSignedDataRecordSignature(SignedDataRecord* t)
	{
		Exception exception = null;
		bool result = default;
		try
		{
			result = ResolveSignedDataRecordHandle((SignedDataRecordHandle*)((byte*)t + 4)).HasSignature;
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}
	/// <summary>
	/// True only when the record's SignerInfo reference is non-null and the handle resolves.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HasSignedDataRecordSigner(SignedDataRecord* t)
	{
		Exception exception = null;
		bool result = default;
		try
		{
			// The object cast and the 1/0 ternary do the same work as in the file version.
			result = (((object)ResolveSignedDataRecordHandle((SignedDataRecordHandle*)((byte*)t + 4)).SignerInfo != null) ? 1 : 0) != 0;
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}
	/// <summary>
	/// Saves the record to path, with the encoding built by Core.SignedDataRecord from the locale.
	/// </summary>
	internal unsafe static void SaveSignedDataRecord(SignedDataRecord* t, WString* path, Locale* locale)
	{
		Exception exception = null;
		try
		{
			ResolveSignedDataRecordHandle((SignedDataRecordHandle*)((byte*)t + 4)).Save(ToManagedString(path), Core.SignedDataRecord.MakeEncoding(ToManagedLocale(locale)));
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
	}
	/// <summary>
	/// Like SaveSignedDataRecord, but calls SaveData and passes gu27Version through unchanged to
	/// the managed method.
	/// </summary>
	internal unsafe static void SaveSignedDataRecordData(SignedDataRecord* t, WString* path, Locale* locale, Int32 gu27Version)
	{
		Exception exception = null;
		try
		{
			// Any failure here, including a bad path conversion or an unresolved handle, is passed
			// to HandleException. Nothing is returned, so the caller cannot tell whether the save
			// succeeded.
			ResolveSignedDataRecordHandle((SignedDataRecordHandle*)((byte*)t + 4)).SaveData(ToManagedString(path), Core.SignedDataRecord.MakeEncoding(ToManagedLocale(locale)), gu27Version);
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
	}

	/// <summary>
	/// Stores a normal GCHandle for the record in the first four bytes of the slot, which keeps the
	/// record alive until release.
	/// </summary>
	internal unsafe static SignedDataRecordHandle* CreateSignedDataRecordHandle(SignedDataRecordHandle* handle, Core.SignedDataRecord impl)
	{
		GCHandle gcHandle = GCHandle.Alloc(impl);
		*(int*)handle = GCHandle.ToIntPtr(gcHandle).ToInt32();
		return handle;
	}
	/// <summary>
	/// DebuggerStepThrough makes the debugger step over this method instead of into it.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void ReleaseSignedDataRecordHandle(SignedDataRecordHandle* handle)
	{
		IntPtr value = new IntPtr(*(int*)handle);
		GCHandle gCHandle = GCHandle.FromIntPtr(value);
		// After freeing, the zero written next marks the slot as empty, so a later resolve fails
		// instead of reusing a freed handle value.
		gCHandle.Free();
		*(int*)handle = 0;
	}

	/// <summary>
	/// Same lookup as ResolveSignedDataRecordHandle, from the stored 32-bit value back to the
	/// managed record.
	/// </summary>
	internal unsafe static Core.SignedDataRecord GetSignedDataRecordFromHandle(SignedDataRecordHandle* handle)
	{
		IntPtr value = new IntPtr(*(int*)handle);
		GCHandle gCHandle = GCHandle.FromIntPtr(value);
		return (Core.SignedDataRecord)gCHandle.Target;
	}
	/// <summary>
	/// Every record accessor above uses this method. The cast throws if the handle targets another
	/// type.
	/// </summary>
	internal unsafe static Core.SignedDataRecord ResolveSignedDataRecordHandle(SignedDataRecordHandle* handle)
	{
		IntPtr value = new IntPtr(*(int*)handle);
		GCHandle gCHandle = GCHandle.FromIntPtr(value);
		return (Core.SignedDataRecord)gCHandle.Target;
	}
	#endregion

	#region SignedDataBundle

	/// <summary>
	/// SignedDataBundle keeps the same layout: handle at 4, primary DualString at 8, secondary at
	/// 120. This reads the primary string in the locale's byte form.
	/// </summary>
	internal unsafe static sbyte* ReadSignedDataBundleTextPrimary(SignedDataBundle* t, Locale* locale)
	{
		Exception exception = null;
		sbyte* result = default;
		try
		{
			result = GetLocalizedString((DualString*)((byte*)t + 8), locale);
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}

	/// <summary>
	/// UTF-16 form of the bundle's primary string at offset 8.
	/// </summary>
	internal unsafe static ushort* ReadSignedDataBundleTextPrimary(SignedDataBundle* t)
	{
		Exception exception = null;
		ushort* result = default;
		try
		{
			result = GetUnicodeString((DualString*)((byte*)t + 8));
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}
	/// <summary>
	/// The bundle status is a GohubGu45Status, read from the managed Core.SignedDataBundle.
	/// </summary>
	internal unsafe static GohubGu45Status GetSignedDataBundleStatus(SignedDataBundle* t)
	{
		Exception exception = null;
		GohubGu45Status result = default;
		try
		{
			result = ResolveSignedDataBundleHandle((SignedDataBundleHandle*)((byte*)t + 4)).Status;
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}

	/// <summary>
	/// Reads the bundle's secondary string at offset 120 for the given locale.
	/// </summary>
	internal unsafe static sbyte* ReadSignedDataBundleTextSecondary(SignedDataBundle* t, Locale* locale)
	{
		Exception exception = null;
		sbyte* result = default;
		try
		{
			result = GetLocalizedString((DualString*)((byte*)t + 120), locale);
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}

	/// <summary>
	/// UTF-16 form of the bundle's secondary string at offset 120.
	/// </summary>
	internal unsafe static ushort* ReadSignedDataBundleTextSecondary(SignedDataBundle* t)
	{
		Exception exception = null;
		ushort* result = default;
		try
		{
			result = GetUnicodeString((DualString*)((byte*)t + 120));
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}
	/// <summary>
	/// Length of the locale range of the secondary string. Like its file and record counterparts,
	/// it lets exceptions propagate to the caller.
	/// </summary>
	internal unsafe static Int32 CountSignedDataBundleTextUnits(SignedDataBundle* t, Locale* locale)
	{
		Int32 result = (Int32)GetRangeLength((CharRange*)GetLocalizedRange((DualString*)((byte*)t + 120), locale));
		return result;
	}
	/// <summary>
	/// Bundle revision, cast to Int32. It is 0 when the lookup throws.
	/// </summary>
	internal unsafe static Int32 GetSignedDataBundleRevision(SignedDataBundle* t)
	{
		Exception exception = null;
		Int32 result = default;
		try
		{
			result = (Int32)ResolveSignedDataBundleHandle((SignedDataBundleHandle*)((byte*)t + 4)).Revision;
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}
	/// <summary>
	/// One-byte bool for native callers, taken from the bundle's HasSignature flag, or false on
	/// failure.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HasSignedDataBundleSignature(SignedDataBundle* t)
	{
		Exception exception = null;
		bool result = default;
		try
		{
			result = ResolveSignedDataBundleHandle((SignedDataBundleHandle*)((byte*)t + 4)).HasSignature;
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}
	/// <summary>
	/// True only when the bundle's SignerInfo reference is non-null.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HasSignedDataBundleSigner(SignedDataBundle* t)
	{
		Exception exception = null;
		bool result = default;
		try
		{
			result = (((object)ResolveSignedDataBundleHandle((SignedDataBundleHandle*)((byte*)t + 4)).SignerInfo != null) ? 1 : 0) != 0;
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
		return result;
	}
	/// <summary>
	/// Saves the bundle to path, with the encoding built by Core.SignedDataBundle from the locale.
	/// Failures are passed to HandleException.
	/// </summary>
	internal unsafe static void SaveSignedDataBundle(SignedDataBundle* t, WString* path, Locale* locale)
	{
		Exception exception = null;
		try
		{
			ResolveSignedDataBundleHandle((SignedDataBundleHandle*)((byte*)t + 4)).Save(ToManagedString(path), Core.SignedDataBundle.MakeEncoding(ToManagedLocale(locale)));
		}
		catch (Exception ex)
		{
			exception = ex;
			HandleException(exception);
		}
	}

	/// <summary>
	/// Stores a normal GCHandle for the bundle in the slot and returns the same slot pointer.
	/// </summary>
	internal unsafe static SignedDataBundleHandle* CreateSignedDataBundleHandle(SignedDataBundleHandle* handle, Core.SignedDataBundle impl)
	{
		GCHandle gcHandle = GCHandle.Alloc(impl);
		*(int*)handle = GCHandle.ToIntPtr(gcHandle).ToInt32();
		return handle;
	}
	/// <summary>
	/// Frees the bundle's handle and zeroes the slot. The debugger steps over this method.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void ReleaseSignedDataBundleHandle(SignedDataBundleHandle* handle)
	{
		IntPtr value = new IntPtr(*(int*)handle);
		GCHandle gCHandle = GCHandle.FromIntPtr(value);
		gCHandle.Free();
		*(int*)handle = 0;
	}

	/// <summary>
	/// The only lookup for bundles. It turns the 32-bit slot value back into the managed
	/// Core.SignedDataBundle.
	/// </summary>
	internal unsafe static Core.SignedDataBundle ResolveSignedDataBundleHandle(SignedDataBundleHandle* handle)
	{
		IntPtr value = new IntPtr(*(int*)handle);
		GCHandle gCHandle = GCHandle.FromIntPtr(value);
		return (Core.SignedDataBundle)gCHandle.Target;
	}
	#endregion
}
