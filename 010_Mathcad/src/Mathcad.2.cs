/*
 * Declares the managed bindings through which .NET code drives a Mathcad COM automation server.
 * The interfaces and coclass wrappers hold no state of their own: each extern method is routed by
 * the runtime to the server, matched by its DispId and the surrounding Guid, and arguments cross
 * as BSTRs, VARIANTs or interface pointers as each MarshalAs states. The enums fix the integers
 * that option and format parameters carry across that boundary. Events run the other way, with the
 * server calling _IWorksheetEvents or _IApplicationEvents methods that surface through the
 * matching delegate types.
 */
namespace Mathcad {
    using global::System.Collections;
    using global::System.Reflection;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;

    /// <summary>
    /// Adds two custom-metadata calls on top of IMetadata; the Guid and DispIds 4 and 5 are the
    /// contract with the server, so changing either breaks the binding.
    /// </summary>
    [TypeLibType(4160)]
    [Guid("782C3C9D-F187-4B3D-BA7C-A36445725C3F")]
    [ComImport]
    public interface IRegionMetadata : IMetadata
    {
        /// <summary>
        /// Hands the server an interface pointer to a CustomMetadataItem, so the same object the
        /// caller built is the one that gets registered.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddCustomItem([In][MarshalAs(UnmanagedType.Interface)] CustomMetadataItem pItem);
        /// <summary>
        /// The argument is marshaled as a VARIANT, so any value the caller passes is boxed into one
        /// and it is the server that decides how to read it.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveCustomItem([In][MarshalAs(UnmanagedType.Struct)] object vItem);
    }

    /// <summary>
    /// Has the same member shape and DispIds as IRegionMetadata but its own Guid, so the server
    /// tells worksheet-level metadata from region-level metadata by interface identity alone.
    /// </summary>
    [TypeLibType(4160)]
    [Guid("EE76D0A7-AB20-4DB2-85E7-BD641213435D")]
    [ComImport]
    public interface IWorksheetMetadata : IMetadata
    {
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddCustomItem([In][MarshalAs(UnmanagedType.Interface)] CustomMetadataItem pItem);
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveCustomItem([In][MarshalAs(UnmanagedType.Struct)] object vItem);
    }

    /// <summary>
    /// Values count up from 0, so mcShowMessageBoxes travels as 0.
    /// </summary>
    public enum MCAppOption
    {
        mcShowMessageBoxes,
    }

    /// <summary>
    /// Text is 0, Date 1, Number 2 and YesNo 3; reordering the members would change the integers
    /// sent to the server.
    /// </summary>
    public enum MCCustomMetadataType
    {
        mcCMTText,
        mcCMTDate,
        mcCMTNumber,
        mcCMTYesNo,
    }

    /// <summary>
    /// Values count up from 0 in declaration order, so mcPDF is 22, and these integers are what
    /// SaveAs sends; new members must be appended, not inserted.
    /// </summary>
    public enum MCFileFormat
    {
        mcDefaultFormat,
        mcPromptUser,
        mcMathML,
        mcHtml,
        mcMcad6,
        mcMcad7,
        mcMcad8,
        mcMcad2000,
        mcMcad2001,
        /// <summary>
        /// This is 9, the value WorksheetClass.SaveAs falls back to when no Format is given.
        /// </summary>
        mcMcadCurrentVersion,
        mcTemplate,
        mcMcad2001i,
        mcMcad12,
        mcXMCD12,
        mcXMCDZ12,
        mcXMCT,
        mcRTF,
        mcMcad11,
        mcXMCD13,
        mcXMCDZ13,
        mcXMCD14,
        mcXMCDZ14,
        mcPDF,
        /// <summary>
        /// These two are aliases: mcXMCD equals mcXMCD14 (20) and mcXMCDZ equals mcXMCDZ14 (21), so
        /// a switch cannot list both names of a pair, and ToString of 20 may give either name.
        /// </summary>
        mcXMCD = mcXMCD14,
        mcXMCDZ = mcXMCDZ14,
    }

