/*
 * Holds the static state and routines that bring a mixed native and managed module up and down,
 * plus several other groups: native imports, helpers that read reference-counted string blocks by
 * byte offset, and CSV, integer and column checks for matrix values. Loading runs through
 * InitializeModule. It stores a failure message in a GCHandle slot at the start of n, increments
 * cp and runs it(n). On failure it reverses the increment through Cleanup and then reports the
 * message last stored. Teardown mirrors this: DomainUnload and Cleanup both decrement cp and call
 * iw() only when it reaches zero, and DomainUnload's body runs once until Uninitialized is reset.
 * CSV output flows from writeCSV to WriteToStream to WriteItem, is built in memory and is copied
 * to the file at the end, while input goes through readCsv with a CsvStream.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Threading;
using b;
using Efi;
using Mcd;
using Dalvorix.Run;
using std;

internal partial class Module1
{
	/// <summary>
	/// FixedAddressValueType keeps this static at one memory address for its lifetime, and every
	/// static field in this class carries the same attribute. Uninitialized acts as a 0/1 flag:
	/// DomainUnload swaps it to 1 with Interlocked.Exchange so its teardown body runs at most once,
	/// and ResetUninitialized puts it back to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int Uninitialized;

	[FixedAddressValueType]
	internal static Progress.State InitializedVtables;

	[FixedAddressValueType]
	internal static bool IsDefaultDomain;

	[FixedAddressValueType]
	internal static Progress.State InitializedNative;

	/// <summary>
	/// DomainUnload does nothing while this is 0; ResetInitialized clears it.
	/// </summary>
	[FixedAddressValueType]
	internal static int Initialized;

	[FixedAddressValueType]
	internal static Progress.State InitializedPerProcess;

	[FixedAddressValueType]
	internal static Progress.State InitializedPerAppDomain;

	/// <summary>
	/// This size and the begin/end pointers below are set together by _initatexit_app_domain: both
	/// pointers start at a freshly allocated 128-byte block and the size is set to 32.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	[FixedAddressValueType]
	internal static h DomainRoot;

	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitbegin_app_domain;

	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// The extern members that follow have no managed body, so each call goes to native code. Those
	/// marked DllImport use the stated calling convention, and SetLastError makes the runtime
	/// capture the native last-error value after the call, readable through
	/// Marshal.GetLastWin32Error.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* _getFiberPtrId();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	public static extern void _amsg_exit(int p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void __security_init_cookie();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void Sleep(uint p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ThrowModuleLoadException(string p0, Exception p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ThrowModuleLoadException(string p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	public static extern void ReportLoadFailure();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ThrowNestedModuleLoadException(Exception p0, Exception p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void RegisterModuleUninitializer(EventHandler p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void _cexit();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	public static extern void terminate();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	/// <summary>
	/// ThisCall passes the first pointer argument as the native object the member works on, so p0
	/// here and in the other ThisCall imports is that object.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe u* ConstructString(u* p0, u* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	public static extern unsafe void DestroyString(u* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	public static extern unsafe sbyte* StringData(u* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe af* ConstructWideString(af* p0, char* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	public static extern unsafe void DestroyWideString(af* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe char* WideStringData(af* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	public static extern unsafe af* ConstructWideString(af* p0, af* p1);

	/// <summary>
	/// The @ prefix lets the C# keyword new serve as the method name.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void* @new(uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	public static extern unsafe void* LocalFree(void* p0);

	/// <summary>
	/// MarshalAs U1 reads the native result as a single byte, with zero meaning false.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool CheckPath(char* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	public static extern int __CxxQueryExceptionSize();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int __CxxDetectRethrow(void* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	public static extern unsafe aMatrix* READPRN_L_um(EfiCallContext* p0, _iobuf* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int getc(_iobuf* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int fclose(_iobuf* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CHTTPRedirector* ConstructRedirector(CHTTPRedirector* p0, char* p1, char* p2, uint p3);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	public static extern unsafe void DestroyRedirector(CHTTPRedirector* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	public static extern unsafe void ResetRedirector(CHTTPRedirector* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	public static extern unsafe void SysFreeString(char* p0);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int skipEOL(_iobuf* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void _com_issue_error(int p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	public static extern unsafe void delete(void* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	public static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	public static extern unsafe void DeleteArray(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void check_extension(af* p0, char* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	public static extern unsafe sbyte* ConvertBstrToString(char* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int* _errno();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	public static extern unsafe _iobuf* _wfopen(char* p0, char* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	public static extern unsafe int ungetc(int p0, _iobuf* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int InterlockedDecrement(int* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void DestroyAllocator(ImcAllocator* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	public static extern unsafe void FreeBytes(sbyte* p0, uint p1);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe af* ConstructWideString(af* p0, char* p1, uint p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	public static extern unsafe aRealMatrix* READ_HLS(EfiCallContext* p0, char* p1, char* p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	public static extern unsafe aComplex* WRITE_HSV(EfiCallContext* p0, char* p1, aRealMatrix* p2, char* p3);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	public static extern unsafe aComplex* WRITEBMP(EfiCallContext* p0, char* p1, aRealMatrix* p2, char* p3);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	public static extern unsafe aMatrix* READWAV(EfiCallContext* p0, char* p1, char* p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	public static extern unsafe aComplex* writebin(EfiCallContext* p0, aRealMatrix* p1, char* p2, char* p3, uint p4, char* p5);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	public static extern unsafe aRealMatrix* READ_HSV_SAT(EfiCallContext* p0, char* p1, char* p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	public static extern unsafe aRealMatrix* READ_HLS_LIGHT(EfiCallContext* p0, char* p1, char* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe aRealMatrix* READ_HLS_SAT(EfiCallContext* p0, char* p1, char* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe aComplex* WRITEWAV(EfiCallContext* p0, char* p1, aRealMatrix* p2, uint p3, uint p4, char* p5);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern double floor(double p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe aRealMatrix* READ_HLS_HUE(EfiCallContext* p0, char* p1, char* p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	public static extern unsafe aRealMatrix* READ_HSV(EfiCallContext* p0, char* p1, char* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe aRealMatrix* READ_HSV_HUE(EfiCallContext* p0, char* p1, char* p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	public static extern unsafe aComplex* WRITE_HLS(EfiCallContext* p0, char* p1, aRealMatrix* p2, char* p3);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	public static extern unsafe aRealMatrix* readbin(EfiCallContext* p0, char* p1, uint p2, uint p3, char* p4, uint p5, uint p6, char* p7);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe aComplex* WRITERGB(EfiCallContext* p0, char* p1, aRealMatrix* p2, char* p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe aRealMatrix* READRGB(EfiCallContext* p0, char* p1, char* p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	public static extern unsafe aRealMatrix* ReadColormap(EfiCallContext* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe aRealMatrix* READ_IMAGE(EfiCallContext* p0, char* p1, char* p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	public static extern unsafe aRealMatrix* READ_GREEN(EfiCallContext* p0, char* p1, char* p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	public static extern unsafe aRealMatrix* READ_BLUE(EfiCallContext* p0, char* p1, char* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe aComplex* WriteColormap(EfiCallContext* p0, char* p1, aMatrix* p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	public static extern unsafe aVector* GETWAVINFO(EfiCallContext* p0, char* p1, char* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe aRealMatrix* READ_RED(EfiCallContext* p0, char* p1, char* p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	public static extern unsafe void* NewArray(uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe aRealMatrix* READ_HSV_VALUE(EfiCallContext* p0, char* p1, char* p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe u* ConstructString(u* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe u* AppendChar(u* p0, sbyte p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint StringLength(u* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe sbyte* _strtime(sbyte* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	public static extern int _isnan(double p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe sbyte* _strdate(sbyte* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe sbyte* strchr(sbyte* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe af* ConstructWideString(af* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe af* AssignWideString(af* p0, af* p1);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int RegCloseKey(HKEY__* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	public static extern unsafe int RegOpenKeyExW(HKEY__* p0, char* p1, uint p2, uint p3, HKEY__** p4);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	public static extern unsafe HINSTANCE__* LoadLibraryA(sbyte* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	public static extern unsafe int RegQueryValueExW(HKEY__* p0, char* p1, uint* p2, uint* p3, byte* p4, uint* p5);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int _lseek(int p0, int p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	public static extern unsafe int ferror(_iobuf* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int _fileno(_iobuf* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int _chsize(int p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	public static extern unsafe int fflush(_iobuf* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	public static extern unsafe sbyte* strerror(int p0);

	/// <summary>
	/// The result comes from three checks on two native values, taken in order; uint.MaxValue is
	/// the value each check compares against first.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsSafeForManagedCode()
	{
		int num;
		// If __native_dllmain_reason equals uint.MaxValue the result is true at once.
		if (__native_dllmain_reason == uint.MaxValue)
		{
			num = 0;
		}
		else
		{
			num = 1;
		}
		bool result;
		if (num == 0)
		{
			result = true;
		}
		else
		{
			int num2;
			// Otherwise a __native_vcclrit_reason other than uint.MaxValue also gives true.
			if (__native_vcclrit_reason == uint.MaxValue)
			{
				num2 = 0;
			}
			else
			{
				num2 = 1;
			}
			if (num2 != 0)
			{
				result = true;
			}
			else
			{
				int num3;
				// With dllmain reason set and vcclrit reason at uint.MaxValue, only the values 0
				// and 1 give false. Example: dllmain reason 1 gives false; dllmain reason 2 gives
				// true.
				if (__native_dllmain_reason != 1u && __native_dllmain_reason != 0u)
				{
					num3 = 1;
				}
				else
				{
					num3 = 0;
				}
				result = (num3 != 0);
			}
		}
		return result;
	}

	/// <summary>
	/// Ignores cookie and returns 0 on every call.
	/// </summary>
	internal static unsafe int DoNothing(void* cookie)
	{
		GC.KeepAlive(2147483647);
		return 0;
	}

	/// <summary>
	/// True in two cases: hx() holds while cm is false, or hy() holds while co is false and the
	/// native startup state is still __uninitialized. UninitializeDefaultDomainCallback clears both
	/// cm and co, so after it runs only hx(), hy() and the startup state decide the answer.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NeedsUninitialization()
	{
		int num;
		if ((hx() && !cm) || (hy() && !co && __native_startup_state == __enative_startup_state.__uninitialized))
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		return num != 0;
	}

	/// <summary>
	/// ResetInitialized and the six Reset methods after it each put one static field back to its
	/// starting value: 0, false or Progress.State.STATIC.
	/// </summary>
	internal static void ResetInitialized()
	{
		Initialized = 0;
	}

	internal static void ResetUninitialized()
	{
		Uninitialized = 0;
	}

	internal static void ResetIsDefaultDomain()
	{
		IsDefaultDomain = false;
	}

	internal static void ResetInitializedPerProcess()
	{
		InitializedPerProcess = Progress.State.STATIC;
	}

	internal static void ResetInitializedNative()
	{
		InitializedNative = Progress.State.STATIC;
	}

	internal static void ResetInitializedPerAppDomain()
	{
		InitializedPerAppDomain = Progress.State.STATIC;
	}

	internal static void ResetInitializedVtables()
	{
		InitializedVtables = Progress.State.STATIC;
	}

	/// <summary>
	/// Stores the failure text in the handle at n before calling ia(). If ia() throws, a caller
	/// that then reads GetRootString on the same n gets this text, as InitializeModule's catch
	/// blocks do. The cast to d* reuses the first 4 bytes of n as the slot CreateRoot fills.
	/// </summary>
	internal unsafe static void InitializeDefaultAppDomain(LanguageSupport* n)
	{
		SetRootString((d*)n, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		ia();
	}

	/// <summary>
	/// Follows the same order as InitializeDefaultAppDomain: the failure text is set first, and
	/// then DomainUnload is wrapped in an EventHandler and passed to RegisterModuleUninitializer.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void InitializeUninitializer(LanguageSupport* n)
	{
		SetRootString((d*)n, "The C++ module failed to load during registration for the unload events.\n");
		RegisterModuleUninitializer(new EventHandler(DomainUnload));
	}

	/// <summary>
	/// Runs only the per-domain exit callback. Cleanup calls this, while DomainUnload calls
	/// _app_exit_callback directly.
	/// </summary>
	internal static void UninitializeAppDomain()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Runs _exit_callback and then clears cm. Only when cs is set does it also call _cexit, move
	/// the native startup state back to __uninitialized and clear cs. co is cleared on every path,
	/// and the result is always 0 whatever cookie holds.
	/// </summary>
	internal unsafe static int UninitializeDefaultDomainCallback(void* cookie)
	{
		_exit_callback();
		cm = false;
		if (cs)
		{
			_cexit();
			__native_startup_state = __enative_startup_state.__uninitialized;
			cs = false;
		}
		co = false;
		return 0;
	}

	/// <summary>
	/// The body runs only after Initialized is nonzero and only for the first caller:
	/// Interlocked.Exchange returns the old value, so a later call sees 1 and does nothing. cp is
	/// decremented before _app_exit_callback, and iw() follows only when that decrement reached
	/// zero. For example, with cp at 2, the call that leaves 1 skips iw(), and the call that brings
	/// it to 0 runs iw(). PrePrepareMethod and the reliability contract let the runtime prepare
	/// this handler ahead for constrained execution.
	/// </summary>
	[PrePrepareMethod]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static void DomainUnload(object source, EventArgs arguments)
	{
		if (Initialized != 0 && Interlocked.Exchange(ref Uninitialized, 1) == 0)
		{
			bool flag = Interlocked.Decrement(ref cp) == 0;
			_app_exit_callback();
			if (flag)
			{
				iw();
			}
		}
	}

	/// <summary>
	/// Reverses the increment of cp made in InitializeModule: it decrements cp, runs
	/// UninitializeAppDomain and calls iw() if the decrement reached zero. This mirrors
	/// DomainUnload but without its Initialized and Uninitialized guards. If any of this throws,
	/// the original load failure and the cleanup exception go to ThrowNestedModuleLoadException. A
	/// thrown object that is not an Exception is passed as null.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	internal unsafe static void Cleanup(LanguageSupport* n, Exception innerException)
	{
		try
		{
			bool flag = Interlocked.Decrement(ref cp) == 0;
			UninitializeAppDomain();
			if (flag)
			{
				iw();
			}
		}
		catch (Exception ex)
		{
			ThrowNestedModuleLoadException(innerException, ex);
		}
		catch
		{
			ThrowNestedModuleLoadException(innerException, null);
		}
	}

	/// <summary>
	/// Sets the generic failure text, increments cp, then runs it(n). The increment and flag = true
	/// sit in the finally of an empty try inside a constrained region, because the runtime does not
	/// interrupt a finally with a thread abort. flag is therefore true exactly when the increment
	/// happened, and only then does a failure call Cleanup to reverse it.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	internal unsafe static void InitializeModule(LanguageSupport* n)
	{
		bool flag = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			SetRootString((d*)n, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref cp);
				flag = true;
			}
			it(n);
		}
		catch (Exception ex)
		{
			if (flag)
			{
				Cleanup(n, ex);
			}
			// The text read here is whatever the last SetRootString on n stored, which may be a
			// step-specific message set during it(n) rather than the generic one.
			ThrowModuleLoadException(GetRootString((d*)n), ex);
		}
		catch
		{
			// This path handles thrown objects that are not Exception instances; they reach
			// Cleanup and ThrowModuleLoadException with no inner exception.
			if (flag)
			{
				Cleanup(n, null);
			}
			ThrowModuleLoadException(GetRootString((d*)n), null);
		}
	}

	/// <summary>
	/// ConstructLanguageSupport and DestroyLanguageSupport bracket the life of n's handle slot:
	/// construct allocates it through CreateRoot and returns n, and destroy frees it through
	/// FreeRoot.
	/// </summary>
	internal unsafe static LanguageSupport* ConstructLanguageSupport(LanguageSupport* n)
	{
		CreateRoot((d*)n);
		return n;
	}

	internal unsafe static void DestroyLanguageSupport(LanguageSupport* n)
	{
		FreeRoot((d*)n);
	}

	/// <summary>
	/// Allocates a normal GCHandle with a null target and writes its value into the first 4 bytes
	/// at n. These are the only bytes of n that the root methods read or write. IntPtr.ToInt32
	/// throws OverflowException if the handle value does not fit in 32 bits, so this layout depends
	/// on it fitting.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static d* CreateRoot(d* n)
	{
		IntPtr value = (IntPtr)GCHandle.Alloc(null);
		*(int*)n = value.ToInt32();
		return n;
	}

	/// <summary>
	/// Rebuilds the GCHandle from the stored 32-bit value, frees it and zeroes the slot.
	/// SetRootString and GetRootString rely on a slot that CreateRoot has filled.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void FreeRoot(d* n)
	{
		GCHandle gchandle = (GCHandle)new IntPtr(*(int*)n);
		gchandle.Free();
		*(int*)n = 0;
	}

	/// <summary>
	/// Replaces the handle's target with t and returns n unchanged, so the previous string is no
	/// longer held by this handle. A null t makes GetRootString return null.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static d* SetRootString(d* n, string t)
	{
		GCHandle gchandle = (GCHandle)new IntPtr(*(int*)n);
		gchandle.Target = t;
		return n;
	}

	/// <summary>
	/// Casts the target back to string; it returns null while the target is null, as it is right
	/// after CreateRoot.
	/// </summary>
	internal unsafe static string GetRootString(d* n)
	{
		GCHandle gchandle = (GCHandle)new IntPtr(*(int*)n);
		return (string)gchandle.Target;
	}

	internal unsafe static void RegisterAppDomainExit()
	{
		_atexit_m_appdomain(&jk);
	}

	/// <summary>
	/// Calls jh() only when ji() reports false, then asks ji() again, so the result reflects the
	/// state after that one attempt. When ji() is already true, no work is done.
	/// </summary>
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool AllocGlobalLock()
	{
		if (!ji())
		{
			jh();
		}
		return ji();
	}

	/// <summary>
	/// Returns 1 and sets da, cz and cy only when AllocGlobalLock succeeds; otherwise it returns 0
	/// and leaves them as they were. Marshal.AllocHGlobal takes 128 unmanaged bytes and throws
	/// OutOfMemoryException rather than returning null. da and cz both get the block's start, and
	/// cy gets 32.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_m()
	{
		bool flag = true;
		int result = 0;
		if (AllocGlobalLock() == flag)
		{
			IntPtr intPtr = Marshal.AllocHGlobal(128);
			da = (delegate*<void>*)intPtr.ToPointer();
			cz = da;
			cy = 32U;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Does the same setup as _initatexit_m for the three app-domain fields: a 128-byte block from
	/// Marshal.AllocHGlobal, begin and end both set to its start, and the size set to 32. Unlike
	/// _initatexit_m it returns 1 whether or not AllocGlobalLock succeeded; on failure the fields
	/// keep their earlier values.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		bool flag = true;
		if (AllocGlobalLock() == flag)
		{
			IntPtr intPtr = Marshal.AllocHGlobal(128);
			__onexitbegin_app_domain = (delegate*<void>*)intPtr.ToPointer();
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32U;
		}
		return 1;
	}

	/// <summary>
	/// Reads the first 4 bytes at n as an unsigned handle value. Zero gives null. Any other value
	/// is turned back into a GCHandle with GCHandle.FromIntPtr and returned boxed as a ValueType,
	/// so a caller unboxes it to reach Target.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static ValueType GetHandle(h* n)
	{
		uint num = (uint)(*(int*)n);
		ValueType result;
		if (num == 0U)
		{
			result = null;
		}
		else
		{
			IntPtr value = new IntPtr(num);
			result = (ValueType)GCHandle.FromIntPtr(value);
		}
		return result;
	}

	/// <summary>
	/// Uses the type ThisModule only to find the module holding this code; ResolveMethod resolves
	/// tokens against it.
	/// </summary>
	[DebuggerStepThrough]
	internal static ModuleHandle GetModuleHandle()
	{
		return typeof(ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// The incoming pointer's value is used as a metadata token, not as an address. It is cast to
	/// int, resolved to a method in this module's metadata, and the method's native entry point
	/// from GetFunctionPointer comes back as a callable pointer. A value that is not a method token
	/// of this module makes ResolveMethodHandle throw.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> ResolveMethod(delegate*<void*> methodToken)
	{
		ModuleHandle moduleHandle = GetModuleHandle();
		RuntimeMethodHandle runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)methodToken);
		IntPtr functionPointer = runtimeMethodHandle.GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}

	/// <summary>
	/// Passes the wide string's character buffer to the native CheckPath, with 0 as its second
	/// argument.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CheckPath(af* n)
	{
		return CheckPath(WideStringData(n), 0u);
	}

	/// <summary>
	/// The first 4 bytes at n hold the address of a shared data block, or 0 for none. A nonzero
	/// block gets one ReleaseData call and the slot is zeroed, so calling FreeBstr twice releases
	/// the block once. A zero slot does nothing.
	/// </summary>
	internal unsafe static void FreeBstr(_bstr_t* n)
	{
		uint num = (uint)(*(int*)n);
		if (num != 0U)
		{
			ReleaseData((_bstr_t.Data_t*)num);
			*(int*)n = 0;
		}
	}

	/// <summary>
	/// Works on the block's layout by offset: offset 0 holds a wide string and offset 4 a narrow
	/// copy. The copy is made by ConvertBstrToString on the first call only and stored at offset 4,
	/// so later calls return the same pointer without converting again. A zero slot at n gives
	/// null.
	/// </summary>
	internal unsafe static sbyte* GetBstrString(_bstr_t* n)
	{
		uint num = (uint)(*(int*)n);
		sbyte* result;
		if (num != 0U)
		{
			_bstr_t.Data_t* ptr = (_bstr_t.Data_t*)num;
			if (*(int*)((nint)ptr + 4) == 0)
			{
				*(int*)((nint)ptr + 4) = (int)ConvertBstrToString((char*)(*(int*)ptr));
			}
			result = (sbyte*)(*(int*)((nint)ptr + 4));
		}
		else
		{
			result = null;
		}
		return result;
	}

	/// <summary>
	/// Atomically decrements the 32-bit count at offset 8 and returns the new value. When it
	/// reaches 0, the wide string at offset 0 is freed with SysFreeString and the narrow copy at
	/// offset 4 with DeleteArray, each only if nonzero, and then the block itself with delete.
	/// Example: a count of 2 returns 1 and frees nothing; the next release returns 0 and frees all
	/// three.
	/// </summary>
	internal unsafe static uint ReleaseData(_bstr_t.Data_t* n)
	{
		uint num = (uint)InterlockedDecrement((int*)((nint)n + 8));
		if (num == 0U && n != null)
		{
			uint num2 = (uint)(*(int*)n);
			if (num2 != 0U)
			{
				SysFreeString((char*)num2);
			}
			uint num3 = (uint)(*(int*)((nint)n + 4));
			if (num3 != 0U)
			{
				DeleteArray((void*)num3);
			}
			delete((void*)n);
		}
		return num;
	}

	/// <summary>
	/// The redirector's text lives in a wide-string object 32 bytes into the redirector, and this
	/// returns that object's character buffer.
	/// </summary>
	internal unsafe static char* GetRedirectorText(CHTTPRedirector* n)
	{
		return WideStringData((af*)((nint)n + 32));
	}

	/// <summary>
	/// The call context is handed to DestroyAllocator as an allocator at the same address, so its
	/// allocator part has to begin at offset 0.
	/// </summary>
	internal unsafe static void DestroyCallContext(EfiCallContext* n)
	{
		DestroyAllocator((ImcAllocator*)n);
	}

	/// <summary>
	/// delim must be a string of exactly one character. A non-string, including null, raises
	/// AppException "must be string", and a string of any other length raises "must be single
	/// character". Both use code 5 and happen before the file is opened.
	/// </summary>
	internal static MatVal readDelimited(string cwd, string file, int rowstart, int rowend, int colstart, int colend, object fill, object delim)
	{
		StreamReader streamReader = null;
		string text = delim as string;
		MatVal result;
		if (text != null)
		{
			if (text.Length != 1)
			{
				throw new AppException("must be single character", 5U);
			}
			char delimiter = text[0];
			// If file is an absolute path, Path.Combine returns it and cwd is ignored. The reader
			// is disposed when readCsv returns, so readCsv has to finish reading first.
			using (StreamReader streamReader2 = new StreamReader(Path.Combine(cwd, file)))
			{
				streamReader = streamReader2;
				CsvStream csvStream = new CsvStream(streamReader);
				csvStream.delimiter = delimiter;
				result = readCsv(csvStream, rowstart, rowend, colstart, colend, fill);
			}
		}
		else
		{
			throw new AppException("must be string", 5U);
		}
		return result;
	}

	/// <summary>
	/// Works like readDelimited without a delim argument: the CsvStream keeps whatever delimiter it
	/// starts with, and the row, column and fill arguments go to readCsv unchanged.
	/// </summary>
	internal static MatVal readCSV(string cwd, string file, int rowstart, int rowend, int colstart, int colend, object fill)
	{
		StreamReader streamReader = null;
		MatVal result;
		using (StreamReader streamReader2 = new StreamReader(Path.Combine(cwd, file)))
		{
			streamReader = streamReader2;
			result = readCsv(new CsvStream(streamReader), rowstart, rowend, colstart, colend, fill);
		}
		return result;
	}

	/// <summary>
	/// A null item writes nothing, which leaves an empty field between the separators WriteToStream
	/// adds. Only real NumVal values and strings are accepted; a NumVal with IsReal 0, or any other
	/// type, throws.
	/// </summary>
	internal static void WriteItem(StreamWriter stream, object item, [MarshalAs(UnmanagedType.U1)] bool quoteall)
	{
		if (item != null)
		{
			NumVal numVal = item as NumVal;
			string text;
			if (numVal == null)
			{
				string text2 = item as string;
				if (text2 == null)
				{
					throw new Exception("Not supported type.");
				}
				text = text2;
			}
			else
			{
				if (numVal.IsReal == 0)
				{
					throw new Exception("Not supported numeric type.");
				}
				text = numVal.ToString();
			}
			// A value is written bare only when quoteall is false, it contains no quote, comma, LF
			// or CR, and it is a NumVal, so strings are always quoted. Quoting doubles each
			// embedded quote: the string ab"c is written as "ab""c".
			string text3 = "\",\n\r";
			if (!quoteall && text.IndexOfAny(text3.ToCharArray()) <= -1 && numVal != null)
			{
				stream.Write(text);
			}
			else
			{
				string text4 = "\"";
				stream.Write("\"" + text.Replace(text4, "\"\"") + text4);
			}
		}
	}

	/// <summary>
	/// Writes V row by row, with a comma after every cell but the last in a row and
	/// Environment.NewLine after the last. A 2 by 3 matrix gives two lines with two commas each.
	/// With 0 rows or 0 columns nothing at all is written, not even line breaks.
	/// </summary>
	internal static void WriteToStream(StreamWriter stream, MatVal V, [MarshalAs(UnmanagedType.U1)] bool quoteall)
	{
		int num = 0;
		if (0 < V.Rows)
		{
			do
			{
				int num2 = 0;
				if (0 < V.Cols)
				{
					do
					{
						WriteItem(stream, V[num, num2], quoteall);
						if (num2 < V.Cols - 1)
						{
							stream.Write(',');
						}
						else
						{
							stream.Write(Environment.NewLine);
						}
						num2++;
					}
					while (num2 < V.Cols);
				}
				num++;
			}
			while (num < V.Rows);
		}
	}

	/// <summary>
	/// V must be a MatVal, or an Exception is thrown before anything is touched. The target
	/// directory is created if missing. The whole CSV is then built in memory and only afterwards
	/// copied to the file, so an item WriteItem rejects throws before FileMode.Create creates or
	/// truncates the file. V is returned unchanged.
	/// </summary>
	internal static object writeCSV(string cwd, string file, object V)
	{
		StreamWriter streamWriter = null;
		MemoryStream memoryStream = null;
		FileStream fileStream = null;
		MatVal matVal = V as MatVal;
		if (matVal == null)
		{
			throw new Exception("The second parameter must be a matrix.");
		}
		string text = Path.Combine(cwd, file);
		string directoryName = Path.GetDirectoryName(text);
		if (!Directory.Exists(directoryName))
		{
			Directory.CreateDirectory(directoryName);
		}
		using (MemoryStream memoryStream2 = new MemoryStream())
		{
			memoryStream = memoryStream2;
			// UTF8Encoding(true) makes the writer emit a UTF-8 byte order mark at the start of the
			// output.
			using (StreamWriter streamWriter2 = new StreamWriter(memoryStream, new UTF8Encoding(true)))
			{
				streamWriter = streamWriter2;
				WriteToStream(streamWriter, matVal, false);
				using (FileStream fileStream2 = new FileStream(text, FileMode.Create))
				{
					fileStream = fileStream2;
					// Flush moves the writer's buffered text into memoryStream; without it,
					// WriteTo would copy an incomplete or empty stream.
					streamWriter.Flush();
					memoryStream.WriteTo(fileStream);
				}
			}
		}
		return V;
	}

	/// <summary>
	/// Returns 2 above int.MaxValue, 3 below int.MinValue, 1 for a value that is not whole, and 0
	/// for a whole value in int range. The bounds themselves count as in range: 2147483647 passes
	/// both of the first tests.
	/// </summary>
	internal static int ClassifyInteger(double r)
	{
		if (r > 2.147483647E+09)
		{
			return 2;
		}
		if (r < -2.147483648E+09)
		{
			return 3;
		}
		// Catches nonzero values with magnitude under 1, such as 0.5 or -0.3, whose magnitude
		// floors to 0. Exactly 0.0 skips this test and ends as 0.
		if ((int)Math.Floor(Math.Abs(r)) == 0 && r != 0.0)
		{
			return 1;
		}
		// Adding 0.1 before Floor lets values a hair below a whole number count as whole. For
		// 2.99999999999, the shifted value floors to 3 and the difference is 1E-11, under 1E-10,
		// so the result is 0. For 2.5, it floors to 2, differs by 0.5 and gives 1.
		if (Math.Abs(r - Math.Floor(r + 0.1)) > 1E-10)
		{
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// True only for a NumVal with a zero imaginary part whose real part ClassifyInteger rates 0.
	/// Anything else returns false and leaves *ret untouched. ret may be null to test without
	/// reading the value; otherwise it receives NumVal.asInt(v).
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsInteger(object v, int* ret)
	{
		NumVal numVal = v as NumVal;
		bool result;
		if (numVal == null)
		{
			result = false;
		}
		else
		{
			if (numVal.Data.ip != 0.0)
			{
				result = false;
			}
			else
			{
				if (ClassifyInteger(numVal.Data.rp) != 0)
				{
					result = false;
				}
				else
				{
					if (ret != null)
					{
						*ret = NumVal.asInt(v);
					}
					result = true;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Forwards every argument unchanged to IO.readxlsx and returns its result; the writexlsx
	/// wrapper below does the same for writing.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool efiio_readxlsx(char* cwd, char* file, char* descriptor, double missingr, double missingi, char* missing_str, int* rows, int* cols, double** re, double** im)
	{
		return Efi.IO.readxlsx(cwd, file, descriptor, missingr, missingi, missing_str, rows, cols, re, im);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool efiio_writexlsx(char* cwd, char* file, char* descriptor, int RowStart, int nRows, int ColStart, int nCols, double* re, double* im)
	{
		return Efi.IO.writexlsx(cwd, file, descriptor, RowStart, nRows, ColStart, nCols, re, im);
	}

	internal static Encoding GetCurrentEncoding()
	{
		return Dalvorix.Global.current;
	}

	/// <summary>
	/// Reads characters until a double quote (34) or end of file. Each character before the quote
	/// is appended to buffer, and the quote itself is consumed but not appended. Returns the count
	/// appended when a quote ends the read, or -1 if the file ends first. Example: input abc"x
	/// appends abc, returns 3 and leaves x as the next character; an immediate quote returns 0.
	/// </summary>
	internal unsafe static int get_string(_iobuf* fp, u* buffer)
	{
		sbyte b = (sbyte)getc(fp);
		int num = 0;
		int result = -1;
		while (b != -1)
		{
			if (b == 34)
			{
				result = num;
				break;
			}
			AppendChar(buffer, b);
			num++;
			b = (sbyte)getc(fp);
		}
		return result;
	}

	/// <summary>
	/// Calls AppException.Raise with msg and param unless kr returns true and the matrix it leaves
	/// in matVal has exactly one column. When kr returns false, Cols is not read. The matrix from
	/// kr is returned.
	/// </summary>
	internal static MatVal RequireColumnVector(object v, uint param, string msg)
	{
		MatVal matVal = null;
		if (!kr(v, ref matVal) || matVal.Cols != 1)
		{
			AppException.Raise(msg, param);
		}
		return matVal;
	}
}
