/*
 * Connects managed code to a native optimization library: it tracks module start-up and shutdown,
 * manages native double buffers for solver objects, and calls native solve routines. Solver
 * objects are raw memory read at fixed byte offsets, with pointers stored as 32-bit ints. Offset
 * 32 holds a GCHandle to the managed CEvaluator and offset 84 holds the native problem pointer.
 * EvaluateConstraintMatrix, ExtractSolution and CopySolutionVars read buffers that
 * AllocateSolverArrays must size first from the evaluator's variable and constraint counts.
 * InitializeModule counts active modules and keeps the current phase's error text in a GCHandle,
 * so failures are logged with that text; domain-unload and exit callbacks undo the count.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Runtime.InteropServices;
using System.Threading;
using Dalvorix;
using Dalvorix.Run;

internal partial class Module1
{
    /// <summary>
    /// FixedAddressValueType gives each of these static fields one fixed address per application
    /// domain, so native code can keep pointers to them. ExitGuard is claimed with
    /// Interlocked.Exchange in OnDomainUnload, so only the first caller that sees 0 runs the unload
    /// work.
    /// </summary>
    [FixedAddressValueType]
    internal static int ExitGuard;
    [FixedAddressValueType]
    internal static e.Progress.State ExitState;
    [FixedAddressValueType]
    internal static bool InitDone;
    [FixedAddressValueType]
    internal static e.Progress.State LoadState;
    /// <summary>
    /// OnDomainUnload does nothing while this is 0. The shown code only resets it.
    /// </summary>
    [FixedAddressValueType]
    internal static int RegisteredCount;
    [FixedAddressValueType]
    internal static e.Progress.State RegisterState;
    [FixedAddressValueType]
    internal static e.Progress.State UnloadState;
    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;
    [FixedAddressValueType]
    internal static OpaqueHandle PendingHandle;
    /// <summary>
    /// Begin and end of the per-domain exit list. _initatexit_app_domain points both at the start
    /// of a fresh block, which is an empty list.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    public static unsafe extern void* _getFiberPtrId();

    /// <summary>
    /// Used by InitializeModule to report a failure together with the phase message kept in the
    /// module's GCHandle.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public static extern void _amsg_exit(int p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    public static extern void __security_init_cookie();

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public static extern void Sleep(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public static extern void LogError(string p0, System.Exception p1);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public static extern void LogMessage(string p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public static extern void FlushLog();

    /// <summary>
    /// OnExitFailure uses this so that an exception thrown during cleanup is attached to the
    /// original failure rather than replacing it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public static extern void AttachInnerException(System.Exception p0, System.Exception p1);

    /// <summary>
    /// OnUnloadRegistrationFailure passes OnDomainUnload here.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public static extern void RegisterUnloadHandler(EventHandler p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public static extern void _cexit();

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public static extern void terminate();

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.Cdecl)]
    public static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.ThisCall)]
    public static extern unsafe NativeRecord* AssignString(NativeRecord* p0, NativeRecord* p1);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DisposeString(NativeRecord* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.Cdecl)]
    public static extern int __CxxQueryExceptionSize();

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxDetectRethrow(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.Cdecl)]
    public static extern unsafe void delete(void* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.Cdecl)]
    public static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void FreeMemory(void* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.Cdecl)]
    public static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.Cdecl)]
    public static extern unsafe void WriteBuffer(sbyte* p0, uint p1);

    /// <summary>
    /// Every buffer allocated in this file comes from here and is released with FreeMemory. The
    /// helpers pass a byte count of n * 8, clamped to uint.MaxValue when n * 8 would not fit in 32
    /// bits.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* AllocateMemory(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.exception* AssignException(std.exception* p0, std.exception* p1);

    [DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void DestroyException(std.exception* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.ThisCall)]
    public static extern unsafe sbyte* GetExceptionMessage(std.exception* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.Cdecl)]
    public static extern unsafe uint MeasureString(sbyte* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool ArePointersEqual(int* p0, int* p1);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.ThisCall)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool IsStreamGood(std.ios_base* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetStreamState(std.ios_base* p0);

    [DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe int GetStreamFlags(std.ios_base* p0);

    [DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe int SetStreamFlags(std.ios_base* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.strstreambuf* SetStreamBufferSize(std.strstreambuf* p0, int p1);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.ThisCall)]
    public static extern unsafe void DestroyStreamBuffer(std.strstreambuf* p0);

    [DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe sbyte* GetStreamBufferData(std.strstreambuf* p0);

    [DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void DestroyStreamBase(StreamBase* p0);

    [DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void SetStreamBaseState(StreamBase* p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);

    [DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe StreamBuffer* GetStreamLocale(StreamBase* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.ThisCall)]
    public static extern unsafe StreamBase* CopyStreamBase(StreamBase* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.ThisCall)]
    public static extern unsafe StreamLocale* CopyStreamLocale(StreamLocale* p0);

    [DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe StreamIterator* AdvanceStreamIterator(StreamIterator* p0, StreamBuffer* p1, int p2);

    [DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void ResetStreamIterator(StreamIterator* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int PutStreamChar(StreamBuffer* p0, sbyte p1);

    [SuppressUnmanagedCodeSecurity, DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void FlushStreamBuffer(StreamBuffer* p0);

    [SuppressUnmanagedCodeSecurity, DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void ResetStreamBuffer(StreamBuffer* p0);

    [DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe StreamLocale* GetStreamLocaleOf(StreamBase* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.ThisCall)]
    public static extern unsafe void DestroyStreamLocale(StreamLocale* p0);

    [DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ReadStreamBuffer(StreamBuffer* p0, sbyte* p1, int p2);

    [DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe sbyte PeekStreamChar(StreamBase* p0);
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    public static extern unsafe int rhssa(PROBLEM* p0, int p1, int p2, double* p3, double* p4);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    public static extern unsafe int objsa(PROBLEM* p0, int p1, int p2, double* p3, double* p4);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    public static extern unsafe void SetExprName(ExprOut* p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void SetExprValue(ExprOut* p0, double p1, int p2, sbyte* p3);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    public static extern unsafe void SetExprConstant(ExprOut* p0, byte p1, double p2);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    public static extern unsafe void ClearExpr(ExprOut* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    public static extern unsafe uint mcGetRegistryInt(char* p0, char* p1, int p2);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int mipoptimize(PROBLEM* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int loadctype(PROBLEM* p0, byte* p1);

    /// <summary>
    /// Creates the native problem object. The solver helpers later read that pointer back from
    /// offset 84 of a solver object.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe PROBLEM* loadlp(sbyte* p0, int p1, int p2, int p3, double* p4, double* p5, byte* p6, int* p7, int* p8, int* p9, double* p10, double* p11, double* p12, double* p13, int p14, int p15, int p16);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool QueryNativeFlag();

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    public static extern unsafe int optimize(PROBLEM* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int unloadprob(PROBLEM** p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int setintparam(PROBLEM* p0, int p1, int p2);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int getproblimits(PROBLEM* p0, int p1, int* p2, int* p3, int* p4);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public static extern int _purecall();

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int solution(PROBLEM* p0, int* p1, double* p2, double* p3, double* p4, double* p5, double* p6);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    public static extern unsafe int setdblparam(PROBLEM* p0, int p1, double p2);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    public static extern unsafe int loadnltype(PROBLEM* p0, byte* p1, byte* p2);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.ThisCall)]
    public static extern unsafe NativeRecord* ConcatString(NativeRecord* p0, sbyte* p1);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.Cdecl)]
    public static extern unsafe void* AllocateBlock(uint p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.StdCall)]
    public static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    public static extern unsafe int testnltype(PROBLEM* p0, int p1, double* p2, int* p3, byte* p4, byte* p5);

    [SuppressUnmanagedCodeSecurity, DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe std.exception* AssignExceptionMessage(std.exception* p0, sbyte** p1);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.exception* ResetException(std.exception* p0);

    /// <summary>
    /// CopySolverPointers passes the same byte count as both the destination size and the copy
    /// length.
    /// </summary>
    [SuppressUnmanagedCodeSecurity, DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe int memmove_s(void* p0, uint p1, void* p2, uint p3);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    public static extern unsafe void lmdif(int p0, int p1, double* p2, double* p3, double p4, double p5, double p6, int p7, double p8, double* p9, int p10, double p11, int p12, int* p13, int* p14, double* p15, int p16, int* p17, double* p18, double* p19, double* p20, double* p21, double* p22);

    [SuppressUnmanagedCodeSecurity, DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe StreamLocale* CloneStreamLocale(StreamLocale* p0);

    [DllImport("", SetLastError = true, EntryPoint = "", CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe StreamLocale* SetStreamLocaleId(StreamLocale* p0, int p1);

    /// <summary>
    /// Returns false only when the vcclrit reason is uint.MaxValue and the DllMain reason is 0 or
    /// 1. Any other DllMain reason, including uint.MaxValue, or any vcclrit reason other than
    /// uint.MaxValue gives true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsRuntimeShuttingDown()
    {
        if (__native_dllmain_reason == uint.MaxValue)
        {
            return true;
        }
        if (__native_vcclrit_reason != uint.MaxValue)
        {
            return true;
        }
        return __native_dllmain_reason != 1u && __native_dllmain_reason != 0u;
    }

    internal static unsafe int KeepAliveCookie(void* cookie)
    {
        GC.KeepAlive((object)2147483647);
        return 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ShouldRunExitCallbacks()
    {
        // True in two cases: the current domain is active but not yet marked initialized, or this
        // is the default domain, it is not marked initialized, and native start-up is still
        // uninitialized.
        return (IsCurrentDomainActive() && !DomainInitialized)
            || (IsDefaultDomain() && !DefaultDomainInitialized && __native_startup_state == __enative_startup_state.__uninitialized);
    }

    /// <summary>
    /// The Reset methods below put each piece of start-up and shutdown state back to zero, false or
    /// None, one field per method.
    /// </summary>
    internal static void ResetRegisteredCount()
    {
        RegisteredCount = 0;
    }

    internal static void ResetExitGuard()
    {
        ExitGuard = 0;
    }

    internal static void ResetInitDone()
    {
        InitDone = false;
    }

    internal static void ResetRegisterState()
    {
        RegisterState = e.Progress.State.None;
    }

    internal static void ResetLoadState()
    {
        LoadState = e.Progress.State.None;
    }

    internal static void ResetUnloadState()
    {
        UnloadState = e.Progress.State.None;
    }

    internal static void ResetExitState()
    {
        ExitState = e.Progress.State.None;
    }

    /// <summary>
    /// The failure text is stored in the handle before the domain is initialized. Anything that
    /// later reads it through GetHandleTarget after a throw reports this step rather than an
    /// earlier one.
    /// </summary>
    internal static unsafe void OnInitFailure(e.LanguageSupport* a)
    {
        SetHandleTarget((NativeHandle*)a, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        InitializeDefaultDomain();
    }

    [DebuggerStepThrough]
    internal static unsafe void OnUnloadRegistrationFailure(e.LanguageSupport* a)
    {
        // Same pattern as OnInitFailure: the handle first gets the text for the
        // unload-registration step, then OnDomainUnload is hooked to unload events.
        SetHandleTarget((NativeHandle*)a, "The C++ module failed to load during registration for the unload events.\n");
        RegisterUnloadHandler(new EventHandler(OnDomainUnload));
    }

    internal static void RunAppExit()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// Clears DomainInitialized and DefaultDomainInitialized after the exit callbacks run. _cexit
    /// runs and the native start-up state is reset only when NativeStartupOwned is set. The owner
    /// flag is cleared at the same time, so that branch cannot run twice. Always returns 0.
    /// </summary>
    internal static unsafe int OnExitCallback(void* cookie)
    {
        _exit_callback();
        DomainInitialized = false;
        if (NativeStartupOwned)
        {
            _cexit();
            __native_startup_state = __enative_startup_state.__uninitialized;
            NativeStartupOwned = false;
        }
        DefaultDomainInitialized = false;
        return 0;
    }

    /// <summary>
    /// Does nothing until RegisteredCount is nonzero. After that, the ExitGuard exchange lets only
    /// the first unload call through. That call decrements ActiveModuleCount and runs the app exit
    /// callbacks. The default domain is uninitialized only when the decrement reaches 0, that is,
    /// when the last active module leaves. Example: with two modules loaded, the first unload
    /// brings the count to 1 and keeps the domain, and the second brings it to 0 and tears it down.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success), PrePrepareMethod]
    internal static void OnDomainUnload(object source, EventArgs arguments)
    {
        if (RegisteredCount != 0)
        {
            if (Interlocked.Exchange(ref ExitGuard, 1) == 0)
            {
                bool flag = Interlocked.Decrement(ref ActiveModuleCount) == 0;
                _app_exit_callback();
                if ((byte)(flag ? 1 : 0) != 0)
                {
                    UninitializeDefaultDomain();
                }
            }
        }
    }

    /// <summary>
    /// Undoes the increment that InitializeModule made before initialization failed. It decrements
    /// the module count, runs app exit, and uninitializes the default domain if the count reached
    /// 0. Any exception from this cleanup is attached to innerException instead of being thrown, so
    /// the original failure stays the one that gets reported.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success), DebuggerStepThrough]
    internal static unsafe void OnExitFailure(e.LanguageSupport* a, Exception innerException)
    {
        bool flag = false;
        try
        {
            flag = Interlocked.Decrement(ref ActiveModuleCount) == 0;
            RunAppExit();
            if (flag)
            {
                UninitializeDefaultDomain();
            }
        }
        catch (Exception exception)
        {
            AttachInnerException(innerException, exception);
        }
    }

    /// <summary>
    /// The handle first receives the generic load-failure text, so a throw in any later step is
    /// logged with some phase message. Steps that set their own text replace it.
    /// </summary>
    [DebuggerStepThrough, ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void InitializeModule(e.LanguageSupport* a)
    {
        bool flag = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            SetHandleTarget((NativeHandle*)a, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            // The increment sits in the finally of an empty constrained try, so it cannot be cut
            // off part-way. The flag is set in the same block, so the catch knows exactly whether
            // there is a count to undo.
            try
            {
            }
            finally
            {
                Interlocked.Increment(ref ActiveModuleCount);
                flag = true;
            }
            // If this throws, the catch runs OnExitFailure only when the count was raised. It then
            // logs whatever phase text the handle holds at that moment together with the
            // exception.
            RunModuleInitialization(a);
        }
        catch (Exception exception)
        {
            if (flag)
            {
                OnExitFailure(a, exception);
            }
            LogError(GetHandleTarget((NativeHandle*)a), exception);
        }
    }

    /// <summary>
    /// Allocates a GCHandle with no target into the LanguageSupport slot and returns the same
    /// pointer, so construction can be chained.
    /// </summary>
    internal static unsafe e.LanguageSupport* InitHandle(e.LanguageSupport* a)
    {
        AllocHandle((NativeHandle*)a);
        return a;
    }

    internal static unsafe void ReleaseHandle(e.LanguageSupport* a)
    {
        FreeHandle((NativeHandle*)a);
    }

    /// <summary>
    /// The handle starts with a null target and is stored as a 32-bit int in the first word of the
    /// record. SetHandleTarget, GetHandleTarget and FreeHandle all read it back from that word.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe NativeHandle* AllocHandle(NativeHandle* a)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(null);
        *(int*)a = (int)value.ToPointer();
        return a;
    }

    /// <summary>
    /// Frees the GCHandle and zeroes the slot, so the record no longer holds the value of a handle
    /// that has been released.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void FreeHandle(NativeHandle* a)
    {
        IntPtr value = new IntPtr(*(int*)a);
        GCHandle gCHandle = (GCHandle)value;
        gCHandle.Free();
        *(int*)a = 0;
    }

    /// <summary>
    /// Replaces the handle's target with a string. InitializeModule and the failure helpers use
    /// this to record which phase is running.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe NativeHandle* SetHandleTarget(NativeHandle* a, string t)
    {
        IntPtr value = new IntPtr(*(int*)a);
        GCHandle gCHandle = (GCHandle)value;
        gCHandle.Target = t;
        return a;
    }

    /// <summary>
    /// Casts the target to string. It is null until SetHandleTarget has been called on this handle.
    /// </summary>
    internal static unsafe string GetHandleTarget(NativeHandle* a)
    {
        IntPtr value = new IntPtr(*(int*)a);
        GCHandle gCHandle = (GCHandle)value;
        return (string)gCHandle.Target;
    }

    internal static unsafe void RegisterAtExit()
    {
        _atexit_m_appdomain(&RunAppDomainExitList);
    }

    /// <summary>
    /// Initializes the table only if it is missing, then checks again. The return value therefore
    /// says whether the table exists after the attempt, not whether this call created it.
    /// </summary>
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnsureExitTable()
    {
        if (!HasExitTable())
        {
            InitializeExitTable();
        }
        return HasExitTable();
    }

    /// <summary>
    /// Returns 1 only when the exit table is available. The list then starts as a 128-byte block
    /// with begin equal to end (empty) and a recorded capacity of 32. When the table is unavailable
    /// it returns 0 and leaves the list pointers unchanged.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe int _initatexit_m()
    {
        bool flag = true;
        int result = 0;
        if (EnsureExitTable() == flag)
        {
            IntPtr intPtr = Marshal.AllocHGlobal(128);
            ExitListBegin = (delegate*<void>*)intPtr.ToPointer();
            ExitListEnd = ExitListBegin;
            ExitListSize = 32u;
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// Fills in the per-domain list the same way as _initatexit_m, but returns 1 whether or not the
    /// table could be set up.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe int _initatexit_app_domain()
    {
        bool flag = true;
        if (EnsureExitTable() == flag)
        {
            IntPtr intPtr = Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = (delegate*<void>*)intPtr.ToPointer();
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32u;
        }
        return 1;
    }

    /// <summary>
    /// A zero word means no handle and gives null. Any other value is converted back to a GCHandle
    /// and returned boxed as ValueType.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe ValueType GetHandleValue(OpaqueHandle* a)
    {
        uint num = (uint)(*(int*)a);
        if (num != 0)
        {
            IntPtr value = new IntPtr(num);
            return (ValueType)(GCHandle)value;
        }
        return null;
    }

    [DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle()
    {
        return typeof(e.ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// Treats the numeric value of the pointer as a metadata method token, resolves it against this
    /// module's handle, and returns the runtime's native entry point for that method.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe delegate*<void *> ResolveFunctionPointer(delegate*<void*> methodToken)
    {
        ModuleHandle moduleHandle = GetThisModuleHandle();
        RuntimeMethodHandle runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)(void*)methodToken);
        IntPtr functionPointer = runtimeMethodHandle.GetFunctionPointer();
        return (delegate*<void *>)functionPointer.ToPointer();
    }

    /// <summary>
    /// Copies n doubles from b into a, so the destination is the first argument. An n of 0 or below
    /// copies nothing.
    /// </summary>
    internal static unsafe void copyTo(double* a, double* b, int n)
    {
        if (n > 0)
        {
            uint num = (uint)n;
            do
            {
                *a = *b;
                a += 8 / 8;
                b += 8 / 8;
                num--;
            }
            while (num > 0);
        }
    }

    /// <summary>
    /// Returns true when every element pair differs by less than epsilon, and true for n of 0. A
    /// difference exactly equal to epsilon counts as unequal. The loop walks b and reaches the
    /// matching element of a through their byte distance divided by 8. Example: a = {1.0, 2.0}, b =
    /// {1.005, 2.02}, epsilon 0.01: the first difference 0.005 passes, the second, 0.02, fails, so
    /// the result is false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ArraysEqualWithin(double* a, double* b, uint n, double epsilon)
    {
        double* ptr = default(double*);
        uint num = 0u;
        if (0u != n)
        {
            ptr = b;
            int num2 = (int)((long)a - (long)b);
            do
            {
                if (Math.Abs(*(ptr + num2 / 8) - *ptr) >= epsilon)
                {
                    return false;
                }
                num++;
                ptr += 8 / 8;
            }
            while (num != n);
        }
        return true;
    }

    /// <summary>
    /// With exactly one argument, that argument is passed on alone. With zero or several, the whole
    /// array is passed as a single object.
    /// </summary>
    internal static object ApplyFunction(Function f, object[] args)
    {
        if (args.Length == 1)
        {
            return Invoke.Call(f, args[0]);
        }
        return Invoke.Call(f, (object)args);
    }

    /// <summary>
    /// Byte count is n * 8 for n up to uint.MaxValue &gt;&gt; 3 (0x1FFFFFFF) and uint.MaxValue
    /// above that, so the multiply cannot wrap. Example: n = 10 requests 80 bytes, and n =
    /// 0x20000000 requests uint.MaxValue. The returned pointer is stored in the buffer's first
    /// word.
    /// </summary>
    internal static unsafe DoubleBuffer* AllocDoubleBuffer(DoubleBuffer* a, uint n)
    {
        uint num;
        if (n <= uint.MaxValue >> 3)
        {
            num = n << 3;
        }
        else
        {
            num = uint.MaxValue;
        }
        *(int*)a = (int)AllocateMemory(num);
        return a;
    }

    internal static unsafe void FreeDoubleBuffer(DoubleBuffer* a)
    {
        FreeMemory((void*)*(int*)a);
    }

    internal static unsafe double* GetBufferData(DoubleBuffer* a)
    {
        return (double*)(*(int*)a);
    }

    /// <summary>
    /// Returns a pointer to element i of the buffer. The index counts whole doubles, not bytes.
    /// </summary>
    internal static unsafe double* GetBufferElement(DoubleBuffer* a, int i)
    {
        return i * 8 / 8 + (double*)(*(int*)a);
    }

    /// <summary>
    /// Writes d into n consecutive doubles. An n of 0 writes nothing.
    /// </summary>
    internal static unsafe void FillDoubles(double d, double* v, int n)
    {
        if (n != 0)
        {
            do
            {
                *v = d;
                n--;
                v += 8 / 8;
            }
            while (n != 0);
        }
    }

    /// <summary>
    /// Offset 32 of every solver object holds the GCHandle of its managed evaluator. The other
    /// solver helpers read the evaluator the same way.
    /// </summary>
    internal static unsafe CEvaluator GetEvaluator(CSolver* a)
    {
        IntPtr value = new IntPtr(*(int*)((nint)a + 32));
        GCHandle gCHandle = (GCHandle)value;
        return (CEvaluator)gCHandle.Target;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLinearSolverFeasible(CFrontlineLinearSolver* a)
    {
        return HasStatus((CFrontlineSolver*)a, 0);
    }

    /// <summary>
    /// Reads the m*n matrix buffer at offset 52, the n-sized buffer at 64 and the zeroed m-sized
    /// buffer at 48, which AllocateSolverArrays must have sized. The evaluator fills them with
    /// scale 1.0, and LoadConstraintMatrix then passes them to the native problem.
    /// </summary>
    internal static unsafe void EvaluateConstraintMatrix(CFrontlineLinearSolver* a, double* initial_guess)
    {
        double* ptr = (double*)*(int*)((nint)a + 64);
        double* ptr2 = (double*)*(int*)((nint)a + 52);
        double* b = (double*)*(int*)((nint)a + 48);
        IntPtr value = new IntPtr(*(int*)((nint)a + 32));
        GCHandle gCHandle = (GCHandle)value;
        ((CEvaluator)gCHandle.Target).get_constraint_matrix(ptr2, ptr, b, 1.0);
        LoadConstraintMatrix(a);
    }

    /// <summary>
    /// A nonzero int at offset 28 selects mipoptimize, otherwise plain optimize. Both run on the
    /// native problem at offset 84.
    /// </summary>
    internal static unsafe int OptimizeLinearSolver(CFrontlineLinearSolver* a)
    {
        if (*(int*)((nint)a + 28) != 0)
        {
            return mipoptimize((PROBLEM*)*(int*)((nint)a + 84));
        }
        return optimize((PROBLEM*)*(int*)((nint)a + 84));
    }

    /// <summary>
    /// Only the return codes 1 and 101 count as success for the linear solver. The solver pointer
    /// is not used.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSuccessCode(CFrontlineLinearSolver* a, int success)
    {
        return success == 1 || success == 101;
    }

    /// <summary>
    /// Copies the variable values out first. Then it asks the native problem for ranges over
    /// variable indices 0 to nvars-1 and constraint indices 0 to nconstraints-1, written into the
    /// buffers at offsets 92/88 and 100/96. With zero variables or constraints, the upper index
    /// passed is -1.
    /// </summary>
    internal static unsafe void ExtractSolution(CFrontlineLinearSolver* a, double* solution)
    {
        CopySolutionVars((CFrontlineSolver*)a, solution);
        int nconstraints;
        int nvars;
        IntPtr value = new IntPtr(*(int*)((nint)a + 32));
        GCHandle gCHandle = (GCHandle)value;
        nvars = ((CEvaluator)gCHandle.Target).num_vars();
        IntPtr value2 = new IntPtr(*(int*)((nint)a + 32));
        GCHandle gCHandle2 = (GCHandle)value2;
        nconstraints = ((CEvaluator)gCHandle2.Target).num_constraints();
        objsa((PROBLEM*)*(int*)((nint)a + 84), 0, nvars - 1, (double*)*(int*)((nint)a + 92), (double*)*(int*)((nint)a + 88));
        rhssa((PROBLEM*)*(int*)((nint)a + 84), 0, nconstraints - 1, (double*)*(int*)((nint)a + 100), (double*)*(int*)((nint)a + 96));
    }

    /// <summary>
    /// Same lookup as GetEvaluator, but the GCHandle sits in the holder's first word.
    /// </summary>
    internal static unsafe CEvaluator GetEvaluatorFromHolder(HandleHolder* a)
    {
        IntPtr value = new IntPtr(*(int*)a);
        GCHandle gCHandle = (GCHandle)value;
        return (CEvaluator)gCHandle.Target;
    }

    /// <summary>
    /// Always frees the old block first, then allocates n doubles, or stores null for n of 0. Sizes
    /// that would overflow n * 8, including any negative n read as unsigned, become a request for
    /// uint.MaxValue bytes through the -1 cast.
    /// </summary>
    internal static unsafe void ResizeDoubleBuffer(DoubleBuffer* a, int n)
    {
        FreeMemory((void*)*(int*)a);
        double* ptr;
        if (n != 0)
        {
            int num;
            if ((uint)n <= uint.MaxValue >> 3)
            {
                num = n << 3;
            }
            else
            {
                num = -1;
            }
            ptr = (double*)AllocateMemory((uint)num);
        }
        else
        {
            ptr = null;
        }
        *(int*)a = (int)ptr;
    }

    internal static void RaiseAppError(string a, uint b)
    {
        AppException.Raise(a, b);
    }

    /// <summary>
    /// Walks m sense codes. Code 69 or 76 sets the matching lhs entry to 1E+30, code 71 sets it to
    /// -1E+30, and any other code leaves it unchanged. An m of 0 or less touches nothing, and the
    /// counter increment is checked against overflow.
    /// </summary>
    internal static unsafe void unsatisfy(int m, byte* senses, double* lhs)
    {
        int num = 0;
        if (0 < m)
        {
            do
            {
                if (*(sbyte*)((nint)senses + (nint)num) == 69)
                {
                    *(double*)((nint)lhs + num * 8) = 1E+30;
                }
                if (*(sbyte*)((nint)senses + (nint)num) == 76)
                {
                    *(double*)((nint)lhs + num * 8) = 1E+30;
                }
                if (*(sbyte*)((nint)senses + (nint)num) == 71)
                {
                    *(double*)((nint)lhs + num * 8) = -1E+30;
                }
                num = checked(num + 1);
            }
            while (num < m);
        }
    }

    /// <summary>
    /// Sizes every per-solve buffer from the evaluator's counts: n = num_vars, m = num_constraints.
    /// Each old block is freed before its new one is stored, and a count of 0 stores null. Layout:
    /// 64 gets n doubles, not initialized; 48 gets m doubles set to 0; 52 gets m*n doubles; 56 gets
    /// n doubles set to -1E+30; 60 gets n doubles set to 1E+30; 68 and 72 get m doubles; 76 and 80
    /// get n doubles. Example: 3 variables and 2 constraints give 24, 16, 48, 24, 24, 16, 16, 24
    /// and 24 bytes.
    /// </summary>
    internal static unsafe void AllocateSolverArrays(CFrontlineSolver* a)
    {
        double* ptr = default(double*);
        double* ptr2 = default(double*);
        double* ptr3 = default(double*);
        IntPtr value = new IntPtr(*(int*)((nint)a + 32));
        GCHandle gCHandle = (GCHandle)value;
        int num = ((CEvaluator)gCHandle.Target).num_vars();
        IntPtr value2 = new IntPtr(*(int*)((nint)a + 32));
        GCHandle gCHandle2 = (GCHandle)value2;
        int num2 = ((CEvaluator)gCHandle2.Target).num_constraints();
        FreeMemory((void*)*(int*)((nint)a + 64));
        double* ptr4;
        if (num != 0)
        {
            int num3;
            if ((uint)num <= uint.MaxValue >> 3)
            {
                num3 = num << 3;
            }
            else
            {
                num3 = -1;
            }
            ptr4 = (double*)AllocateMemory((uint)num3);
        }
        else
        {
            ptr4 = null;
        }
        *(int*)((nint)a + 64) = (int)ptr4;
        FreeMemory((void*)*(int*)((nint)a + 48));
        double* ptr5;
        if (num2 != 0)
        {
            int num4;
            if ((uint)num2 <= uint.MaxValue >> 3)
            {
                num4 = num2 << 3;
            }
            else
            {
                num4 = -1;
            }
            ptr5 = (double*)AllocateMemory((uint)num4);
        }
        else
        {
            ptr5 = null;
        }
        *(int*)((nint)a + 48) = (int)ptr5;
        // The first element is written directly and FillDoubles covers the remaining m-1. The m !=
        // 0 check stops both the write and a fill count of -1 on an empty buffer.
        ptr3 = (double*)*(int*)((nint)a + 48);
        if (num2 != 0)
        {
            ptr3[(nint)0] = 0.0;
            FillDoubles(0.0, ptr3 + 1, num2 - 1);
        }
        // The matrix holds one double per constraint and variable pair. Example: 2 constraints and
        // 3 variables give 6 doubles (48 bytes).
        int num5 = num2 * num;
        FreeMemory((void*)*(int*)((nint)a + 52));
        double* ptr6;
        if (num5 != 0)
        {
            int num6;
            if ((uint)num5 <= uint.MaxValue >> 3)
            {
                num6 = num5 << 3;
            }
            else
            {
                num6 = -1;
            }
            ptr6 = (double*)AllocateMemory((uint)num6);
        }
        else
        {
            ptr6 = null;
        }
        *(int*)((nint)a + 52) = (int)ptr6;
        FreeMemory((void*)*(int*)((nint)a + 56));
        double* ptr7;
        if (num != 0)
        {
            int num7;
            if ((uint)num <= uint.MaxValue >> 3)
            {
                num7 = num << 3;
            }
            else
            {
                num7 = -1;
            }
            ptr7 = (double*)AllocateMemory((uint)num7);
        }
        else
        {
            ptr7 = null;
        }
        *(int*)((nint)a + 56) = (int)ptr7;
        // The n-sized buffers at 56 and 60 are filled with -1E+30 and 1E+30 respectively, using
        // the same first-element-then-fill pattern.
        ptr2 = (double*)*(int*)((nint)a + 56);
        if (num != 0)
        {
            ptr2[(nint)0] = -1E+30;
            FillDoubles(-1E+30, ptr2 + 1, num - 1);
        }
        ResizeDoubleBuffer((DoubleBuffer*)((nint)a + 60), num);
        ptr = (double*)*(int*)((nint)a + 60);
        if (num != 0)
        {
            ptr[(nint)0] = 1E+30;
            FillDoubles(1E+30, ptr + 1, num - 1);
        }
        ResizeDoubleBuffer((DoubleBuffer*)((nint)a + 68), num2);
        ResizeDoubleBuffer((DoubleBuffer*)((nint)a + 72), num2);
        ResizeDoubleBuffer((DoubleBuffer*)((nint)a + 76), num);
        ResizeDoubleBuffer((DoubleBuffer*)((nint)a + 80), num);
    }

    internal static unsafe int RunOptimize(CFrontlineSolver* a)
    {
        return optimize((PROBLEM*)*(int*)((nint)a + 84));
    }

    /// <summary>
    /// Copies num_vars doubles from the buffer at offset 80, which AllocateSolverArrays sizes to n,
    /// into solution. Each element is reached by adding the buffer's distance from solution to the
    /// destination pointer. With no variables it returns before touching either buffer.
    /// </summary>
    internal static unsafe void CopySolutionVars(CFrontlineSolver* a, double* solution)
    {
        double* ptr = default(double*);
        IntPtr value = new IntPtr(*(int*)((nint)a + 32));
        GCHandle gCHandle = (GCHandle)value;
        int num = ((CEvaluator)gCHandle.Target).num_vars();
        ptr = solution;
        int num2 = *(int*)((nint)a + 80);
        if (0 >= num)
        {
            return;
        }
        uint remaining = (uint)num;
        while (true)
        {
            *ptr = *(double*)((nint)(double*)(num2 - (long)solution) + (nint)ptr);
            ptr += 8 / 8;
            remaining--;
            if (0u >= remaining)
            {
                break;
            }
        }
    }

    internal static double pow(double _X, int _Y)
    {
        return PowerByInt(_X, _Y);
    }

    /// <summary>
    /// The byte at offset 44 is the done flag; any nonzero value counts as done.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSolverDone(CSolver* a)
    {
        return *(sbyte*)((nint)a + 44) != 0;
    }

    internal static unsafe void ResetNlpSolver(CFrontNLPSolver* a)
    {
        ResetFrontlineSolver((CFrontlineSolver*)a);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasReachedLimit(CFrontNLPSolver* a)
    {
        return HasStatus((CFrontlineSolver*)a, 12);
    }

    /// <summary>
    /// The int at offset 88 decides the native integer parameter 5013: 1 sets it to 0 and 0 sets it
    /// to 1. Any other value leaves it untouched. The shared Frontline parameters are applied
    /// afterwards in every case.
    /// </summary>
    internal static unsafe void ApplyIntParams(CFrontNLPSolver* a)
    {
        int num = *(int*)((nint)a + 88);
        if (num == 1)
        {
            setintparam((PROBLEM*)*(int*)((nint)a + 84), 5013, 0);
        }
        else if (num == 0)
        {
            setintparam((PROBLEM*)*(int*)((nint)a + 84), 5013, 1);
        }
        ApplySolverParams((CFrontlineSolver*)a);
    }

    /// <summary>
    /// Pure function of its three inputs that keeps no state. ig is shifted and, when it lies more
    /// than 0.5 from the second constant, rescaled by ig / (ig + that constant). The result
    /// combines the square of the shifted dbi with a sine of ig and a cosine of the shifted dbj.
    /// </summary>
    internal static double _scramble(double dbi, double dbj, double ig)
    {
        ig += 1.3838345554899;
        if (Math.Abs(ig - 1.11733355353) > 0.5)
        {
            ig = ig / (ig + 1.11733355353) * ig;
        }
        dbi += 0.7743636366455543;
        return dbi * dbi - Math.Sqrt(Math.Abs(Math.Cos(dbj + 2.284436237337855) * dbi)) * Math.Sin(ig) + ig;
    }

    /// <summary>
    /// For the nonlinear solver, return codes 1 and 65 both count as success.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNlpSuccess(CFrontNLPSolver* a, int success)
    {
        return success == 1 || success == 65;
    }

    /// <summary>
    /// Exponentiation by squaring on the magnitude of the exponent. Each set bit multiplies the
    /// result by the current power of _X, and that power is squared once per bit. Example: 3^5,
    /// with 5 = 101 in binary, gives 3 * 81 = 243. A negative exponent returns the reciprocal, so
    /// 2^-2 = 0.25, and an exponent of 0 returns 1.0.
    /// </summary>
    internal static double PowerByInt(double _X, int _Y)
    {
        uint num = ((_Y < 0) ? ((uint)(-_Y)) : ((uint)_Y));
        double num2 = 1.0;
        while (true)
        {
            if ((num & 1u) != 0)
            {
                num2 *= _X;
            }
            num >>= 1;
            if (num == 0)
            {
                break;
            }
            _X *= _X;
        }
        double result;
        if (_Y < 0)
        {
            result = 1.0 / num2;
        }
        else
        {
            result = num2;
        }
        return result;
    }

    /// <summary>
    /// Copies the 4-byte entries in [_First, _Last) to _Dest and returns the end of the copied
    /// range. Example: three entries span 12 bytes, so 12 bytes are moved and _Dest + 12 is
    /// returned. An empty range moves nothing and returns _Dest. The allocator is not used.
    /// </summary>
    internal static unsafe CSolver*** CopySolverPointers(CSolver*** _First, CSolver*** _Last, CSolver*** _Dest, StdAllocator* _Al)
    {
        int num = (int)(((nint)_Last - (nint)_First) >> 2);
        int num2 = num * 4;
        nint destEnd = (nint)_Dest + num2;
        if ((uint)num > 0u)
        {
            memmove_s((void*)_Dest, (uint)num2, _First, (uint)num2);
        }
        return (CSolver***)destEnd;
    }

    internal static unsafe void ResetLevMar(CLevMarSolver* a)
    {
        ResetSolverBase((CSolver*)a);
    }

    internal static unsafe void FreeBufferHolder(BufferHolder* a)
    {
        FreeMemory((void*)*(int*)a);
    }

    /// <summary>
    /// The option word packs several fields: bits 0-4 hold flags, bits 5-7 the output level, bits
    /// 8-10 the print level, and bits 11-14 single switches read by IsVerbose, IsDebugEnabled,
    /// ShouldTrace and ShouldDump.
    /// </summary>
    internal static unsafe ushort GetSolverFlags(solveOptions* a)
    {
        return (ushort)((uint)(*(int*)a) & 0x1F);
    }

    /// <summary>
    /// Replaces only the low five bits with those of v and keeps the rest of the word. Example:
    /// word 0x1E3 and v 0x05 give (0x05 ^ 0x1E3) &amp; 0x1F = 0x06, and 0x1E3 ^ 0x06 = 0x1E5.
    /// </summary>
    internal static unsafe void SetSolverFlags(solveOptions* a, ushort v)
    {
        *(int*)a = ((*(int*)a) ^ ((v ^ (int)(*(int*)a)) & 0x1F));
    }

    internal static unsafe ushort GetOutputLevel(solveOptions* a)
    {
        return (ushort)(((uint)(*(int*)a) >> 5) & 7);
    }

    internal static unsafe ushort GetPrintLevel(solveOptions* a)
    {
        return (ushort)(((uint)(*(int*)a) >> 8) & 7);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsVerbose(solveOptions* a)
    {
        return (byte)(((uint)(*(int*)a) >> 11) & 1) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDebugEnabled(solveOptions* a)
    {
        return (byte)(((uint)(*(int*)a) >> 12) & 1) != 0;
    }

    /// <summary>
    /// Overwrites the message pointer at offset 4 without releasing what it held. ClearMessage is
    /// the call that frees that pointer and zeroes it.
    /// </summary>
    internal static unsafe void SetMessage(solveOptions* a, sbyte* s)
    {
        *(int*)((nint)a + 4) = (int)s;
    }

    internal static unsafe void ClearMessage(solveOptions* a)
    {
        FreeMemory((void*)*(int*)((nint)a + 4));
        *(int*)((nint)a + 4) = 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ShouldTrace(solveOptions* a)
    {
        return (byte)(((uint)(*(int*)a) >> 13) & 1) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ShouldDump(solveOptions* a)
    {
        return (byte)(((uint)(*(int*)a) >> 14) & 1) != 0;
    }

    internal static unsafe void RegisterCleanup()
    {
        _atexit_m(&CleanupAtExit);
    }

    /// <summary>
    /// Undoes the state EvaluateObjective builds up: the name handle at 40 loses its target, the
    /// evaluator's m_min_error becomes -1, and the best-variables buffer at 12 is freed and zeroed.
    /// The best value at 16 goes back to 0. Because 12 is then 0, the next feasible evaluation is
    /// recorded whatever its value.
    /// </summary>
    internal static unsafe void ReleaseSolverState(CSolver* a)
    {
        nint value = new IntPtr(checked(*(int*)((nint)a + 40)));
        GCHandle gCHandle = (GCHandle)value;
        gCHandle.Target = null;
        nint value2 = new IntPtr(*(int*)((nint)a + 32));
        GCHandle gCHandle2 = (GCHandle)value2;
        ((CEvaluator)gCHandle2.Target).m_min_error = -1.0;
        uint num = (uint)(*(int*)((nint)a + 12));
        if (num != 0)
        {
            FreeMemory((void*)num);
            *(int*)((nint)a + 12) = 0;
        }
        *(double*)((nint)a + 16) = 0.0;
    }

    /// <summary>
    /// Runs the evaluator and returns its value unchanged in every case. Before returning, it
    /// records the best point found so far. Nothing is recorded when there is no objective, when
    /// the value is 1E+101, or when the constraints in lhs are not feasible.
    /// </summary>
    internal static unsafe double EvaluateObjective(CSolver* a, double* vars, double* lhs, double* sum_squares_hack_pointer)
    {
        double* ptr = default(double*);
        double* ptr2 = default(double*);
        IntPtr value = new IntPtr(*(int*)((nint)a + 32));
        GCHandle gCHandle = (GCHandle)value;
        double num2 = ((CEvaluator)gCHandle.Target).eval_constraints_(vars, lhs, sum_squares_hack_pointer);
        IntPtr value2 = new IntPtr(*(int*)((nint)a + 32));
        GCHandle gCHandle2 = (GCHandle)value2;
        if (!((CEvaluator)gCHandle2.Target).has_objective())
        {
            return num2;
        }
        if (num2 == 1E+101)
        {
            return num2;
        }
        if (!IsFeasible(a, lhs))
        {
            return num2;
        }
        // A new point is kept only if it beats the stored best at 16, unless no best buffer exists
        // yet, in which case the first feasible point is always kept. Example: best 5.0, new value
        // 4.2 is recorded and its variables copied; new value 6.0 is returned without any change.
        if (!(num2 < *(double*)((nint)a + 16)) && *(int*)((nint)a + 12) != 0)
        {
            return num2;
        }
        // The buffer for the best variables is allocated only once, on the first improvement.
        // Later improvements reuse it, so its size follows num_vars at that moment.
        if (*(int*)((nint)a + 12) == 0)
        {
            IntPtr value3 = new IntPtr(*(int*)((nint)a + 32));
            GCHandle gCHandle3 = (GCHandle)value3;
            uint num3 = (uint)((CEvaluator)gCHandle3.Target).num_vars();
            uint num4;
            if (num3 <= uint.MaxValue >> 3)
            {
                num4 = num3 << 3;
            }
            else
            {
                num4 = uint.MaxValue;
            }
            *(int*)((nint)a + 12) = (int)AllocateMemory(num4);
        }
        *(double*)((nint)a + 16) = num2;
        IntPtr value4 = new IntPtr(*(int*)((nint)a + 32));
        GCHandle gCHandle4 = (GCHandle)value4;
        // Copies num_vars values from vars into the best buffer at 12. With no variables, nothing
        // is copied, though the best value was already updated.
        int count = ((CEvaluator)gCHandle4.Target).num_vars();
        ptr = vars;
        ptr2 = (double*)*(int*)((nint)a + 12);
        if (0 >= count)
        {
            return num2;
        }
        uint remaining = (uint)count;
        while (true)
        {
            *ptr2 = *ptr;
            ptr2 += 8 / 8;
            ptr += 8 / 8;
            remaining--;
            if (0u >= remaining)
            {
                break;
            }
        }
        return num2;
    }

    /// <summary>
    /// Only the return code 1 counts as success for the base solver. The solver pointer is not
    /// used.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSuccess(CSolver* a, int success)
    {
        if ((byte)((success == 1) ? 1 : 0) == 0)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// The GCHandle at offset 40 carries the name string. ReleaseSolverState clears its target, so
    /// this returns null afterwards.
    /// </summary>
    internal static unsafe string GetSolverName(CSolver* a)
    {
        IntPtr value = new IntPtr(*(int*)((nint)a + 40));
        GCHandle gCHandle = (GCHandle)value;
        return (string)gCHandle.Target;
    }

    /// <summary>
    /// Frees the handle held in the holder's first word and zeroes that word.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void FreeHandleHolder(HandleHolder* a)
    {
        IntPtr value = new IntPtr(*(int*)a);
        GCHandle gCHandle = (GCHandle)value;
        gCHandle.Free();
        *(int*)a = 0;
    }
}
