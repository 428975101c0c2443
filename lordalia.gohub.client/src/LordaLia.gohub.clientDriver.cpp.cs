/*
 * Connects a native client layer to managed code. It tracks the load and unload state of the
 * module, keeps a shared lock object and exit lists, and offers entry points that native
 * structures call to reach managed objects. LoadNativeModule takes a reference on
 * moduleReferenceCount; CleanupAfterLoadFailure or OnAppDomainUnload drops it and calls
 * ShutdownModule when the count reaches zero. Managed objects, such as attachments and load-error
 * messages, are held in GCHandles whose integer value is stored inside native memory, so native
 * code can carry them and resolve them later. Native copy, destroy and release helpers forward to
 * base-part routines at fixed byte offsets.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using RuntimeSupport;
using LordaLia.Gohub;
using LordaLia.Gohub.Client.Core;
using lordalia.gohub.client.@string;
using lordalia.gohub.client.native;
using std;
using boost;
using boost.detail;
using boost.exception_detail;
using NativeAttachment = lordalia.gohub.client.Attachment;
using NativeConnection = lordalia.gohub.client.Connection;
using EData = lordalia.gohub.client.EData;
using Locale = lordalia.gohub.client.locale.Locale;
using NativeString = lordalia.gohub.client.@string.String;

internal partial class Module1
{
	
	/// <summary>
	/// Reports whether a DllMain reason has been recorded; a value of -1 in __native_dllmain_reason
	/// counts as none.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasDllMainReason()
	{
		return (int)__native_dllmain_reason != -1;
	}

	
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsDllProcessAttach()
	{
		// True only for reason value 1. IsUnknownDllReason treats 1 and 0 as the only known
		// values.
		return __native_dllmain_reason == 1;
	}

	
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsDllProcessDetach()
	{
		return __native_dllmain_reason == 0;
	}

	
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasVcclritReason()
	{
		return (int)__native_vcclrit_reason != -1;
	}

	
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsUnknownDllReason()
	{
		// Three cases return true: no DllMain reason (-1), any recorded vcclrit reason, or a
		// DllMain reason other than 1 and 0. For example, reason 2 with vcclrit at -1 gives true,
		// and reason 1 with vcclrit at -1 gives false.
		if ((int)__native_dllmain_reason == -1)
		{
			return true;
		}
		if ((int)__native_vcclrit_reason != -1)
		{
			return true;
		}
		return __native_dllmain_reason != 1 && __native_dllmain_reason != 0;
	}

	
	/// <summary>
	/// Ignores cookie and returns 0.
	/// </summary>
	internal unsafe static int NoOpExitHandler(void* cookie)
	{
		GC.KeepAlive(2147483647);
		return 0;
	}

	
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ShouldShutdownRuntime()
	{
		// True when the domain runtime exists but its flag is false, or when the process runtime
		// exists, is not initialized and native startup is still __uninitialized. OnProcessExit
		// clears both flags, so after it runs this method can report true again.
		return (HasDomainRuntime() && !domainRuntimeInitialized) || (HasProcessRuntime() && !processRuntimeInitialized && __native_startup_state == __enative_startup_state.__uninitialized);
	}

	
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsInitialized()
	{
		return isInitialized;
	}

	
	internal static void ClearExitRequested()
	{
		// With exitRequested at 0, OnAppDomainUnload skips its whole shutdown path.
		exitRequested = 0;
	}

	
	internal static void ResetExitGuard()
	{
		// Setting exitGuard back to 0 lets the Interlocked.Exchange in OnAppDomainUnload succeed
		// one more time.
		exitGuard = 0;
	}

	
	internal static void ClearPendingFlag()
	{
		pendingFlag = false;
	}

	
	/// <summary>
	/// Each of the four progress resets puts one static Progress.State back to its default value.
	/// </summary>
	internal static void ResetFirstProgressState()
	{
		firstProgressState = default(Progress.State);
	}

	
	internal static void ResetSecondProgressState()
	{
		secondProgressState = default(Progress.State);
	}

	
	internal static void ResetThirdProgressState()
	{
		thirdProgressState = default(Progress.State);
	}

	
	internal static void ResetFourthProgressState()
	{
		fourthProgressState = default(Progress.State);
	}

	
	internal unsafe static void ReportDefaultAppDomainLoadFailure(LanguageSupport* languageSupport)
	{
		// The message is stored before the step runs. If the step throws, LoadNativeModule reads
		// the latest text through GetHandleMessage and passes it to ThrowLoadFailure.
		SetHandleMessage((GcHandleSlot*)languageSupport, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		InitializeDefaultAppDomain();
	}

	
	[DebuggerStepThrough]
	internal unsafe static void RegisterUnloadHandlers(LanguageSupport* languageSupport)
	{
		// Same pattern as above: the message names this step in case RegisterDomainUnload throws.
		SetHandleMessage((GcHandleSlot*)languageSupport, "The C++ module failed to load during registration for the unload events.\n");
		RegisterDomainUnload(OnAppDomainUnload);
	}

	
	internal static void InvokeAppExitCallback()
	{
		_app_exit_callback();
	}

	
	/// <summary>
	/// Runs _exit_callback and clears domainRuntimeInitialized. Only when startupCompleted is set
	/// does it call _cexit, reset native startup to __uninitialized and clear startupCompleted, so
	/// a second call skips _cexit. Returns 0 on every path.
	/// </summary>
	internal unsafe static int OnProcessExit(void* cookie)
	{
		_exit_callback();
		domainRuntimeInitialized = false;
		if (startupCompleted)
		{
			_cexit();
			__native_startup_state = __enative_startup_state.__uninitialized;
			startupCompleted = false;
		}
		processRuntimeInitialized = false;
		return 0;
	}

	
	[PrePrepareMethod]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static void OnAppDomainUnload(object source, EventArgs arguments)
	{
		// The atomic swap of exitGuard to 1 lets only the first unload with exitRequested set run
		// the body. The count is decremented before _app_exit_callback runs, and ShutdownModule
		// runs only if that decrement reached zero: a count of 1 becomes 0 and shuts down, while 2
		// becomes 1 and does not.
		if (exitRequested != 0 && Interlocked.Exchange(ref exitGuard, 1) == 0)
		{
			bool isLastReference = Interlocked.Decrement(ref moduleReferenceCount) == 0;
			_app_exit_callback();
			if (isLastReference)
			{
				ShutdownModule();
			}
		}
	}

	
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void CleanupAfterLoadFailure(LanguageSupport* languageSupport, Exception innerException)
	{
		// Drops the reference LoadNativeModule took, runs the app exit callback and shuts down at
		// zero. A failure here goes to ThrowCleanupFailure together with the original load
		// exception. The bare catch covers throws that are not Exception objects and passes null.
		try
		{
			bool isLastReference = Interlocked.Decrement(ref moduleReferenceCount) == 0;
			InvokeAppExitCallback();
			if (isLastReference)
			{
				ShutdownModule();
			}
		}
		catch (Exception caught)
		{
			Exception cleanupException = caught;
			ThrowCleanupFailure(innerException, cleanupException);
		}
		catch
		{
			ThrowCleanupFailure(innerException, null);
		}
	}

	
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	internal unsafe static void LoadNativeModule(LanguageSupport* languageSupport)
	{
		// referenceTaken records whether the increment happened. The catch blocks call
		// CleanupAfterLoadFailure only when there is a reference to drop.
		bool referenceTaken = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			SetHandleMessage((GcHandleSlot*)languageSupport, "The C++ module failed to load.\n");
			// The increment and the flag update sit in the finally of an empty try inside a
			// prepared constrained region. That region runs without thread-abort interruption,
			// which keeps moduleReferenceCount and referenceTaken in step.
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref moduleReferenceCount);
				referenceTaken = true;
			}
			InitializeModule(languageSupport);
		}
		catch (Exception ex)
		{
			if (referenceTaken)
			{
				CleanupAfterLoadFailure(languageSupport, ex);
			}
			// The text passed on is what the handle holds at the moment of failure. That is the
			// message set on entry, unless a later SetHandleMessage call, such as the one in
			// RegisterUnloadHandlers, replaced it.
			ThrowLoadFailure(GetHandleMessage((GcHandleSlot*)languageSupport), ex);
		}
		catch
		{
			if (referenceTaken)
			{
				CleanupAfterLoadFailure(languageSupport, null);
			}
			ThrowLoadFailure(GetHandleMessage((GcHandleSlot*)languageSupport), null);
		}
	}

	
	/// <summary>
	/// Must run before any SetHandleMessage or GetHandleMessage on the same memory, because those
	/// read the first four bytes back as a GCHandle. ReleaseNativeHandle frees the handle again.
	/// </summary>
	internal unsafe static LanguageSupport* InitializeNativeHandle(LanguageSupport* languageSupport)
	{
		AllocateHandleSlot((GcHandleSlot*)languageSupport);
		return languageSupport;
	}

	
	internal unsafe static void ReleaseNativeHandle(LanguageSupport* languageSupport)
	{
		FreeHandleSlot((GcHandleSlot*)languageSupport);
	}

	
	[DebuggerStepThrough]
	internal unsafe static GcHandleSlot* AllocateHandleSlot(GcHandleSlot* slot)
	{
		// A handle to null is created up front, and SetHandleMessage later retargets it. The
		// handle value is stored as a 32-bit int in the slot's first four bytes.
		IntPtr ptr = (IntPtr)GCHandle.Alloc((object)null);
		*(int*)slot = (int)ptr.ToPointer();
		return slot;
	}

	
	[DebuggerStepThrough]
	internal unsafe static void FreeHandleSlot(GcHandleSlot* slot)
	{
		// The slot is zeroed after Free, so it no longer holds the value of the freed handle.
		IntPtr ptr = new IntPtr(*(int*)slot);
		GCHandle handle = (GCHandle)ptr;
		handle.Free();
		*(int*)slot = 0;
	}

	
	[DebuggerStepThrough]
	internal unsafe static GcHandleSlot* SetHandleMessage(GcHandleSlot* slot, string value)
	{
		IntPtr ptr = new IntPtr(*(int*)slot);
		GCHandle handle = (GCHandle)ptr;
		// Replaces the target in place; the handle itself and the slot contents stay the same.
		handle.Target = value;
		return slot;
	}

	
	internal unsafe static string GetHandleMessage(GcHandleSlot* slot)
	{
		IntPtr ptr = new IntPtr(*(int*)slot);
		GCHandle handle = (GCHandle)ptr;
		// The target is cast to string, so the slot may hold only strings or null. Null comes back
		// when only AllocateHandleSlot has run.
		return (string)handle.Target;
	}

	
	[SpecialName]
	internal unsafe static _Container_base_aux* AssignContainerBase(_Container_base_aux* result, _Container_base_aux* source)
	{
		// Returns result as passed; source is not read.
		return result;
	}

	
	/// <summary>
	/// Both what() helpers read the string storage located 12 bytes into the error object and
	/// return its character buffer.
	/// </summary>
	internal unsafe static sbyte* GetLogicErrorWhat(logic_error* error)
	{
		return GetStringBuffer((StringStorage*)((IntPtr)error + 12));
	}

	
	internal unsafe static sbyte* GetRuntimeErrorWhat(runtime_error* error)
	{
		return GetStringBuffer((StringStorage*)((IntPtr)error + 12));
	}

	
	internal unsafe static void _AtModuleExit_m(delegate*<void> pf)
	{
		// Any nonzero result from _atexit_m_appdomain leads to abort(), so the module never
		// continues after that registration does not succeed.
		if (_atexit_m_appdomain(pf) != 0)
		{
			abort();
		}
	}

	
	/// <summary>
	/// A node is two 32-bit words: offset 0 holds the next node and offset 4 the facet pointer.
	/// RegisterFacet writes the same layout inline.
	/// </summary>
	internal unsafe static _Fac_node* InitFacetNode(_Fac_node* node, _Fac_node* _Nextarg, locale.facet* _Facptrarg)
	{
		*(int*)node = (int)_Nextarg;
		*(int*)((IntPtr)node + 4) = (int)_Facptrarg;
		return node;
	}

	
	internal unsafe static void _Fac_tidy_m()
	{
		// Frees the whole facet list under runtime lock 0. The lock is taken in a finally inside a
		// constrained region, and it is released only if locked was set, so an exception before
		// the lock is taken does not unlock it.
		_Fac_node* node = null;
		int lockIndex = 0;
		bool locked = false;
		lockIndex = 0;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				LockRuntime(lockIndex);
				locked = true;
			}
			while (facetListHead != null)
			{
				node = facetListHead;
				// The next pointer, the word at offset 0, is read before FreeFacetNode deletes the
				// node; reading it afterwards would touch freed memory.
				facetListHead = (_Fac_node*)(*(int*)facetListHead);
				FreeFacetNode(node, 1u);
			}
		}
		finally
		{
			if (locked)
			{
				UnlockRuntime(lockIndex);
			}
		}
	}

	
	internal unsafe static void* FreeFacetNode(_Fac_node* node, uint flags)
	{
		DestroyFacetNode(node);
		// Bit 0 of flags decides whether the memory is deleted after destruction. With flags 0
		// only DestroyFacetNode runs. The pointer is returned in both cases.
		if ((flags & 1) != 0)
		{
			delete(node);
		}
		return node;
	}

	
	internal unsafe static void RegisterFacet(locale.facet* facet)
	{
		// The tidy routine is registered only while the list is empty, so it is queued once per
		// filling of the list, not once per facet.
		if (facetListHead == null)
		{
			_AtModuleExit_m((delegate*<void>)(&_Fac_tidy_m));
		}
		// The 8 bytes hold the next pointer and the facet pointer. Each new node is pushed at the
		// head, so the list runs in reverse registration order.
		_Fac_node* node = (_Fac_node*)@new(8u);
		bool constructed = false;
		_Fac_node* result;
		try
		{
			if (node != null)
			{
				*(int*)node = (int)facetListHead;
				*(int*)((IntPtr)node + 4) = (int)facet;
				result = node;
				constructed = true;
			}
			else
			{
				result = null;
				constructed = true;
			}
		}
		finally
		{
			// constructed stays false only if the writes above throw. In that case the raw
			// allocation is deleted while the exception propagates.
			if (!constructed)
			{
				delete(node);
			}
		}
		facetListHead = result;
	}

	
	[SpecialName]
	internal unsafe static NativeRecordA* AssignAwValue(NativeRecordA* result, NativeRecordA* source)
	{
		// Returns result as passed; source is not read.
		return result;
	}

	
	[DebuggerStepThrough]
	internal unsafe static ValueType GetPgObject()
	{
		// lockObjectHandle is treated as a GCHandle value. Null gives null; otherwise the GCHandle
		// rebuilt from it is returned boxed.
		if (lockObjectHandle != null)
		{
			IntPtr ptr = new IntPtr(lockObjectHandle);
			return (ValueType)GCHandle.FromIntPtr(ptr);
		}
		return null;
	}

	
	[DebuggerStepThrough]
	internal unsafe static void SetPgObject(object value)
	{
		// The handle field is zeroed before StoreLockObject stores the new object.
		lockObjectHandle = 0;
		StoreLockObject(value);
	}

	
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasPgLockObject()
	{
		return GetLockObject() != null;
	}

	
	[DebuggerStepThrough]
	internal unsafe static void IncrementLockDepth()
	{
		// When no lock object exists, a fresh object is stored and lockDepth is reset to 0, so
		// this call leaves the depth at 1. Later calls only increment. Two increments give 2, and
		// two decrements later release the object at 0.
		if (!HasPgLockObject())
		{
			object value = new object();
			lockObjectHandle = 0;
			StoreLockObject(value);
			lockDepth = 0;
		}
		lockDepth++;
	}

	
	[DebuggerStepThrough]
	internal static void DecrementLockDepth()
	{
		// Releases the lock object once the depth returns to 0, undoing IncrementLockDepth.
		lockDepth--;
		if (lockDepth == 0)
		{
			ReleaseLockObject();
		}
	}

	
	[DebuggerStepThrough]
	internal static void EnterMonitor()
	{
		// Needs an existing lock object, because Monitor.Enter throws on null.
		// TryEnterMonitorIfReady checks HasPgLockObject first instead.
		Monitor.Enter(GetLockObject());
	}

	
	[DebuggerStepThrough]
	internal static void ExitMonitor()
	{
		Monitor.Exit(GetLockObject());
	}

	
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryEnterMonitorIfReady()
	{
		// Returns true only if the monitor was actually entered.
		bool result = false;
		if (HasPgLockObject())
		{
			Monitor.Enter(GetLockObject());
			result = true;
		}
		return result;
	}

	
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryExitMonitorIfReady()
	{
		bool result = false;
		if (HasPgLockObject())
		{
			Monitor.Exit(GetLockObject());
			result = true;
		}
		return result;
	}

	
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool EnsureLockInitialized()
	{
		// Raises lockDepth by one on every call, so each call needs a matching ReleaseLockDepth
		// before the lock object can be released. Returns whether a lock object now exists.
		IncrementLockDepth();
		return HasPgLockObject();
	}

	
	[DebuggerStepThrough]
	internal static void ReleaseLockDepth()
	{
		// Same steps as DecrementLockDepth: the lock object is released when the depth drops to 0.
		lockDepth--;
		if (lockDepth == 0)
		{
			ReleaseLockObject();
		}
	}

	
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_m()
	{
		bool expected = true;
		int result = 0;
		// Allocates 128 bytes, room for 32 four-byte function-pointer entries (32 × 4 = 128). The
		// encoded pointer is stored as both begin and end, which marks an empty list, and the
		// method returns 1. Without a lock object it returns 0 and leaves the list fields
		// untouched.
		if (EnsureLockInitialized() == expected)
		{
			IntPtr ptr = Marshal.AllocHGlobal(128);
			exitListBegin = (delegate*<void>*)_encode_pointer(ptr.ToPointer());
			exitListEnd = exitListBegin;
			exitListSize = 32u;
			result = 1;
		}
		return result;
	}

	
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		bool expected = true;
		// Same setup for the app-domain exit list, except that the method returns 1 even when the
		// lock check fails and nothing is allocated.
		if (EnsureLockInitialized() == expected)
		{
			IntPtr ptr = Marshal.AllocHGlobal(128);
			__onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(ptr.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	
	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		// The module handle comes from the module that defines ThisModule.
		return typeof(ThisModule).Module.ModuleHandle;
	}

	
	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
	{
		// The pointer value is used as a metadata token in this module. It is resolved to a method
		// handle, then to its native entry point, which is returned as a callable pointer.
		RuntimeMethodHandle methodHandle = GetThisModuleHandle().ResolveMethodHandle((int)(void*)methodToken);
		IntPtr functionPointer = methodHandle.GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}

	
	[SpecialName]
	internal unsafe static CharRange* AssignCrString(CharRange* result, CharRange* source)
	{
		// The whole copy is done by AssignSharedPointer on the same memory.
		AssignSharedPointer((SharedPtrBase*)result, (SharedPtrBase*)source);
		return result;
	}

	
	[SpecialName]
	internal unsafe static SharedPtrBase* AssignSharedPointer(SharedPtrBase* result, SharedPtrBase* source)
	{
		*(int*)result = *(int*)source;
		AssignSharedCount((shared_count*)((IntPtr)result + 4), (shared_count*)((IntPtr)source + 4));
		return result;
	}

	
	internal unsafe static void ReleaseEhObject(ExceptionHolder* holder)
	{
		DestroyExceptionHolderBase((ExceptionHolderBase*)holder);
	}

	
	internal unsafe static void DestroyExceptionDetail(ExceptionDetail* detail)
	{
		DestroyExceptionDetailBase(detail);
		// The clone_base part sits 40 bytes in and is destroyed after the detail base.
		DestroyCloneBase((clone_base*)((IntPtr)detail + 40));
	}

	
	internal unsafe static DateTime? GetAttachmentDate(WString* str)
	{
		// An empty native string yields null without calling AttachmentInfo.ToDate.
		if (!IsEmpty((WStringCore*)str))
		{
			string text = ToManagedString(str);
			return AttachmentInfo.ToDate(text);
		}
		return default(DateTime?);
	}

	
	internal unsafe static sbyte* GetTextField1Localized(NativeAttachment* attachment, Locale* locale)
	{
		// Each text getter reads one DualString at a fixed offset in the attachment: 8, 36, 64,
		// 92, 120, 148, 176, 204 or 232. These are 28 bytes apart, so field 5 is at 8 + 4 × 28 =
		// 120. The Localized form converts through the given locale to narrow characters, and the
		// other form returns wide characters. If HandleManagedException returns, the getter
		// returns null.
		Exception ex = null;
		sbyte* result = default(sbyte*);
		try
		{
			result = GetLocalizedString((DualString*)((IntPtr)attachment + 8), locale);
		}
		catch (Exception error)
		{
			ex = error;
			HandleManagedException(ex);
		}
		return result;
	}

	
	internal unsafe static ushort* GetTextField1(NativeAttachment* attachment)
	{
		Exception ex = null;
		ushort* result = default(ushort*);
		try
		{
			result = GetUnicodeString((DualString*)((IntPtr)attachment + 8));
		}
		catch (Exception error)
		{
			ex = error;
			HandleManagedException(ex);
		}
		return result;
	}

	
	internal unsafe static sbyte* GetTextField2Localized(NativeAttachment* attachment, Locale* locale)
	{
		Exception ex = null;
		sbyte* result = default(sbyte*);
		try
		{
			result = GetLocalizedString((DualString*)((IntPtr)attachment + 36), locale);
		}
		catch (Exception error)
		{
			ex = error;
			HandleManagedException(ex);
		}
		return result;
	}

	
	internal unsafe static ushort* GetTextField2(NativeAttachment* attachment)
	{
		Exception ex = null;
		ushort* result = default(ushort*);
		try
		{
			result = GetUnicodeString((DualString*)((IntPtr)attachment + 36));
		}
		catch (Exception error)
		{
			ex = error;
			HandleManagedException(ex);
		}
		return result;
	}

	
	internal unsafe static sbyte* GetTextField3Localized(NativeAttachment* attachment, Locale* locale)
	{
		Exception ex = null;
		sbyte* result = default(sbyte*);
		try
		{
			result = GetLocalizedString((DualString*)((IntPtr)attachment + 64), locale);
		}
		catch (Exception error)
		{
			ex = error;
			HandleManagedException(ex);
		}
		return result;
	}

	
	internal unsafe static ushort* GetTextField3(NativeAttachment* attachment)
	{
		Exception ex = null;
		ushort* result = default(ushort*);
		try
		{
			result = GetUnicodeString((DualString*)((IntPtr)attachment + 64));
		}
		catch (Exception error)
		{
			ex = error;
			HandleManagedException(ex);
		}
		return result;
	}

	
	internal unsafe static sbyte* GetTextField4Localized(NativeAttachment* attachment, Locale* locale)
	{
		Exception ex = null;
		sbyte* result = default(sbyte*);
		try
		{
			result = GetLocalizedString((DualString*)((IntPtr)attachment + 92), locale);
		}
		catch (Exception error)
		{
			ex = error;
			HandleManagedException(ex);
		}
		return result;
	}

	
	internal unsafe static ushort* GetTextField4(NativeAttachment* attachment)
	{
		Exception ex = null;
		ushort* result = default(ushort*);
		try
		{
			result = GetUnicodeString((DualString*)((IntPtr)attachment + 92));
		}
		catch (Exception error)
		{
			ex = error;
			HandleManagedException(ex);
		}
		return result;
	}

	
	internal unsafe static sbyte* GetTextField5Localized(NativeAttachment* attachment, Locale* locale)
	{
		Exception ex = null;
		sbyte* result = default(sbyte*);
		try
		{
			result = GetLocalizedString((DualString*)((IntPtr)attachment + 120), locale);
		}
		catch (Exception error)
		{
			ex = error;
			HandleManagedException(ex);
		}
		return result;
	}

	
	internal unsafe static ushort* GetTextField5(NativeAttachment* attachment)
	{
		Exception ex = null;
		ushort* result = default(ushort*);
		try
		{
			result = GetUnicodeString((DualString*)((IntPtr)attachment + 120));
		}
		catch (Exception error)
		{
			ex = error;
			HandleManagedException(ex);
		}
		return result;
	}

	
	internal unsafe static sbyte* GetTextField6Localized(NativeAttachment* attachment, Locale* locale)
	{
		Exception ex = null;
		sbyte* result = default(sbyte*);
		try
		{
			// Field 6: 8 + 5 × 28 = 148.
			result = GetLocalizedString((DualString*)((IntPtr)attachment + 148), locale);
		}
		catch (Exception error)
		{
			ex = error;
			HandleManagedException(ex);
		}
		return result;
	}

	
	internal unsafe static ushort* GetTextField6(NativeAttachment* attachment)
	{
		Exception ex = null;
		ushort* result = default(ushort*);
		try
		{
			result = GetUnicodeString((DualString*)((IntPtr)attachment + 148));
		}
		catch (Exception error)
		{
			ex = error;
			HandleManagedException(ex);
		}
		return result;
	}

	
	internal unsafe static sbyte* GetTextField7Localized(NativeAttachment* attachment, Locale* locale)
	{
		Exception ex = null;
		sbyte* result = default(sbyte*);
		try
		{
			result = GetLocalizedString((DualString*)((IntPtr)attachment + 176), locale);
		}
		catch (Exception error)
		{
			ex = error;
			HandleManagedException(ex);
		}
		return result;
	}

	
	internal unsafe static ushort* GetTextField7(NativeAttachment* attachment)
	{
		Exception ex = null;
		ushort* result = default(ushort*);
		try
		{
			result = GetUnicodeString((DualString*)((IntPtr)attachment + 176));
		}
		catch (Exception error)
		{
			ex = error;
			HandleManagedException(ex);
		}
		return result;
	}

	
	internal unsafe static sbyte* GetTextField8Localized(NativeAttachment* attachment, Locale* locale)
	{
		Exception ex = null;
		sbyte* result = default(sbyte*);
		try
		{
			result = GetLocalizedString((DualString*)((IntPtr)attachment + 204), locale);
		}
		catch (Exception error)
		{
			ex = error;
			HandleManagedException(ex);
		}
		return result;
	}

	
	internal unsafe static ushort* GetTextField8(NativeAttachment* attachment)
	{
		Exception ex = null;
		ushort* result = default(ushort*);
		try
		{
			result = GetUnicodeString((DualString*)((IntPtr)attachment + 204));
		}
		catch (Exception error)
		{
			ex = error;
			HandleManagedException(ex);
		}
		return result;
	}

	
	internal unsafe static sbyte* GetTextField9Localized(NativeAttachment* attachment, Locale* locale)
	{
		Exception ex = null;
		sbyte* result = default(sbyte*);
		try
		{
			// Field 9, the last one, starts at 8 + 8 × 28 = 232.
			result = GetLocalizedString((DualString*)((IntPtr)attachment + 232), locale);
		}
		catch (Exception error)
		{
			ex = error;
			HandleManagedException(ex);
		}
		return result;
	}

	
	internal unsafe static ushort* GetTextField9(NativeAttachment* attachment)
	{
		Exception ex = null;
		ushort* result = default(ushort*);
		try
		{
			result = GetUnicodeString((DualString*)((IntPtr)attachment + 232));
		}
		catch (Exception error)
		{
			ex = error;
			HandleManagedException(ex);
		}
		return result;
	}

	
	internal unsafe static void SaveAttachment(NativeAttachment* attachment, WString* path)
	{
		Exception ex = null;
		try
		{
			// The managed Attachment is reached through the GCHandle stored 4 bytes into the
			// native attachment. An empty path reaches Save as null, because ToManagedString maps
			// empty strings to null.
			ResolveAttachmentHandle((AttachmentHandle*)((IntPtr)attachment + 4)).Save(ToManagedString(path));
		}
		catch (Exception error)
		{
			ex = error;
			HandleManagedException(ex);
		}
	}

	
	internal unsafe static void SaveAttachmentUserData(NativeAttachment* attachment, WString* path)
	{
		Exception ex = null;
		try
		{
			// Same lookup as SaveAttachment, but calls SaveUserData.
			ResolveAttachmentHandle((AttachmentHandle*)((IntPtr)attachment + 4)).SaveUserData(ToManagedString(path));
		}
		catch (Exception error)
		{
			ex = error;
			HandleManagedException(ex);
		}
	}

	
	internal unsafe static DualString* AssignDualString(DualString* result, DualString* source)
	{
		// A DualString is copied as a wide string at offset 0 and a narrow string at offset 8.
		// Both parts are assigned so they stay matched. FileKeyInfo relies on a 28-byte size for
		// this type.
		AssignWString((WString*)result, (WString*)source);
		AssignNativeString((NativeString*)((IntPtr)result + 8), (NativeString*)((IntPtr)source + 8));
		return result;
	}

	
	internal unsafe static WString* AssignWString(WString* result, WString* source)
	{
		AssignCtString((WStringCore*)result, (WStringCore*)source);
		return result;
	}

	
	internal unsafe static WStringCore* AssignCtString(WStringCore* result, WStringCore* source)
	{
		// The copy comes down to AssignSharedBuffer, so any sharing of the buffer is decided
		// there.
		AssignSharedBuffer((SharedBuffer*)result, (SharedBuffer*)source);
		return result;
	}

	
	internal unsafe static AttachmentHandle* AllocateAttachmentHandle(AttachmentHandle* handleSlot, Attachment att)
	{
		// The GCHandle keeps att reachable while native code holds only the integer;
		// FreeAttachmentHandle must release it.
		IntPtr ptr = (IntPtr)GCHandle.Alloc((object)att);
		*(int*)handleSlot = (int)ptr.ToPointer();
		return handleSlot;
	}

	
	[DebuggerStepThrough]
	internal unsafe static void FreeAttachmentHandle(AttachmentHandle* handleSlot)
	{
		IntPtr ptr = new IntPtr(*(int*)handleSlot);
		GCHandle handle = (GCHandle)ptr;
		handle.Free();
		*(int*)handleSlot = 0;
	}

	
	internal unsafe static Attachment GetAttachmentFromHandle(AttachmentHandle* handleSlot)
	{
		Attachment result;
		IntPtr ptr = new IntPtr(*(int*)handleSlot);
		GCHandle handle = (GCHandle)ptr;
		result = (Attachment)handle.Target;
		return result;
	}

	
	internal unsafe static Attachment ResolveAttachmentHandle(AttachmentHandle* handleSlot)
	{
		Attachment result;
		// Same steps as GetAttachmentFromHandle: the slot's integer is turned back into a GCHandle
		// and its target cast to Attachment.
		IntPtr ptr = new IntPtr(*(int*)handleSlot);
		GCHandle handle = (GCHandle)ptr;
		result = (Attachment)handle.Target;
		return result;
	}

	
	internal unsafe static string ToManagedString(WString* str)
	{
		string result;
		// Empty native strings map to null, not to "". In GetEncodingCodePage, an empty name
		// therefore makes Encoding.GetEncoding throw, and the catch passes that exception to
		// HandleManagedException.
		if (!IsEmpty((WStringCore*)str))
		{
			// new string(char*) reads up to the first zero character, so the buffer from GetChars
			// must be zero-terminated.
			result = new string((char*)GetChars((WStringCore*)str));
		}
		else
		{
			result = null;
		}
		return result;
	}

	
	internal unsafe static ClientAgentActivator* ActivateClientAgent(ClientAgentActivator* result)
	{
		// Activates the agent and returns result as passed.
		LordaLia.Gohub.ClienAgent.Activate();
		return result;
	}

	
	internal unsafe static void ThrowClientException(WString* text)
	{
		Exception ex = null;
		try
		{
			// The exception is thrown and caught here, so it is handed to HandleManagedException
			// like the others. Its message is the converted text, or null if the text is empty.
			throw new ClientException(ClientError.Code.OTHER_ERROR, ToManagedString(text));
		}
		catch (Exception error)
		{
			ex = error;
			HandleManagedException(ex);
		}
	}

	
	internal unsafe static int GetEncodingCodePage(WString* encodingName)
	{
		Exception ex = null;
		int result;
		try
		{
			result = Encoding.GetEncoding(ToManagedString(encodingName)).CodePage;
		}
		catch (Exception error)
		{
			ex = error;
			HandleManagedException(ex);
			// The result is set to 0 so the method has a defined return value if
			// HandleManagedException returns.
			result = default(int);
		}
		return result;
	}

	
	internal unsafe static void MountKeyFile(WString* keyId, WString* path)
	{
		Exception ex = null;
		try
		{
			// Both arguments go through ToManagedString, so an empty keyId or path reaches
			// MountFileKey as null.
			FileKeyManager.MountFileKey(ToManagedString(keyId), ToManagedString(path));
		}
		catch (Exception error)
		{
			ex = error;
			HandleManagedException(ex);
		}
	}

	
	internal unsafe static void UnmountKeyFile(WString* keyId)
	{
		Exception ex = null;
		try
		{
			FileKeyManager.UnmountFileKey(ToManagedString(keyId));
		}
		catch (Exception error)
		{
			ex = error;
			HandleManagedException(ex);
		}
	}

	
	/// <summary>
	/// Each shared-pointer release helper drops the count stored 4 bytes into its pointer. They
	/// differ only in the pointer type they accept.
	/// </summary>
	internal unsafe static void ReleaseGoSharedCount(SharedPointerA* pointer)
	{
		ReleaseSharedCount((shared_count*)((IntPtr)pointer + 4));
	}

	
	internal unsafe static void ReleaseGhSharedCount(SharedPointerB* pointer)
	{
		ReleaseSharedCount((shared_count*)((IntPtr)pointer + 4));
	}

	
	internal unsafe static void ReleaseGpSharedCount(SharedPointerC* pointer)
	{
		ReleaseSharedCount((shared_count*)((IntPtr)pointer + 4));
	}

	
	internal unsafe static void ReleaseGiSharedCount(SharedPointerD* pointer)
	{
		ReleaseSharedCount((shared_count*)((IntPtr)pointer + 4));
	}

	
	internal unsafe static void ReleaseGqSharedCount(SharedPointerE* pointer)
	{
		ReleaseSharedCount((shared_count*)((IntPtr)pointer + 4));
	}

	
	internal unsafe static void ReleaseGjSharedCount(SharedPointerF* pointer)
	{
		ReleaseSharedCount((shared_count*)((IntPtr)pointer + 4));
	}

	
	internal unsafe static void ReleaseGrSharedCount(SharedPointerG* pointer)
	{
		ReleaseSharedCount((shared_count*)((IntPtr)pointer + 4));
	}

	
	internal unsafe static void ReleaseGkSharedCount(SharedPointerH* pointer)
	{
		ReleaseSharedCount((shared_count*)((IntPtr)pointer + 4));
	}

	
	internal unsafe static void ReleaseGsSharedCount(SharedPointerI* pointer)
	{
		ReleaseSharedCount((shared_count*)((IntPtr)pointer + 4));
	}

	
	internal unsafe static void ReleaseGlSharedCount(SharedPointerJ* pointer)
	{
		ReleaseSharedCount((shared_count*)((IntPtr)pointer + 4));
	}

	
	internal unsafe static void ReleaseGtSharedCount(SharedPointerK* pointer)
	{
		ReleaseSharedCount((shared_count*)((IntPtr)pointer + 4));
	}

	
	internal unsafe static void ReleaseGmSharedCount(SharedPointerL* pointer)
	{
		ReleaseSharedCount((shared_count*)((IntPtr)pointer + 4));
	}

	
	internal unsafe static void ReleaseGuSharedCount(SharedPointerM* pointer)
	{
		ReleaseSharedCount((shared_count*)((IntPtr)pointer + 4));
	}

	
	internal unsafe static void ReleaseGnSharedCount(SharedPointerN* pointer)
	{
		ReleaseSharedCount((shared_count*)((IntPtr)pointer + 4));
	}

	
	internal unsafe static void DestroyGyBase(NativeContainer* container)
	{
		DestroyNativeContainerBase((NativeContainerBase*)container);
	}

	
	internal unsafe static FileKeyInfo* AssignFileKeyInfo(FileKeyInfo* result, FileKeyInfo* source)
	{
		// Two DualStrings sit at offsets 0 and 28, which matches the 28-byte size of one
		// DualString.
		AssignDualString((DualString*)result, (DualString*)source);
		AssignDualString((DualString*)((IntPtr)result + 28), (DualString*)((IntPtr)source + 28));
		return result;
	}

	
	internal unsafe static void* DeleteFileKeyInfo(FileKeyInfo* info, uint flags)
	{
		DestroyFileKeyInfo(info);
		if ((flags & 1) != 0)
		{
			delete(info);
		}
		return info;
	}

	
	/// <summary>
	/// Each counted-base helper forwards its object unchanged to ReleaseCountedBase.
	/// </summary>
	internal unsafe static void ReleaseHcCountedBase(CountedImplA* counted)
	{
		ReleaseCountedBase((sp_counted_base*)counted);
	}

	
	internal unsafe static void ReleaseHdCountedBase(CountedImplB* counted)
	{
		ReleaseCountedBase((sp_counted_base*)counted);
	}

	
	internal unsafe static void ReleaseHeCountedBase(CountedImplC* counted)
	{
		ReleaseCountedBase((sp_counted_base*)counted);
	}

	
	internal unsafe static void ReleaseHfCountedBase(CountedImplD* counted)
	{
		ReleaseCountedBase((sp_counted_base*)counted);
	}

	
	internal unsafe static void ReleaseHgCountedBase(CountedImplE* counted)
	{
		ReleaseCountedBase((sp_counted_base*)counted);
	}

	
	internal unsafe static void ReleaseHhCountedBase(CountedImplF* counted)
	{
		ReleaseCountedBase((sp_counted_base*)counted);
	}

	
	internal unsafe static void ReleaseHiCountedBase(CountedImplG* counted)
	{
		ReleaseCountedBase((sp_counted_base*)counted);
	}

	
	internal unsafe static void* DeleteAttachment3(NativeAttachment* attachment, uint flags)
	{
		DestroyAttachment(attachment);
		// Same flag rule as FreeFacetNode: bit 0 adds the delete after DestroyAttachment.
		if ((flags & 1) != 0)
		{
			delete(attachment);
		}
		return attachment;
	}

	
	internal unsafe static void* DeleteEData(EData* data, uint flags)
	{
		DestroyEData(data);
		if ((flags & 1) != 0)
		{
			delete(data);
		}
		return data;
	}

	
	internal unsafe static void SendDocument(NativeConnection* connection, Document doc)
	{
		// The connection handle sits 344 bytes into the native connection and is resolved to the
		// managed connection before Send. Unlike the attachment helpers, neither send method
		// catches exceptions.
		doc.Send(ResolveConnection((ConnectionHandle*)((IntPtr)connection + 344)));
	}

	
	internal unsafe static void SendReceivedDocument(NativeConnection* connection, Document document, string docId)
	{
		// Same connection lookup as SendDocument; docId is passed through unchanged.
		document.SendReceived(ResolveConnection((ConnectionHandle*)((IntPtr)connection + 344)), docId);
	}
}