    /// <summary>
    /// Runs from mcTextRegion as 0 through mcIncludeRegion as 5.
    /// </summary>
    public enum MCRegionType
    {
        mcTextRegion,
        mcMathRegion,
        mcBitmapRegion,
        mcMetafileRegion,
        mcOLERegion,
        mcIncludeRegion,
    }

    /// <summary>
    /// DiscardChanges is 2; Close defaults to PromptToSaveChanges (1).
    /// </summary>
    public enum MCSaveOption
    {
        mcSaveChanges,
        mcPromptToSaveChanges,
        mcDiscardChanges,
    }

    /// <summary>
    /// Maximized is 0, Minimized 1 and Normal 2, so the default value of the type is mcMaximized,
    /// not mcNormal.
    /// </summary>
    public enum MCWindowState
    {
        mcMaximized,
        mcMinimized,
        mcNormal,
    }

    /// <summary>
    /// Its one member, mcAutocalc (0), is the key that WorksheetClass.GetOption and SetOption take.
    /// </summary>
    public enum MCWorksheetOption
    {
        mcAutocalc,
    }

    /// <summary>
    /// A wrapper whose four calls return int rather than void, so each result comes back to the
    /// caller as a plain number.
    /// </summary>
    [TypeLibType(0x2)]
    [Guid("AE7C5340-D9BF-11CF-87C7-0000C021AF0D")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class MathcadOldClass : IMathcad, MathcadOld
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int Recalculate();
        /// <summary>
        /// Both parts come back through out parameters as VARIANT-marshaled objects, so the caller
        /// has to inspect or cast each one to get a number.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetComplex([In][MarshalAs(UnmanagedType.BStr)] string Name, [MarshalAs(UnmanagedType.Struct)] out object RealPart, [MarshalAs(UnmanagedType.Struct)] out object ImagPart);
        /// <summary>
        /// The real and imaginary parts go in as separate VARIANTs alongside the BSTR name; the int
        /// result is returned without being turned into an exception by this declaration.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SetComplex([In][MarshalAs(UnmanagedType.BStr)] string Name, [In][MarshalAs(UnmanagedType.Struct)] object RealPart, [In][MarshalAs(UnmanagedType.Struct)] object ImagPart);
        /// <summary>
        /// Name is optional, so a caller may leave it out altogether.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SaveAs([In][Optional][MarshalAs(UnmanagedType.Struct)] object Name);
    }

