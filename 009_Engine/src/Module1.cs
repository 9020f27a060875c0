/*
 * Connects managed startup, shutdown and error reporting to the native engine library, and
 * provides small helpers for raw native memory layouts. InitializeAppDomain, OnAppDomainUnload,
 * OnProcessExit and the atexit setup methods change the shared static flags, counters and
 * exit-list pointers, and they rely on each other running in order: the load count goes up before
 * initialization and comes back down on unload or on a failed load. A GCHandle slot holds a text
 * describing the current load stage, so a failure can be reported with that text. The remaining
 * methods handle the engine's type trees, convert exceptions into application errors, and read or
 * move pointer ranges using fixed byte offsets that assume 4-byte pointers.
 */
#pragma warning disable 108

using System;
using System.Collections;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
    /// <summary>
    /// Set to 1 by the Interlocked.Exchange in OnAppDomainUnload, so the unload work runs once
    /// until ResetExitGuard puts it back to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int exitGuard;

    /// <summary>
    /// Progress marker that ResetStartupProgress sets back to NotStarted. Like the other fields
    /// here, it is marked FixedAddressValueType, so its address does not move for as long as the
    /// field exists.
    /// </summary>
    [FixedAddressValueType]
    internal static d.Progress.State startupProgress;

    /// <summary>
    /// Cleared by ClearExitPending.
    /// </summary>
    [FixedAddressValueType]
    internal static bool isExitPending;

    /// <summary>
    /// Progress marker that ResetUnloadProgress sets back to NotStarted.
    /// </summary>
    [FixedAddressValueType]
    internal static d.Progress.State unloadProgress;

    /// <summary>
    /// While this is 0, OnAppDomainUnload does nothing at all, not even the exit callback, so it
    /// acts as the switch that enables unload handling.
    /// </summary>
    [FixedAddressValueType]
    internal static int unloadRegistered;

    /// <summary>
    /// Progress marker that ResetInitProgress sets back to NotStarted.
    /// </summary>
    [FixedAddressValueType]
    internal static d.Progress.State initProgress;

    /// <summary>
    /// Progress marker that ResetExitProgress sets back to NotStarted.
    /// </summary>
    [FixedAddressValueType]
    internal static d.Progress.State exitProgress;

    /// <summary>
    /// Capacity of the app-domain exit list, in entries. _initatexit_app_domain sets it to 32 when
    /// it allocates the 128-byte block.
    /// </summary>
    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;

    /// <summary>
    /// Slot that holds a 32-bit GCHandle value, in the same form that GetHandleValue reads.
    /// </summary>
    [FixedAddressValueType]
    internal static ObjectSlot handleSlot;

    /// <summary>
    /// Start of the app-domain exit list. It is allocated with Marshal.AllocHGlobal, so the GC
    /// neither moves nor frees it.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// End of the filled part of the exit list. Right after allocation it equals the start pointer,
    /// which means the list is empty.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// Declared Unmanaged and PreserveSig with no DllImport library name, so the native body is
    /// reached directly and its return value is passed back as is.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _getFiberPtrId();

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void _amsg_exit(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void __security_init_cookie();

    /// <summary>
    /// Win32 Sleep. The argument is a wait time in milliseconds.
    /// </summary>
    [DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void Sleep(uint p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void sz(string p0, Exception p1);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void sz(string p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void ta();

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void tb(Exception p0, Exception p1);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void tc(EventHandler p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void _cexit();

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void terminate();

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    /// <summary>
    /// In ThisCall imports such as this one, the first argument is the native object whose member
    /// function is called, and the remaining arguments follow it.
    /// </summary>
    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.strstreambuf* te(std.strstreambuf* p0, sbyte* p1, int p2);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void tf(std.strstreambuf* p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int tg(std.strstreambuf* p0, int p1);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int th(std.strstreambuf* p0, int p1);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ti(std.strstreambuf* p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.aj* tj(std.strstreambuf* p0, std.aj* p1, int p2, int p3, int p4);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.aj* tk(std.strstreambuf* p0, std.aj* p1, std.aj p2, int p3);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool tl(Hex.Module* p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe ac* tm(Hex.Module* p0, ac* p1);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe Hex.Environment* tn(Hex.Module* p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint to(Hex.Error* p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* tp(Hex.Error* p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe u* tq(Hex.Error* p0, u* p1);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe Hex.Environment* tr(Hex.Environment* p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ts(Hex.Environment* p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe Hex.Environment* tt(Engine.ModuleEnv* p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe Hex.Interpreter* tu(Engine.ModuleEnv* p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void tv(std.ak* p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void tw(Hex.Signature* p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void tx(Hex.Module* p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe Hex.Error* ty(Hex.Error* p0, Hex.Error* p1);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void tz(Hex.Error* p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.ak* ub(std.ak* p0, int p1, int p2);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.w* uc(std.ak* p0, std.w* p1);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* ud(std.w* p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ue(std.al* p0, sbyte* p1, int p2);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte uf(std.am* p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ug(Hex.Module* p0, std.an* p1);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void uh(std.al* p0, std.locale* p1);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ui(std.al* p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.al* uj(std.al* p0, sbyte* p1, int p2);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int uk(std.al* p0, sbyte* p1, int p2);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ul(std.al* p0, sbyte* p1, uint p2, int p3);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int um(std.al* p0, sbyte* p1, int p2);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int un(std.al* p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int uo(std.al* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void up(Attachment* p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* uq(std.exception* p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ur(std.exception* p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.exception* us(std.exception* p0, std.exception* p1);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.exception* us(std.exception* p0, sbyte** p1);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ut(std.ios_base* p0, int p1);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.al* uu(std.am* p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int uv(std.al* p0, sbyte p1);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int uw(std.ios_base* p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ux(std.al* p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool uy();

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void uz(std.an* p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.an* va(std.an* p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void vb(std.al* p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.an* vc(std.am* p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool vd(std.ios_base* p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ut(std.ios_base* p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint ve(sbyte* p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint vf(std.w* p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int __CxxQueryExceptionSize();

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxDetectRethrow(void* p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.exception* us(std.exception* p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void vg(std.am* p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool vh(int* p0, int* p1);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.w* vi(std.w* p0, std.w* p1);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe Hex.Signature* vj(Hex.Signature* p0, u p1, u p2);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.an* vk(std.an* p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.an* vl(u p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.an* vm(std.an* p0, std.w* p1);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe Hex.Module* vn(Hex.Module* p0, u p1, u p2);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* vo(std.w* p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.w* vi(std.w* p0, sbyte* p1);

    /// <summary>
    /// Standard Win32 registry call. It returns 0 on success and otherwise a system error code, so
    /// callers must check the result before using the key in p4.
    /// </summary>
    [DllImport("ADVAPI32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int RegOpenKeyExW(HKEY__* p0, char* p1, uint p2, uint p3, HKEY__** p4);

    /// <summary>
    /// Standard Win32 registry query. p5 is the buffer size on input and the number of bytes
    /// written on output.
    /// </summary>
    [DllImport("ADVAPI32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int RegQueryValueExW(HKEY__* p0, char* p1, uint* p2, uint* p3, byte* p4, uint* p5);

    /// <summary>
    /// Each key opened with RegOpenKeyExW must be closed here.
    /// </summary>
    [DllImport("ADVAPI32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int RegCloseKey(HKEY__* p0);

    /// <summary>
    /// Native allocation from the C runtime library named here. Memory from it is released through
    /// the delete import.
    /// </summary>
    [DllImport("msvcr120.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* @new(uint p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void vp(std.w* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint vq(Attachment* p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void vr(void* p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void delete(void* p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void vs(Engine.ModuleEnv* p0, void* p1);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void vt(Engine.ModuleEnv* p0, Hex.Interpreter* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* vu(Engine.ModuleEnv* p0, uint p1);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void vv(std.at* p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.an* ua(std.an* p0, int p1);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.at* vw(std.at* p0, int p1, int p2);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe Hex.Module* vx(Engine.ModuleEnv* p0, char* p1);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe Hex.Module* vy(Engine.ModuleEnv* p0, char* p1, char* p2, void* p3, char* p4);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe Hex.Module* vz(Engine.ModuleEnv* p0, char* p1, char* p2, void* p3, char* p4);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void wa(Engine.ModuleEnv* p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe Hex.Interpreter* wb();

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe Hex.Interpreter* wc(Hex.Names* p0, Engine.ModuleEnv* p1);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe Engine.ModuleEnv* wd(Engine.ModuleEnv* p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe Hex.Names* we();

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.w* vi(std.w* p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool wf(std.w* p0, std.w* p1);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int wg(sbyte* p0, sbyte* p1, uint p2);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int atoi(sbyte* p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* strchr(sbyte* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* wh(std.strstreambuf* p0, uint p1);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint wi(Hex.Module* p0, uint p1);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void wj(Hex.Module* p0, void* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* wk(Hex.Module* p0, uint p1);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.w* wl(std.w* p0, std.w* p1);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.an* wm(std.an* p0, Hex.Error* p1);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void wn(Engine.TimeIt* p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe Engine.TimeIt* wo(Engine.TimeIt* p0, u p1, [MarshalAs(UnmanagedType.U1)] bool p2);

    /// <summary>
    /// The Win32 critical-section imports must be used in pairs: Initialize before any Enter, each
    /// Enter matched by a Leave on the same thread, and Delete only after all users are done.
    /// </summary>
    [DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void LeaveCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void EnterCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void InitializeCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void wp();

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe u* wq(Hex.Signature* p0, u* p1);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe Hex.Value* wr(Hex.Value* p0);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ws(Hex.Value* p0);

    /// <summary>
    /// C runtime memmove_s takes the destination, the destination size in bytes, the source and the
    /// byte count. It copies correctly when the ranges overlap, and it returns nonzero instead of
    /// copying when the count is larger than the destination size.
    /// </summary>
    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int memmove_s(void* p0, uint p1, void* p2, uint p3);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe Hex.Value* BindingErrorValue();

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.w* wt(std.w* p0, sbyte* p1, sbyte* p2);

    [DllImport("libeng.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.w* vi(std.w* p0, sbyte* p1, sbyte* p2);

    /// <summary>
    /// Returns true in three cases: when __native_dllmain_reason is still uint.MaxValue, when
    /// __native_vcclrit_reason has been set to anything else, or when the DllMain reason is neither
    /// 1 (process attach) nor 0 (process detach). It returns false only for reasons 0 and 1 while
    /// the vcclrit reason is unset.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsProcessDetaching()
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

    /// <summary>
    /// Always returns 0. The GC.KeepAlive call acts on the constant int.MaxValue, not on the cookie
    /// argument.
    /// </summary>
    internal static unsafe int KeepCookieAlive(void* cookie)
    {
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    /// <summary>
    /// Returns true in two cases: when nl() succeeds and dl is false, or when nm() succeeds, dn is
    /// false and the native startup state is Uninitialized. OnProcessExit clears dl and dn and can
    /// reset the state, so both cases can become true again after an exit.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ShouldRunStartup()
    {
        return (nl() && !dl) || (nm() && !dn && __native_startup_state == __enative_startup_state.Uninitialized);
    }

    /// <summary>
    /// With unloadRegistered at 0, OnAppDomainUnload ignores unload events until something sets the
    /// field again.
    /// </summary>
    internal static void ResetUnloadRegistered()
    {
        unloadRegistered = 0;
    }

    /// <summary>
    /// Writing 0 lets the next OnAppDomainUnload pass its Interlocked.Exchange check again.
    /// </summary>
    internal static void ResetExitGuard()
    {
        exitGuard = 0;
    }

    internal static void ClearExitPending()
    {
        isExitPending = false;
    }

    internal static void ResetInitProgress()
    {
        initProgress = d.Progress.State.NotStarted;
    }

    internal static void ResetUnloadProgress()
    {
        unloadProgress = d.Progress.State.NotStarted;
    }

    internal static void ResetExitProgress()
    {
        exitProgress = d.Progress.State.NotStarted;
    }

    internal static void ResetStartupProgress()
    {
        startupProgress = d.Progress.State.NotStarted;
    }

    /// <summary>
    /// Stores the failure text in the support object's handle slot and then calls no(). The text
    /// must be written first, so it is in place for whatever reads the slot afterwards.
    /// </summary>
    internal static unsafe void FailAppDomainInit(d.LanguageSupport* support)
    {
        SetHandleTarget((HandleSlot*)support, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        no();
    }

    /// <summary>
    /// Sets the stage text before the registration call, so if tc throws, the reported text names
    /// this stage. It hands tc an EventHandler bound to OnAppDomainUnload.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void RegisterUnloadEvents(d.LanguageSupport* support)
    {
        SetHandleTarget((HandleSlot*)support, "The C++ module failed to load during registration for the unload events.\n");
        tc(new EventHandler(OnAppDomainUnload));
    }

    internal static void RunAppExitCallback()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// Runs _exit_callback and then clears dl and dn. _cexit runs only when ds was set, and in that
    /// case the native startup state also goes back to Uninitialized and ds is cleared, which
    /// allows the second case of ShouldRunStartup to hold again. Always returns 0.
    /// </summary>
    internal static unsafe int OnProcessExit(void* cookie)
    {
        _exit_callback();
        dl = false;
        if (ds)
        {
            _cexit();
            __native_startup_state = __enative_startup_state.Uninitialized;
            ds = false;
        }
        dn = false;
        return 0;
    }

    /// <summary>
    /// Marked with a reliability contract and PrePrepareMethod so the runtime can prepare it before
    /// the unload event, when running out of resources mid-call would leave cleanup half done.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [PrePrepareMethod]
    internal static void OnAppDomainUnload(object source, EventArgs arguments)
    {
        // Does anything only when unloadRegistered is nonzero. The Exchange stores 1 and returns
        // the old value, so only the first call that sees 0 goes in. A second unload event does
        // nothing until ResetExitGuard runs.
        if (unloadRegistered != 0 && System.Threading.Interlocked.Exchange(ref exitGuard, 1) == 0)
        {
            // The decrement is taken before the callback runs, so isLast reflects this caller's
            // own decrement even if the callback changes dp. For example, with dp at 1, the result
            // is 0, isLast is true, and of() runs after the callback.
            bool isLast = System.Threading.Interlocked.Decrement(ref dp) == 0;
            _app_exit_callback();
            if (isLast)
            {
                of();
            }
        }
    }

    /// <summary>
    /// Undoes the load count that InitializeAppDomain added, in the same order as
    /// OnAppDomainUnload: decrement, exit callback, then of() only for the last decrement. Any
    /// exception thrown during this cleanup is passed to tb together with the original load
    /// exception, so neither exception hides the other.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough]
    internal static unsafe void CleanupAfterFailedLoad(d.LanguageSupport* support, Exception innerException)
    {
        try
        {
            bool isLast = System.Threading.Interlocked.Decrement(ref dp) == 0;
            RunAppExitCallback();
            if (isLast)
            {
                of();
            }
        }
        catch (Exception cleanupException)
        {
            tb(innerException, cleanupException);
        }
    }

    /// <summary>
    /// Runs one app-domain initialization attempt. It writes the stage text, increments dp, then
    /// calls oc. If anything throws, it undoes the increment only when the increment actually
    /// happened, then calls sz with the current stage text and the exception.
    /// </summary>
    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void InitializeAppDomain(d.LanguageSupport* support)
    {
        // Tells the catch block whether dp was incremented. Without it, a failure before the
        // increment would still decrement dp.
        bool counted = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            // This text stays in the handle slot unless later steps overwrite it. GetHandleTarget
            // reads it back in the catch block.
            SetHandleTarget((HandleSlot*)support, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            // The empty try with the work placed in finally makes the increment and the counted
            // flag run together. Code in a finally block of a constrained region is not cut short
            // by a thread abort, so dp and counted stay in agreement.
            try
            {
            }
            finally
            {
                System.Threading.Interlocked.Increment(ref dp);
                counted = true;
            }
            oc(support);
        }
        catch (Exception exception)
        {
            if (counted)
            {
                CleanupAfterFailedLoad(support, exception);
            }
            // Runs after any cleanup, so the report uses the stage text that was last written to
            // the slot.
            sz(GetHandleTarget((HandleSlot*)support), exception);
        }
    }

    /// <summary>
    /// Allocates the stage-text handle inside the support object and returns the same pointer, so
    /// the call can be chained. FreeGcHandle must release it later.
    /// </summary>
    internal static unsafe d.LanguageSupport* AllocGcHandle(d.LanguageSupport* support)
    {
        AllocGcHandleSlot((HandleSlot*)support);
        return support;
    }

    internal static unsafe void FreeGcHandle(d.LanguageSupport* support)
    {
        FreeGcHandleSlot((HandleSlot*)support);
    }

    /// <summary>
    /// Allocates a normal GCHandle with a null target and stores its value as a 32-bit int in the
    /// first four bytes of the slot. SetHandleTarget, GetHandleTarget and FreeGcHandleSlot all read
    /// it back from that same position.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe HandleSlot* AllocGcHandleSlot(HandleSlot* slot)
    {
        *(int*)slot = (int)GCHandle.ToIntPtr(GCHandle.Alloc(null));
        return slot;
    }

    /// <summary>
    /// Frees the handle and then writes 0 into the slot. The slot must hold a live handle, because
    /// freeing the same value twice is not allowed.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void FreeGcHandleSlot(HandleSlot* slot)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)slot));
        handle.Free();
        *(int*)slot = 0;
    }

    /// <summary>
    /// Replaces the handle's target with the given text and returns the slot for chaining. The slot
    /// must already hold a handle from AllocGcHandleSlot.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe HandleSlot* SetHandleTarget(HandleSlot* slot, string text)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)slot));
        handle.Target = text;
        return slot;
    }

    /// <summary>
    /// Casts the target to string. A target that is neither null nor a string throws
    /// InvalidCastException.
    /// </summary>
    internal static unsafe string GetHandleTarget(HandleSlot* slot)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)slot));
        return (string)handle.Target;
    }

    /// <summary>
    /// Hands the address of ov to _atexit_m_appdomain, so ov is registered to run through the
    /// app-domain exit list.
    /// </summary>
    internal static unsafe void RegisterAtexitCallback()
    {
        _atexit_m_appdomain(&ov);
    }

    /// <summary>
    /// If ot() reports false, calls os() once and then returns what ot() reports on the second
    /// check. No retry follows after that.
    /// </summary>
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsAtexitReady()
    {
        if (!ot())
        {
            os();
        }
        return ot();
    }

    /// <summary>
    /// Returns 1 only when the exit list was set up, and otherwise returns 0 and leaves ea, dz and
    /// dy unchanged. The 128 bytes give 32 entries of 4 bytes each, which matches the capacity of
    /// 32 written to dy, and ea and dz start equal, so the list begins empty.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe int _initatexit_m()
    {
        int result = 0;
        if (IsAtexitReady())
        {
            IntPtr block = Marshal.AllocHGlobal(128);
            ea = (delegate*<void>*)block.ToPointer();
            dz = ea;
            dy = 32u;
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// Unlike _initatexit_m, this returns 1 even when IsAtexitReady is false and nothing was
    /// allocated, so callers cannot tell the two outcomes apart from the result.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe int _initatexit_app_domain()
    {
        if (IsAtexitReady())
        {
            IntPtr block = Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = (delegate*<void>*)block.ToPointer();
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32u;
        }
        return 1;
    }

    /// <summary>
    /// Reads the 32-bit value from the slot. A value of 0 means no handle and gives null. Any other
    /// value comes back as a boxed GCHandle, so callers must unbox it before use.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe ValueType GetHandleValue(ObjectSlot* slot)
    {
        uint value = (uint)(*(int*)slot);
        if (value != 0u)
        {
            return GCHandle.FromIntPtr(new IntPtr(value));
        }
        return null;
    }

    /// <summary>
    /// Uses the module that contains d.ThisModule, so tokens resolved through this handle must come
    /// from that module's metadata.
    /// </summary>
    [DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle()
    {
        return typeof(d.ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// The argument is not called. Its pointer value is treated as a metadata method token in this
    /// module, resolved to a method handle, and turned into a callable native function pointer.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
    {
        ModuleHandle module = GetThisModuleHandle();
        RuntimeMethodHandle method = module.ResolveMethodHandle((int)methodToken);
        IntPtr pointer = method.GetFunctionPointer();
        return (delegate*<void*>)pointer.ToPointer();
    }

    /// <summary>
    /// A null attachment does nothing, so this may be called on an attachment that was never
    /// created.
    /// </summary>
    internal static unsafe void detach(Attachment* pa)
    {
        if (pa != null)
        {
            vq(pa);
        }
    }

    /// <summary>
    /// Same steps as FreeGcHandleSlot: free the handle in the first four bytes, then write 0 there.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void FreeHandleWrapper(HandleWrapper* wrapper)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)wrapper));
        handle.Free();
        *(int*)wrapper = 0;
    }

    /// <summary>
    /// Treats bytes 4, 8 and 12 of the object as three 32-bit pointers. The one at offset 4 owns
    /// the storage. The memory is deleted only when that pointer is nonzero, and then all three
    /// pointers are zeroed, so the object reads as empty and a second call does not free the memory
    /// again.
    /// </summary>
    internal static unsafe void FreeStdArray(std.ar* array)
    {
        uint first = (uint)(*(int*)((byte*)array + 4));
        if (first != 0u)
        {
            delete((void*)first);
        }
        *(int*)((byte*)array + 4) = 0;
        *(int*)((byte*)array + 8) = 0;
        *(int*)((byte*)array + 12) = 0;
    }

    /// <summary>
    /// Releases the whole block in one delete. The count and the block arguments do not affect what
    /// is freed.
    /// </summary>
    internal static unsafe void DeleteBuffer(NativeBlock* block, Hex.Value** ptr, uint count)
    {
        delete((void*)ptr);
    }

    /// <summary>
    /// Fills a two-pointer range: the start at offset 0 and the end at offset 4, where the end is
    /// text plus the count ve returns. For example, if ve returns 5, the range covers text[0] up
    /// to, but not including, text[5].
    /// </summary>
    internal static unsafe u* SetStringRange(u* range, sbyte* text)
    {
        uint length = ve(text);
        *(sbyte**)range = text;
        *(sbyte**)((byte*)range + 4) = text + length;
        return range;
    }

    /// <summary>
    /// Same begin/end layout as SetStringRange, but the pointer comes from ud and the count from
    /// vf, both called on the same object.
    /// </summary>
    internal static unsafe u* SetWideStringRange(u* range, std.w* rs)
    {
        sbyte* text = ud(rs);
        uint length = vf(rs);
        *(sbyte**)range = text;
        *(sbyte**)((byte*)range + 4) = text + length;
        return range;
    }

    /// <summary>
    /// With no name, the assembly gets a generated name "McdAssembly" followed by the current value
    /// of hn, and hn is then incremented. For example, hn = 3 gives McdAssembly3 and leaves hn at
    /// 4. With no path, the assembly lives only in memory. With a path, it is created with
    /// RunAndSave in the path's directory, using the file name part as the module file.
    /// </summary>
    internal static unsafe ModuleBuilder CreateDynamicModule(char* name, char* path)
    {
        AssemblyName assemblyName = new AssemblyName();
        if (name == null)
        {
            uint index = hn;
            hn = hn + 1u;
            assemblyName.Name = string.Format("McdAssembly{0}", index);
        }
        else
        {
            assemblyName.Name = new string(name);
        }
        if (path == null)
        {
            return AppDomain.CurrentDomain.DefineDynamicAssembly(assemblyName, AssemblyBuilderAccess.Run).DefineDynamicModule(assemblyName.Name);
        }
        // The path is split so that "out\lib.dll" becomes the directory "out" and the module file
        // "lib.dll". The module name still comes from the assembly name, not from the file name.
        string fullPath = new string(path);
        string directory = Path.GetDirectoryName(fullPath);
        string fileName = Path.GetFileName(fullPath);
        return AppDomain.CurrentDomain.DefineDynamicAssembly(assemblyName, AssemblyBuilderAccess.RunAndSave, directory).DefineDynamicModule(assemblyName.Name, fileName);
    }

    /// <summary>
    /// Wraps the builder in a normal GCHandle and returns the handle's value as a pointer. That
    /// handle keeps the builder alive until the caller frees it.
    /// </summary>
    internal static unsafe void* CreateDynamicModuleHandle(char* name, char* path)
    {
        IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(CreateDynamicModule(name, path)));
        return handle.ToPointer();
    }

    /// <summary>
    /// Copies the 32-bit value at offset 4 of the tree object into the iterator and returns the
    /// iterator for chaining.
    /// </summary>
    internal static unsafe std.cd.iterator* CopyIteratorNode(std.cd* tree, std.cd.iterator* iterator)
    {
        *(int*)iterator = *(int*)((byte*)tree + 4);
        return iterator;
    }

    /// <summary>
    /// Returns the address 12 bytes into the node and treats that address as the stored value.
    /// </summary>
    internal static unsafe std.w* GetNodeValue(std.cg._Node* node)
    {
        return (std.w*)((byte*)node + 12);
    }

    /// <summary>
    /// The comparer object is not used. The result comes from wf on the two values.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool WideStringEquals(std.ai* comparer, std.w* left, std.w* right)
    {
        return wf(left, right);
    }

    /// <summary>
    /// Two iterators are equal exactly when their first 32-bit words hold the same node pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ConstIteratorEquals(std.cd.const_iterator* iterator, std.cd.const_iterator* right)
    {
        return *(int*)iterator == *(int*)right;
    }

    internal static unsafe std.cg._Node* GetConstIteratorNode(std.cd.const_iterator* iterator)
    {
        return *(std.cg._Node**)iterator;
    }

    /// <summary>
    /// Address of the byte at offset 125 in the node. GetNodeShortTextPtr returns the byte right
    /// before it, at offset 124.
    /// </summary>
    internal static unsafe sbyte* GetNodeTextPtr(std.cg._Node* node)
    {
        return (sbyte*)((byte*)node + 125);
    }

    /// <summary>
    /// Address of the link stored at offset 8 in the node. GetNodeRightLink returns the one at
    /// offset 4, and NodeAsLinkSlot returns the one at offset 0.
    /// </summary>
    internal static unsafe std.cg._Node** GetNodeLeftLink(std.cg._Node* node)
    {
        return (std.cg._Node**)((byte*)node + 8);
    }

    /// <summary>
    /// Follows the pointer at offset 4 of the tree to another node, then returns the address 8
    /// bytes into that node. It is the same +8 link that GetNodeLeftLink returns, applied to that
    /// node.
    /// </summary>
    internal static unsafe std.cg._Node** GetTreeHeadLink(std.cd* tree)
    {
        return (std.cg._Node**)(*(byte**)((byte*)tree + 4) + 8);
    }

    internal static unsafe std.w* CastToValue(std.cf* value)
    {
        return (std.w*)value;
    }

    /// <summary>
    /// rj is called on the same memory read as a const_iterator, so this iterator moves in place.
    /// The same pointer is returned for chaining.
    /// </summary>
    internal static unsafe std.cd.iterator* AdvanceIterator(std.cd.iterator* iterator)
    {
        rj((std.cd.const_iterator*)iterator);
        return iterator;
    }

    /// <summary>
    /// Same in-place pattern as AdvanceIterator, but through ri.
    /// </summary>
    internal static unsafe std.cd.iterator* RetreatIterator(std.cd.iterator* iterator)
    {
        ri((std.cd.const_iterator*)iterator);
        return iterator;
    }

    internal static unsafe sbyte* GetNodeShortTextPtr(std.cg._Node* node)
    {
        return (sbyte*)((byte*)node + 124);
    }

    internal static unsafe std.cg._Node** NodeAsLinkSlot(std.cg._Node* node)
    {
        return (std.cg._Node**)node;
    }

    internal static unsafe std.cg._Node** GetNodeRightLink(std.cg._Node* node)
    {
        return (std.cg._Node**)((byte*)node + 4);
    }

    /// <summary>
    /// Like GetTreeHeadLink, but returns the link at offset 4 of the node that the tree's offset-4
    /// pointer refers to.
    /// </summary>
    internal static unsafe std.cg._Node** GetTreeRootSlot(std.cd* tree)
    {
        return (std.cg._Node**)(*(byte**)((byte*)tree + 4) + 4);
    }

    /// <summary>
    /// Frees one node with delete. The allocator and the count arguments are not used.
    /// </summary>
    internal static unsafe void DeallocateNode(std.ci* allocator, std.cg._Node* ptr, uint count)
    {
        delete((void*)ptr);
    }

    /// <summary>
    /// Has an empty body, so calling it releases nothing.
    /// </summary>
    internal static unsafe void delete(void* pointer, void* place)
    {
    }

    /// <summary>
    /// Takes the text up to the next tab character (code 9) as a range and moves the cursor to just
    /// past that tab, so repeated calls return the fields one at a time. For example, "ab\tcd"
    /// gives the range "ab" and leaves the cursor at "cd". The text at the cursor must contain a
    /// tab.
    /// </summary>
    internal static unsafe u* SplitAtTab(u* range, sbyte** cursor)
    {
        sbyte* start = *cursor;
        sbyte* tab = strchr(start, 9);
        *cursor = tab + 1;
        *(sbyte**)range = start;
        *(sbyte**)((byte*)range + 4) = tab;
        return range;
    }

    /// <summary>
    /// Returns false when the type has no dimension product, so this method and
    /// IsDimensionlessProduct can both be false for the same type. They are not simple opposites.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasNonDimensionlessProduct(Mcd.Type type)
    {
        Mcd.Type.Product product = type.GetDimensionTypeProduct();
        if ((object)product != null)
        {
            return !product.IsDimensionless;
        }
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsDimensionlessProduct(Mcd.Type type)
    {
        Mcd.Type.Product product = type.GetDimensionTypeProduct();
        if ((object)product != null)
        {
            return product.IsDimensionless;
        }
        return false;
    }

    /// <summary>
    /// Walks a chain of nodes whose root is '&gt;', where operand 0 is the argument and operand 1
    /// is the rest of the chain. Only leading implicit arguments count as implicit, because once
    /// one explicit argument is seen, every later argument counts as explicit. For example, the
    /// pattern implicit, implicit, explicit, implicit gives implicit 2 and explicit 2, and a total
    /// of 4.
    /// </summary>
    internal static unsafe uint CountImplicitOperands(Mcd.Type type, uint* explicitCount, uint* implicitCount)
    {
        *implicitCount = 0u;
        *explicitCount = 0u;
        while (type.Root == '>')
        {
            // Each node with root '>' is assumed to be an Application. Otherwise the as-cast gives
            // null and reading Operands throws.
            Mcd.Type.Application application = (object)type as Mcd.Type.Application;
            if (*explicitCount == 0u && application.Operands[0].IsImplicitArgument)
            {
                *implicitCount = *implicitCount + 1u;
            }
            else
            {
                *explicitCount = *explicitCount + 1u;
            }
            type = application.Operands[1];
        }
        return *explicitCount + *implicitCount;
    }

    /// <summary>
    /// Returns the argument at the given zero-based position along the same '&gt;' chain, unwrapped
    /// with UnwrapTypeAlias. For example, index 1 skips the first node and returns operand 0 of the
    /// second. If the chain has fewer nodes than index + 1, it returns null.
    /// </summary>
    internal static Mcd.Type GetOperandAt(Mcd.Type type, uint index)
    {
        while (type.Root == '>')
        {
            Mcd.Type.Application application = (object)type as Mcd.Type.Application;
            if (index == 0u)
            {
                return UnwrapTypeAlias(application.Operands[0]);
            }
            index = index - 1u;
            type = application.Operands[1];
        }
        return null;
    }

    /// <summary>
    /// Follows element 1 of each node while the root is 'M'. If the node reached has root 'V', that
    /// node is returned. Otherwise the original type comes back unchanged, so a chain that ends
    /// anywhere else is not unwrapped at all.
    /// </summary>
    internal static Mcd.Type UnwrapTypeAlias(Mcd.Type type)
    {
        Mcd.Type inner = type;
        int root = type.Root;
        while (root == 'M')
        {
            inner = inner[1];
            root = inner.Root;
        }
        if (root != 'V')
        {
            return type;
        }
        return inner;
    }

    /// <summary>
    /// Produces a dictionary with one entry: the key "%errors" mapped to a one-element list that
    /// holds the converted application error.
    /// </summary>
    internal static IDictionary BuildErrorDictionary(Exception exception)
    {
        Dalvorix.Run.AppException appException = ToAppException(exception);
        ListDictionary dictionary = new ListDictionary();
        ArrayList errors = new ArrayList(1);
        errors.Add(appException);
        dictionary.Add("%errors", errors);
        return dictionary;
    }

    internal static Dalvorix.Run.AppException ToAppException(Exception exception)
    {
        // Converts any exception into an application error. It walks down the InnerException chain
        // until it reaches the first Dalvorix.Run.AppException. If the chain ends without one, it maps
        // the innermost exception to one of a few fixed texts, or to that exception's own message.
        Dalvorix.Run.AppException appException = (object)exception as Dalvorix.Run.AppException;
        while ((object)appException == null)
        {
            Exception inner = exception.InnerException;
            if (inner == null)
            {
                if (exception is IndexOutOfRangeException)
                {
                    return new Dalvorix.Run.AppException("index out of bounds");
                }
                if (exception is DivideByZeroException)
                {
                    return new Dalvorix.Run.AppException("divide by zero");
                }
                if (exception is OverflowException)
                {
                    return new Dalvorix.Run.AppException("overflow");
                }
                if (exception is StackOverflowException)
                {
                    return new Dalvorix.Run.AppException("stack overflow");
                }
                if (exception is OutOfMemoryException)
                {
                    return new Dalvorix.Run.AppException("out of memory");
                }
                return new Dalvorix.Run.AppException(exception.Message);
            }
            exception = inner;
            appException = (object)inner as Dalvorix.Run.AppException;
        }

        // At this point the variable exception holds the AppException that was found. Its own
        // inner exception, if it has one, is converted recursively and merged in below. Without an
        // inner exception, the AppException is returned unchanged.
        Exception cause = exception.InnerException;
        if (cause == null)
        {
            return appException;
        }

        Dalvorix.Run.AppException innerAppException = ToAppException(cause);
        string message = ((Exception)appException).Message;
        uint argument = appException.Argument;
        uint handle = appException.Handle;
        // GetBaseException returns the innermost exception. If this error's message is just that
        // innermost message, the message from the converted inner error's innermost exception is
        // used instead.
        if (message.Equals(((Exception)appException).GetBaseException().Message))
        {
            message = ((Exception)innerAppException).GetBaseException().Message;
        }
        // Messages from reflection invocation wrappers and from 'Efi.' type initializer failures
        // are replaced with the inner error's message. This check runs after the previous one, so
        // it can override that result.
        if (message.Equals("Exception has been thrown by the target of an invocation.") || message.StartsWith("The type initializer for 'Efi."))
        {
            message = ((Exception)innerAppException).Message;
        }
        // When this error's Argument is uint.MaxValue and the cause has no further inner
        // exception, the argument is taken from the converted inner error, and the inner error is
        // then dropped from the result.
        if (argument == uint.MaxValue && cause.InnerException == null)
        {
            argument = innerAppException.Argument;
            innerAppException = null;
        }
        return new Dalvorix.Run.AppException(message, (Exception)innerAppException, argument, handle);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AreSameRange(u s, u t)
    {
        return rz(s, t);
    }

    /// <summary>
    /// Compares byte by byte for last1 - first1 bytes and returns false at the first difference. An
    /// empty first range returns true. The second range must be at least as long as the first. The
    /// two tag arguments only select this overload and are never read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool RangeEqualsChecked(sbyte* first1, sbyte* last1, sbyte* first2, std.random_access_iterator_tag iteratorTag, std._Range_checked_iterator_tag checkedTag)
    {
        uint count = (uint)(last1 - first1);
        for (uint i = 0u; i < count; i++)
        {
            if (first1[i] != first2[i])
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// The lock's first field is a pointer to the critical section, so this leaves the section that
    /// the lock entered. It must run on the thread that entered it.
    /// </summary>
    internal static unsafe void LeaveMutexLock(Mutex.Lock* mutexLock)
    {
        LeaveCriticalSection(*(_RTL_CRITICAL_SECTION**)mutexLock);
    }

    /// <summary>
    /// This operation is not supported for HexEnv, so calling it always throws instead of doing
    /// nothing.
    /// </summary>
    internal static unsafe void ThrowAcceptNotSupported(Engine.HexEnv* env, Hex.Environment.Visitor* visitor)
    {
        throw new Exception("Accept called on engine::HexEnv");
    }

    internal static unsafe void ThrowAcceptNotSupported2(Engine.HexEnv* env, Hex.Environment.Visitor* visitor)
    {
        throw new Exception("Accept called on engine::HexEnv");
    }

    /// <summary>
    /// Always throws, so no signature count is ever returned for a HexEnv.
    /// </summary>
    internal static unsafe uint ThrowGetSignaturesNotSupported(Engine.HexEnv* env)
    {
        throw new Exception("GetSignatures called on engine::HexEnv");
    }

    internal static unsafe uint ThrowGetSignaturesNotSupported(Engine.HexEnv* env, u name, std.cb* signatures)
    {
        throw new Exception("GetSignatures called on engine::HexEnv");
    }

    /// <summary>
    /// Decides by the text that ToString produces: true when it starts with "(Range" or "(SRange".
    /// The argument must be non-null.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsRangeText(object o)
    {
        string text = o.ToString();
        return text.StartsWith("(Range") || text.StartsWith("(SRange");
    }

    /// <summary>
    /// A real Mcd.MatVal is accepted right away. Other objects are accepted when their ToString
    /// text starts with "(SMat" or "(SRaw".
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsMatrixValue(object o)
    {
        if (o is Mcd.MatVal)
        {
            return true;
        }
        string text = o.ToString();
        return text.StartsWith("(SMat") || text.StartsWith("(SRaw");
    }

    /// <summary>
    /// Writing values through a HexEnv is not supported, so this always throws instead of returning
    /// false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ThrowSetValueNotSupported(Engine.HexEnv* env, Hex.Signature* signature, Hex.Value* value)
    {
        throw new Exception("SetValue called on engine::HexEnv");
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ThrowAddValueNotSupported(Engine.HexEnv* env, Hex.Signature* signature, Hex.Value* value)
    {
        throw new Exception("AddValue called on engine::HexEnv");
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ThrowAddValueNotSupported(Engine.HexEnv* env, Hex.Signature* signature)
    {
        throw new Exception("AddValue called on engine::HexEnv");
    }

    /// <summary>
    /// Offset 4 holds the first element and offset 8 the end of the filled part. The byte
    /// difference shifted right by 2 gives the count in 4-byte pointers. For example, first 0x1000
    /// and end 0x100C give 12 &gt;&gt; 2 = 3. A null first pointer counts as 0.
    /// </summary>
    internal static unsafe uint GetVectorSize(std.ar* vector)
    {
        uint first = (uint)(*(int*)((byte*)vector + 4));
        if (first == 0u)
        {
            return 0u;
        }
        return (uint)((*(int*)((byte*)vector + 8) - (int)first) >> 2);
    }

    /// <summary>
    /// Writes the same pointer, *value, into count slots starting at ptr, and returns the position
    /// just past the last slot written. For example, count 3 fills ptr[0..2] and returns ptr + 3.
    /// The vector argument is not read.
    /// </summary>
    internal static unsafe Hex.Value** CopyPointerRange(std.ar* vector, Hex.Value** ptr, uint count, Hex.Value** value)
    {
        Hex.Value** cursor = ptr;
        for (uint remaining = count; remaining > 0u; remaining--)
        {
            *cursor = *value;
            cursor++;
        }
        return ptr + count;
    }

    /// <summary>
    /// Copies the elements from first up to last to ptr with memmove_s, so overlapping ranges are
    /// copied correctly. It returns ptr + count. An empty range skips the copy.
    /// </summary>
    internal static unsafe Hex.Value** MoveRangeForward(std.ar* vector, Hex.Value** first, Hex.Value** last, Hex.Value** ptr)
    {
        uint count = (uint)(last - first);
        // The same byte count is passed as both the destination size and the copy length, so
        // memmove_s checks nothing beyond what the caller already guarantees about the
        // destination.
        uint byteCount = count * (uint)sizeof(Hex.Value*);
        if (count > 0u)
        {
            memmove_s(ptr, byteCount, first, byteCount);
        }
        return ptr + count;
    }

    /// <summary>
    /// Places the copied block so that it ends at dest and returns its new start. For example, two
    /// elements with dest = p + 5 are copied to p + 3 and p + 4, and p + 3 is returned.
    /// </summary>
    internal static unsafe Hex.Value** MoveRangeBackward(Hex.Value** first, Hex.Value** last, Hex.Value** dest)
    {
        int count = (int)(last - first);
        int byteCount = count * sizeof(Hex.Value*);
        Hex.Value** start = dest - count;
        if (count > 0)
        {
            memmove_s(start, (uint)byteCount, first, (uint)byteCount);
        }
        return start;
    }
}
