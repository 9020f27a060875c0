/*
 * Declares early-bound COM interop interfaces for an automation server's object model: worksheet
 * collections, worksheets, regions, region collections, windows, matrix values and custom
 * metadata. None of them has a managed body, since each is marked ComImport. The runtime turns
 * every call into a call on the server's interface pointer. It marshals strings as BSTR, object
 * arguments as VARIANT and object results as interface pointers wrapped in runtime-callable
 * wrappers. A caller typically goes from IMathcadWorksheets (Add, Open or Item) to a Worksheet,
 * then through IMathcadWorksheet2 to its Regions, Windows and SelectedRegion. IMathcadRegion3,
 * IMathcadWorksheet2 and IMathcadWorksheets2 repeat their base members with new, so each of these
 * interfaces lists its complete slot order itself.
 */
namespace Mathcad {
    /// <summary>
    /// Read-only view of one region: every member is a property getter, so nothing here changes the
    /// region. No InterfaceType attribute is given, so the runtime treats the interface as dual.
    /// The declaration order below therefore fixes the vtable slots that follow the IDispatch
    /// methods. Reordering or inserting members would send early-bound calls to the wrong server
    /// method. The DispIds 1 to 8 are used by late-bound callers and have to match the server's
    /// type library.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("D7162326-1FCF-476E-90AA-1520DA995B6E")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4352)))]
    public interface IMathcadRegion2 : Mathcad.IMathcadRegion {
        
