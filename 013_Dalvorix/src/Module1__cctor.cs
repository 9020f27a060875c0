/*
 * Tracks how far a module's load and unload have progressed, and supplies small helpers for native
 * memory blocks. Fixed-address static flags and d.Progress.State fields record the load state, and
 * the Reset methods return each one to zero, false or Inactive. Initialize and the other
 * d.LanguageSupport methods keep a message string in a GCHandle whose value is stored in the first
 * four bytes of that block, so a failure is reported with the message of the step that was
 * running. DomainUnload and Cleanup share the counter bu, and only the call that brings it to zero
 * goes on to ez. The remaining helpers set up exit lists and reach int and double arrays through a
 * stored 32-bit address.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Security;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using Microsoft.VisualC;

internal partial class Module1
{
    /// <summary>
    /// DomainUnload sets this to 1 with Interlocked.Exchange, so its unload body runs at most once
    /// until ResetUninitializeFlag clears it again.
    /// </summary>
    [FixedAddressValueType]
    internal static Int32 uninitializeStarted;

    [FixedAddressValueType]
    internal static d.Progress.State vtableState;

    [FixedAddressValueType]
    internal static bool isInitialized;

    [FixedAddressValueType]
    internal static d.Progress.State processState;

    /// <summary>
    /// While this is zero, DomainUnload returns without doing anything.
    /// </summary>
    [FixedAddressValueType]
    internal static int isLoaded;

    [FixedAddressValueType]
    internal static d.Progress.State nativeState;

    [FixedAddressValueType]
    internal static d.Progress.State domainState;

    /// <summary>
    /// _initatexit_app_domain sets this to 0x20 slots, which at 4 bytes each fill the 0x80-byte
    /// block it allocates.
    /// </summary>
    [FixedAddressValueType]
    internal static UInt32 __exit_list_size_app_domain;

    [FixedAddressValueType]
    internal static d.m moduleCookie;

    /// <summary>
    /// _initatexit_app_domain points this and __onexitend_app_domain at the same newly allocated
    /// block.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;

    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _getFiberPtrId();
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern void _amsg_exit(int p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void __security_init_cookie();
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern void Sleep(uint p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern void ThrowModuleLoadException(string p0, Exception p1);
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern void ThrowModuleLoadException(string p0);
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern void ThrowLoadFailure();
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern void ThrowNestedModuleLoadException(Exception p0, Exception p1);
    /// <summary>
    /// RegisterUnloadEvents passes DomainUnload through this.
    /// </summary>
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern void RegisterModuleUninitializer(EventHandler p0);
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern void _cexit();
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void FreeMemory(void* p0);
    /// <summary>
    /// CreateRealArray and CreateComplexArray pass byte counts here, and the Free...Array helpers
    /// release the result through FreeMemory.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* AllocateMemory(uint p0);
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DeleteSized(sbyte* p0, uint p1);
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void delete(void* p0);
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern int _isnan(double p0);
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* @new(uint p0);

    /// <summary>
    /// The result is true when __native_dllmain_reason is uint.MaxValue, when
    /// __native_vcclrit_reason is not uint.MaxValue, or when the dllmain reason is neither 0 nor 1.
    /// For example, a dllmain reason of 1 with a vcclrit reason of uint.MaxValue gives false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsSafeToInitialize()
    {
        return ((__native_dllmain_reason == uint.MaxValue ? 0 : 1) == 0 || (__native_vcclrit_reason == uint.MaxValue ? 0 : 1) != 0 || (__native_dllmain_reason == 1 ? 1 : 0) == 0 & (__native_dllmain_reason == 0 ? 1 : 0) == 0);
    }

    /// <summary>
    /// Ignores cookie and always returns 0. The KeepAlive call is made on a boxed constant, not on
    /// any object of this module.
    /// </summary>
    internal static unsafe int KeepAliveCallback(void* cookie)
    {
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    /// <summary>
    /// True when ef() holds and br is false, or when eg() holds, bt is false and the startup state
    /// is still __uninitialized. ExitCallback clears br and bt, so after it runs this test can
    /// report true again.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NeedsInitialization()
    {
        return ((ef() && !br || eg() && !bt && __native_startup_state == __enative_startup_state.__uninitialized) ? 1 : 0) != 0;
    }

    internal static void ResetLoadedFlag()
    {
        isLoaded = 0;
    }

    internal static void ResetUninitializeFlag()
    {
        uninitializeStarted = 0;
    }

    internal static void ResetInitializedFlag()
    {
        isInitialized = false;
    }

    internal static void ResetNativeState()
    {
        nativeState = d.Progress.State.Inactive;
    }

    internal static void ResetProcessState()
    {
        processState = d.Progress.State.Inactive;
    }

    internal static void ResetDomainState()
    {
        domainState = d.Progress.State.Inactive;
    }

    internal static void ResetVtableState()
    {
        vtableState = d.Progress.State.Inactive;
    }

    /// <summary>
    /// The handle inside a must already exist (see CreateLanguageSupport). The message is stored
    /// before ei runs, so that a failure inside ei reports it.
    /// </summary>
    internal static unsafe void InitializeDefaultDomain(d.LanguageSupport* a)
    {
        SetHandleTarget((e*)a, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        ei();
    }

    [DebuggerStepThrough]
    internal static unsafe void RegisterUnloadEvents(d.LanguageSupport* a)
    {
        SetHandleTarget((e*)a, "The C++ module failed to load during registration for the unload events.\n");
        RegisterModuleUninitializer(new EventHandler(DomainUnload));
    }

    internal static void RunAppExitCallbacks()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// Runs _exit_callback first, then clears br. Only when bx is set does it call _cexit and put
    /// the startup state back to __uninitialized. It clears bt last and always returns 0.
    /// </summary>
    internal static unsafe int ExitCallback(void* cookie)
    {
        _exit_callback();
        br = false;
        if (bx)
        {
            _cexit();
            __native_startup_state = __enative_startup_state.__uninitialized;
            bx = false;
        }
        bt = false;
        return 0;
    }

    /// <summary>
    /// The body runs only when isLoaded is nonzero and this call is the first to switch
    /// uninitializeStarted from 0 to 1, so repeated unload events do nothing. The zero test on bu
    /// is taken before the callbacks run, and only the caller that brings bu to zero calls ez.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [PrePrepareMethod]
    internal static void DomainUnload(object source, EventArgs arguments)
    {
        if (isLoaded != 0 && Interlocked.Exchange(ref uninitializeStarted, 1) == 0)
        {
            bool flag = Interlocked.Decrement(ref bu) == 0;
            _app_exit_callback();
            if (flag)
            {
                ez();
            }
        }
    }

    /// <summary>
    /// Undoes the increment made by Initialize, using the same decrement-then-ez rule as
    /// DomainUnload. Any failure during this cleanup is reported together with the original
    /// exception, which may be null.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough]
    internal static unsafe void Cleanup(d.LanguageSupport* a, Exception innerException)
    {
        try
        {
            bool flag = Interlocked.Decrement(ref bu) == 0;
            RunAppExitCallbacks();
            if (flag)
            {
                ez();
            }
        } catch (Exception exception0)
        {
            ThrowNestedModuleLoadException(innerException, exception0);
        } catch
        {
            ThrowNestedModuleLoadException(innerException, null);
        }
    }

    /// <summary>
    /// Raises bu by one, then runs ew. On any failure, Cleanup undoes the increment (only when it
    /// has already happened), and the load exception is thrown with the message the handle holds at
    /// that moment.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough]
    internal static unsafe void Initialize(d.LanguageSupport* a)
    {
        bool flag = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            SetHandleTarget((e*)a, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            // The increment and the setting of flag happen in a finally block, which a thread
            // abort does not interrupt. So bu is never raised without flag recording it.
            try { }
            finally
            {
                Interlocked.Increment(ref bu);
                flag = true;
            }
            ew(a);
        } catch (Exception exception0)
        {
            if (flag)
            {
                Cleanup(a, exception0);
            }
            ThrowModuleLoadException(GetHandleTarget((e*)a), exception0);
        } catch
        {
            if (flag)
            {
                Cleanup(a, null);
            }
            ThrowModuleLoadException(GetHandleTarget((e*)a), null);
        }
    }

    /// <summary>
    /// Must run before any SetHandleTarget or GetHandleTarget on the same block.
    /// DestroyLanguageSupport releases what this allocates.
    /// </summary>
    internal static unsafe d.LanguageSupport* CreateLanguageSupport(d.LanguageSupport* a)
    {
        AllocateHandle((e*)a);
        return a;
    }

    internal static unsafe void DestroyLanguageSupport(d.LanguageSupport* a)
    {
        FreeHandle((e*)a);
    }

    /// <summary>
    /// Allocates a handle with no target and stores its value, as a 32-bit int, in the first four
    /// bytes of a.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe e* AllocateHandle(e* a)
    {
        IntPtr ptr0 = (IntPtr)GCHandle.Alloc(null);
        *(int*)a = ptr0.ToInt32();
        return a;
    }

    /// <summary>
    /// Reads the stored value back, frees the handle, and sets the slot to zero.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void FreeHandle(e* a)
    {
        IntPtr ptr0 = new IntPtr(*(int*)a);
        GCHandle handle = (GCHandle)ptr0;
        handle.Free();
        *(int*)a = 0;
    }

    /// <summary>
    /// Replaces the handle's target with t and returns a so calls can be chained.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe e* SetHandleTarget(e* a, string t)
    {
        IntPtr ptr0 = new IntPtr(*(int*)a);
        GCHandle handle = (GCHandle)ptr0;
        handle.Target = t;
        return a;
    }

    /// <summary>
    /// The cast requires the target to be a string or null, which holds as long as only
    /// SetHandleTarget writes it.
    /// </summary>
    internal static unsafe string GetHandleTarget(e* a)
    {
        IntPtr ptr0 = new IntPtr(*(int*)a);
        GCHandle handle = (GCHandle)ptr0;
        return (string)handle.Target;
    }

    internal static unsafe void RegisterExitHandler()
    {
        _atexit_m_appdomain((delegate*<void>)&fm);
    }

    /// <summary>
    /// fj runs only when fk reports false. fk is asked again afterwards, so the result reflects the
    /// state after the load attempt.
    /// </summary>
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnsureLoaded()
    {
        if (!fk())
        {
            fj();
        }
        return fk();
    }

    /// <summary>
    /// When EnsureLoaded succeeds, allocates a 0x80-byte list of 0x20 slots and points cg and cf at
    /// its start, then returns 1. Otherwise it returns 0 and allocates nothing.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe int _initatexit_m()
    {
        bool flag0 = true;
        bool flag1 = false;
        if ((EnsureLoaded() ? 1 : 0) == (flag0 ? 1 : 0))
        {
            IntPtr ptr0 = Marshal.AllocHGlobal(0x80);
            cg = (delegate*<void>*)ptr0.ToPointer();
            cf = cg;
            ce = 0x20;
            flag1 = true;
        }
        return (flag1 ? 1 : 0);
    }

    /// <summary>
    /// Unlike _initatexit_m, this returns 1 even when EnsureLoaded fails. In that case the
    /// app-domain list fields are left unchanged.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe int _initatexit_app_domain()
    {
        if ((EnsureLoaded() ? 1 : 0) == (true ? 1 : 0))
        {
            IntPtr ptr0 = Marshal.AllocHGlobal(0x80);
            __onexitbegin_app_domain = (delegate*<void>*)ptr0.ToPointer();
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 0x20;
        }
        return 1;
    }

    /// <summary>
    /// Reads the first four bytes of a as an unsigned value. Zero gives null; any other value is
    /// wrapped as a GCHandle and boxed.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe ValueType GetHandleFromCookie(d.m* a)
    {
        uint num0 = (uint)(*(int*)a);
        if (num0 != 0)
        {
            IntPtr ptr0 = new IntPtr(num0);
            return (ValueType)GCHandle.FromIntPtr(ptr0);
        }
        return null;
    }

    [DebuggerStepThrough]
    internal static ModuleHandle GetModuleHandle()
    {
        return typeof(d.ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// Treats the pointer's value as a metadata token, resolves it against this module, and returns
    /// the native entry point of the resolved method.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
    {
        ModuleHandle handle1 = GetModuleHandle();
        RuntimeMethodHandle handle0 = handle1.ResolveMethodHandle((int)(void*)methodToken);
        IntPtr ptr1 = handle0.GetFunctionPointer();
        return (delegate*<void*>)ptr1.ToPointer();
    }

    internal static unsafe void FreeIntArray(p* a)
    {
        FreeMemory((void*)*(int*)a);
    }

    /// <summary>
    /// Each element takes 4 bytes, so i = 3 gives the stored base address plus 12. The index is not
    /// checked.
    /// </summary>
    internal static unsafe int* IntArrayAt(p* a, int i)
    {
        return (int*)((i << 2) + *(int*)a);
    }

    /// <summary>
    /// Each element takes 8 bytes. For n above 0x1fffffff, n × 8 would overflow 32 bits, so
    /// 0xffffffff bytes are requested instead. For example, n = 10 requests 80 bytes. The block is
    /// not cleared here.
    /// </summary>
    internal static unsafe q* CreateRealArray(q* a, uint n)
    {
        uint num0 = 0xffffffff;
        if (n <= 0x1fffffff)
        {
            num0 = n << 3;
        }
        *(int*)a = (int)AllocateMemory(num0);
        return a;
    }

    internal static unsafe void FreeRealArray(q* a)
    {
        FreeMemory((void*)*(int*)a);
    }
}
