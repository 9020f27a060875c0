/*
 * Bridges a mixed-mode add-on. It declares native entry points as externs, and its helpers read
 * MFC, ATL and COM objects through fixed byte offsets. It also opens, locks and commits files on a
 * document server through zenmeren communicators, and runs module start-up and shutdown. Each
 * helper depends on the layout it casts to, such as the window handle at offset 32 of CWnd. brp
 * fills a CWPPPDMFile and records its URL in zenmeren.CFilesCache, which bsw reads back. Start-up
 * counts domains in awe and unwinds through bzk or bzj, and defining TRACE keeps the Trace calls
 * in bfm through bfs compiled.
 */
#define TRACE

using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.ServiceModel;
using System.Threading;

internal unsafe partial class Module1
{
    /// <summary>
    /// Once-only flag for bzj. Interlocked.Exchange sets it to 1, so only the first unload
    /// notification that finds it at 0 runs the exit callbacks. byt puts it back to 0 and re-arms
    /// bzj.
    /// </summary>
    [FixedAddressValueType]
    internal static Int32 avj;

    /// <summary>
    /// Set back to state 0 by byy; nothing else in this class reads or writes it.
    /// </summary>
    [FixedAddressValueType]
    internal static b.Progress.State avm;

    /// <summary>
    /// Set to false by byu; nothing else in this class touches it.
    /// </summary>
    [FixedAddressValueType]
    internal static System.Boolean avo;

    /// <summary>
    /// Set back to state 0 by byw; not read elsewhere in this class.
    /// </summary>
    [FixedAddressValueType]
    internal static b.Progress.State avr;

    /// <summary>
    /// Gate for bzj: unload handling runs only while this is non-zero. bys sets it to 0, after
    /// which bzj returns without doing anything.
    /// </summary>
    [FixedAddressValueType]
    internal static Int32 avt;

    /// <summary>
    /// Set back to state 0 by byv; not read elsewhere in this class.
    /// </summary>
    [FixedAddressValueType]
    internal static b.Progress.State avw;

    /// <summary>
    /// Set back to state 0 by byx; not read elsewhere in this class.
    /// </summary>
    [FixedAddressValueType]
    internal static b.Progress.State avz;

    /// <summary>
    /// Capacity of the per-domain exit list, in entries. _initatexit_app_domain sets it to 32 after
    /// allocating 128 bytes for the list, which leaves 4 bytes per entry.
    /// </summary>
    [FixedAddressValueType()]
    internal static uint __exit_list_size_app_domain;
    /// <summary>
    /// Start of the per-domain exit list, kept in the form _encode_pointer returns rather than as
    /// the raw address of the allocation.
    /// </summary>
    [FixedAddressValueType()]
    internal static delegate*<void>* __onexitbegin_app_domain;
    /// <summary>
    /// End of the per-domain exit list. _initatexit_app_domain sets it equal to the start, so no
    /// entries lie between start and end when the list is first made.
    /// </summary>
    [FixedAddressValueType()]
    internal static delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// Raw GCHandle value for the lock object. bzt boxes it back into a GCHandle, and bzy sets it
    /// to null just before bzu stores a new lock. Null here means no handle has been stored.
    /// </summary>
    [FixedAddressValueType()]
    internal static void* awr;

    /// <summary>
    /// Use count for the lock object. bzy resets it to 0 when it creates the lock and then adds
    /// one. cac subtracts one and calls bzw when the count reaches 0.
    /// </summary>
    [FixedAddressValueType()]
    internal static int aws;

    /// <summary>
    /// The declarations from here down to _encoded_null have no managed body;
    /// MethodImplOptions.Unmanaged marks their code as native. The helpers below call them with raw
    /// pointers, so each pointer argument must be a live native address of the declared type, with
    /// p0 usually the object the call acts on.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static sbyte* caf(xstring* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static char* cag(xstring* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void cah(CMathCADWPPAddonApp* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static CMathCADWPPAddonApp* cai(CMathCADWPPAddonApp* p0);