        /// <summary>
        /// The getter repeats the property's DispId. MarshalAs Interface makes the runtime wrap the
        /// returned pointer in a wrapper typed as Application, so further calls go straight to the
        /// server object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        Mathcad.Application Application {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Parent is typed Worksheet, the same type that Add, Open and Item on the worksheet
        /// collections return. This lets code step from a region back to its worksheet.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        Mathcad.Worksheet Parent {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Type is read as the MCRegionType enumeration. ComAliasName records the type-library
        /// alias name, so metadata readers can map the enum back to its COM name; it does not
        /// change how the value is passed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.InteropServices.ComAliasNameAttribute("Mathcad.MCRegionType")]
        Mathcad.MCRegionType Type {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [return: System.Runtime.InteropServices.ComAliasNameAttribute("Mathcad.MCRegionType")]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// BStr marshaling copies the server's string into a new managed string and frees the BSTR.
        /// The result is a snapshot that does not follow later changes to the region.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        string Tag {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// X and Y (DispIds 5 and 6) are plain 32-bit ints with getters only. A region cannot be
        /// moved through this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        int X {
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        int Y {
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Metadata returns a RegionMetadata wrapper. Each read of the property is a separate call
        /// to the server, so hold on to the wrapper when it is used repeatedly in a loop.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        Mathcad.RegionMetadata Metadata {
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// MathInterface is the last slot of this interface. IMathcadRegion3 repeats all eight
        /// properties in this same order before adding its own methods, which keeps the shared
        /// slots aligned.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        Mathcad.MathInterface MathInterface {
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    /// <summary>
    /// Adds ToString and two setters to the region view. The eight IMathcadRegion2 properties are
    /// redeclared with new, in the same order and with the same DispIds. A ComImport interface
    /// takes its vtable layout from its own member list, not from its .NET base. Without these
    /// copies, ToString, SetRelativePath and SetRelativeAndURL would move into the slots of the
    /// properties.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4352)))]
    [System.Runtime.InteropServices.GuidAttribute("4F0A45F7-50D6-4566-A6EF-5848690F81FC")]
    public interface IMathcadRegion3 : Mathcad.IMathcadRegion2 {
        
        /// <summary>
        /// The int casts on these DispIds leave the values unchanged. Ids 1 to 8 match
        /// IMathcadRegion2 member for member, so late-bound calls reach the same properties through
        /// either interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
        new Mathcad.Application Application {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
        new Mathcad.Worksheet Parent {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Here ComAliasName comes before DispId, unlike in IMathcadRegion2. The order of
        /// attributes on a member has no effect on binding; only the order of members does.
        /// </summary>
        [System.Runtime.InteropServices.ComAliasNameAttribute("Mathcad.MCRegionType")]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(3)))]
        new Mathcad.MCRegionType Type {
            [return: System.Runtime.InteropServices.ComAliasNameAttribute("Mathcad.MCRegionType")]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(3)))]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(4)))]
        new string Tag {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(4)))]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(5)))]
        new int X {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(5)))]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(6)))]
        new int Y {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(6)))]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(7)))]
        new Mathcad.RegionMetadata Metadata {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(7)))]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(8)))]
        new Mathcad.MathInterface MathInterface {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(8)))]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Declared with new, so a call to ToString through an IMathcadRegion3 reference invokes
        /// the server method and returns its BSTR text. Through a reference typed object, the call
        /// still reaches object.ToString on the wrapper, which gives only the wrapper's type name.
        /// This method and the two after it carry no DispId attribute.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new string ToString();
        
        /// <summary>
        /// The single bool has no MarshalAs. For COM interop methods the runtime passes a bool as
        /// VARIANT_BOOL by default.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetRelativePath([System.Runtime.InteropServices.In()] bool bVal);
        
        /// <summary>
        /// Takes the same flag as SetRelativePath plus a url sent as a BSTR. A null managed string
        /// is passed as a null BSTR pointer rather than an empty string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetRelativeAndURL([System.Runtime.InteropServices.In()] bool bVal, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string url);
    }

    /// <summary>
    /// Region collection that supports foreach: it derives from IEnumerable and redeclares
    /// GetEnumerator so the runtime can bridge the server's enumerator. DefaultMember("Item") marks
    /// Item as the default member, so callers in languages with default indexers can write
    /// regions(i). There is no Count here; enumeration is the way to visit every region.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("0F8C6001-AE35-11D1-B19D-0060971E663A")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Reflection.DefaultMemberAttribute("Item")]
    public interface IMathcadRegions : System.Collections.IEnumerable {
        
        /// <summary>
        /// Item uses DispId 0, the COM id for an object's default value member. The index is an
        /// optional VARIANT, so a C# caller may leave it out and a missing-value argument is sent.
        /// An index the server rejects comes back as a failing HRESULT, which the runtime raises as
        /// COMException.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0)))]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Mathcad.Region Item([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object index);

        /// <summary>
        /// DispId -4 is the COM id for the new-enum member. EnumeratorToEnumVariantMarshaler turns
        /// the server's IEnumVARIANT into a managed IEnumerator, so foreach yields each VARIANT
        /// converted to object. The marshaler's assembly-qualified name is split over two literals.
        /// The joined string must stay exact, or the marshaler cannot be loaded at call time.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMar" +
            "shalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.InteropServices.DispIdAttribute(unchecked(((int)(-4))))]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(65)))]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new System.Collections.IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// Window actions only: every member is a void method with DispIds 10 to 12, and no window
    /// state can be read here. Any failure comes back as a failing HRESULT and is raised as
    /// COMException.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Runtime.InteropServices.GuidAttribute("6D644F1E-103D-4967-A7B2-0FABC5C87142")]
    public interface IMathcadWindow {
        
        /// <summary>
        /// Takes no arguments. The DispIds in this interface start at 10 and must match the
        /// server's type library rather than the position of the declaration.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Activate();
        
        /// <summary>
        /// X and Y are passed by value as 32-bit ints, the same type the region X and Y properties
        /// return.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ScrollTo([System.Runtime.InteropServices.In()] int X, [System.Runtime.InteropServices.In()] int Y);
        
        /// <summary>
        /// The region goes to the server as an interface pointer through MarshalAs Interface. For a
        /// Region obtained from this server, that is the pointer held by its wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ScrollToRegion([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Mathcad.Region pRegion);
    }

    /// <summary>
    /// Window collection with an enumerator only, and no Item or Count. Callers reach individual
    /// windows by foreach.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Runtime.InteropServices.GuidAttribute("30EFCC84-B738-4BAF-8834-8C0D06493283")]
    public interface IMathcadWindows : System.Collections.IEnumerable {
        
        /// <summary>
        /// Same enumerator bridging as IMathcadRegions.GetEnumerator: DispId -4 plus the
        /// enum-variant custom marshaler.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(unchecked(((int)(-4))))]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(65)))]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMar" +
            "shalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new System.Collections.IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// Core worksheet operations with DispIds 9 to 17. IMathcadWorksheet2 reuses those ids for the
    /// same methods and fills 1 to 8 and 18 to 20 with properties.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("045BE1CB-7126-411B-8F08-C6815CCBF69F")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    public interface IMathcadWorksheet {

        /// <summary>
        /// The default SaveOption is a C# optional value that is compiled into each call site.
        /// Callers that omit it send mcPromptToSaveChanges. Changing the default here affects only
        /// code that is recompiled against this declaration.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Close([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasNameAttribute("Mathcad.MCSaveOption")] Mathcad.MCSaveOption SaveOption = Mathcad.MCSaveOption.mcPromptToSaveChanges);
        
        /// <summary>
        /// Returns the option's value as a VARIANT converted to object. Its runtime type depends on
        /// the option, so callers have to test or convert it before use.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object GetOption([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasNameAttribute("Mathcad.MCWorksheetOption")] Mathcad.MCWorksheetOption option);
        
        /// <summary>
        /// Looks up a worksheet value by a BSTR name and returns it as an IDispatch pointer inside
        /// an object, so the caller casts it to the interface it expects. The cast performs a
        /// QueryInterface and throws InvalidCastException if the object lacks that interface.
        /// SetValue, by contrast, takes a VARIANT, so writing and reading use different shapes.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object GetValue([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrName);
        
        /// <summary>
        /// No arguments and no result; any error reported by the server becomes a COMException.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PrintAll();
        
        /// <summary>
        /// No arguments and no result. It is a plain call with DispId 13, so its effect is seen
        /// only through later reads on the worksheet.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Recalculate();
        
        /// <summary>
        /// Save takes no path. SaveAs is the call that names a target file and format.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Save();
        
        /// <summary>
        /// filespec is sent as a BSTR. As with Close, the Format default of mcMcadCurrentVersion is
        /// fixed at each call site when the caller omits it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SaveAs([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string filespec, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasNameAttribute("Mathcad.MCFileFormat")] Mathcad.MCFileFormat Format = Mathcad.MCFileFormat.mcMcadCurrentVersion);
        
        /// <summary>
        /// vValue goes out as a VARIANT, so the runtime converts managed ints, doubles, bools and
        /// strings into the matching VARIANT types. The server decides which types each option
        /// accepts and signals a mismatch with a failing HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetOption([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasNameAttribute("Mathcad.MCWorksheetOption")] Mathcad.MCWorksheetOption option, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vValue);
        
        /// <summary>
        /// The name is a BSTR and the value a VARIANT, converted the same way as in SetOption.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetValue([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrName, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vValue);
    }
    
    /// <summary>
    /// Full worksheet view: properties with DispIds 1 to 8 come first, then the nine base methods
    /// redeclared with new, then three more properties. Slot order follows declaration order, so
    /// new members have to go at the end to keep the existing slots where they are.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("C86DB443-DB50-475C-889E-4351710DBD24")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    public interface IMathcadWorksheet2 : Mathcad.IMathcadWorksheet {
        
        /// <summary>
        /// Same shape as the region's Application property: an interface pointer wrapped as
        /// Application.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        Mathcad.Application Application {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// FullName, Name and Path are three separate BSTR reads. None is computed from the others
        /// on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        string FullName {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        string Name {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only bool taken from the server on each access, so it reflects changes made since
        /// the previous read.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        bool NeedsSave {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Parent is typed Application, the same type as the Application property, but it is a
        /// distinct member with DispId 5.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        Mathcad.Application Parent {
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        string Path {
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Returns the worksheet's Regions collection as an interface wrapper. Each read is a new
        /// call to the server.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        Mathcad.Regions Regions {
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Returns the worksheet's Windows collection. It is enumerated with foreach like
        /// IMathcadWindows.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        Mathcad.Windows Windows {
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// From here to SetValue, the base members are repeated with new and keep DispIds 9 to 17.
        /// The default argument values are repeated as well, because C# binds optional values from
        /// the declaration the call goes through.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new void Close([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasNameAttribute("Mathcad.MCSaveOption")] Mathcad.MCSaveOption SaveOption = Mathcad.MCSaveOption.mcPromptToSaveChanges);
        
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new object GetOption([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasNameAttribute("Mathcad.MCWorksheetOption")] Mathcad.MCWorksheetOption option);
        
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new object GetValue([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrName);
        
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new void PrintAll();
        
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new void Recalculate();
        
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new void Save();
        
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new void SaveAs([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string filespec, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasNameAttribute("Mathcad.MCFileFormat")] Mathcad.MCFileFormat Format = Mathcad.MCFileFormat.mcMcadCurrentVersion);
        
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new void SetOption([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasNameAttribute("Mathcad.MCWorksheetOption")] Mathcad.MCWorksheetOption option, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vValue);
        
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new void SetValue([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrName, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vValue);

        /// <summary>
        /// DispId 18 continues after the redeclared methods. This Metadata is a WorksheetMetadata,
        /// a different type from the RegionMetadata on regions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        Mathcad.WorksheetMetadata Metadata {
            [System.Runtime.InteropServices.DispIdAttribute(18)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// IsOpen is a read-only bool with DispId 19, read from the server on each access.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        bool IsOpen {
            [System.Runtime.InteropServices.DispIdAttribute(19)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Typed IMathcadRegion2, so the IMathcadRegion3 members need a cast. The cast performs a
        /// QueryInterface and throws InvalidCastException when the object lacks that interface. A
        /// null interface pointer from the server arrives as a null reference.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        Mathcad.IMathcadRegion2 SelectedRegion {
            [System.Runtime.InteropServices.DispIdAttribute(20)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    /// <summary>
    /// Worksheet collection with create (Add), open (Open), look-up (Item), remove (Remove) and
    /// foreach. GetEnumerator is declared first here, so it takes the first slot after the
    /// IDispatch methods.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Reflection.DefaultMemberAttribute("Item")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Runtime.InteropServices.GuidAttribute("0F8C6000-AE35-11D1-B19D-0060971E663A")]
    public interface IMathcadWorksheets : System.Collections.IEnumerable {
        
        /// <summary>
        /// DispId -4 with the enum-variant marshaler lets foreach run over the collection; each
        /// item arrives as an object that the caller casts.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(unchecked(((int)(-4))))]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(65)))]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMar" +
            "shalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// Returns the new worksheet as a Worksheet wrapper. Add takes no template; AddFromTemplate
        /// in IMathcadWorksheets2 does.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Mathcad.Worksheet Add();
        
        /// <summary>
        /// DispId 0 together with DefaultMember("Item") makes Item the default member. The optional
        /// VARIANT index may be omitted by C# callers, as in IMathcadRegions.Item.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Mathcad.Worksheet Item([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object index);
        
        /// <summary>
        /// pFileName is sent as a BSTR. Any failure the server reports as an HRESULT is raised as
        /// COMException instead of returning null.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Mathcad.Worksheet Open([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pFileName);
        
        /// <summary>
        /// Unlike Item, the index here is not marked Optional, so every caller has to supply it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Remove([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object index);
    }
    
    /// <summary>
    /// Adds Application, Count, Parent and AddFromTemplate to the collection. The declaration order
    /// differs from IMathcadWorksheets: GetEnumerator sits third, after Application and Count. The
    /// same call therefore uses different slots depending on which interface it goes through, and
    /// each interface must keep its order as declared.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Runtime.InteropServices.GuidAttribute("CF1EB3FD-6EAB-4D71-8A1B-247F85CD2F66")]
    [System.Reflection.DefaultMemberAttribute("Item")]
    public interface IMathcadWorksheets2 : Mathcad.IMathcadWorksheets {

        /// <summary>
        /// Same wrapper pattern as the other Application properties, at DispId 1.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        Mathcad.Application Application {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Count is read from the server at call time. It can change between reads when worksheets
        /// are added or removed, so a loop bounded by an earlier read can go past the end.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        int Count {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Redeclared with new and the same DispId -4 and marshaler, so foreach over an
        /// IMathcadWorksheets2 reference uses this slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(unchecked(((int)(-4))))]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(65)))]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMar" +
            "shalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Parent at DispId 3 is typed Application, like the Application property at DispId 1.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        Mathcad.Application Parent {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Add, Item, Open and Remove keep the base DispIds 4, 0, 5 and 6, so late-bound calls
        /// reach the same members through either interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new Mathcad.Worksheet Add();

        /// <summary>
        /// The Optional marker on the index is repeated here. Without it, C# callers going through
        /// this interface could no longer omit the index.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new Mathcad.Worksheet Item([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object index);
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new Mathcad.Worksheet Open([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pFileName);
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new void Remove([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object index);
        
        /// <summary>
        /// DispId 7 is new in this interface. The template file name goes out as a BSTR, and the
        /// result is a Worksheet wrapper like the one Add returns.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Mathcad.Worksheet AddFromTemplate([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pTemplateFileName);
    }
    
    /// <summary>
    /// Element access for a matrix value: GetElement reads one cell and SetElement writes one, each
    /// addressed by an int row and column. The valid index range and its starting number are set by
    /// the server. An index it rejects comes back as a failing HRESULT and is raised as
    /// COMException.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Runtime.InteropServices.GuidAttribute("1ECEBB6D-FC75-4F21-92B8-6564990491FB")]
    public interface IMatrixValue : Mathcad.IValue {
        
        /// <summary>
        /// The cell comes back as a VARIANT converted to object, so its managed type follows the
        /// VARIANT type the server chose and may need converting before arithmetic.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object GetElement([System.Runtime.InteropServices.In()] int row, [System.Runtime.InteropServices.In()] int col);
        
        /// <summary>
        /// val goes out as a VARIANT, so a managed double, int or string is converted by the
        /// runtime before the server stores it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetElement([System.Runtime.InteropServices.In()] int row, [System.Runtime.InteropServices.In()] int col, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object val);
    }
    
    /// <summary>
    /// Editing of custom metadata items, with DispIds 4 and 5.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("2A7BBC93-7AC8-4E64-8283-5C60E11F1C60")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    public interface IMetadata {
        
        /// <summary>
        /// The item is passed as an interface pointer of type CustomMetadataItem.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddCustomItem([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Mathcad.CustomMetadataItem pItem);
        
        /// <summary>
        /// Removal takes a VARIANT rather than the CustomMetadataItem interface used by
        /// AddCustomItem. Any value that converts to a VARIANT can be passed, and the server
        /// decides which ones it accepts.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveCustomItem([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vItem);
    }
}