    /// <summary>
    /// Element access goes through row and column integers, one VARIANT per call, so reading a
    /// whole matrix means one round trip to the server per element.
    /// </summary>
    [TypeLibType(0x2)]
    [Guid("E36C1CA0-FC17-4B4C-97D9-317E6403311E")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class MatrixValueClass : IMatrixValue, MatrixValue
    {
        /// <summary>
        /// The element arrives boxed as an object, and its runtime type depends on what the server
        /// puts in the VARIANT.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetElement([In] int row, [In] int col);
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetElement([In] int row, [In] int col, [In][MarshalAs(UnmanagedType.Struct)] object val);
    }

    [Guid("FBBAF74A-DA47-4D1A-A14A-641F3F767F27")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class RegionMetadataClass : IRegionMetadata, RegionMetadata
    {
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddCustomItem([In][MarshalAs(UnmanagedType.Interface)] CustomMetadataItem pItem);
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveCustomItem([In][MarshalAs(UnmanagedType.Struct)] object vItem);
    }

    /// <summary>
    /// Item is both the DefaultMember and DispId 0, so late-bound callers that use the default
    /// member reach this same lookup.
    /// </summary>
    [DefaultMember("Item")]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("2B791942-9A20-4CBA-8453-3BAAA9C1BF51")]
    [ComImport]
    public class RegionsClass : IMathcadRegions, Regions, IEnumerable
    {
        /// <summary>
        /// The index is an optional VARIANT, so the caller decides whether to pass a number or
        /// another value and the server interprets it.
        /// </summary>
        [DispId(0)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Region Item([In][Optional][MarshalAs(UnmanagedType.Struct)] object index);
        /// <summary>
        /// DispId -4 is the COM new-enum slot, and the custom marshaler wraps the server's
        /// enumerator as an IEnumerator, so foreach works but yields untyped objects that must be
        /// cast to Region.
        /// </summary>
        [TypeLibFunc(0x41)]
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Provides window-level actions and takes no window state on the managed side.
    /// </summary>
    [Guid("3BEC5E1E-C9EF-4806-9B23-591A890B481E")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class WindowClass : IMathcadWindow, Window
    {
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Activate();
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ScrollTo([In] int X, [In] int Y);
        /// <summary>
        /// Takes a Region interface, so an object obtained from RegionsClass can be passed straight
        /// back.
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ScrollToRegion([In][MarshalAs(UnmanagedType.Interface)] Region pRegion);
    }

    /// <summary>
    /// Has no Item member, so enumeration through GetEnumerator is how callers reach each window.
    /// </summary>
    [Guid("FB9C64CD-1B3C-47CA-97E7-C95C6D61F4C5")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class WindowsClass : IMathcadWindows, Windows, IEnumerable
    {
        [DispId(-4)]
        [TypeLibFunc(0x41)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
    }

    /// <summary>
    /// The ComSourceInterfaces string names _IWorksheetEvents and ends in a double null, the
    /// separator-and-terminator form this attribute expects, so that event hookup targets the right
    /// outgoing interface.
    /// </summary>
    [Guid("BD4E383F-CEC2-4B54-AC47-3962009468A1")]
    [ComSourceInterfaces("Mathcad._IWorksheetEvents\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(0x2)]
    [ComImport]
    public class WorksheetClass : IMathcadWorksheet, Worksheet, _IWorksheetEvents_Event
    {
        /// <summary>
        /// An optional-parameter default is compiled into each call site, so a caller that omits
        /// SaveOption sends mcPromptToSaveChanges, and changing the default here does not affect
        /// callers already built.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Close([In][ComAliasName("Mathcad.MCSaveOption")] MCSaveOption SaveOption = MCSaveOption.mcPromptToSaveChanges);
        /// <summary>
        /// The option value comes back as a boxed VARIANT, so the caller must know the expected
        /// type for each MCWorksheetOption.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetOption([In][ComAliasName("Mathcad.MCWorksheetOption")] MCWorksheetOption option);
        /// <summary>
        /// The result is marshaled as an IDispatch object rather than a VARIANT, so the caller gets
        /// back an object it must cast or call late-bound.
        /// </summary>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetValue([In][MarshalAs(UnmanagedType.BStr)] string bstrName);
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PrintAll();
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Recalculate();
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save();
        /// <summary>
        /// Format defaults to mcMcadCurrentVersion (9) when left out; the filespec goes across as a
        /// BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        public virtual extern void SaveAs([In][MarshalAs(UnmanagedType.BStr)] string filespec, [In][ComAliasName("Mathcad.MCFileFormat")] MCFileFormat Format = MCFileFormat.mcMcadCurrentVersion);
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetOption([In][ComAliasName("Mathcad.MCWorksheetOption")] MCWorksheetOption option, [In][MarshalAs(UnmanagedType.Struct)] object vValue);
        /// <summary>
        /// Mirrors GetValue by name, but the value goes in as a VARIANT, so numbers and other
        /// objects can be passed directly.
        /// </summary>
        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetValue([In][MarshalAs(UnmanagedType.BStr)] string bstrName, [In][MarshalAs(UnmanagedType.Struct)] object vValue);
    }

    [Guid("574DBD9C-DC5D-47E4-82E8-387783EA7B7B")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class WorksheetMetadataClass : IWorksheetMetadata, WorksheetMetadata
    {
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddCustomItem([In][MarshalAs(UnmanagedType.Interface)] CustomMetadataItem pItem);
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveCustomItem([In][MarshalAs(UnmanagedType.Struct)] object vItem);
    }

    /// <summary>
    /// Adds Add, Open and Remove to enumeration and default-member lookup, and implements the
    /// worksheet event interface as well.
    /// </summary>
    [DefaultMember("Item")]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("3C6A3022-1F83-47EC-885A-7139E65FF108")]
    [ComSourceInterfaces("Mathcad._IWorksheetEvents\0\0")]
    [ComImport]
    public class WorksheetsClass : IMathcadWorksheets, Worksheets, _IWorksheetEvents_Event, IEnumerable
    {
        [TypeLibFunc(0x41)]
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Worksheet Add();
        /// <summary>
        /// DispId 0 together with DefaultMember("Item") makes this the default lookup; the index is
        /// an optional VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0)]
        public virtual extern Worksheet Item([In][MarshalAs(UnmanagedType.Struct)][Optional] object index);
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Worksheet Open([In][MarshalAs(UnmanagedType.BStr)] string pFileName);
        /// <summary>
        /// Unlike Item, the index here is required.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void Remove([In][MarshalAs(UnmanagedType.Struct)] object index);
    }

    /// <summary>
    /// The server calls these methods by DispId 1 through 10 to raise application events, so the
    /// numbers must stay as they are for handlers to receive the right event.
    /// </summary>
    [TypeLibType(0x1000)]
    [InterfaceType(2)]
    [Guid("253B8555-8132-4709-AEDD-EB89FC90A3F6")]
    [ComImport]
    public interface _IApplicationEvents
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Quit();
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void WorksheetClosing([MarshalAs(UnmanagedType.Interface)] Worksheet pWorksheet);
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void WorksheetOpened([MarshalAs(UnmanagedType.Interface)] Worksheet pWorksheet);
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void WindowActivated([MarshalAs(UnmanagedType.Interface)] Window pWindow);
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void WindowDeactivated([MarshalAs(UnmanagedType.Interface)] Window pWindow);
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void WorksheetSaving([MarshalAs(UnmanagedType.Interface)] Worksheet pWorksheet);
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void WorksheetSaved([MarshalAs(UnmanagedType.Interface)] Worksheet pWorksheet);
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void WorksheetClosed([MarshalAs(UnmanagedType.Interface)] Worksheet pWorksheet);
        /// <summary>
        /// Idle takes no argument, so a handler gets no worksheet or window context.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Idle();
        /// <summary>
        /// Has its own DispId (10), separate from WorksheetSaving (6), so the two are distinct
        /// events, each needing its own handler.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void WorksheetSavingByAutomation([MarshalAs(UnmanagedType.Interface)] Worksheet pWorksheet);
    }

    /// <summary>
    /// Carries three argument-less notifications, so a handler has to query the worksheet itself to
    /// find out what changed.
    /// </summary>
    [TypeLibType(0x1000)]
    [Guid("F4D94008-B0A9-4F1F-902A-E198BE1986C7")]
    [InterfaceType(2)]
    [ComImport]
    public interface _IWorksheetEvents
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Changed();
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Recalculated();
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Dirtied();
    }

    /// <summary>
    /// Each delegate down to _IWorksheetEvents_RecalculatedEventHandler matches the signature of
    /// one event method above, and ComVisible(false) keeps these types hidden from COM.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IApplicationEvents_IdleEventHandler();

    [ComVisible(false)]
    public delegate void _IApplicationEvents_QuitEventHandler();

    [ComVisible(false)]
    public delegate void _IApplicationEvents_WindowActivatedEventHandler([MarshalAs(UnmanagedType.Interface)] Window pWindow);

    [ComVisible(false)]
    public delegate void _IApplicationEvents_WindowDeactivatedEventHandler([MarshalAs(UnmanagedType.Interface)] Window pWindow);

    [ComVisible(false)]
    public delegate void _IApplicationEvents_WorksheetClosedEventHandler([MarshalAs(UnmanagedType.Interface)] Worksheet pWorksheet);

    [ComVisible(false)]
    public delegate void _IApplicationEvents_WorksheetClosingEventHandler([MarshalAs(UnmanagedType.Interface)] Worksheet pWorksheet);

    [ComVisible(false)]
    public delegate void _IApplicationEvents_WorksheetOpenedEventHandler([MarshalAs(UnmanagedType.Interface)] Worksheet pWorksheet);

    [ComVisible(false)]
    public delegate void _IApplicationEvents_WorksheetSavedEventHandler([MarshalAs(UnmanagedType.Interface)] Worksheet pWorksheet);

    [ComVisible(false)]
    public delegate void _IApplicationEvents_WorksheetSavingByAutomationEventHandler([MarshalAs(UnmanagedType.Interface)] Worksheet pWorksheet);

    [ComVisible(false)]
    public delegate void _IApplicationEvents_WorksheetSavingEventHandler([MarshalAs(UnmanagedType.Interface)] Worksheet pWorksheet);

    [ComVisible(false)]
    public delegate void _IWorksheetEvents_ChangedEventHandler();

    [ComVisible(false)]
    public delegate void _IWorksheetEvents_DirtiedEventHandler();

    [ComVisible(false)]
    public delegate void _IWorksheetEvents_RecalculatedEventHandler();

    /// <summary>
    /// Has the same members and the same numeric values as MCFileFormat, including the two aliases
    /// at 20 and 21.
    /// </summary>
    public enum __MIDL___MIDL_itf_automation_0262_0001
    {
        mcDefaultFormat,
        mcPromptUser,
        mcMathML,
        mcHtml,
        mcMcad6,
        mcMcad7,
        mcMcad8,
        mcMcad2000,
        mcMcad2001,
        mcMcadCurrentVersion,
        mcTemplate,
        mcMcad2001i,
        mcMcad12,
        mcXMCD12,
        mcXMCDZ12,
        mcXMCT,
        mcRTF,
        mcMcad11,
        mcXMCD13,
        mcXMCDZ13,
        mcXMCD14,
        mcXMCDZ14,
        mcPDF,
        mcXMCD = mcXMCD14,
        mcXMCDZ = mcXMCDZ14,
    }

    /// <summary>
    /// Same members and values as MCSaveOption.
    /// </summary>
    public enum __MIDL___MIDL_itf_automation_0262_0002
    {
        mcSaveChanges,
        mcPromptToSaveChanges,
        mcDiscardChanges,
    }

    /// <summary>
    /// Same members and values as MCWindowState.
    /// </summary>
    public enum __MIDL___MIDL_itf_automation_0262_0003
    {
        mcMaximized,
        mcMinimized,
        mcNormal,
    }

    /// <summary>
    /// Same members and values as MCRegionType.
    /// </summary>
    public enum __MIDL___MIDL_itf_automation_0262_0004
    {
        mcTextRegion,
        mcMathRegion,
        mcBitmapRegion,
        mcMetafileRegion,
        mcOLERegion,
        mcIncludeRegion,
    }

    /// <summary>
    /// Same single member, mcAutocalc at 0, as MCWorksheetOption.
    /// </summary>
    public enum __MIDL___MIDL_itf_automation_0262_0005
    {
        mcAutocalc,
    }

    /// <summary>
    /// Same single member, mcShowMessageBoxes at 0, as MCAppOption.
    /// </summary>
    public enum __MIDL___MIDL_itf_automation_0262_0006
    {
        mcShowMessageBoxes,
    }

    /// <summary>
    /// Same members and values as MCCustomMetadataType, from mcCMTText at 0 through mcCMTYesNo at
    /// 3.
    /// </summary>
    public enum __MIDL___MIDL_itf_automation_0262_0007
    {
        mcCMTText,
        mcCMTDate,
        mcCMTNumber,
        mcCMTYesNo,
    }
}