    [return: MarshalAs(UnmanagedType.U1)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static bool caj(CMathCADWPPAddonApp* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void cak(da* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static CServerRegistry* cal(CServerRegistry* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void cam(CServerRegistry* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static CLogger* can(CLogger* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void cao(CLogger* p0);

    /// <summary>
    /// From here on, many declarations also carry DllImport with SetLastError set, so the runtime
    /// saves the Win32 last-error value after each call. With CallingConvention.ThisCall the first
    /// parameter, p0, is passed as the object pointer of the native member call.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
    public extern static char* cap(ATL.df* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
    public extern static int caq(ATL.df* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
    public extern static char* car(ATL.df* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
    public extern static ATL.cf* cas(ATL.cf* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
    public extern static ATL.cf* cas(ATL.cf* p0, ATL.cf* p1);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
    public extern static ATL.cf* cas(ATL.cf* p0, char* p1);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
    public extern static void cat(ATL.cf* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
    public extern static int cau(ATL.cf* p0, char* p1);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public extern static int cav(char* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public extern static void caw(ATL.df* p0, char* p1, int p2, char* p3, int p4);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
    public extern static ATL.cf* cas(ATL.cf* p0, ATL.IAtlStringMgr* p1);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
    public extern static ATL.IAtlStringMgr* cax(ATL.cf* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void cay(dp* p0);

    /// <summary>
    /// bac forwards allocation requests here; the returned block is native memory that the native
    /// delete releases.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public extern static void* @new(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
    public extern static CSyncObject* caz(CSyncObject* p0, char* p1);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
    public extern static void cba(CSyncObject* p0);

    /// <summary>
    /// axf, axi and bpd call this when handed a null list position, instead of reading the node at
    /// that address.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static void AfxThrowInvalidArgException();

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static CWnd* cbb(HWND__* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void cbc(btkClassXArrayImpl* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void cbd(btkClassXArrayImpl* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static int GetWindowRect(HWND__* p0, tagRECT* p1);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
    public extern static CPtrList* cbe(CPtrList* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
    public extern static __POSITION* cbf(CPtrList* p0, void* p1);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
    public extern static void cbg(CPtrList* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

    /// <summary>
    /// azm, bpe and bvy step through a path with this, so each step advances by whatever number of
    /// UTF-16 units the call returns for the current character.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static char* CharNextW(char* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static uint GetMenuItemID(HMENU__* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static xstring* cbh(xstring* p0, char* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static xstring* cbh(xstring* p0, xstring* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void cbi(xstring* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static void SysFreeString(char* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static uint SysStringByteLen(char* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static CMenu* cbj(HMENU__* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void cbk(btkZString* p0, sbyte* p1, btkZString* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static btkZString* cbl(btkZString* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static btkZString* cbm(btkZString* p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static btkZString* cbm(btkZString* p0, btkZString* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static btkZString* cbn(btkZString* p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static int cbo(btkZString* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static uint cbp(btkZString* p0, sbyte* p1, sbyte* p2, uint p3, uint p4);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static HMENU__* GetSubMenu(HMENU__* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static int OleRun(IUnknown* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static void AfxThrowOleException(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static HWND__* GetParent(HWND__* p0);

    /// <summary>
    /// baf uses this for the non-copying variant move, passing 16 bytes as both the destination
    /// size and the source size.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public extern static int memcpy_s(void* p0, uint p1, void* p2, uint p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void ciphThrowNegativeIndex(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static xbasesequence* cbq(xbasesequence* p0, xseqcontrol* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void cbr(xbasesequence* p0, uint p1, uint p2, void* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void cbs(xbasesequence* p0, uint p1, uint p2, void* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void cbt(xbasesequence* p0, uint p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static CWinThread* AfxGetThread();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void btkAbort(sbyte* p0, sbyte* p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static AFX_MODULE_STATE* AfxGetModuleState();

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static void EnterCriticalSection(_RTL_CRITICAL_SECTION* p0);

    /// <summary>
    /// The throwing COM helpers below raise their errors here. azo calls it for any negative
    /// HRESULT, and several helpers call it for 0x80004003 when no interface pointer is held.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void _com_issue_error(int p0);

    /// <summary>
    /// Frees the strings held by CWPPPDMFile, the buffers returned by splitURL, and block memory in
    /// baa and axn.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public extern static void delete(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static void SetLastError(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static btkWZString* cbu(btkWZString* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static btkWZString* cbv(btkWZString* p0, btkWZString* p1);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static uint GetLastError();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void xrcuniattach(xobject* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static btkXArrayImpl* cbw(btkXArrayImpl* p0, btkXArrayImpl* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void cbx(btkXArrayImpl* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
    public extern static int cby(CSingleLock* p0);

    /// <summary>
    /// AtlA2WHelper calls this with a source length of -1 and its own output capacity in nChars.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static int MultiByteToWideChar(uint p0, uint p1, sbyte* p2, int p3, char* p4, int p5);

    /// <summary>
    /// bae frees the narrow buffer of a string block through this, and bsp frees caller memory
    /// through it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public extern static void cbz(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static btkCSBuf* cca();

    /// <summary>
    /// wcsrchr passes its string and character here unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public extern static char* cgh(char* p0, [MarshalAs(UnmanagedType.U2)] char p1);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public extern static sbyte* strncpy(sbyte* p0, sbyte* p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static void LeaveCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static xbasedictionary* ccb(xbasedictionary* p0, xdictcontrol* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static byte ccc(xbasedictionary* p0, sbyte* p1, void* p2, uint p3, uint p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void ccd(xbasedictionary* p0, sbyte* p1, void* p2, uint p3, uint p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static byte cce(xbasedictionary* p0, uint p1, xstring* p2, uint p3, uint p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static byte ccf(xbasedictionary* p0, uint p1, void* p2, uint p3, uint p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static byte ccg(xbasedictionary* p0, uint p1, void* p2, uint p3, uint p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static byte cch(xbasedictionary* p0, sbyte* p1, uint p2, uint p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static byte cci(xbasedictionary* p0, uint p1, uint p2, uint p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void ccj(xbasedictionary* p0, uint p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void cck(xbasedictionary* p0, uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void* ccl(xbasedictionary* p0, uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static uint FormatMessageW(uint p0, void* p1, uint p2, uint p3, char* p4, uint p5, sbyte** p6);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static btkWSBuf* ccm();

    /// <summary>
    /// axq falls back to this only after GetModuleHandleW found no loaded module by that name.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static HINSTANCE__* LoadLibraryW(char* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static void VariantInit(tagVARIANT* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static void AfxThrowMemoryException();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static xrttiobject* ccn();

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static void InitializeCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void ciphThrowNull();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void xrcunirelease(xobject* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static int AfxDeactivateActCtx(uint p0, uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
    public extern static CMapStringToPtr* cco(CMapStringToPtr* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
    public extern static int ccp(CMapStringToPtr* p0, char* p1, void** p2);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
    public extern static void** ccq(CMapStringToPtr* p0, char* p1);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
    public extern static int ccr(CMapStringToPtr* p0, char* p1);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
    public extern static void ccs(CMapStringToPtr* p0, __POSITION** p1, ATL.cf* p2, void** p3);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
    public extern static void cct(CMapStringToPtr* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void ccu(btkUBuf* p0, btkUBuf* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void ccv(btkUBuf* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void _com_issue_errorex(int p0, IUnknown* p1, _GUID* p2);

    /// <summary>
    /// azx, baf and bag copy a string through this, passing the byte length from SysStringByteLen
    /// so that the copy has the same length as the source.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static char* SysAllocStringByteLen(sbyte* p0, uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static void* GetProcessHeap();

    [return: MarshalAs(UnmanagedType.U1)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static bool ccw(xstring* p0, char* p1);

    [return: MarshalAs(UnmanagedType.U1)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static bool ccw(xstring* p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static HINSTANCE__* GetModuleHandleW(char* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static int VariantCopy(tagVARIANT* p0, tagVARIANT* p1);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static int GetMenuItemCount(HMENU__* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static int RemoveMenu(HMENU__* p0, uint p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public extern static uint strlen(sbyte* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void ccx(xany* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static xany* ccy(xany* p0, xobject* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static xany* ccy(xany* p0, xany* p1);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public extern static void* malloc(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static int HeapFree(void* p0, uint p1, void* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void xrcrelease(xobject* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static int SetEnvironmentVariableW(char* p0, char* p1);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static int InsertMenuW(HMENU__* p0, uint p1, uint p2, uint p3, char* p4);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public extern static void free(void* p0);

    /// <summary>
    /// azz lowers the string block's count through this; the value it returns decides whether the
    /// block is destroyed.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static int InterlockedDecrement(int* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static int MessageBoxW(HWND__* p0, char* p1, char* p2, uint p3);

    /// <summary>
    /// azy raises the string block's count through this before reading the count back.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static int InterlockedIncrement(int* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public extern static int memcmp(void* p0, void* p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void ciphThrowInvalidDictIndex(xobject* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static int SendMessageW(HWND__* p0, uint p1, uint p2, int p3);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static CImageList* ccz(_IMAGELIST* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
    public extern static CMapPtrToPtr* cda(CMapPtrToPtr* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
    public extern static int cdb(CMapPtrToPtr* p0, void* p1, void** p2);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
    public extern static void** cdc(CMapPtrToPtr* p0, void* p1);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
    public extern static int cdd(CMapPtrToPtr* p0, void* p1);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
    public extern static void cde(CMapPtrToPtr* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static int CoCreateInstance(_GUID* p0, IUnknown* p1, uint p2, _GUID* p3, void** p4);

    /// <summary>
    /// bhl and bhv disconnect a sink with the cookie stored at offset 40 through this.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static int AtlUnadvise(IUnknown* p0, _GUID* p1, uint p2);

    /// <summary>
    /// bhk and bhu connect a sink through this, and it writes the new cookie to the address passed
    /// as p3.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static int AtlAdvise(IUnknown* p0, IUnknown* p1, _GUID* p2, uint* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void ciphThrowInvalidSeqIndex(xobject* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static int VariantClear(tagVARIANT* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static eActCtxResult AfxActivateActCtxWrapper(void* p0, uint* p1);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public extern static int wcsncpy_s(char* p0, uint p1, char* p2, uint p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void xrcattach(xobject* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static xobject* cdf(xobject* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static byte cdg(xobject* p0, xrttiobject* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static byte cdh(xobject* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static int DispCallFunc(void* p0, uint p1, tagCALLCONV p2, ushort p3, uint p4, ushort* p5, tagVARIANT** p6, tagVARIANT* p7);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static char* SysAllocString(char* p0);

    [return: MarshalAs(UnmanagedType.U1)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static bool cdi(xstring* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
    public extern static int cdj(ATL.cf* p0, [MarshalAs(UnmanagedType.U2)] char p1, [MarshalAs(UnmanagedType.U2)] char p2);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
    public extern static int cdj(ATL.cf* p0, char* p1, char* p2);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
    public extern static int cdk(ATL.cf* p0, char* p1, int p2);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public extern static char* _wcsdup(char* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public extern static int __CxxQueryExceptionSize();

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public extern static int __CxxDetectRethrow(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static char* cdn(CServerRegistry* p0, char* p1);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public extern static int wcscpy_s(char* p0, uint p1, char* p2);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static void* RemovePropW(HWND__* p0, char* p1);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static uint GetCurrentThreadId();

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
    public extern static void cdp(CPtrList* p0);

    [return: MarshalAs(UnmanagedType.U1)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static bool cdq(pdmlocation_k01* p0, sbyte* p1, int p2, int* p3);

    [return: MarshalAs(UnmanagedType.U1)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static bool cdr(pdmlocation_k01* p0, sbyte* p1, sbyte* p2, sbyte** p3, sbyte** p4, int* p5, int p6);

    [return: MarshalAs(UnmanagedType.U1)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static bool cds(pdmlocation_k01* p0);

    [return: MarshalAs(UnmanagedType.U1)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static bool cdt(pdmlocation_k01* p0, sbyte* p1, int* p2, pdmfiledep_k01*** p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static int cdu(pdmlocation_k01* p0);

    [return: MarshalAs(UnmanagedType.U1)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static bool cdv(pdmlocation_k01* p0, int p1, pdmtxnhint_j03** p2);

    [return: MarshalAs(UnmanagedType.U1)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static bool cdw(pdmfile_k01* p0, int p1, int p2);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static int lstrcmpiW(char* p0, char* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static xstring* cbh(xstring* p0, sbyte* p1);

    [return: MarshalAs(UnmanagedType.U1)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static bool cdx(pdmfile_j03* p0, void* p1, uint p2, uint* p3);

    [return: MarshalAs(UnmanagedType.U1)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static bool cdy(pdmfile_j03* p0, int p1, int p2);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static int CallNextHookEx(HHOOK__* p0, int p1, uint p2, int p3);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static void* GlobalFree(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public extern static void __CxxUnregisterExceptionObject(void* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static sbyte* Strnew__(sbyte* p0, uint p1, sbyte* p2);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static int SetPropW(HWND__* p0, char* p1, void* p2);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static int GlobalUnlock(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public extern static int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public extern static void* memset(void* p0, int p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public extern static char* wcsstr(char* p0, char* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static HWND__* cdz(CMathCADWPPAddonApp* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static int cea(CMathCADWPPAddonApp* p0, uint p1, char* p2, int p3);

    [return: MarshalAs(UnmanagedType.U1)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static bool ceb(CMathCADWPPAddonApp* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static int GetVersionExW(_OSVERSIONINFOW* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public extern static uint wcslen(char* p0);

    [return: MarshalAs(UnmanagedType.U1)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static bool cec(pdmlocation_j03* p0, sbyte* p1);

    [return: MarshalAs(UnmanagedType.U1)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static bool ced(pdmlocation_j03* p0);

    [return: MarshalAs(UnmanagedType.U1)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static bool cee(pdmlocation_j03* p0, int p1, pdmtxnhint_j03** p2);

    [return: MarshalAs(UnmanagedType.U1)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static bool cef(pdmlocation_j03* p0, int p1, pdmtxnhint_j03** p2, int* p3, pdmtxnmsg_j03*** p4);

    [return: MarshalAs(UnmanagedType.U1)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static bool ceg(pdmlocation_j03* p0, [MarshalAs(UnmanagedType.U1)] bool p1, int* p2, pdmtxnmsg_j03*** p3);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static int GetClassNameW(HWND__* p0, char* p1, int p2);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static void* GlobalAlloc(uint p0, uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static HWND__* GetDlgItem(HWND__* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static HWND__* GetDesktopWindow();

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public extern static int __CxxRegisterExceptionObject(void* p0, void* p1);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
    public extern static __POSITION* ceh(CStringList* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static void* GlobalLock(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static int UnhookWindowsHookEx(HHOOK__* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public extern static void* cej(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static void* GetPropW(HWND__* p0, char* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void cel(CLogger* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void cem(CLogger* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static uint GetEnvironmentVariableW(char* p0, char* p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public extern static char* wcschr(char* p0, [MarshalAs(UnmanagedType.U2)] char p1);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public extern static char* wcsdup(char* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
    public extern static ATL.cf* cen(ATL.cf* p0, ATL.cf* p1);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
    public extern static ATL.cf* cen(ATL.cf* p0, char* p1);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
    public extern static CStringList* ceo(CStringList* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
    public extern static __POSITION* cep(CStringList* p0, char* p1);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
    public extern static __POSITION* ceq(CStringList* p0, char* p1, __POSITION* p2);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
    public extern static void cer(CStringList* p0);

    /// <summary>
    /// byf calls this with reason 1 and byg calls it with reason 0, using the instance handle saved
    /// by byf.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static int InternalDllMain(HINSTANCE__* p0, uint p1, void* p2);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static int AfxIsModuleDll();

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static HINSTANCE__* AfxGetInstanceHandleHelper();

    /// <summary>
    /// byj and byk call this with reason 1; byl, which byk registers to run at exit, calls it with
    /// reason 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static int RawDllMain(HINSTANCE__* p0, uint p1, void* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void* _getFiberPtrId();

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public extern static void _amsg_exit(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void __security_init_cookie();

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    public extern static void Sleep(uint p0);

    /// <summary>
    /// bzl passes the current failure text and the caught exception, or null when the thrown object
    /// is not a System.Exception.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public extern static void ces(string p0, System.Exception p1);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public extern static void ces(string p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public extern static void cet();

    /// <summary>
    /// bzk passes the original load exception together with the exception raised while undoing,
    /// which is null for a non-Exception throw.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public extern static void ceu(System.Exception p0, System.Exception p1);

    /// <summary>
    /// bze registers bzj through this as the handler for unload events.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public extern static void cev(EventHandler p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public extern static void _cexit();

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public extern static int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public extern static void terminate();

    /// <summary>
    /// The exit-table setup stores the start of each new table in the form this returns, not as a
    /// raw address.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public extern static void* _encode_pointer(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public extern static void* _decode_pointer(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", SetLastError=true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public extern static void* _encoded_null();

    /// <summary>
    /// Passes the string and the character to cgh and returns its pointer unchanged. No null check
    /// is done here, so a null string goes on to cgh.
    /// </summary>
    internal static char* wcsrchr(char* _Str, [MarshalAs(UnmanagedType.U2)] char _Ch)
    {
        char* found = cgh(_Str, _Ch);
        return found;
    }

    /// <summary>
    /// Compares two 16-byte GUIDs as four 32-bit words at offsets 0, 4, 8 and 12, and returns 1
    /// only when all four match, otherwise 0. The &amp;&amp; chain stops at the first word that
    /// differs. Both pointers must be non-null and point at 16 readable bytes.
    /// </summary>
    internal static int InlineIsEqualGUID(_GUID* rguid1, _GUID* rguid2)
    {
        byte* left = (byte*)rguid1;
        byte* right = (byte*)rguid2;

        if (*(int*)left == *(int*)right
            && *(int*)(left + 4) == *(int*)(right + 4)
            && *(int*)(left + 8) == *(int*)(right + 8)
            && *(int*)(left + 12) == *(int*)(right + 12))
            return 1;
        return 0;
    }

    /// <summary>
    /// Gives the same result as InlineIsEqualGUID through a byte-by-byte memcmp of 16 bytes. memcmp
    /// returns 0 only when every byte matches, and that case maps to 1 here.
    /// </summary>
    internal static int IsEqualGUID(_GUID* rguid1, _GUID* rguid2)
    {
        if (memcmp((void*)rguid1, (void*)rguid2, 16u) == 0)
            return 1;
        return 0;
    }

    /// <summary>
    /// Wide-character alias: passes every argument to FormatMessageW unchanged and returns its
    /// result. SetEnvironmentVariable, SendMessage and MessageBox below follow the same pattern.
    /// </summary>
    internal static uint FormatMessage(uint dwFlags, void* lpSource, uint dwMessageId, uint dwLanguageId, char* lpBuffer, uint nSize, sbyte** Arguments)
    {
        return FormatMessageW(dwFlags, lpSource, dwMessageId, dwLanguageId, lpBuffer, nSize, Arguments);
    }

    internal static int SetEnvironmentVariable(char* lpName, char* lpValue)
    {
        return SetEnvironmentVariableW(lpName, lpValue);
    }

    /// <summary>
    /// The toolbar, tooltip and window helpers below send their messages through here. lParam is an
    /// int, so pointer arguments are cast to 32 bits before they reach this call.
    /// </summary>
    internal static int SendMessage(HWND__* hWnd, uint Msg, uint wParam, int lParam)
    {
        return SendMessageW(hWnd, Msg, wParam, lParam);
    }

    internal static int MessageBox(HWND__* hWnd, char* lpText, char* lpCaption, uint uType)
    {
        return MessageBoxW(hWnd, lpText, lpCaption, uType);
    }

    /// <summary>
    /// Compares only the first UTF-16 unit of each string and returns their numeric difference. For
    /// example, 'a' (97) against 'b' (98) gives -1, and equal first units give 0 whatever follows
    /// them.
    /// </summary>
    internal static int _tccmp(char* _Cpc1, char* _Cpc2)
    {
        return *(ushort*)_Cpc1 - *(ushort*)_Cpc2;
    }

    /// <summary>
    /// Converts a null-terminated narrow string in code page acp into lpw, which must have room for
    /// nChars wide characters including the terminator.
    /// </summary>
    internal static char* AtlA2WHelper(char* lpw, sbyte* lpa, int nChars, uint acp)
    {
        // A null output buffer or a null input returns null before anything is written.
        if (lpw == null || lpa == null)
            return null;

        *(ushort*)lpw = 0;
        // The output is zeroed first so that a failed conversion still leaves an empty string in
        // lpw. A source length of -1 makes the conversion read up to and including the terminator,
        // so the count it returns includes the terminating null.
        int converted = MultiByteToWideChar(acp, 0u, lpa, -1, lpw, nChars);
        // A zero count means the conversion failed, for example when nChars is too small for the
        // converted text, and the caller gets null instead of lpw.
        if (converted == 0)
            return null;
        return lpw;
    }

    /// <summary>
    /// Turns an HRESULT into an MFC exception. 0x8007000E goes to AfxThrowMemoryException, and any
    /// other value, a success code included, goes to AfxThrowOleException with hr. bhk and bhu call
    /// it with 0x80004005.
    /// </summary>
    internal static void awv(int hr)
    {
        if (hr == (-2147024882)/*0x8007000E*/)
            AfxThrowMemoryException();
        else
            AfxThrowOleException(hr);
    }

    /// <summary>
    /// Deletes the critical section that starts at the first byte of the object and always returns
    /// 0. The section must not be entered or deleted again afterwards.
    /// </summary>
    internal static int aww(ATL.CComCriticalSection* self)
    {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)self);
        return 0;
    }

    /// <summary>
    /// Initializes the variant in place and returns the same pointer, so the call can serve as a
    /// constructor.
    /// </summary>
    internal static ATL.CComVariant* awx(ATL.CComVariant* self)
    {
        VariantInit((tagVARIANT*)self);
        return self;
    }

    /// <summary>
    /// Destructor path: clears the variant through awz and drops the HRESULT.
    /// </summary>
    internal static void awy(ATL.CComVariant* self)
    {
        awz(self);
    }

    /// <summary>
    /// Clears the variant and returns VariantClear's HRESULT, which the caller may check.
    /// </summary>
    internal static int awz(ATL.CComVariant* self)
    {
        return VariantClear((tagVARIANT*)self);
    }

    /// <summary>
    /// Constructor that does nothing: the four coordinates keep whatever bytes were already in
    /// memory.
    /// </summary>
    internal static CRect* axa(CRect* self)
    {
        return self;
    }

    /// <summary>
    /// Width is right minus left, taken from the ints at offsets 8 and 0. For example, left 10 and
    /// right 50 give 40; a rectangle whose right is less than its left gives a negative width.
    /// </summary>
    internal static int axb(CRect* self)
    {
        return *(int*)((byte*)self + 8) - *(int*)self;
    }

    /// <summary>
    /// Height is bottom minus top, taken from the ints at offsets 12 and 4. For example, top 5 and
    /// bottom 25 give 20.
    /// </summary>
    internal static int axc(CRect* self)
    {
        return *(int*)((byte*)self + 12) - *(int*)((byte*)self + 4);
    }

    /// <summary>
    /// Returns 1 when the element count at offset 12 is zero, otherwise 0; bpa returns that same
    /// count.
    /// </summary>
    internal static int axd(CPtrList* self)
    {
        return *(int*)((byte*)self + 12) == 0 ? 1 : 0;
    }

    /// <summary>
    /// Returns the node pointer stored at offset 4 as the starting position of a walk through the
    /// list.
    /// </summary>
    internal static __POSITION* axe(CPtrList* self)
    {
        return *(__POSITION**)((byte*)self + 4);
    }

    /// <summary>
    /// Moves one step along the list: it returns the address of the data slot in the current node
    /// and moves *rPosition to the next node.
    /// </summary>
    internal static void** axf(CPtrList* self, __POSITION** rPosition)
    {
        CPtrList.CNode* node = *(CPtrList.CNode**)rPosition;
        // A null position means the walk has already passed the last node, so the call throws
        // instead of reading a node at address 0.
        if (node == null)
            AfxThrowInvalidArgException();

        *rPosition = *(__POSITION**)node;
        // The next pointer is the node's first field and the data sits at offset 8. A loop that
        // calls this until *rPosition becomes null therefore visits each node once.
        return (void**)((byte*)node + 8);
    }

    /// <summary>
    /// Same emptiness test as axd, this time for a string list: count at offset 12; axh reads the
    /// first node at offset 4.
    /// </summary>
    internal static int axg(CStringList* self)
    {
        return *(int*)((byte*)self + 12) == 0 ? 1 : 0;
    }

    internal static __POSITION* axh(CStringList* self)
    {
        return *(__POSITION**)((byte*)self + 4);
    }

    /// <summary>
    /// Works like axf, but the slot at offset 8 is the string object itself; it is returned by
    /// address so the caller reads it in place.
    /// </summary>
    internal static ATL.cf* axi(CStringList* self, __POSITION** rPosition)
    {
        CStringList.CNode* node = *(CStringList.CNode**)rPosition;
        if (node == null)
            AfxThrowInvalidArgException();

        *rPosition = *(__POSITION**)node;
        return (ATL.cf*)((byte*)node + 8);
    }

    /// <summary>
    /// Returns null for an empty map and otherwise the value -1 cast to a position. The result is
    /// therefore non-null exactly when the count at offset 12 is non-zero, and a loop that stops on
    /// null runs only for a map that has entries.
    /// </summary>
    internal static __POSITION* axj(CMapStringToPtr* self)
    {
        int position = *(int*)((byte*)self + 12) == 0 ? 0 : -1;
        return (__POSITION*)position;
    }

    /// <summary>
    /// Returns the entry count stored at offset 12.
    /// </summary>
    internal static int axk(CMapStringToString* self)
    {
        return *(int*)((byte*)self + 12);
    }

    /// <summary>
    /// Same start-position rule as axj for the string-to-string map: null when the count is 0,
    /// otherwise -1.
    /// </summary>
    internal static __POSITION* axl(CMapStringToString* self)
    {
        int position = *(int*)((byte*)self + 12) == 0 ? 0 : -1;
        return (__POSITION*)position;
    }

    /// <summary>
    /// Returns 0 and does nothing else.
    /// </summary>
    internal static int _AfxInitManaged()
    {
        return 0;
    }

    /// <summary>
    /// Serialization does nothing: the archive is neither read nor written.
    /// </summary>
    internal static void axm(CObject* self, CArchive* ar)
    {
    }

    /// <summary>
    /// Releases p through the native delete; p must come from the matching native allocator.
    /// </summary>
    internal static void axn(void* p)
    {
        delete(p);
    }

    /// <summary>
    /// The validity check has an empty body, so it raises nothing for any object.
    /// </summary>
    internal static void axo(CObject* self)
    {
    }

    /// <summary>
    /// Dumping writes nothing to the dump context.
    /// </summary>
    internal static void axp(CObject* self, CDumpContext* dc)
    {
    }

    /// <summary>
    /// Returns the module handle for the library named by the string at offset 12, loading the
    /// library on first use and caching the handle at offset 4.
    /// </summary>
    internal static HINSTANCE__* axq(CDllIsolationWrapperBase* self)
    {
        HINSTANCE__** module = (HINSTANCE__**)((byte*)self + 4);

        // A cached handle is returned at once, so the lookup and the load run only while the cache
        // is still null.
        if (*module == null)
        {
            *module = GetModuleHandleW(car((ATL.df*)((byte*)self + 12)));

            // GetModuleHandleW finds the library only when it is already loaded in the process.
            // Otherwise LoadLibraryW loads it, and the byte at offset 8 becomes 1 when that load
            // succeeds or 0 when it fails. A failed load leaves the cache null, so the next call
            // tries again.
            if (*module == null)
            {
                *module = LoadLibraryW(car((ATL.df*)((byte*)self + 12)));
                *(sbyte*)((byte*)self + 8) = (sbyte)(*module != null ? 1 : 0);
            }
        }

        return *module;
    }

    /// <summary>
    /// Returns true when the first 4 bytes of the stored slot are zero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool axt(CComCtlWrapper.ImageList_GetImageCount_Type* self)
    {
        return *(int*)self == 0;
    }

    /// <summary>
    /// Same zero test as axt, applied to its own slot type.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool axy(CComCtlWrapper.ImageList_SetImageCount_Type* self)
    {
        return *(int*)self == 0;
    }

    /// <summary>
    /// Same zero test as axt, applied to its own slot type.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ayd(CComCtlWrapper.ImageList_ReplaceIcon_Type* self)
    {
        return *(int*)self == 0;
    }

    /// <summary>
    /// Reads the instance handle stored at offset 8 of the current module state.
    /// </summary>
    internal static HINSTANCE__* AfxGetInstanceHandle()
    {
        return *(HINSTANCE__**)((byte*)AfxGetModuleState() + 8);
    }

    /// <summary>
    /// Reads the message filter pointer at offset 64 of the current thread object, so AfxGetThread
    /// must return a thread object for this to succeed.
    /// </summary>
    internal static COleMessageFilter* AfxOleGetMessageFilter()
    {
        return *(COleMessageFilter**)((byte*)AfxGetThread() + 64);
    }

    /// <summary>
    /// The image list handle sits at offset 4 of the image list object; ayg, ayh and azf each pass
    /// it to the matching AfxImageList function.
    /// </summary>
    internal static int ayg(CImageList* self)
    {
        return AfxImageList_GetImageCount(*(HIMAGELIST__**)((byte*)self + 4));
    }

    internal static int ayh(CImageList* self, int nImage, HICON__* hIcon)
    {
        return AfxImageList_ReplaceIcon(*(HIMAGELIST__**)((byte*)self + 4), nImage, hIcon);
    }

    /// <summary>
    /// The menu handle sits at offset 4. The count is cast to uint, so a -1 error result from
    /// GetMenuItemCount comes back as 4294967295.
    /// </summary>
    internal static uint ayi(CMenu* self)
    {
        return (uint)GetMenuItemCount(*(HMENU__**)((byte*)self + 4));
    }

    /// <summary>
    /// Returns the command id of the item at position nPos in the menu held at offset 4.
    /// </summary>
    internal static uint ayj(CMenu* self, int nPos)
    {
        return GetMenuItemID(*(HMENU__**)((byte*)self + 4), nPos);
    }

    /// <summary>
    /// Looks up the submenu handle at nPos and passes it to cbj. For a position that has no
    /// submenu, GetSubMenu yields a null handle, and that null is what cbj receives.
    /// </summary>
    internal static CMenu* ayk(CMenu* self, int nPos)
    {
        return cbj(GetSubMenu(*(HMENU__**)((byte*)self + 4), nPos));
    }

    /// <summary>
    /// Inserts an item through the handle at offset 4 and returns InsertMenuW's result unchanged.
    /// </summary>
    internal static int ayl(CMenu* self, uint nPosition, uint nFlags, uint nIDNewItem, char* lpszNewItem)
    {
        return InsertMenuW(*(HMENU__**)((byte*)self + 4), nPosition, nFlags, nIDNewItem, lpszNewItem);
    }

    /// <summary>
    /// Removes an item through the handle at offset 4 and returns RemoveMenu's result unchanged.
    /// </summary>
    internal static int aym(CMenu* self, uint nPosition, uint nFlags)
    {
        return RemoveMenu(*(HMENU__**)((byte*)self + 4), nPosition, nFlags);
    }

    /// <summary>
    /// The only window helper here that accepts null: it returns null for a null window and
    /// otherwise the handle at offset 32. The other helpers read offset 32 directly, so they need a
    /// non-null self.
    /// </summary>
    internal static HWND__* ayn(CWnd* self)
    {
        if (self == null)
            return null;
        return *(HWND__**)((byte*)self + 32);
    }

    /// <summary>
    /// Sends a message to the handle at offset 32 and returns the reply.
    /// </summary>
    internal static int ayo(CWnd* self, uint message, uint wParam, int lParam)
    {
        return SendMessage(*(HWND__**)((byte*)self + 32), message, wParam, lParam);
    }

    /// <summary>
    /// Second name for ayo, with the same arguments and the same result.
    /// </summary>
    internal static int ayp(CWnd* self, uint message, uint wParam, int lParam)
    {
        return ayo(self, message, wParam, lParam);
    }

    /// <summary>
    /// Fills lpRect with the window's rectangle; GetWindowRect's success value is not returned to
    /// the caller.
    /// </summary>
    internal static void ayq(CWnd* self, tagRECT* lpRect)
    {
        GetWindowRect(*(HWND__**)((byte*)self + 32), lpRect);
    }

    /// <summary>
    /// Sends message 11 with bRedraw as wParam and lParam 0, and drops the reply.
    /// </summary>
    internal static void ayr(CWnd* self, int bRedraw)
    {
        SendMessage(*(HWND__**)((byte*)self + 32), 11u, (uint)bRedraw, 0);
    }

    /// <summary>
    /// Looks up the parent handle and passes it to cbb; a window with no parent gives cbb a null
    /// handle.
    /// </summary>
    internal static CWnd* ays(CWnd* self)
    {
        return cbb(GetParent(*(HWND__**)((byte*)self + 32)));
    }

    /// <summary>
    /// Clears the variant and ignores VariantClear's result.
    /// </summary>
    internal static void ayt(COleVariant* self)
    {
        VariantClear((tagVARIANT*)self);
    }

    /// <summary>
    /// Stores the timeout at offset 60 of the filter. Nothing is sent here, so the new value
    /// matters only when the filter next reads that field.
    /// </summary>
    internal static void ayu(COleMessageFilter* self, uint nTimeout)
    {
        *(uint*)((byte*)self + 60) = nTimeout;
    }

    /// <summary>
    /// Each toolbar helper sends a fixed message number to the handle at offset 32. Pointers such
    /// as lpButtons travel in lParam cast to int, which can hold them only when pointers are 32
    /// bits wide.
    /// </summary>
    internal static int ayv(CToolBarCtrl* self, int nNumButtons, _TBBUTTON* lpButtons)
    {
        return SendMessage(*(HWND__**)((byte*)self + 32), 1044u, (uint)nNumButtons, (int)lpButtons);
    }

    internal static int ayw(CToolBarCtrl* self)
    {
        return SendMessage(*(HWND__**)((byte*)self + 32), 1048u, 0u, 0);
    }

    internal static uint ayx(CToolBarCtrl* self, uint nID)
    {
        return (uint)SendMessage(*(HWND__**)((byte*)self + 32), 1049u, nID, 0);
    }

    internal static int ayy(CToolBarCtrl* self, char* lpszStrings)
    {
        return SendMessage(*(HWND__**)((byte*)self + 32), 1101u, 0u, (int)lpszStrings);
    }

    internal static int ayz(CToolBarCtrl* self, int nIndex, tagRECT* lpRect)
    {
        return SendMessage(*(HWND__**)((byte*)self + 32), 1053u, (uint)nIndex, (int)lpRect);
    }

    /// <summary>
    /// The reply to message 1059 is taken as a window handle and turned into a CToolTipCtrl pointer
    /// through cbb.
    /// </summary>
    internal static CToolTipCtrl* aza(CToolBarCtrl* self)
    {
        return (CToolTipCtrl*)cbb((HWND__*)SendMessage(*(HWND__**)((byte*)self + 32), 1059u, 0u, 0));
    }

    /// <summary>
    /// Goes through ayn, so passing a null pTip sends handle 0 instead of reading from a null
    /// object.
    /// </summary>
    internal static void azb(CToolBarCtrl* self, CToolTipCtrl* pTip)
    {
        SendMessage(*(HWND__**)((byte*)self + 32), 1060u, (uint)ayn((CWnd*)pTip), 0);
    }

    /// <summary>
    /// Sends message 1025 with bActivate as wParam and drops the reply.
    /// </summary>
    internal static void azc(CToolTipCtrl* self, int bActivate)
    {
        SendMessage(*(HWND__**)((byte*)self + 32), 1025u, (uint)bActivate, 0);
    }

    internal static uint azd(CToolBarCtrl* self)
    {
        return (uint)SendMessage(*(HWND__**)((byte*)self + 32), 1082u, 0u, 0);
    }

    /// <summary>
    /// The reply to message 1073 is taken as an image list handle and passed to ccz.
    /// </summary>
    internal static CImageList* aze(CToolBarCtrl* self)
    {
        return ccz((_IMAGELIST*)SendMessage(*(HWND__**)((byte*)self + 32), 1073u, 0u, 0));
    }

    internal static int azf(CImageList* self, uint uNewCount)
    {
        return AfxImageList_SetImageCount(*(HIMAGELIST__**)((byte*)self + 4), uNewCount);
    }

    /// <summary>
    /// Tests the GUID against one fixed value word by word: the first two ints must be 0, the third
    /// 192 and the fourth 1174405120. Returns 1 on a match and 0 otherwise.
    /// </summary>
    internal static int azg(_GUID* rguid1)
    {
        byte* guid = (byte*)rguid1;

        if (*(int*)guid == 0
            && *(int*)(guid + 4) == 0
            && *(int*)(guid + 8) == 192
            && *(int*)(guid + 12) == 1174405120)
            return 1;
        return 0;
    }

    /// <summary>
    /// Constructor that does nothing and returns self.
    /// </summary>
    internal static ATL.CAtlReleaseManagedClassFactories* azi(ATL.CAtlReleaseManagedClassFactories* self)
    {
        return self;
    }

    /// <summary>
    /// Returns the index, in UTF-16 units, where the file name starts, which is just past the last
    /// backslash, slash or colon. For C:\dir\a.txt the last separator is at 6, so the result is 7.
    /// A path with no separator gives 0, a null path gives 0, and a trailing separator gives the
    /// path length.
    /// </summary>
    internal static uint azm(char* lpszPathName)
    {
        if (lpszPathName == null)
            return 0u;

        char* fileName = lpszPathName;
        char* current = lpszPathName;
        while (*(ushort*)current != 0)
        {
            // CharNextW steps by whole characters, so both current and fileName always land on a
            // character boundary.
            char* next = CharNextW(current);
            if (*current == '\\' || *current == '/' || *current == ':')
                fileName = next;
            current = next;
        }

        // Subtracting char pointers already counts in characters, not bytes.
        return (uint)(fileName - lpszPathName);
    }

    /// <summary>
    /// Raises a COM error for any negative HRESULT; 0 and positive success codes return without
    /// effect.
    /// </summary>
    internal static void azo(int hr)
    {
        if (hr < 0)
            _com_issue_error(hr);
    }

    /// <summary>
    /// Default construction: a null block pointer at offset 0 stands for an empty string.
    /// </summary>
    internal static _bstr_t* azp(_bstr_t* self)
    {
        *(int*)self = 0;
        return self;
    }

    /// <summary>
    /// Copy construction shares the source's string block and raises its count through azv, so the
    /// two objects later release the block separately.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static _bstr_t* azp(_bstr_t* self, _bstr_t* s)
    {
        *(int*)self = *(int*)s;
        azv(self);
        return self;
    }

    /// <summary>
    /// Destructor: gives up this object's share of the block through azw.
    /// </summary>
    internal static void azq(_bstr_t* self)
    {
        azw(self);
    }

    /// <summary>
    /// Returns the wide string held in the shared block, or null when there is no block; azt does
    /// exactly the same.
    /// </summary>
    internal static char* azs(_bstr_t* self)
    {
        if (*(int*)self != 0)
            return *bab(*(_bstr_t.Data_t**)self);
        return null;
    }

    internal static char* azt(_bstr_t* self)
    {
        if (*(int*)self != 0)
            return *bab(*(_bstr_t.Data_t**)self);
        return null;
    }

    /// <summary>
    /// True both when there is no block and when the block holds a null string, so callers treat
    /// either case as empty.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool azu(_bstr_t* self)
    {
        if (*(int*)self != 0)
            return *bab(*(_bstr_t.Data_t**)self) == null;
        return true;
    }

    /// <summary>
    /// Adds a reference only when a block exists; a null pointer stays null.
    /// </summary>
    internal static void azv(_bstr_t* self)
    {
        if (*(int*)self != 0)
            azy(*(_bstr_t.Data_t**)self);
    }

    /// <summary>
    /// Releases the block and clears the pointer, so a second call does nothing. The block frees
    /// itself in azz when its count reaches 0.
    /// </summary>
    internal static void azw(_bstr_t* self)
    {
        if (*(int*)self != 0)
        {
            azz(*(_bstr_t.Data_t**)self);
            *(int*)self = 0;
        }
    }

    /// <summary>
    /// Starts a block from a null-terminated string. The narrow copy at offset 4 begins as null and
    /// the count at offset 8 begins at 1 for the object that creates the block.
    /// </summary>
    internal static _bstr_t.Data_t* azx(_bstr_t.Data_t* self, char* s)
    {
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 1;
        *(char**)self = SysAllocString(s);

        // SysAllocString returns null for a null input, and that case is accepted; a null result
        // for a non-null input is reported as out of memory.
        if (*(char**)self == null && s != null)
            _com_issue_error(-2147024882/*0x8007000E*/);
        return self;
    }

    /// <summary>
    /// With fCopy set and a non-null bstr, the block makes its own BSTR of the same byte length.
    /// Otherwise it stores bstr as given, and bae later frees it with SysFreeString.
    /// </summary>
    internal static _bstr_t.Data_t* azx(_bstr_t.Data_t* self, char* bstr, [MarshalAs(UnmanagedType.U1)] bool fCopy)
    {
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 1;

        if (fCopy && bstr != null)
        {
            *(char**)self = SysAllocStringByteLen((sbyte*)bstr, SysStringByteLen(bstr));

            if (*(char**)self == null)
                _com_issue_error(-2147024882/*0x8007000E*/);
        }
        else
            *(char**)self = bstr;
        return self;
    }

    /// <summary>
    /// Raises the count at offset 8 atomically and returns the value read afterwards.
    /// </summary>
    internal static uint azy(_bstr_t.Data_t* self)
    {
        InterlockedIncrement((int*)((byte*)self + 8));
        return (uint)*(int*)((byte*)self + 8);
    }

    /// <summary>
    /// Lowers the count atomically; the caller whose decrement reaches 0 destroys the block and
    /// deletes its memory through baa with flag 1.
    /// </summary>
    internal static uint azz(_bstr_t.Data_t* self)
    {
        uint count = (uint)InterlockedDecrement((int*)((byte*)self + 8));

        if (count == 0u && self != null)
            baa(self, 1u);
        return count;
    }

    /// <summary>
    /// Runs the field cleanup first, then deletes the block's own memory only when bit 0 of flags
    /// is set. The pointer returned is the same address either way.
    /// </summary>
    internal static void* baa(_bstr_t.Data_t* self, uint flags)
    {
        bad(self);

        if ((flags & 1u) != 0u)
            delete((void*)self);
        return (void*)self;
    }

    /// <summary>
    /// The wide string pointer is the block's first field, so the block's address is also the
    /// address of that field.
    /// </summary>
    internal static char** bab(_bstr_t.Data_t* self)
    {
        return (char**)self;
    }

    /// <summary>
    /// Allocates sz bytes through the native new.
    /// </summary>
    internal static void* bac(uint sz)
    {
        return @new(sz);
    }

    internal static void bad(_bstr_t.Data_t* self)
    {
        bae(self);
    }

    /// <summary>
    /// Frees the BSTR at offset 0 and the narrow buffer at offset 4 when each is set. Neither
    /// pointer is cleared afterwards, so this must run only once per block.
    /// </summary>
    internal static void bae(_bstr_t.Data_t* self)
    {
        if (*(int*)self != 0)
            SysFreeString(*(char**)self);
        if (*(int*)((byte*)self + 4) != 0)
            cbz(*(void**)((byte*)self + 4));
    }

    /// <summary>
    /// Default construction: the variant starts in the state VariantInit gives it.
    /// </summary>
    internal static _variant_t* baf(_variant_t* self)
    {
        VariantInit((tagVARIANT*)self);
        return self;
    }

    /// <summary>
    /// Copy from a variant. The target is initialized first so VariantCopy does not act on leftover
    /// bytes, and a failed copy throws through azo.
    /// </summary>
    internal static _variant_t* baf(_variant_t* self, tagVARIANT* varSrc)
    {
        VariantInit((tagVARIANT*)self);
        azo(VariantCopy((tagVARIANT*)self, varSrc));
        return self;
    }

    /// <summary>
    /// Chooses between a full copy and a move of the source's contents, as set by fCopy.
    /// </summary>
    internal static _variant_t* baf(_variant_t* self, tagVARIANT* varSrc, [MarshalAs(UnmanagedType.U1)] bool fCopy)
    {
        if (fCopy)
        {
            VariantInit((tagVARIANT*)self);
            azo(VariantCopy((tagVARIANT*)self, varSrc));
        }
        else
        {
            // Without fCopy, the 16 bytes are moved and the source's type field is set to 0. Only
            // the target then owns the string or interface the variant held, and clearing the
            // source later frees nothing.
            memcpy_s((void*)self, 16u, (void*)varSrc, 16u);
            *(ushort*)varSrc = 0;
        }
        return self;
    }

    /// <summary>
    /// Builds a variant of type 8 whose value slot at offset 8 holds a private copy of the string's
    /// bytes, or null when the source has no string.
    /// </summary>
    internal static _variant_t* baf(_variant_t* self, _bstr_t* bstrSrc)
    {
        *(ushort*)self = 8;

        // azt gives null when the source has no block, so the copy step below runs only for an
        // actual string.
        char* source = azt(bstrSrc);
        if (source == null)
            *(char**)((byte*)self + 8) = null;
        else
        {
            *(char**)((byte*)self + 8) = SysAllocStringByteLen((sbyte*)source, SysStringByteLen(source));

            if (*(char**)((byte*)self + 8) == null)
                _com_issue_error(-2147024882/*0x8007000E*/);
        }
        return self;
    }

    /// <summary>
    /// Assigns a double. When the current type code is 5 or 7, only the value slot at offset 8 is
    /// overwritten and the type is kept.
    /// </summary>
    internal static _variant_t* bag(_variant_t* self, double dblSrc)
    {
        if (*(ushort*)self == 5)
            *(double*)((byte*)self + 8) = dblSrc;
        else if (*(ushort*)self == 7)
            *(double*)((byte*)self + 8) = dblSrc;
        else
        {
            // For any other type, the old contents are cleared first, throwing if that fails, and
            // the type becomes 5.
            bah(self);
            *(ushort*)self = 5;
            *(double*)((byte*)self + 8) = dblSrc;
        }
        return self;
    }

    /// <summary>
    /// Assigns a string. The old contents are cleared first, throwing on failure, then the type
    /// becomes 8 and the value slot gets a fresh copy, so the variant never shares the source's
    /// block.
    /// </summary>
    internal static _variant_t* bag(_variant_t* self, _bstr_t* bstrSrc)
    {
        bah(self);
        *(ushort*)self = 8;

        if (azu(bstrSrc))
            *(char**)((byte*)self + 8) = null;
        else
        {
            char* source = azt(bstrSrc);
            *(char**)((byte*)self + 8) = SysAllocStringByteLen((sbyte*)source, SysStringByteLen(source));

            if (*(char**)((byte*)self + 8) == null)
                _com_issue_error(-2147024882/*0x8007000E*/);
        }
        return self;
    }

    /// <summary>
    /// Clears the variant and throws on failure; used before a new value is stored.
    /// </summary>
    internal static void bah(_variant_t* self)
    {
        azo(VariantClear((tagVARIANT*)self));
    }

    /// <summary>
    /// Destructor path: clears the variant and ignores the result.
    /// </summary>
    internal static void bai(_variant_t* self)
    {
        VariantClear((tagVARIANT*)self);
    }

    /// <summary>
    /// Stores the kind in the first int and leaves the rest of the value unchanged.
    /// </summary>
    internal static xany* bau(xany* self, __xanykind in_kind)
    {
        *(int*)self = (int)in_kind;
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static xany* bau(xany* self, xany* @in)
    {
        *(int*)self = 0;
        ccy(self, @in);
        return self;
    }

    /// <summary>
    /// Copies the leading byte and the int at offset 4 from inControl; padding bytes in between are
    /// not copied.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static xseqcontrol* bav(xseqcontrol* self, xseqcontrol* inControl)
    {
        *(byte*)self = *(byte*)inControl;
        *(int*)((byte*)self + 4) = *(int*)((byte*)inControl + 4);
        return self;
    }

    /// <summary>
    /// Destructor with an empty body.
    /// </summary>
    internal static void baw(pdmlocation_j03* self)
    {
    }

    /// <summary>
    /// Sets the modified flag at offset 16, which bpz reads back.
    /// </summary>
    internal static void baz(CWPPPDMFile* self, [MarshalAs(UnmanagedType.U1)] bool bModified)
    {
        *(bool*)((byte*)self + 16) = bModified;
    }

    /// <summary>
    /// Returns the open mode that brp stores at offset 28 after a successful open; before any open
    /// it holds whatever was there.
    /// </summary>
    internal static int bba(CWPPPDMFile* self)
    {
        return *(int*)((byte*)self + 28);
    }

    /// <summary>
    /// From here to bcb, each CWPPPDMLocationBase member ignores its arguments and reports failure
    /// with false, null, 0 or -1. None of them writes through its output pointers, so callers
    /// cannot expect those to be filled.
    /// </summary>
    internal static pdmdir_j03* bbc(CWPPPDMLocationBase* self, int arg1, int arg2)
    {
        return null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bbe(CWPPPDMLocationBase* self, sbyte* arg1, sbyte** arg2)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bbf(CWPPPDMLocationBase* self, sbyte* arg1, sbyte* arg2, sbyte** arg3, sbyte** arg4, int* arg5)
    {
        return false;
    }

    internal static void bbg(CWPPPDMLocationBase* self)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bbh(CWPPPDMLocationBase* self)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bbi(CWPPPDMLocationBase* self)
    {
        return false;
    }

    internal static int bbj(CWPPPDMLocationBase* self)
    {
        return 0;
    }

    internal static pdmdetconfig_j03** bbk(CWPPPDMLocationBase* self)
    {
        return null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bbl(CWPPPDMLocationBase* self, sbyte* arg1)
    {
        return false;
    }

    internal static int bbm(CWPPPDMLocationBase* self)
    {
        return -1;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bbn(CWPPPDMLocationBase* self, sbyte* arg1, sbyte** arg2)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bbo(CWPPPDMLocationBase* self, sbyte* arg1)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bbp(CWPPPDMLocationBase* self, sbyte* arg1)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bbq(CWPPPDMLocationBase* self, sbyte* arg1)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bbr(CWPPPDMLocationBase* self, sbyte* __unnamed000, int Mode)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bbs(CWPPPDMLocationBase* self, sbyte* arg1, sbyte* arg2, int* arg3)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bbt(CWPPPDMLocationBase* self, sbyte* arg1, int arg2, sbyte** arg3)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bbu(CWPPPDMLocationBase* self, sbyte* arg1, pdmcontenthint_j03* arg2)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bbv(CWPPPDMLocationBase* self, sbyte* arg1)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bbw(CWPPPDMLocationBase* self, sbyte* __unnamed000, int propcount, pdmndprop_j03** props, int* instcount, pdmndinst_j03*** insts)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bbx(CWPPPDMLocationBase* self, sbyte* arg1, int arg2, pdmndinst_j03** arg3)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bby(CWPPPDMLocationBase* self, sbyte* arg1, sbyte** arg2)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bbz(CWPPPDMLocationBase* self, sbyte* arg1, sbyte* arg2, sbyte* arg3, sbyte** arg4)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bca(CWPPPDMLocationBase* self, sbyte* arg1, sbyte** arg2)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bcb(CWPPPDMLocationBase* self, sbyte* arg1)
    {
        return false;
    }

    /// <summary>
    /// The prowtServerRegistryBaseDlgIntf members below return fixed answers, as written, without
    /// reading any state. bch returns the constant 65323122, and bcq returns -1 whatever status and
    /// message it is given.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bce(prowtServerRegistryBaseDlgIntf* self)
    {
        return false;
    }

    internal static int bcf(prowtServerRegistryBaseDlgIntf* self)
    {
        return 1;
    }

    internal static int bcg(prowtServerRegistryBaseDlgIntf* self)
    {
        return 1;
    }

    internal static int bch(prowtServerRegistryBaseDlgIntf* self)
    {
        return 65323122;
    }

    internal static int bcj(prowtServerRegistryBaseDlgIntf* self)
    {
        return 1;
    }

    internal static int bck(prowtServerRegistryBaseDlgIntf* self)
    {
        return 1;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bcl(prowtServerRegistryBaseDlgIntf* self)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bcm(prowtServerRegistryBaseDlgIntf* self)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bcn(prowtServerRegistryBaseDlgIntf* self)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bco(prowtServerRegistryBaseDlgIntf* self)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bcp(prowtServerRegistryBaseDlgIntf* self)
    {
        return true;
    }

    internal static int bcq(prowtServerRegistryBaseDlgIntf* self, int status, SrvRegMsgType msg_type, char* msg_data)
    {
        return -1;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bcr(prowtServerRegistryBaseDlgIntf* self)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bcs(prowtServerRegistryBaseDlgIntf* self)
    {
        return false;
    }

    internal static sbyte* bct(prowtServerRegistryBaseDlgIntf* self)
    {
        return null;
    }

    /// <summary>
    /// Sets the modified flag at offset 32 of the registry object.
    /// </summary>
    internal static void bcu(CServerRegistry* self, [MarshalAs(UnmanagedType.U1)] bool bModified)
    {
        *(bool*)((byte*)self + 32) = bModified;
    }

    /// <summary>
    /// Copies yt into yy and does nothing else.
    /// </summary>
    internal static void beh()
    {
        yy = yt;
    }

    /// <summary>
    /// Returns 1 and ignores both arguments.
    /// </summary>
    internal static int bei(CSyncObject* self, int arg1, int* arg2)
    {
        return 1;
    }

    /// <summary>
    /// Passes the lock to cby and discards its result.
    /// </summary>
    internal static void bej(CSingleLock* self)
    {
        cby(self);
    }

    /// <summary>
    /// The timeout is ignored; the call goes to the one-argument beo overload.
    /// </summary>
    internal static int beo(CCriticalSection* self, uint dwTimeout)
    {
        return beo(self);
    }

    /// <summary>
    /// Leaves the critical section at offset 8 and always reports success with 1. The calling
    /// thread must currently hold that section.
    /// </summary>
    internal static int bep(CCriticalSection* self)
    {
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)self + 8));
        return 1;
    }

    /// <summary>
    /// Reads the byte at offset 176 as a flag; any non-zero value counts as true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ber(CMathCADWPPAddonApp* self)
    {
        return *((byte*)self + 176) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bes(CMathCADWPPAddonApp* self)
    {
        // Returns caj's answer for this application object.
        return caj(self);
    }

    /// <summary>
    /// Logs an entry message and then indents, so messages up to the matching bfn appear one level
    /// deeper.
    /// </summary>
    internal static void bfm(char* pwszMessage)
    {
        System.Diagnostics.Trace.TraceInformation(new string(pwszMessage));
        System.Diagnostics.Trace.Indent();
    }

    /// <summary>
    /// Unindents before logging, so the exit message lines up with its bfm entry. Each bfm needs
    /// one bfn, or later output stays shifted.
    /// </summary>
    internal static void bfn(char* pwszMessage)
    {
        System.Diagnostics.Trace.Unindent();
        System.Diagnostics.Trace.TraceInformation(new string(pwszMessage));
    }

    /// <summary>
    /// Logs at information level without changing the indent.
    /// </summary>
    internal static void bfo(char* pwszMessage)
    {
        System.Diagnostics.Trace.TraceInformation(new string(pwszMessage));
    }

    /// <summary>
    /// Logs at error level without changing the indent.
    /// </summary>
    internal static void bfp(char* pwszMessage)
    {
        System.Diagnostics.Trace.TraceError(new string(pwszMessage));
    }

    /// <summary>
    /// Logs at warning level without changing the indent.
    /// </summary>
    internal static void bfq(char* pwszMessage)
    {
        System.Diagnostics.Trace.TraceWarning(new string(pwszMessage));
    }

    /// <summary>
    /// Plain indent, for callers that log through bfo, bfp or bfq; each call needs a matching bfs.
    /// </summary>
    internal static void bfr()
    {
        System.Diagnostics.Trace.Indent();
    }

    internal static void bfs()
    {
        System.Diagnostics.Trace.Unindent();
    }

    /// <summary>
    /// cau returns 0 when the two strings compare equal; bfw tests for that and bfx tests for the
    /// opposite.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bfw(ATL.cf* str1, char* psz2)
    {
        return cau(str1, psz2) == 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bfx(ATL.cf* str1, char* psz2)
    {
        return cau(str1, psz2) != 0;
    }

    /// <summary>
    /// Copy from another instance: the interface pointer is copied and bjc runs on self after the
    /// store. bfz is the matching call on the way out, through bjb.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static co* bfy(co* self, co* cp)
    {
        *(Mathcad.IMathcadApplication**)self = *(Mathcad.IMathcadApplication**)cp;
        bjc(self);
        return self;
    }

    /// <summary>
    /// Destructor: runs bjb on the held pointer.
    /// </summary>
    internal static void bfz(co* self)
    {
        bjb(self);
    }

    /*
     Does not AddRef.
    */
    internal static Mathcad.IMathcadApplication* bga(co* self)
    {
        return *(Mathcad.IMathcadApplication**)self;
    }

    /*
     Throws an exception if m_pInterface is NULL.
    */
    internal static Mathcad.IMathcadApplication* bgb(co* self)
    {
        // The failure code used here is 0x80004003, so a caller gets either a non-null pointer or
        // an exception.
        if (*(Mathcad.IMathcadApplication**)self == null)
            _com_issue_error(-2147467261/*0x80004003*/);

        return *(Mathcad.IMathcadApplication**)self;
    }

    /// <summary>
    /// Stores pInterface and always runs bje. bgd does the same only when fAddRef is true, and
    /// otherwise leaves the pointer as given.
    /// </summary>
    internal static cg* bgc(cg* self, Mathcad.IMathcadWorksheet* pInterface)
    {
        *(Mathcad.IMathcadWorksheet**)self = pInterface;
        bje(self);
        return self;
    }

    internal static cg* bgd(cg* self, Mathcad.IMathcadWorksheet* pInterface, [MarshalAs(UnmanagedType.U1)] bool fAddRef)
    {
        *(Mathcad.IMathcadWorksheet**)self = pInterface;

        if (fAddRef)
            bje(self);
        return self;
    }

    /// <summary>
    /// Destructor: runs bjd on the held pointer.
    /// </summary>
    internal static void bge(cg* self)
    {
        bjd(self);
    }

    /// <summary>
    /// Returns the stored pointer, null included, with no check; bgg is the checked form.
    /// </summary>
    internal static Mathcad.IMathcadWorksheet* bgf(cg* self)
    {
        return *(Mathcad.IMathcadWorksheet**)self;
    }

    /// <summary>
    /// Throws with 0x80004003 when no pointer is held, and otherwise returns it.
    /// </summary>
    internal static Mathcad.IMathcadWorksheet* bgg(cg* self)
    {
        if (*(Mathcad.IMathcadWorksheet**)self == null)
            _com_issue_error(-2147467261/*0x80004003*/);
        return *(Mathcad.IMathcadWorksheet**)self;
    }

    /// <summary>
    /// Stores pInterface and runs bjh only when fAddRef is true.
    /// </summary>
    internal static ch* bgh(ch* self, Mathcad.IMathcadWorksheets* pInterface, [MarshalAs(UnmanagedType.U1)] bool fAddRef)
    {
        *(Mathcad.IMathcadWorksheets**)self = pInterface;

        if (fAddRef)
            bjh(self);
        return self;
    }

    /// <summary>
    /// Assignment from a null literal: any non-zero argument throws, and 0 is passed to bjf, whose
    /// result is returned.
    /// </summary>
    internal static ch* bgi(ch* self, int @null)
    {
        if (@null != 0)
            _com_issue_error(-2147467261/*0x80004003*/);

        return bjf(self, 0);
    }

    /// <summary>
    /// Destructor: runs bjg on the held pointer.
    /// </summary>
    internal static void bgj(ch* self)
    {
        bjg(self);
    }

    /// <summary>
    /// Checked access: throws when no pointer is held.
    /// </summary>
    internal static Mathcad.IMathcadWorksheets* bgk(ch* self)
    {
        if (*(Mathcad.IMathcadWorksheets**)self == null)
            _com_issue_error(-2147467261/*0x80004003*/);
        return *(Mathcad.IMathcadWorksheets**)self;
    }

    /// <summary>
    /// Destructor: runs bji on the held pointer.
    /// </summary>
    internal static void bgl(dg* self)
    {
        bji(self);
    }

    /// <summary>
    /// Checked access: throws with 0x80004003 when the slot is null.
    /// </summary>
    internal static Mathcad.IMathcadApplication2* bgm(dg* self)
    {
        if (*(Mathcad.IMathcadApplication2**)self == null)
            _com_issue_error(-2147467261/*0x80004003*/);

        return *(Mathcad.IMathcadApplication2**)self;
    }

    /// <summary>
    /// Stores pInterface and runs bjm only when fAddRef is true.
    /// </summary>
    internal static ci* bgn(ci* self, Mathcad.ICustomMetadataItem* pInterface, [MarshalAs(UnmanagedType.U1)] bool fAddRef)
    {
        *(Mathcad.ICustomMetadataItem**)self = pInterface;

        if (fAddRef)
            bjm(self);
        return self;
    }

    /// <summary>
    /// Creation from a class id. The slot is cleared first, so a failed bjk starts from null. A
    /// result of 0x80004002 does not throw and leaves the slot as bjk left it; any other negative
    /// code throws.
    /// </summary>
    internal static ci* bgn(ci* self, _GUID* clsid, IUnknown* pOuter, uint dwClsContext)
    {
        *(Mathcad.ICustomMetadataItem**)self = null;

        int hr = bjk(self, clsid, pOuter, dwClsContext);
        if (hr < 0 && hr != (-2147467262/*0x80004002*/))
            _com_issue_error(hr);
        return self;
    }

    /// <summary>
    /// Destructor: runs bjl on the held pointer.
    /// </summary>
    internal static void bgo(ci* self)
    {
        bjl(self);
    }

    /// <summary>
    /// Returns the stored pointer, null included, with no check.
    /// </summary>
    internal static Mathcad.ICustomMetadataItem* bgp(ci* self)
    {
        return *(Mathcad.ICustomMetadataItem**)self;
    }

    /// <summary>
    /// Checked access: throws with 0x80004003 when the slot is null.
    /// </summary>
    internal static Mathcad.ICustomMetadataItem* bgq(ci* self)
    {
        if (*(Mathcad.ICustomMetadataItem**)self == null)
            _com_issue_error(-2147467261/*0x80004003*/);

        return *(Mathcad.ICustomMetadataItem**)self;
    }

    /// <summary>
    /// bgr, bgu, bgx and bgz follow the bgh pattern for their own interface types: store, then run
    /// their own add call only when fAddRef is true.
    /// </summary>
    internal static cj* bgr(cj* self, Mathcad.ICustomMetadataCollection* pInterface, [MarshalAs(UnmanagedType.U1)] bool fAddRef)
    {
        *(Mathcad.ICustomMetadataCollection**)self = pInterface;

        if (fAddRef)
            bjo(self);
        return self;
    }

    /// <summary>
    /// Destructor: runs bjn on the held pointer.
    /// </summary>
    internal static void bgs(cj* self)
    {
        bjn(self);
    }

    /// <summary>
    /// Checked access: throws with 0x80004003 when the slot is null.
    /// </summary>
    internal static Mathcad.ICustomMetadataCollection* bgt(cj* self)
    {
        if (*(Mathcad.ICustomMetadataCollection**)self == null)
            _com_issue_error(-2147467261/*0x80004003*/);
        return *(Mathcad.ICustomMetadataCollection**)self;
    }

    internal static ck* bgu(ck* self, Mathcad.IMathcadRegions* pInterface, [MarshalAs(UnmanagedType.U1)] bool fAddRef)
    {
        *(Mathcad.IMathcadRegions**)self = pInterface;

        if (fAddRef)
            bjq(self);
        return self;
    }

    /// <summary>
    /// Destructor: runs bjp on the held pointer.
    /// </summary>
    internal static void bgv(ck* self)
    {
        bjp(self);
    }

    /// <summary>
    /// Checked access: throws with 0x80004003 when the slot is null.
    /// </summary>
    internal static Mathcad.IMathcadRegions* bgw(ck* self)
    {
        if (*(Mathcad.IMathcadRegions**)self == null)
            _com_issue_error(-2147467261/*0x80004003*/);
        return *(Mathcad.IMathcadRegions**)self;
    }

    internal static cl* bgx(cl* self, Mathcad.IMathcadRegion* pInterface, [MarshalAs(UnmanagedType.U1)] bool fAddRef)
    {
        *(Mathcad.IMathcadRegion**)self = pInterface;

        if (fAddRef)
            bjs(self);
        return self;
    }

    /// <summary>
    /// Destructor: runs bjr on the held pointer.
    /// </summary>
    internal static void bgy(cl* self)
    {
        bjr(self);
    }

    internal static cm* bgz(cm* self, Mathcad.IWorksheetMetadata* pInterface, [MarshalAs(UnmanagedType.U1)] bool fAddRef)
    {
        *(Mathcad.IWorksheetMetadata**)self = pInterface;

        if (fAddRef)
            bju(self);
        return self;
    }

    /// <summary>
    /// Destructor: runs bjt on the held pointer.
    /// </summary>
    internal static void bha(cm* self)
    {
        bjt(self);
    }

    /// <summary>
    /// Checked access: throws with 0x80004003 when the slot is null.
    /// </summary>
    internal static Mathcad.IWorksheetMetadata* bhb(cm* self)
    {
        if (*(Mathcad.IWorksheetMetadata**)self == null)
            _com_issue_error(-2147467261/*0x80004003*/);
        return *(Mathcad.IWorksheetMetadata**)self;
    }

    /// <summary>
    /// The reference-counting calls answer 1 without tracking anything, so repeated calls never
    /// reach a count that would end the object.
    /// </summary>
    internal static uint bhd(ATL.db* self)
    {
        return 1u;
    }

    internal static uint bhe(ATL.db* self)
    {
        return 1u;
    }

    /// <summary>
    /// The type-information and name-lookup calls return the fixed failure -2147467263 and leave
    /// their output arguments unset.
    /// </summary>
    internal static int bhf(ATL.db* self, uint* arg1)
    {
        return -2147467263;
    }

    internal static int bhg(ATL.db* self, uint arg1, uint arg2, ITypeInfo** arg3)
    {
        return -2147467263;
    }

    internal static int bhh(ATL.db* self, _GUID* arg1, char** arg2, uint arg3, uint arg4, int* arg5)
    {
        return -2147467263;
    }

    internal static int bhj(ATL.db* self, _GUID* arg1, int arg2, uint arg3, ATL._ATL_FUNC_INFO* arg4)
    {
        return -2147467263;
    }

    /// <summary>
    /// Connects self to pUnk's event source for piid and keeps the cookie at offset 40. The value
    /// 0xFEFEFEFE there means no connection. Any other value means a connection already exists, and
    /// this throws through awv with 0x80004005 instead of overwriting that cookie.
    /// </summary>
    internal static int bhk(ATL.db* self, IUnknown* pUnk, _GUID* piid)
    {
        if (*(int*)((byte*)self + 40) != (-16843010)/*0XFEFEFEFE*/)
            awv(-2147467259/*0x80004005*/);

        int hr = AtlAdvise(pUnk, (IUnknown*)self, piid, (uint*)((byte*)self + 40));
        return hr;
    }

    /// <summary>
    /// Disconnects using the stored cookie and puts 0xFEFEFEFE back even when AtlUnadvise fails, so
    /// a later bhk is allowed. The HRESULT is returned for the caller to check.
    /// </summary>
    internal static int bhl(ATL.db* self, IUnknown* pUnk, _GUID* piid)
    {
        int hr = AtlUnadvise(pUnk, piid, *(uint*)((byte*)self + 40));
        *(int*)((byte*)self + 40) = (-16843010)/*0XFEFEFEFE*/;
        return hr;
    }

    /// <summary>
    /// bhn through bhv repeat the bhd through bhl scheme for the second sink type, again keeping
    /// the cookie at offset 40.
    /// </summary>
    internal static uint bhn(ATL.dd* self)
    {
        return 1u;
    }

    internal static uint bho(ATL.dd* self)
    {
        return 1u;
    }

    internal static int bhp(ATL.dd* self, uint* arg1)
    {
        return -2147467263;
    }

    internal static int bhq(ATL.dd* self, uint arg1, uint arg2, ITypeInfo** arg3)
    {
        return -2147467263;
    }

    internal static int bhr(ATL.dd* self, _GUID* arg1, char** arg2, uint arg3, uint arg4, int* arg5)
    {
        return -2147467263;
    }

    internal static int bht(ATL.dd* self, _GUID* arg1, int arg2, uint arg3, ATL._ATL_FUNC_INFO* arg4)
    {
        return -2147467263;
    }

    /// <summary>
    /// Same single-connection rule as bhk: a cookie other than 0xFEFEFEFE at offset 40 throws
    /// before any advise.
    /// </summary>
    internal static int bhu(ATL.dd* self, IUnknown* pUnk, _GUID* piid)
    {
        if (*(int*)((byte*)self + 40) != (-16843010)/*0XFEFEFEFE*/)
            awv(-2147467259/*0x80004005*/);

        int hr = AtlAdvise(pUnk, (IUnknown*)self, piid, (uint*)((byte*)self + 40));
        return hr;
    }

    /// <summary>
    /// Same as bhl: the sentinel is restored whatever AtlUnadvise returns.
    /// </summary>
    internal static int bhv(ATL.dd* self, IUnknown* pUnk, _GUID* piid)
    {
        int hr = AtlUnadvise(pUnk, piid, *(uint*)((byte*)self + 40));
        *(int*)((byte*)self + 40) = (-16843010)/*0XFEFEFEFE*/;
        return hr;
    }

    /// <summary>
    /// bhx, bhy and bhz are typed front ends for cdb, cdc and cdd on the pointer map; the casts
    /// change only the pointer types, not the stored values.
    /// </summary>
    internal static int bhx(de* self, void* key, MathCADWorksheetEventHandler** rValue)
    {
        return cdb((CMapPtrToPtr*)self, key, (void**)rValue);
    }

    internal static MathCADWorksheetEventHandler** bhy(de* self, void* key)
    {
        return (MathCADWorksheetEventHandler**)cdc((CMapPtrToPtr*)self, key);
    }

    internal static int bhz(de* self, Mathcad.IMathcadWorksheet* key)
    {
        return cdd((CMapPtrToPtr*)self, (void*)key);
    }

    /// <summary>
    /// Construction: clears the first slot through bjx and returns self.
    /// </summary>
    internal static ATL.cr* bia(ATL.cr* self)
    {
        bjx((ATL.dh*)self);
        return self;
    }

    /// <summary>
    /// Returns the pointer held in the first slot, possibly null.
    /// </summary>
    internal static ATL.di* bic(ATL.dh* self)
    {
        return *(ATL.di**)self;
    }

    /// <summary>
    /// bif, big and bii are typed front ends for ccp, ccq and ccs on the string map, which holds
    /// CWPPPDMFile pointers.
    /// </summary>
    internal static int bif(cs* self, char* key, CWPPPDMFile** rValue)
    {
        return ccp((CMapStringToPtr*)self, key, (void**)rValue);
    }

    internal static CWPPPDMFile** big(cs* self, char* key)
    {
        return (CWPPPDMFile**)ccq((CMapStringToPtr*)self, key);
    }

    internal static void bii(cs* self, __POSITION** rPosition, ATL.cf* rKey, CWPPPDMFile** rValue)
    {
        ccs((CMapStringToPtr*)self, rPosition, rKey, (void**)rValue);
    }

    /// <summary>
    /// Construction from a null literal: the slot is cleared before the check, so a throw still
    /// leaves it null.
    /// </summary>
    internal static ct* bij(ct* self, int @null)
    {
        *(Mathcad.IMathcadWorksheet2**)self = null;

        if (@null != 0)
            _com_issue_error(-2147467261/*0x80004003*/);
        return self;
    }

    /// <summary>
    /// Copy from another instance: shares the pointer and then runs bka on self.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static ct* bij(ct* self, ct* cp)
    {
        *(Mathcad.IMathcadWorksheet2**)self = *(Mathcad.IMathcadWorksheet2**)cp;
        bka(self);
        return self;
    }

    /// <summary>
    /// Stores pInterface and then always runs bka.
    /// </summary>
    internal static ct* bik(ct* self, Mathcad.IMathcadWorksheet2* pInterface)
    {
        *(Mathcad.IMathcadWorksheet2**)self = pInterface;
        bka(self);
        return self;
    }

    /// <summary>
    /// Assignment from another instance goes through bjy with the other's stored pointer, and
    /// returns bjy's result.
    /// </summary>
    internal static ct* bil(ct* self, ct* cp)
    {
        return bjy(self, *(Mathcad.IMathcadWorksheet2**)cp);
    }

    /// <summary>
    /// Destructor: runs bjz on the held pointer.
    /// </summary>
    internal static void bim(ct* self)
    {
        bjz(self);
    }

    /// <summary>
    /// Does not AddRef.
    /// </summary>
    internal static Mathcad.IMathcadWorksheet2* bin(ct* self)
    {
        return *(Mathcad.IMathcadWorksheet2**)self;
    }

    /// <summary>
    /// Throws an exception if m_pInterface is NULL.
    /// </summary>
    internal static Mathcad.IMathcadWorksheet2* bio(ct* self)
    {
        // The code used is 0x80004003, so the caller gets either a non-null pointer or an
        // exception.
        if (*(Mathcad.IMathcadWorksheet2**)self == null)
            _com_issue_error(-2147467261/*0x80004003*/);
        return *(Mathcad.IMathcadWorksheet2**)self;
    }

    /// <summary>
    /// Comparison with a null literal: a non-zero argument throws, and otherwise the result is true
    /// when no pointer is held. biq returns the opposite.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bip(ct* self, int @null)
    {
        if (@null != 0)
            _com_issue_error(-2147467261/*0x80004003*/);

        return *(Mathcad.IMathcadWorksheet2**)self == null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool biq(ct* self, int @null)
    {
        return !bip(self, @null);
    }

    /// <summary>
    /// Adds a conflict to the list through cbf and returns the position cbf gives.
    /// </summary>
    internal static __POSITION* bir(dj* self, CConflict* newElement)
    {
        return cbf((CPtrList*)self, (void*)newElement);
    }

    /// <summary>
    /// Steps through the conflict list with axf, returning a typed slot address; a null position
    /// throws.
    /// </summary>
    internal static CConflict** bis(dk* self, __POSITION** rPosition)
    {
        return (CConflict**)axf((CPtrList*)self, rPosition);
    }

    /// <summary>
    /// Destructor: runs bkb on the held pointer.
    /// </summary>
    internal static void bit(dl* self)
    {
        bkb(self);
    }

    /// <summary>
    /// Checked access: throws with 0x80004003 when the slot is null.
    /// </summary>
    internal static MathcadAutomationPrivate.IWorksheetPrivate* biu(dl* self)
    {
        if (*(MathcadAutomationPrivate.IWorksheetPrivate**)self == null)
            _com_issue_error(-2147467261/*0x80004003*/);
        return *(MathcadAutomationPrivate.IWorksheetPrivate**)self;
    }

    /// <summary>
    /// Copy from another instance: shares the pointer and then runs bkd on self.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static cw* biv(cw* self, cw* cp)
    {
        *(Mathcad.IMathcadRegion3**)self = *(Mathcad.IMathcadRegion3**)cp;
        bkd(self);
        return self;
    }

    /// <summary>
    /// Destructor: runs bkc on the held pointer.
    /// </summary>
    internal static void biw(cw* self)
    {
        bkc(self);
    }

    /*
     Throws an exception if m_pInterface is NULL.
    */
    internal static Mathcad.IMathcadRegion3* bix(cw* self)
    {
        if (*(Mathcad.IMathcadRegion3**)self == null)
            _com_issue_error(-2147467261/*0x80004003*/);
        return *(Mathcad.IMathcadRegion3**)self;
    }

    /// <summary>
    /// Adds a dependent-exists conflict through cbf, just as bir does for CConflict.
    /// </summary>
    internal static __POSITION* biz(cz* self, CDependentExistsConflict* newElement)
    {
        return cbf((CPtrList*)self, (void*)newElement);
    }

    /// <summary>
    /// Steps through the dependent-exists list with axf; a null position throws.
    /// </summary>
    internal static CDependentExistsConflict** bja(da* self, __POSITION** rPosition)
    {
        return (CDependentExistsConflict**)axf((CPtrList*)self, rPosition);
    }

    /// <summary>
    /// Clears the first slot and returns self.
    /// </summary>
    internal static ATL.dh* bjx(ATL.dh* self)
    {
        *(ATL.di**)self = null;
        return self;
    }

    /// <summary>
    /// bkf, bme, bmj, bmo, bmq and bmt each return the GUID pointer from the one function they
    /// call, unchanged.
    /// </summary>
    internal static _GUID* bkf()
    {
        return bki();
    }

    /// <summary>
    /// Construction from an IDispatch. The slot is cleared first, then ble runs. A result of
    /// 0x80004002 leaves the slot as ble left it without throwing; any other failure throws.
    /// </summary>
    internal static co* bkk(co* self, IDispatch* p)
    {
        *(Mathcad.IMathcadApplication**)self = null;

        int hr = ble(self, p);
        if (hr < 0 && hr != (-2147467262/*0x80004002*/))
            _com_issue_error(hr);
        return self;
    }

    /// <summary>
    /// Does not AddRef.
    /// </summary>
    internal static ND_ModelDependencies_J01* bkp(cy* self)
    {
        return *(ND_ModelDependencies_J01**)self;
    }

    /// <summary>
    /// Replaces the held object through bls, which runs blr on the old one before blq takes in_obj,
    /// and returns self.
    /// </summary>
    internal static cy* bkq(cy* self, ND_ModelDependencies_J01* in_obj)
    {
        bls(self, in_obj);
        return self;
    }

    /// <summary>
    /// Does not AddRef.
    /// </summary>
    internal static ND_ParamValue_J01* bkt(cu* self)
    {
        return *(ND_ParamValue_J01**)self;
    }

    /// <summary>
    /// Replaces the held object through blx and returns self.
    /// </summary>
    internal static cu* bku(cu* self, ND_ParamValue_J01* in_obj)
    {
        blx(self, in_obj);
        return self;
    }

    /// <summary>
    /// Does not AddRef.
    /// </summary>
    internal static ND_Model_J01* bkv(ds* self)
    {
        return *(ND_Model_J01**)self;
    }

    /// <summary>
    /// Replaces the held parameter through blk and returns self.
    /// </summary>
    internal static cv* bky(cv* self, ND_Parameter_J01* in_obj)
    {
        blk(self, in_obj);
        return self;
    }

    /// <summary>
    /// Same pattern as bkk, for a worksheet pointer passed to bmd: 0x80004002 is accepted and other
    /// failures throw.
    /// </summary>
    internal static ct* blc(ct* self, Mathcad.IMathcadWorksheet* p)
    {
        *(Mathcad.IMathcadWorksheet2**)self = null;

        int hr = bmd(self, p);
        if (hr < 0 && hr != (-2147467262/*0x80004002*/))
            _com_issue_error(hr);
        return self;
    }

    /// <summary>
    /// Copy from another instance: shares the pointer and runs bje on self.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static cg* bgd(cg* self, cg* cp)
    {
        *(Mathcad.IMathcadWorksheet**)self = *(Mathcad.IMathcadWorksheet**)cp;
        bje(self);
        return self;
    }

    /// <summary>
    /// Copy from another instance: shares the pointer and runs bjs on self.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static cl* bgx(cl* self, cl* cp)
    {
        *(Mathcad.IMathcadRegion**)self = *(Mathcad.IMathcadRegion**)cp;
        bjs(self);
        return self;
    }

    /*
     Does not AddRef.
    */
    internal static ND_Parameter_J01* blh(cv* self)
    {
        return *(ND_Parameter_J01**)self;
    }

    /// <summary>
    /// The order matters: blj runs on the old object before bli takes in_obj.
    /// </summary>
    internal static void blk(cv* self, ND_Parameter_J01* in_obj)
    {
        blj(self);
        bli(self, in_obj);
    }

    /*
     Does not AddRef.
    */
    internal static ND_Dependency_J01* bll(cx* self)
    {
        return *(ND_Dependency_J01**)self;
    }

    /// <summary>
    /// blo, blp, blt, blu, bly, blz, bmb and bmc only set the slot to null; none of them releases
    /// what the slot held.
    /// </summary>
    internal static dq* blo(dq* self)
    {
        *(ND_Dependency_J01**)self = null;
        return self;
    }

    internal static void blp(dq* self)
    {
        *(ND_Dependency_J01**)self = null;
    }

    /// <summary>
    /// Same release-then-attach order as blk: blr runs on the old object, then blq takes in_obj.
    /// </summary>
    internal static void bls(cy* self, ND_ModelDependencies_J01* in_obj)
    {
        blr(self);
        blq(self, in_obj);
    }

    internal static dr* blt(dr* self)
    {
        *(ND_ModelDependencies_J01**)self = null;
        return self;
    }

    internal static void blu(dr* self)
    {
        *(ND_ModelDependencies_J01**)self = null;
    }

    /// <summary>
    /// Releases the held object through xrcrelease, then clears the slot so it no longer points at
    /// that object.
    /// </summary>
    internal static void blw(cu* self)
    {
        xrcrelease(*(xobject**)self);
        *(ND_ParamValue_J01**)self = null;
    }

    /// <summary>
    /// Release-then-attach: blw drops the old object and clears the slot before blv takes in_obj.
    /// </summary>
    internal static void blx(cu* self, ND_ParamValue_J01* in_obj)
    {
        blw(self);
        blv(self, in_obj);
    }

    internal static dt* bly(dt* self)
    {
        *(ND_Model_J01**)self = null;
        return self;
    }

    internal static void blz(dt* self)
    {
        *(ND_Model_J01**)self = null;
    }

    internal static du* bmb(du* self)
    {
        *(ND_Parameter_J01**)self = null;
        return self;
    }

    internal static void bmc(du* self)
    {
        *(ND_Parameter_J01**)self = null;
    }

    internal static _GUID* bme()
    {
        return bmx();
    }

    /// <summary>
    /// Attach: bjb runs on the current pointer, then pInterface is stored with no call made on it,
    /// so the caller's reference is taken over as is. bml, bmp, bms and bmv repeat this for their
    /// own types.
    /// </summary>
    internal static void bmg(co* self, Mathcad.IMathcadApplication* pInterface)
    {
        bjb(self);
        *(Mathcad.IMathcadApplication**)self = pInterface;
    }

    /// <summary>
    /// Inequality with a null literal: the reverse of bmw, which throws for a non-zero argument.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bmh(co* self, int @null)
    {
        return !bmw(self, @null);
    }

    /// <summary>
    /// Inequality with a null literal: the reverse of bmy.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bmi(cg* self, int @null)
    {
        return !bmy(self, @null);
    }

    internal static _GUID* bmj()
    {
        return bmz();
    }

    internal static void bml(dg* self, Mathcad.IMathcadApplication2* pInterface)
    {
        bji(self);
        *(Mathcad.IMathcadApplication2**)self = pInterface;
    }

    /// <summary>
    /// Throws an exception if m_pInterface is NULL.
    /// </summary>
    internal static Mathcad.IMathcadRegion* bmm(cl* self)
    {
        // The code used is 0x80004003, so the caller gets either a non-null pointer or an
        // exception.
        if (*(Mathcad.IMathcadRegion**)self == null)
            _com_issue_error(-2147467261/*0x80004003*/);

        return *(Mathcad.IMathcadRegion**)self;
    }

    /// <summary>
    /// Inequality with a null literal: the reverse of bna.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bmn(cl* self, int @null)
    {
        return !bna(self, @null);
    }

    internal static _GUID* bmo()
    {
        return bnb();
    }

    internal static void bmp(ct* self, Mathcad.IMathcadWorksheet2* pInterface)
    {
        bjz(self);
        *(Mathcad.IMathcadWorksheet2**)self = pInterface;
    }

    internal static _GUID* bmq()
    {
        return bnd();
    }

    internal static void bms(dl* self, MathcadAutomationPrivate.IWorksheetPrivate* pInterface)
    {
        bkb(self);
        *(MathcadAutomationPrivate.IWorksheetPrivate**)self = pInterface;
    }

    internal static _GUID* bmt()
    {
        return bne();
    }

    internal static void bmv(cw* self, Mathcad.IMathcadRegion3* pInterface)
    {
        bkc(self);
        *(Mathcad.IMathcadRegion3**)self = pInterface;
    }

    /// <summary>
    /// bmw, bmy and bna compare the stored pointer with a null literal: a non-zero argument throws
    /// with 0x80004003, and otherwise the result is true when no pointer is held.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bmw(co* self, int @null)
    {
        if (@null != 0)
            _com_issue_error(-2147467261/*0x80004003*/);
        return *(Mathcad.IMathcadApplication**)self == null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bmy(cg* self, int @null)
    {
        if (@null != 0)
            _com_issue_error(-2147467261/*0x80004003*/);
        return *(Mathcad.IMathcadWorksheet**)self == null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bna(cl* self, int @null)
    {
        if (@null != 0)
            _com_issue_error(-2147467261/*0x80004003*/);
        return *(Mathcad.IMathcadRegion**)self == null;
    }

    /// <summary>
    /// Wide-character alias that returns GetClassNameW's result unchanged.
    /// </summary>
    internal static int GetClassName(HWND__* hWnd, char* lpClassName, int nMaxCount)
    {
        return GetClassNameW(hWnd, lpClassName, nMaxCount);
    }

    /// <summary>
    /// Returns the element count stored at offset 12.
    /// </summary>
    internal static int bpa(CPtrList* self)
    {
        return *(int*)((byte*)self + 12);
    }

    /// <summary>
    /// Returns the data slot of the first node, at offset 8 of the node pointer held at offset 4.
    /// The node is not checked, so the list must have at least one element.
    /// </summary>
    internal static void** bpb(CPtrList* self)
    {
        return (void**)(*(byte**)((byte*)self + 4) + 8);
    }

    /// <summary>
    /// Returns the string list's count at offset 12.
    /// </summary>
    internal static int bpc(CStringList* self)
    {
        return *(int*)((byte*)self + 12);
    }

    /// <summary>
    /// Reads the string at a position without advancing it; a null position throws instead of
    /// returning an address near 0.
    /// </summary>
    internal static ATL.cf* bpd(CStringList* self, __POSITION* position)
    {
        CStringList.CNode* node = (CStringList.CNode*)position;

        if (node == null)
            AfxThrowInvalidArgException();

        return (ATL.cf*)((byte*)node + 8);
    }

    /// <summary>
    /// Same scan and result as azm: the index just past the last backslash, slash or colon, or 0
    /// for null.
    /// </summary>
    internal static uint bpe(char* lpszPathName)
    {
        if (lpszPathName == null)
            return 0u;

        char* fileName = lpszPathName;
        char* current = lpszPathName;
        while (*(ushort*)current != 0)
        {
            char* next = CharNextW(current);
            if (*current == '\\' || *current == '/' || *current == ':')
                fileName = next;
            current = next;
        }

        return (uint)(fileName - lpszPathName);
    }

    /// <summary>
    /// Maps a Windows Forms dialog result to an int: OK gives 1, Cancel 2, Retry 4, Ignore 5, Yes 6
    /// and No 7. Any other value, such as None or Abort, gives 3.
    /// </summary>
    internal static int bpf(System.Windows.Forms.DialogResult res)
    {
        // The -1 start value is overwritten on every path, because the switch has a default case.
        int res2 = -1;

        switch (res)
        {
            case System.Windows.Forms.DialogResult.OK:
                res2 = 1;
                break;
            case System.Windows.Forms.DialogResult.Cancel:
                res2 = 2;
                break;
            case System.Windows.Forms.DialogResult.Retry:
                res2 = 4;
                break;
            case System.Windows.Forms.DialogResult.Ignore:
                res2 = 5;
                break;
            case System.Windows.Forms.DialogResult.Yes:
                res2 = 6;
                break;
            case System.Windows.Forms.DialogResult.No:
                res2 = 7;
                break;
            default:
                res2 = 3;
                break;
        }

        return res2;
    }

    /// <summary>
    /// Starts the dialog result at 0 and stores the conflicts list pointer at offset 4 as given.
    /// </summary>
    internal static CConflictDlg* bpg(CConflictDlg* self, CConflictsList* conflicts)
    {
        *(int*)self = 0;
        *(CConflictsList**)((byte*)self + 4) = conflicts;
        return self;
    }

    /// <summary>
    /// Destructor with an empty body; the conflicts list is left untouched.
    /// </summary>
    internal static void bph(CConflictDlg* self)
    {
    }

    /// <summary>
    /// Returns the dialog result kept in the first int.
    /// </summary>
    internal static int bpi(CConflictDlg* self)
    {
        return *(int*)self;
    }

    /// <summary>
    /// Stores the conflict pointer in the form's first slot and returns the form.
    /// </summary>
    internal static mcdwppaddon.CConflictForm* bpl(mcdwppaddon.CConflictForm* self, CConflict* pConflict)
    {
        *(CConflict**)self = pConflict;
        return self;
    }

    internal static void bpm(mcdwppaddon.CConflictForm* self)
    {
    }

    /// <summary>
    /// Stores a copy of pwszValue on hWnd as the window property lpszName. The copy lives in global
    /// memory because the property holds only a handle. Returns true only when SetPropW reports
    /// exactly 1.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bpo(mcdwppaddon.CConflictForm* self, HWND__* hWnd, char* lpszName, char* pwszValue)
    {
        bool ret = false;

        // The byte size is the character count plus the terminator, times 2. For "abc" that is (3
        // + 1) * 2 = 8 bytes, and wcscpy_s then gets 8 / 2 = 4 characters of room.
        uint cbValue = (wcslen(pwszValue) + 1u) * 2u;
        void* hMem = GlobalAlloc(64u, cbValue);
        char* pwszCopy = (char*)GlobalLock(hMem);

        /* Verify GlobalLock */
        if (pwszCopy != null && wcscpy_s(pwszCopy, cbValue / 2u, pwszValue) == 0)
            ret = SetPropW(hWnd, lpszName, hMem) == 1;

        // The block is unlocked on every path; the handle itself is not freed here.
        GlobalUnlock(hMem);
        return ret;
    }

    /// <summary>
    /// Reads the modified flag that baz writes at offset 16.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bpz(CWPPPDMFile* self)
    {
        return *((byte*)self + 16) != 0;
    }

    /// <summary>
    /// Copies aqb into aqc and does nothing else.
    /// </summary>
    internal static void bqa()
    {
        aqc = aqb;
    }

    /// <summary>
    /// Parses the text as a local date and time in the current culture, converts it to UTC and
    /// formats it with "R", the RFC 1123 pattern that ends in GMT. Text that cannot be parsed
    /// throws out of this method, because nothing here catches the error.
    /// </summary>
    internal static char* LocalToUTCDateString(char* pwszLocalDate)
    {
        string localDate = new string(pwszLocalDate);

        System.DateTime dt = System.DateTime.Parse(localDate).ToUniversalTime();
        string utcDate = dt.ToString("R");

        return (char*)StringToWchar(utcDate);
    }

    /// <summary>
    /// DateTime.Parse turns a string ending in GMT, the form LocalToUTCDateString produces, back
    /// into local time. "d" then prints the local short date in the current culture and drops the
    /// time of day.
    /// </summary>
    internal static char* UTCToLocalDateString(char* pwszUTCDate)
    {
        string utcDate = new string(pwszUTCDate);

        System.DateTime dt = System.DateTime.Parse(utcDate);
        string localDate = dt.ToString("d");

        return (char*)StringToWchar(localDate);
    }

    /// <summary>
    /// Rebuilds the 64-bit tick count from the high word at offset 4 and the low word at offset 0.
    /// It then subtracts the FILETIME value of the Unix epoch and divides the 100-nanosecond ticks
    /// by 10,000,000 to get seconds. A tick count 20,000,000 past the epoch value gives 2.
    /// </summary>
    internal static long FileTimeToUnixTime(_FILETIME* pFt)
    {
        // The low word is read as uint, so a set top bit adds to the total instead of being
        // sign-extended.
        long ticks = ((long)*(uint*)((byte*)pFt + 4) << 32) + *(uint*)pFt;
        return (long)((ulong)(ticks - 116444736000000000L) / 10000000ul);
    }

    /// <summary>
    /// GetTempFileName creates an empty file on disk and returns its path. On any exception, such
    /// as no free name, the error is logged and null is returned, so callers must check for null.
    /// </summary>
    internal static char* CreateTempFileName()
    {
        char* result = null;

        try
        {
            string path = System.IO.Path.GetTempFileName();
            result = (char*)StringToWchar(path);
        }
        catch (Exception ex)
        {
            LogException(ex);
        }

        return result;
    }

    /// <summary>
    /// Returns whatever CCommunicatorsCache.Clean reports.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool DisconnectCommunicators()
    {
        bool ret = zenmeren.CCommunicatorsCache.Clean();
        return ret;
    }

    /// <summary>
    /// Fills the version record in four steps. The success byte at 284 starts at 0 and the 284-byte
    /// record is zeroed. The first int is set to 284, the record size GetVersionExW reads from that
    /// field. The byte at 284 then records whether the call succeeded.
    /// </summary>
    internal static CWindowsVersion* bqc(CWindowsVersion* self)
    {
        *((byte*)self + 284) = 0;

        // Zeroing covers only the 284-byte record, not the success byte stored just after it.
        memset((void*)self, 0, 284u);

        *(int*)self = 284;

        *((byte*)self + 284) = (byte)(GetVersionExW((_OSVERSIONINFOW*)self) != 0 ? 1 : 0);
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bqd(CWindowsVersion* self)
    {
        bool result = false;

        // Reads the version fields only when the success byte is set. The result is true exactly
        // for version 5.1, with the major version at offset 4 and the minor at offset 8.
        if (*((byte*)self + 284) != 0)
            result = *(int*)((byte*)self + 4) == 5 && *(int*)((byte*)self + 8) == 1;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bqe(CWindowsVersion* self)
    {
        bool result = false;

        // A failed version query leaves the result false.
        if (*((byte*)self + 284) != 0)
        {
            uint major = (uint)*(int*)((byte*)self + 4);
            uint minor = (uint)*(int*)((byte*)self + 8);

            // True for 5.1 and anything later: 6.0 passes on the major test, 5.2 passes on the
            // minor test, and 5.0 fails.
            result = major > 5u || (major == 5u && minor >= 1u);
        }
        return result;
    }

    internal static void bqj(pdmdir_k01* self)
    {
    }

    /// <summary>
    /// Tears the parts down in order: bqn on the part at offset 32, bqj on the part at offset 48,
    /// then bpx on the part at offset 32.
    /// </summary>
    internal static void bqk(CWPPPDMDir* self)
    {
        bqn((CWPPPDMDir*)((byte*)self + 32));
        bqj((pdmdir_k01*)((byte*)self + 48));
        bpx((pdmdir_j03*)((byte*)self + 32));
    }

    /// <summary>
    /// Destroys the part at offset 8, first through bqj and then through bpx.
    /// </summary>
    internal static void bqm(pdmdir_k01* self)
    {
        bqj((pdmdir_k01*)((byte*)self + 8));
        bpx((pdmdir_j03*)((byte*)self + 8));
    }

    /// <summary>
    /// Clears the pointer 28 bytes before self: self is taken as 32 bytes into the object, and the
    /// field is at offset 4 of it. The result is always true, because the same slot was just set to
    /// null.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bqo(CWPPPDMDir* self)
    {
        pdmdir_k01** dir = (pdmdir_k01**)((byte*)self - 32 + 4);

        *dir = null;
        return *dir == null;
    }

    /// <summary>
    /// Ignores its arguments and returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bqq(CWPPPDMDir* self, sbyte* arg1, int arg2, int arg3, sbyte** arg4)
    {
        return false;
    }

    internal static void bqw(pdmfile_k01* self)
    {
    }

    /// <summary>
    /// Tears the parts down in order: bra on the part at offset 36, bqw on the part at offset 52,
    /// then bpv on the part at offset 36.
    /// </summary>
    internal static void bqx(CWPPPDMFile* self)
    {
        bra((CWPPPDMFile*)((byte*)self + 36));
        bqw((pdmfile_k01*)((byte*)self + 52));
        bpv((pdmfile_j03*)((byte*)self + 36));
    }

    /// <summary>
    /// Destroys the part at offset 8, first through bqw and then through bpv.
    /// </summary>
    internal static void bqz(pdmfile_k01* self)
    {
        bqw((pdmfile_k01*)((byte*)self + 8));
        bpv((pdmfile_j03*)((byte*)self + 8));
    }

    /// <summary>
    /// brb, brd, bre and brf ignore their arguments and return false without writing to any output
    /// pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool brb(CWPPPDMFile* self, void* arg1, uint arg2, uint* arg3)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool brd(CWPPPDMFile* self, void* arg1, uint arg2)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bre(CWPPPDMFile* self, int* arg1)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool brf(CWPPPDMFile* self, int arg1)
    {
        return false;
    }

    /// <summary>
    /// Returns the local content path at offset 8, which brp fills; no copy is made.
    /// </summary>
    internal static char* brj(CWPPPDMFile* self)
    {
        return *(char**)((byte*)self + 8);
    }

    /// <summary>
    /// Returns the work item URL at offset 4, which bsy, bta and btb use to reach the server.
    /// </summary>
    internal static char* brk(CWPPPDMFile* self)
    {
        return *(char**)((byte*)self + 4);
    }

    /// <summary>
    /// Returns the extended-attribute path at offset 12, which may be null even after a successful
    /// open.
    /// </summary>
    internal static char* brl(CWPPPDMFile* self)
    {
        return *(char**)((byte*)self + 12);
    }

    /// <summary>
    /// Frees and clears the five strings at offsets 8, 4, 12, 20 and 24. Because each pointer is
    /// set to null, a second call, or a call on fields that were never set, does nothing.
    /// </summary>
    internal static void brn(CWPPPDMFile* self)
    {
        if (*(char**)((byte*)self + 8) != null)
        {
            delete(*(void**)((byte*)self + 8));
            *(char**)((byte*)self + 8) = null;
        }
        if (*(char**)((byte*)self + 4) != null)
        {
            delete(*(void**)((byte*)self + 4));
            *(char**)((byte*)self + 4) = null;
        }
        if (*(char**)((byte*)self + 12) != null)
        {
            delete(*(void**)((byte*)self + 12));
            *(char**)((byte*)self + 12) = null;
        }
        if (*(char**)((byte*)self + 20) != null)
        {
            delete(*(void**)((byte*)self + 20));
            *(char**)((byte*)self + 20) = null;
        }
        if (*(char**)((byte*)self + 24) != null)
        {
            delete(*(void**)((byte*)self + 24));
            *(char**)((byte*)self + 24) = null;
        }
    }

    /// <summary>
    /// Opens the server item named by pszPath through the communicator cached for pszURL, reading
    /// when nOpenMode is 0 and writing otherwise. On success it fills this file's URL and paths.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool brp(CWPPPDMFile* self, char* pszURL, char* pszPath, int nOpenMode)
    {
        /* Returns TRUE if operation completes. */
        bool fReturnCode = false;

        string strURL = new String(pszURL);
        // With no communicator in the cache, the method returns false without throwing and leaves
        // the file unchanged.
        zenmeren.CAgentCommunicator pCommunicator = zenmeren.CCommunicatorsCache.Get(strURL);

        if (pCommunicator != null)
        {
            string strPath = new String(pszPath);
            string contentPath = null;
            string attPath = null;

            try
            {
                // The item lookup happens before the mode branch, so both reading and writing see
                // the same item, or null.
                zenmeren.CMathCADItem item = pCommunicator.GetItemInfo(strPath);

                // Reading needs an existing item; for a null item contentPath stays null and the
                // method returns false.
                if (nOpenMode == 0)
                {
                    if (item != null)
                    {
                        // The key is rebuilt from the server's path and name, so the stored paths
                        // follow the server's spelling of the name.
                        string contentKey = String.Concat(item.Info.Path, item.Name);

                        /* Update pszPath if item.Name differs from pszPath. */
                        if (!contentKey.Equals(strPath))
                            strPath = contentKey;

                        contentPath = pCommunicator.OpenForRead(strPath, MathCadOBVITECClientLib.MCContentType.isPrimaryContent);

                        // The attribute content is opened only after the primary content
                        // succeeded; a null attPath is still stored below.
                        if (contentPath != null)
                            attPath = pCommunicator.OpenForRead(strPath, MathCadOBVITECClientLib.MCContentType.isExtendedAttributes);
                    }
                }
                else
                {
                    // When no item exists in write mode, locking is skipped and the path is opened
                    // for write directly.
                    bool bLockOK = true;

                    if (item != null)
                    {
                        // Skips locking only when the item is locked, by user or by client, and
                        // this session owns the lock. An unlocked item and an item locked by
                        // someone else both go to Lock.
                        if (!(item.Info.UserLocked || item.Info.ClientLocked) || !item.Info.IsLockOwner)
                        {
                            /* Need to lock file. */
                            MathCadOBVITECClientLib.MCErrorStatus lockResult = pCommunicator.Lock(strPath);

                            if (!lockResult.Succeed && lockResult.Conflicts != null)
                            {
                                MathCadOBVITECClientLib.MCConflict[] conflicts = lockResult.Conflicts;

                                for (int i = 0; i < conflicts.Length; i++)
                                {
                                    MathCadOBVITECClientLib.MCConflict conflict = conflicts[i];

                                    // Conflict codes -29990 and 15012 are rewritten to 16002
                                    // before ProcessStatus sees them; other codes pass through
                                    // unchanged.
                                    switch (conflict.ConflictCode)
                                    {
                                        case -29990:
                                        case 15012:
                                            conflict.ConflictCode = 16002;
                                            break;
                                    }
                                }
                            }

                            // ProcessStatus decides from the lock status whether to continue;
                            // false stops the method before any write open.
                            bLockOK = pCommunicator.ProcessStatus(lockResult);
                        }
                    }

                    if (bLockOK)
                    {
                        contentPath = pCommunicator.OpenForWrite(strPath, MathCadOBVITECClientLib.MCContentType.isPrimaryContent);

                        if (contentPath != null)
                            attPath = pCommunicator.OpenForWrite(strPath, MathCadOBVITECClientLib.MCContentType.isExtendedAttributes);
                    }
                }

                // The file is updated only when primary content opened; otherwise the old URL and
                // paths stay as they were.
                if (contentPath != null)
                {
                    /* Update URL translation caches. */
                    Uri baseUrl = new Uri(strURL);
                    // Resolves strPath against the server URL. A base ending in /docs/ with path
                    // a/b gives .../docs/a/b; a base ending in /docs without the slash would have
                    // docs replaced instead.
                    Uri targetUrl = new Uri(baseUrl, strPath);
                    // Escapes such as %20 are decoded, so the cache stores the unescaped form of
                    // the URL.
                    string workItemUrl = Uri.UnescapeDataString(targetUrl.AbsoluteUri);

                    // Records the pair of URL and local content path; bsw later looks up the URL
                    // from that local path.
                    zenmeren.CFilesCache.Add(workItemUrl, contentPath);

                    // The old strings are freed before the new ones are stored, so reopening the
                    // same object does not keep the earlier copies.
                    brn(self);

                    *(char**)((byte*)self + 4) = (char*)StringToWchar(workItemUrl);
                    *(char**)((byte*)self + 8) = (char*)StringToWchar(contentPath);
                    *(char**)((byte*)self + 12) = (char*)StringToWchar(attPath);

                    // The one-argument brq call runs after the new strings are stored, and before
                    // the mode and the return code are set.
                    brq(self);

                    *(int*)((byte*)self + 28) = nOpenMode;
                    // Returns true only after every field update above has completed.
                    fReturnCode = true;
                }
            }
            catch (Exception ex)
            {
                // An exception from the communicator or from Uri is reported together with the
                // original pszURL, and the method returns false.
                handleException(ex, pszURL);
            }
        }

        return fReturnCode;
    }

    /// <summary>
    /// Replaces only the values passed as non-null: the version at offset 20, the release at 24 and
    /// the URL at 4. Each old value is deleted before a fresh wcsdup copy is stored.
    /// </summary>
    internal static void brq(CWPPPDMFile* self, char* pwszURL, char* pwszVersion, char* pwszRelease)
    {
        if (pwszVersion != null)
        {
            if (*(char**)((byte*)self + 20) != null)
                delete(*(void**)((byte*)self + 20));

            *(char**)((byte*)self + 20) = wcsdup(pwszVersion);
        }
        if (pwszRelease != null)
        {
            if (*(char**)((byte*)self + 24) != null)
                delete(*(void**)((byte*)self + 24));

            *(char**)((byte*)self + 24) = wcsdup(pwszRelease);
        }
        if (pwszURL != null)
        {
            if (*(char**)((byte*)self + 4) != null)
                delete(*(void**)((byte*)self + 4));

            *(char**)((byte*)self + 4) = wcsdup(pwszURL);
        }
    }

    /// <summary>
    /// Returns a new copy of the version string, which the caller owns and must free.
    /// </summary>
    internal static char* brr(CWPPPDMFile* self)
    {
        return wcsdup(*(char**)((byte*)self + 20));
    }

    /// <summary>
    /// Returns a new copy of the release string, which the caller owns and must free.
    /// </summary>
    internal static char* brs(CWPPPDMFile* self)
    {
        return wcsdup(*(char**)((byte*)self + 24));
    }

    /// <summary>
    /// True only when both the content path and the URL are set, which brp sets together on
    /// success.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bru(CWPPPDMFile* self)
    {
        return *(char**)((byte*)self + 8) != null && *(char**)((byte*)self + 4) != null;
    }

    /// <summary>
    /// True when an extended-attribute path is stored.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool brv(CWPPPDMFile* self)
    {
        return *(char**)((byte*)self + 12) != null;
    }

    /// <summary>
    /// Destructor with an empty body.
    /// </summary>
    internal static void bsa(pdmlocation_k01* self)
    {
    }

    /// <summary>
    /// Tears the parts down in order: bsc on the part at offset 16, bsa on the part at offset 32,
    /// then bax on the part at offset 16.
    /// </summary>
    internal static void bsb(CWPPPDMLocationBase* self)
    {
        bsc((CWPPPDMLocationBase*)((byte*)self + 16));
        bsa((pdmlocation_k01*)((byte*)self + 32));
        bax((pdmlocation_j03*)((byte*)self + 16));
    }

    /// <summary>
    /// Ignores its arguments and returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bse(CWPPPDMLocationBase* self, sbyte* arg1, sbyte** arg2)
    {
        return false;
    }

    /// <summary>
    /// Reports the primary content size of the item named by i. When the item or its info is
    /// missing, the result is false and the size is -1.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bsh(CWPPPDMLocationBase* self, sbyte* i, int* p)
    {
        bool ret = false;

        /* Default this value. */
        *p = -1;

        // self points 16 bytes into the full object, so self - 16 + 8 reads the same int at offset
        // 8 that bsy, bta and btb pass to createCommunicator.
        zenmeren.CMathCADItem item = getItem(i, *(int*)((byte*)self - 16 + 8));

        if (item != null && item.Info != null)
        {
            *p = (int)item.Info.PrimaryContentSize;
            ret = true;
        }

        return ret;
    }

    /// <summary>
    /// Ignores its arguments and returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bsn(CWPPPDMLocationBase* self, sbyte* arg1, sbyte** arg2)
    {
        return false;
    }

    /// <summary>
    /// Frees pMem through cbz and does nothing for null.
    /// </summary>
    internal static void bsp(CWPPPDMLocationBase* self, void* pMem)
    {
        if (pMem != null)
            cbz(pMem);
    }

    /// <summary>
    /// Maps a local cache file back to its server address in the "obvitec:"/"wpps:" form. Returns null
    /// when the file is not in the files cache. A non-null result is a new buffer from
    /// StringToWchar.
    /// </summary>
    internal static char* bsw(CWPPPDMLocationBase* self, char* pszFileCachePath)
    {
        char* ret = null;

        string pszFileCachePath2 = new string(pszFileCachePath);
        string pwszURL = zenmeren.CFilesCache.Lookup(pszFileCachePath2);

        // The lookup uses the path exactly as passed. A URL that is found goes through
        // ConvertToWPPURL before it is turned into a native string.
        if (pwszURL != null)
        {
            pwszURL = ConvertToWPPURL(pwszURL);
            ret = (char*)StringToWchar(pwszURL);
        }

        return ret;
    }

    /// <summary>
    /// Commits the pending transaction on the server holding pFile's URL. Returns false when the
    /// URL cannot be split, when no communicator is created, or when an exception occurs.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bsy(CWPPPDMLocationBase* self, CWPPPDMFile* pFile)
    {
        bool fReturnCode = false;

        // splitURL returns a new buffer. It is freed at the end of the if block on every path,
        // because the catch reports the error and does not rethrow.
        char* url = splitURL(brk(pFile), 0);

        if (url != null)
        {
            try
            {
                // The int at offset 8 of this object is passed with the URL when the communicator
                // is created.
                zenmeren.CAgentCommunicator pCommunicator = createCommunicator(url, *(int*)((byte*)self + 8));
                if (pCommunicator != null)
                    fReturnCode = pCommunicator.CommitTransaction();
            }
            catch (System.Exception ex)
            {
                handleException(ex, url);
            }

            /* clean up */
            delete((void*)url);
        }

        return fReturnCode;
    }

    /// <summary>
    /// Locks pFile's item on its server. Success is whatever ProcessStatus returns for the lock
    /// status, so a status that ProcessStatus accepts still gives true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bta(CWPPPDMLocationBase* self, CWPPPDMFile* pFile)
    {
        bool fReturnCode = false;

        char* url = splitURL(brk(pFile), 0);

        if (url != null)
        {
            try
            {
                zenmeren.CAgentCommunicator pCommunicator = createCommunicator(url, *(int*)((byte*)self + 8));

                if (pCommunicator != null)
                {
                    // The lock key is the file's full stored URL, not the split form used to reach
                    // the communicator.
                    string pathKey = new string(brk(pFile));

                    MathCadOBVITECClientLib.MCErrorStatus status = pCommunicator.Lock(pathKey);

                    if (pCommunicator.ProcessStatus(status))
                        fReturnCode = true;
                }
            }
            catch (System.Exception ex)
            {
                handleException(ex, url);
            }

            /* clean up */
            delete((void*)url);
        }

        return fReturnCode;
    }

    /// <summary>
    /// Unlocks pFile's item, using the same URL handling as bta; the result is Unlock's own answer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool btb(CWPPPDMLocationBase* self, CWPPPDMFile* pFile)
    {
        bool fReturnCode = false;

        char* url = splitURL(brk(pFile), 0);

        if (url != null)
        {
            try
            {
                zenmeren.CAgentCommunicator pCommunicator = createCommunicator(url, *(int*)((byte*)self + 8));

                if (pCommunicator != null)
                {
                    string pathKey = new string(brk(pFile));

                    fReturnCode = pCommunicator.Unlock(pathKey);
                }
            }
            catch (System.Exception ex)
            {
                handleException(ex, url);
            }

            /* clean up */
            delete((void*)url);
        }

        return fReturnCode;
    }

    /// <summary>
    /// Returns the first node's data through bpb; the conflict list must not be empty.
    /// </summary>
    internal static CConflict** btk(dk* self)
    {
        return (CConflict**)bpb((CPtrList*)self);
    }

    /// <summary>
    /// Same scan and result as azm: the index just past the last backslash, slash or colon, or 0
    /// for null.
    /// </summary>
    internal static uint bvy(char* lpszPathName)
    {
        if (lpszPathName == null)
            return 0u;

        char* fileName = lpszPathName;
        char* current = lpszPathName;
        while (*(ushort*)current != 0)
        {
            char* next = CharNextW(current);
            if (*current == '\\' || *current == '/' || *current == ':')
                fileName = next;
            current = next;
        }

        return (uint)(fileName - lpszPathName);
    }

    /// <summary>
    /// The conflict destructors chain down the class tree. CLockConflict, COutOfDateConflict and
    /// CReplaceGhostConflict run bwd and then bwv; CSaveFailedConflict runs bwu and then bwv.
    /// </summary>
    internal static void bwd(CWarning* self)
    {
        bwv((CConflict*)self);
    }

    /// <summary>
    /// A duplicate-name conflict is torn down through the overwrite-cancel destructor bwn.
    /// </summary>
    internal static void bwo(CDuplicateNameConflict* self)
    {
        bwn((COverwriteCancelConflict*)self);
    }

    internal static void bwr(CLockConflict* self)
    {
        bwd((CWarning*)self);
    }

    internal static void bwu(CError* self)
    {
        bwv((CConflict*)self);
    }

    /// <summary>
    /// Returns the address of the text field at offset 4, not a copy; bwx returns the one at offset
    /// 8.
    /// </summary>
    internal static ATL.cf* bww(CConflict* self)
    {
        return (ATL.cf*)((byte*)self + 4);
    }

    internal static ATL.cf* bwx(CConflict* self)
    {
        return (ATL.cf*)((byte*)self + 8);
    }

    /// <summary>
    /// Returns the list of resolution choices at offset 12, in place.
    /// </summary>
    internal static CStringList* bwy(CConflict* self)
    {
        return (CStringList*)((byte*)self + 12);
    }

    /// <summary>
    /// Adds a resolution choice to the list at offset 12 through cep.
    /// </summary>
    internal static void bwz(CConflict* self, char* pwszResolution)
    {
        cep((CStringList*)((byte*)self + 12), pwszResolution);
    }

    /// <summary>
    /// Searches the choices from the start for pwszResolution. On a match it copies that list entry
    /// into the chosen field at offset 40, which bxb reads. A value not in the list leaves that
    /// field unchanged and returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bxa(CConflict* self, char* pwszResolution)
    {
        bool found = false;

        __POSITION* position = ceq((CStringList*)((byte*)self + 12), pwszResolution, null);

        if (position != null)
        {
            cen((ATL.cf*)((byte*)self + 40), bpd((CStringList*)((byte*)self + 12), position));
            found = true;
        }
        return found;
    }

    /// <summary>
    /// Returns the characters of the chosen resolution at offset 40; before any successful bxa this
    /// is whatever that field already holds.
    /// </summary>
    internal static char* bxb(CConflict* self)
    {
        return cap((ATL.df*)((byte*)self + 40));
    }

    /// <summary>
    /// Passes the list on to cbg through bxf.
    /// </summary>
    internal static void bxe(dj* self)
    {
        bxf((dk*)self);
    }

    internal static void bxf(dk* self)
    {
        cbg((CPtrList*)self);
    }

    /// <summary>
    /// CError answers false and 16, while CWarning answers true and 48; callers choose their
    /// behaviour from these fixed values.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bxi(CError* self)
    {
        return false;
    }

    internal static uint bxj(CError* self)
    {
        return 16u;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bxk(CWarning* self)
    {
        return true;
    }

    internal static uint bxl(CWarning* self)
    {
        return 48u;
    }

    internal static void bxo(COutOfDateConflict* self)
    {
        bwd((CWarning*)self);
    }

    internal static void bxu(CReplaceGhostConflict* self)
    {
        bwd((CWarning*)self);
    }

    internal static void bxx(CSaveFailedConflict* self)
    {
        bwu((CError*)self);
    }

    /// <summary>
    /// Records whether this module is a DLL and saves its instance handle, then runs
    /// InternalDllMain with reason 1, but only for a DLL. byg runs reason 0 with the same saved
    /// handle, so the two calls must come in pairs.
    /// </summary>
    internal static PostDllMain* byf(PostDllMain* self)
    {
        *(int*)self = 0;
        *(int*)self = AfxIsModuleDll();

        HINSTANCE__* instance = AfxGetInstanceHandleHelper();
        *(HINSTANCE__**)((byte*)self + 4) = instance;

        // The flag written above decides both this call and the matching detach in byg.
        if (*(int*)self != 0)
            InternalDllMain(instance, 1u, null);

        return self;
    }

    internal static void byg(PostDllMain* self)
    {
        if (*(int*)self != 0)
            InternalDllMain(*(HINSTANCE__**)((byte*)self + 4), 0u, null);
    }

    /// <summary>
    /// Runs RawDllMain with reason 1 and returns self; there is no matching detach in this class.
    /// </summary>
    internal static PostRawDllMain* byj(PostRawDllMain* self)
    {
        RawDllMain(null, 1u, null);
        return self;
    }

    /// <summary>
    /// Runs RawDllMain with reason 1 now and registers byl, so that reason 0 runs at exit; the
    /// order keeps the detach after the attach.
    /// </summary>
    internal static void byk()
    {
        RawDllMain(null, 1u, null);
        _atexit_m((delegate*<void>)(&byl));
    }

    internal static void byl()
    {
        RawDllMain(null, 0u, null);
    }

    /// <summary>
    /// Returns false only when __native_dllmain_reason is 1 or 0 and __native_vcclrit_reason is
    /// still uint.MaxValue. An unset dllmain reason, or a set vcclrit reason, gives true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bym()
    {
        if (__native_dllmain_reason == uint.MaxValue)
            return true;

        if (__native_vcclrit_reason != uint.MaxValue)
            return true;

        return __native_dllmain_reason != 1u && __native_dllmain_reason != 0u;
    }

    /// <summary>
    /// Keeps a boxed value alive and returns 0; cookie is not read.
    /// </summary>
    internal static int byn(void* cookie)
    {
        GC.KeepAlive((object)int.MaxValue);
        return 0;
    }

    /// <summary>
    /// True when byo holds and awb is clear, or when byp holds, awd is clear and the native
    /// start-up state is 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool byq()
    {
        return (byo() && !awb)
            || (byp() && !awd && (int)__native_startup_state == 0);
    }

    /// <summary>
    /// bys through byy reset the statics above to zero. bys turns bzj off, byt re-arms its
    /// once-only flag, and the others clear the state fields.
    /// </summary>
    internal static void bys()
    {
        avt = 0;
    }

    internal static void byt()
    {
        avj = 0;
    }

    internal static void byu()
    {
        avo = false;
    }

    internal static void byv()
    {
        avw = (b.Progress.State)0;
    }

    internal static void byw()
    {
        avr = (b.Progress.State)0;
    }

    internal static void byx()
    {
        avz = (b.Progress.State)0;
    }

    internal static void byy()
    {
        avm = (b.Progress.State)0;
    }

    /// <summary>
    /// Sets the failure text before calling byr, so an error raised there is reported with this
    /// text by whoever reads it through bzr.
    /// </summary>
    internal static void bza(b.LanguageSupport* self)
    {
        bzq((gu*)self, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        byr();
    }

    /// <summary>
    /// Sets the failure text, then registers bzj through cev for unload events.
    /// </summary>
    [DebuggerStepThrough()]
    internal static void bze(b.LanguageSupport* self)
    {
        bzq((gu*)self, "The C++ module failed to load during registration for the unload events.\n");
        cev(new EventHandler(bzj));
    }

    /// <summary>
    /// Runs the domain exit callbacks through _app_exit_callback.
    /// </summary>
    internal static void bzg()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// Exit callback for the process. It runs _exit_callback and clears awb; only when awh is set
    /// does it run _cexit, reset the native start-up state and clear awh. It then clears awd and
    /// returns 0.
    /// </summary>
    internal static int bzh(void* cookie)
    {
        _exit_callback();

        awb = false;

        if (awh)
        {
            _cexit();
            __native_startup_state = (__enative_startup_state)0;

            awh = false;
        }

        awd = false;
        return 0;
    }

    /// <summary>
    /// Unload handler: runs only while avt is non-zero, and at most once until byt resets avj. It
    /// lowers the domain count awe and runs the domain exit callbacks; the call that takes awe to 0
    /// also runs bzi.
    /// </summary>
    [PrePrepareMethod, ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static void bzj(object source, EventArgs arguments)
    {
        // Exchange returns the old value, so only the first caller sees 0 and goes on.
        if (avt != 0 && Interlocked.Exchange(ref avj, 1) == 0)
        {
            // The decrement result is taken before the callbacks run, so the last-domain decision
            // rests on this call's own decrement.
            bool lastDomain = Interlocked.Decrement(ref awe) == 0;
            _app_exit_callback();

            if (lastDomain)
                bzi();
        }
    }

    /// <summary>
    /// Undo step for a load that failed after awe was raised. It lowers the count, runs the domain
    /// exit callbacks and, for the last domain, bzi. An exception raised while undoing goes to ceu
    /// together with the original one.
    /// </summary>
    [DebuggerStepThrough, ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static void bzk(b.LanguageSupport* self, Exception innerException)
    {
        try
        {
            bool lastDomain = Interlocked.Decrement(ref awe) == 0;
            bzg();

            if (lastDomain)
                bzi();
        }
        catch (Exception ex)
        {
            ceu(innerException, ex);
        }
        catch
        {
            ceu(innerException, null);
        }
    }

    /// <summary>
    /// Module load: sets the generic failure text, raises awe, then runs bzf. Any failure is
    /// undone, if needed, and then reported.
    /// </summary>
    [DebuggerStepThrough, ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static void bzl(b.LanguageSupport* self)
    {
        bool registered = false;
        RuntimeHelpers.PrepareConstrainedRegions();

        try
        {
            bzq((gu*)self, "The C++ module failed to load.\n");
            // The constrained region prepared here covers the empty try and finally that follow.
            RuntimeHelpers.PrepareConstrainedRegions();

            // The empty try with the increment in its finally runs the increment as a constrained
            // region, so nothing can interrupt it between the increment and setting registered.
            // registered then tells the catch whether bzk must undo the increment.
            try
            {
            }
            finally
            {
                Interlocked.Increment(ref awe);
                registered = true;
            }
            bzf(self);
        }
        catch (Exception ex)
        {
            // Undoes the increment only when it happened, then reports the failure with the
            // current text, which bzf's steps may have changed through bzq.
            if (registered)
                bzk(self, ex);
            ces(bzr((gu*)self), ex);
        }
        catch
        {
            // The bare catch handles throws that are not System.Exception: it does the same undo
            // and reports with a null exception.
            if (registered)
                bzk(self, null);
            ces(bzr((gu*)self), (Exception)null);
        }
    }

    /// <summary>
    /// Construction allocates the handle that holds the failure text; bzn frees it.
    /// </summary>
    internal static b.LanguageSupport* bzm(b.LanguageSupport* self)
    {
        bzo((gu*)self);
        return self;
    }

    /// <summary>
    /// Frees the handle through bzp.
    /// </summary>
    internal static void bzn(b.LanguageSupport* self)
    {
        bzp((gu*)self);
    }

    /// <summary>
    /// Allocates a normal GCHandle with no target yet and stores it in the first slot of self. bzq
    /// and bzr need this to have run first, and bzp ends it.
    /// </summary>
    [DebuggerStepThrough()]
    internal static gu* bzo(gu* self)
    {
        IntPtr handle = (IntPtr)GCHandle.Alloc((object)null);
        *(void**)self = handle.ToPointer();
        return self;
    }

    /// <summary>
    /// Frees the handle and zeroes the slot. After this, bzq or bzr on the same slot would use a
    /// freed handle.
    /// </summary>
    [DebuggerStepThrough()]
    internal static void bzp(gu* self)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(void**)self);

        handle.Free();
        *(int*)self = 0;
    }

    /// <summary>
    /// Points the handle at t and returns self, so calls can be chained.
    /// </summary>
    [DebuggerStepThrough()]
    internal static gu* bzq(gu* self, string t)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(void**)self);

        handle.Target = (object)t;
        return self;
    }

    /// <summary>
    /// Returns the current text, or null if none has been set.
    /// </summary>
    internal static string bzr(gu* self)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(void**)self);
        return (string)handle.Target;
    }

    /// <summary>
    /// Boxes the handle stored in awr as a value, or returns null when no handle is stored.
    /// </summary>
    [DebuggerStepThrough()]
    internal static System.ValueType bzt()
    {
        if (awr != null)
            return (System.ValueType)GCHandle.FromIntPtr(new IntPtr(awr));
        return null;
    }

    /// <summary>
    /// True when bzv finds a lock object.
    /// </summary>
    [DebuggerStepThrough()]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bzx()
    {
        return bzv() != null;
    }

    /// <summary>
    /// Adds one user of the lock object, creating the object first when bzv finds none. Creation
    /// clears awr and resets aws to 0, so the first user leaves the count at 1.
    /// </summary>
    [DebuggerStepThrough()]
    internal static void bzy()
    {
        if (!bzx())
        {
            object lockObject = new object();
            awr = null;
            bzu(lockObject);

            aws = 0;
        }
        aws = aws + 1;
    }

    /// <summary>
    /// Enters the monitor only when the lock exists and reports whether it did, so callers call caa
    /// only after a true result.
    /// </summary>
    [DebuggerStepThrough()]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bzz()
    {
        bool entered = false;
        if (bzx())
        {
            System.Threading.Monitor.Enter(bzv());
            entered = true;
        }
        return entered;
    }

    /// <summary>
    /// Leaves the monitor when the lock exists and reports whether it did; the calling thread must
    /// hold the monitor from bzz.
    /// </summary>
    [DebuggerStepThrough()]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool caa()
    {
        bool exited = false;
        if (bzx())
        {
            System.Threading.Monitor.Exit(bzv());
            exited = true;
        }
        return exited;
    }

    /// <summary>
    /// Makes sure the lock exists and counts one more user; the result is whether a lock is now
    /// present.
    /// </summary>
    [DebuggerStepThrough()]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool cab()
    {
        bzy();
        return bzx();
    }

    /// <summary>
    /// Drops one user, and bzw runs when the count reaches 0. Each cab needs one cac, or the count
    /// never returns to 0.
    /// </summary>
    [DebuggerStepThrough()]
    internal static void cac()
    {
        aws = aws - 1;

        if (aws == 0)
            bzw();
    }

    /// <summary>
    /// Sets up the process exit table when cab succeeds: 128 bytes of unmanaged memory, with start
    /// and end both set to the encoded start so the table begins empty, and a capacity of 32.
    /// Returns 1 when the table was made and 0 otherwise.
    /// </summary>
    [DebuggerStepThrough()]
    internal static int _initatexit_m()
    {
        int result = 0;

        if (cab() == true)
        {
            IntPtr table = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);

            awp = (delegate*<void>*)_encode_pointer(table.ToPointer());
            awq = awp;
            awo = 32u;
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// Same setup for the per-domain table, but this one returns 1 whether or not the table was
    /// made.
    /// </summary>
    [DebuggerStepThrough()]
    internal static int _initatexit_app_domain()
    {
        if (cab() == true)
        {
            IntPtr table = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);

            __onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(table.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32u;
        }
        return 1;
    }

    /// <summary>
    /// Returns the handle of the module that defines b.ThisModule, which cae uses to resolve
    /// tokens.
    /// </summary>
    [DebuggerStepThrough()]
    internal static System.ModuleHandle cad()
    {
        return (typeof(b.ThisModule)).Module.ModuleHandle;
    }

    /// <summary>
    /// Takes a metadata token carried in a function-pointer value and resolves it in this module to
    /// a method. It returns that method's entry address, so the token must belong to this module's
    /// metadata.
    /// </summary>
    [DebuggerStepThrough()]
    internal static delegate*<void*> cae(delegate*<void*> methodToken)
    {
        System.ModuleHandle module = cad();

        RuntimeMethodHandle method = module.ResolveMethodHandle((int)(void*)methodToken);
        IntPtr functionPointer = method.GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }
}
