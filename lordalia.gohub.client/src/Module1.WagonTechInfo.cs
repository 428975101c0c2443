/*
 * Gives managed code typed access to a native WagonTechInfo record and to shared-count and handle
 * helpers, using pointer arithmetic over unmanaged imports. The string readers step to one of
 * seven DualString fields inside the record. They pass it either to GetLocalizedString with a
 * Locale or to GetUnicodeString. The state readers pass the fields from offset 344 onward to
 * ReadStateValue. AssignFrom, ReleaseOwnedCount and DisposeAndFree treat a SharedPointerBase as a
 * 4-byte value followed by a shared_count. The Alloc/Free pairs keep a managed object alive in a
 * GCHandle stored in a holder until the matching Free.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Windows.Forms;
using Microsoft.VisualC;
using Microsoft.Win32;
using std;
using lordalia.gohub.client;
using lordalia.gohub.client.locale;
using lordalia.gohub.client.@string;

internal partial class Module1
{
	/// <summary>
	/// Frees a native block; DisposeAndFree and DisposeWagSpecCond call it only when bit 0 of their
	/// flags is set.
	/// </summary>
	[DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static void delete(void* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static uint ReadStateValue(std.StateRecord* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public unsafe extern static void ReleaseTarget(std.ReleaseTarget* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public unsafe extern static void delete(void* p0, void* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public unsafe extern static ushort* GetUnicodeString(DualString* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public unsafe extern static sbyte* GetLocalizedString(DualString* p0, Locale* p1);

	/// <summary>
	/// AssignFrom calls this with the target's shared_count first and the source's second.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static boost.detail.shared_count* AssignSharedCount(boost.detail.shared_count* p0, boost.detail.shared_count* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public unsafe extern static boost.detail.shared_count* AcquireSharedCount(boost.detail.shared_count* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static void ReleaseCountedBase(boost.detail.sp_counted_base* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public unsafe extern static void ReleaseSharedCount(boost.detail.shared_count* p0);

	/// <summary>
	/// Returns the first DualString, 148 bytes into the record, converted for the given locale. The
	/// seven string fields lie 28 bytes apart (148, 176, up to 316), so each Read*DualString pair
	/// differs only in this offset.
	/// </summary>
	internal static unsafe sbyte* ReadFirstDualString(WagonTechInfo* info, Locale* locale)
	{
		Exception @object = null;
		sbyte* result = null;
		try
		{
			result = Module1.GetLocalizedString((DualString*)((byte*)info + 148), locale);
		}
		catch (Exception ex)
		{
			@object = ex;
			// Exceptions go to HandleException; if that returns, result is still null, so callers
			// must treat null as a failed read.
			Module1.HandleException(@object);
		}
		return result;
	}

	/// <summary>
	/// Reads the same field at offset 148, without a locale, as 16-bit characters instead of bytes.
	/// </summary>
	internal static unsafe ushort* ReadFirstDualString(WagonTechInfo* info)
	{
		Exception @object = null;
		ushort* result = null;
		try
		{
			result = Module1.GetUnicodeString((DualString*)((byte*)info + 148));
		}
		catch (Exception ex)
		{
			@object = ex;
			Module1.HandleException(@object);
		}
		return result;
	}

	internal static unsafe sbyte* ReadSecondDualString(WagonTechInfo* info, Locale* locale)
	{
		Exception @object = null;
		sbyte* result = null;
		try
		{
			// 176 = 148 + 28, so the second field directly follows the first.
			result = Module1.GetLocalizedString((DualString*)((byte*)info + 176), locale);
		}
		catch (Exception ex)
		{
			@object = ex;
			Module1.HandleException(@object);
		}
		return result;
	}

	internal static unsafe ushort* ReadSecondDualString(WagonTechInfo* info)
	{
		Exception @object = null;
		ushort* result = null;
		try
		{
			result = Module1.GetUnicodeString((DualString*)((byte*)info + 176));
		}
		catch (Exception ex)
		{
			@object = ex;
			Module1.HandleException(@object);
		}
		return result;
	}

	internal static unsafe sbyte* ReadThirdDualString(WagonTechInfo* info, Locale* locale)
	{
		Exception @object = null;
		sbyte* result = null;
		try
		{
			result = Module1.GetLocalizedString((DualString*)((byte*)info + 204), locale);
		}
		catch (Exception ex)
		{
			@object = ex;
			Module1.HandleException(@object);
		}
		return result;
	}

	internal static unsafe ushort* ReadThirdDualString(WagonTechInfo* info)
	{
		Exception @object = null;
		ushort* result = null;
		try
		{
			result = Module1.GetUnicodeString((DualString*)((byte*)info + 204));
		}
		catch (Exception ex)
		{
			@object = ex;
			Module1.HandleException(@object);
		}
		return result;
	}

	internal static unsafe sbyte* ReadFourthDualString(WagonTechInfo* info, Locale* locale)
	{
		Exception @object = null;
		sbyte* result = null;
		try
		{
			result = Module1.GetLocalizedString((DualString*)((byte*)info + 232), locale);
		}
		catch (Exception ex)
		{
			@object = ex;
			Module1.HandleException(@object);
		}
		return result;
	}

	internal static unsafe ushort* ReadFourthDualString(WagonTechInfo* info)
	{
		Exception @object = null;
		ushort* result = null;
		try
		{
			result = Module1.GetUnicodeString((DualString*)((byte*)info + 232));
		}
		catch (Exception ex)
		{
			@object = ex;
			Module1.HandleException(@object);
		}
		return result;
	}

	internal static unsafe sbyte* ReadFifthDualString(WagonTechInfo* info, Locale* locale)
	{
		Exception @object = null;
		sbyte* result = null;
		try
		{
			result = Module1.GetLocalizedString((DualString*)((byte*)info + 260), locale);
		}
		catch (Exception ex)
		{
			@object = ex;
			Module1.HandleException(@object);
		}
		return result;
	}

	internal static unsafe ushort* ReadFifthDualString(WagonTechInfo* info)
	{
		Exception @object = null;
		ushort* result = null;
		try
		{
			result = Module1.GetUnicodeString((DualString*)((byte*)info + 260));
		}
		catch (Exception ex)
		{
			@object = ex;
			Module1.HandleException(@object);
		}
		return result;
	}

	internal static unsafe sbyte* ReadSixthDualString(WagonTechInfo* info, Locale* locale)
	{
		Exception @object = null;
		sbyte* result = null;
		try
		{
			result = Module1.GetLocalizedString((DualString*)((byte*)info + 288), locale);
		}
		catch (Exception ex)
		{
			@object = ex;
			Module1.HandleException(@object);
		}
		return result;
	}

	internal static unsafe ushort* ReadSixthDualString(WagonTechInfo* info)
	{
		Exception @object = null;
		ushort* result = null;
		try
		{
			result = Module1.GetUnicodeString((DualString*)((byte*)info + 288));
		}
		catch (Exception ex)
		{
			@object = ex;
			Module1.HandleException(@object);
		}
		return result;
	}

	internal static unsafe sbyte* ReadSeventhDualString(WagonTechInfo* info, Locale* locale)
	{
		Exception @object = null;
		sbyte* result = null;
		try
		{
			// 316 is the last string field; 316 + 28 = 344 is where the first state record starts.
			result = Module1.GetLocalizedString((DualString*)((byte*)info + 316), locale);
		}
		catch (Exception ex)
		{
			@object = ex;
			Module1.HandleException(@object);
		}
		return result;
	}

	internal static unsafe ushort* ReadSeventhDualString(WagonTechInfo* info)
	{
		Exception @object = null;
		ushort* result = null;
		try
		{
			result = Module1.GetUnicodeString((DualString*)((byte*)info + 316));
		}
		catch (Exception ex)
		{
			@object = ex;
			Module1.HandleException(@object);
		}
		return result;
	}

	/// <summary>
	/// Reads the state record at offset 344; the four records are 16 bytes apart (344, 360, 376,
	/// 392). The uint is cast to int, so in an unchecked context values above int.MaxValue come
	/// back negative, e.g. 4294967295 gives -1.
	/// </summary>
	internal static unsafe int ReadStateCodeA(WagonTechInfo* info)
	{
		return (int)Module1.ReadStateValue((std.StateRecord*)((byte*)info + 344));
	}

	/// <summary>
	/// Releases only the shared_count 4 bytes into the pointer; the leading 4 bytes are left
	/// untouched.
	/// </summary>
	internal unsafe static void ReleaseOwnedCount(boost.SharedPointerBase* pointer)
	{
		Module1.ReleaseSharedCount((boost.detail.shared_count*)((byte*)pointer + 4));
	}

	internal static unsafe int ReadStateCodeB(WagonTechInfo* info)
	{
		return (int)Module1.ReadStateValue((std.StateRecord*)((byte*)info + 360));
	}

	/// <summary>
	/// Copies the leading 4-byte value as raw bits, then lets AssignSharedCount update the target's
	/// shared_count at offset 4 from the source's, and returns target.
	/// </summary>
	[SpecialName]
	internal unsafe static boost.SharedPointerBase* AssignFrom(boost.SharedPointerBase* target, boost.SharedPointerBase* source)
	{
		*(int*)target = *(int*)source;
		Module1.AssignSharedCount((boost.detail.shared_count*)((byte*)target + 4), (boost.detail.shared_count*)((byte*)source + 4));
		return target;
	}

	internal static unsafe int ReadStateCodeC(WagonTechInfo* info)
	{
		return (int)Module1.ReadStateValue((std.StateRecord*)((byte*)info + 376));
	}

	internal static unsafe int ReadStateCodeD(WagonTechInfo* info)
	{
		return (int)Module1.ReadStateValue((std.StateRecord*)((byte*)info + 392));
	}

	/// <summary>
	/// Allocates a normal GCHandle that keeps value reachable and writes its IntPtr into the first
	/// pointer-sized slot of holder. Each call must be matched by exactly one FreeWagSpecHandle on
	/// the same holder.
	/// </summary>
	internal static unsafe GcHandleHolderA* AllocWagSpecHandle(GcHandleHolderA* holder, LordaLia.Gohub.Client.Core.WagSpecCond value)
	{
		IntPtr intPtr = GCHandle.ToIntPtr(GCHandle.Alloc(value));
		*(IntPtr*)holder = intPtr;
		return holder;
	}

	/// <summary>
	/// Frees the stored handle and zeroes the slot; a second call on the same holder passes
	/// IntPtr.Zero to GCHandle.FromIntPtr, which throws InvalidOperationException.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void FreeWagSpecHandle(GcHandleHolderA* holder)
	{
		IntPtr intPtr = *(IntPtr*)holder;
		GCHandle gchandle = GCHandle.FromIntPtr(intPtr);
		gchandle.Free();
		*(IntPtr*)holder = IntPtr.Zero;
	}

	/// <summary>
	/// Same pattern as AllocWagSpecHandle, for a managed WagonTechInfo; pair it with
	/// FreeWagonHandle.
	/// </summary>
	internal static unsafe GcHandleHolderB* AllocWagonHandle(GcHandleHolderB* holder, LordaLia.Gohub.Client.Core.WagonTechInfo value)
	{
		IntPtr intPtr = GCHandle.ToIntPtr(GCHandle.Alloc(value));
		*(IntPtr*)holder = intPtr;
		return holder;
	}

	[DebuggerStepThrough]
	internal unsafe static void FreeWagonHandle(GcHandleHolderB* holder)
	{
		IntPtr intPtr = *(IntPtr*)holder;
		GCHandle gchandle = GCHandle.FromIntPtr(intPtr);
		gchandle.Free();
		*(IntPtr*)holder = IntPtr.Zero;
	}

	/// <summary>
	/// Passes the holder's own address to ReleaseTarget with no field offset applied.
	/// </summary>
	internal static unsafe void ReleaseHolder(std.ReleaseHolder* holder)
	{
		Module1.ReleaseTarget((std.ReleaseTarget*)holder);
	}

	/// <summary>
	/// Releases the shared count first, then frees the block only if bit 0 of flags is set: flags 1
	/// frees, flags 0 or 2 do not. The pointer is returned either way, so after a freeing call it
	/// points to freed memory.
	/// </summary>
	internal static unsafe void* DisposeAndFree(boost.SharedPointerBase* pointer, uint flags)
	{
		Module1.ReleaseOwnedCount(pointer);
		if ((flags & 1u) != 0u)
		{
			Module1.delete((void*)pointer);
		}
		return (void*)pointer;
	}

	internal static unsafe void ReleaseCountedObject(boost.detail.CountedObject* counted)
	{
		Module1.ReleaseCountedBase((boost.detail.sp_counted_base*)counted);
	}

	/// <summary>
	/// DestroyWagSpecCond runs before the memory is freed, and the free happens only when bit 0 of
	/// flags is set, as in DisposeAndFree.
	/// </summary>
	internal static unsafe void* DisposeWagSpecCond(WagSpecCond* condition, uint flags)
	{
		Module1.DestroyWagSpecCond(condition);
		if ((flags & 1u) != 0u)
		{
			Module1.delete((void*)condition);
		}
		return (void*)condition;
	}
}
