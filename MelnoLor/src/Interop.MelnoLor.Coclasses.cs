/*
 * Declares four COM-imported classes whose members have no managed bodies. The runtime routes each
 * call to the native object bound to the class GUID, sending strings as BSTRs and objects as
 * VARIANTs or interface pointers. Two script-parser classes share seven members with identical
 * dispatch IDs, and a control class exposes file, animation and picking calls. A utility class
 * returns objects and integers by type or name. The parser and control classes also name an event
 * source interface and implement its event interface, so managed handlers can subscribe with +=.
 * Failed native calls surface as exceptions, not return codes.
 */
namespace MelnoLor
{
    using System.Runtime.InteropServices;
    
    
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComImportAttribute()]
    [GuidAttribute("6126CAE2-F401-4C84-AE68-DF4D60D91049")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfacesAttribute("MelnoLor._InwScriptParserEvents\0\0")]
    public partial class nwScriptParserClass : InwScriptParser, nwScriptParser, _InwScriptParserEvents_Event {
        
        /// <summary>
        /// The engine name crosses as an input-only BSTR, and nothing is returned, so a rejected
        /// name shows up only as a thrown exception.
        /// </summary>
        [DispIdAttribute(1610743808)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void CreateEngine([MarshalAs(UnmanagedType.BStr)][In()] string engine_name);
        
        /// <summary>
        /// The script text is sent whole as one BSTR, and this wrapper checks nothing and imposes
        /// no order between CreateEngine, LoadScript and Run.
        /// </summary>
        [DispIdAttribute(1610743809)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LoadScript([MarshalAs(UnmanagedType.BStr)][In()] string script);
        
        /// <summary>
        /// Run takes and returns nothing, so any outcome reaches the caller only as an exception or
        /// through handlers subscribed to the script parser events.
        /// </summary>
        [DispIdAttribute(1610743810)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Run();
        
        /// <summary>
        /// Stop has no arguments or result and its own dispatch ID, so late-bound callers invoking
        /// it by ID reach a different slot than ThreadSafeKill.
        /// </summary>
        [DispIdAttribute(1610743811)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Stop();
        
        /// <summary>
        /// The object argument is marshalled as its IUnknown pointer, so a COM-visible managed
        /// object or an existing runtime callable wrapper can be passed, with sName travelling
        /// beside it as a BSTR.
        /// </summary>
        [DispIdAttribute(1610743812)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddObject([MarshalAs(UnmanagedType.BStr)][In()] string sName, [MarshalAs(UnmanagedType.IUnknown)][In()] object pIunk);
        
        /// <summary>
        /// ThreadSafeKill is a separate member from Stop, with its own dispatch ID and no
        /// arguments.
        /// </summary>
        [DispIdAttribute(1610743813)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ThreadSafeKill();
        
        /// <summary>
        /// The IDispatch result comes back typed only as object, so members on it must be reached
        /// through dynamic or reflection-based late binding rather than a typed interface.
        /// </summary>
        [DispIdAttribute(1610743814)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object GetScriptDispatch([MarshalAs(UnmanagedType.BStr)][In()] string sName);
    }
    
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComImportAttribute()]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [GuidAttribute("C25F419B-EF83-462D-95C6-F9ECFAE915C6")]
    public partial class nwUtilityObjectClass : InwUtilityObject, nwUtilityObject {
        
        /// <summary>
        /// The result is a VARIANT unwrapped to object, so callers must cast or test its runtime
        /// type, and the two reserved VARIANT arguments are marked optional so C# callers can leave
        /// them out.
        /// </summary>
        [DispIdAttribute(1610743808)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object ObjectFactory([In()] nwEUtilObjType eType, [In(), Optional, MarshalAs(UnmanagedType.Struct)] object ovReserved1, [In(), Optional, MarshalAs(UnmanagedType.Struct)] object ovReserved2);
        
        /// <summary>
        /// The name goes out as a BSTR and a 32-bit integer comes back, and no mapping between the
        /// two is held on the managed side.
        /// </summary>
        [DispIdAttribute(1610743809)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetEnum([MarshalAs(UnmanagedType.BStr)][In()] string sName);
    }
    
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComImportAttribute()]
    [GuidAttribute("251EBD09-9907-450C-9706-20F8287812A9")]
    [ComSourceInterfacesAttribute("MelnoLor._InwControlEvents\0\0")]
    public partial class nwVerIndependentControlClass : InwControl5, nwVerIndependentControl, _InwControlEvents_Event {
        
        /// <summary>
        /// One VARIANT goes in and one comes back, so boxed primitives, strings, arrays or COM
        /// objects can travel in either direction and the result must be type-checked.
        /// </summary>
        [DispIdAttribute(1610743818)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object Xtension([MarshalAs(UnmanagedType.Struct)][In()] object vIn);
        
        /// <summary>
        /// The three positions are out VARIANTs, so their contents are set by the native call and
        /// must be type-checked afterwards, while the return value is wrapped as an InwOaFragment
        /// interface.
        /// </summary>
        [DispIdAttribute(1610743828)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern InwOaFragment PickPixel([In()] int x, [In()] int y, [In()] int width, [In()] nwEPickFlags Flags, [MarshalAs(UnmanagedType.Struct)] out object pos1, [MarshalAs(UnmanagedType.Struct)] out object pos2, [MarshalAs(UnmanagedType.Struct)] out object pos3);
        
        /// <summary>
        /// The command and the returned flags both cross as their integer values, so a native value
        /// outside the declared members still arrives as an undefined enum value.
        /// </summary>
        [DispIdAttribute(1610743829)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern nwEAnimCmdFlags AnimationCommand([In()] nwEAnimationCmd cmd);
        
        /// <summary>
        /// The file name is an input-only BSTR, and this overload takes no file-type argument,
        /// unlike SaveFile_As below.
        /// </summary>
        [DispIdAttribute(1610743830)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SaveFile([MarshalAs(UnmanagedType.BStr)][In()] string file_name);
        
        /// <summary>
        /// AppendFile has the same name-only signature as SaveFile, but its own dispatch ID, so it
        /// is a distinct native operation.
        /// </summary>
        [DispIdAttribute(1610743831)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AppendFile([MarshalAs(UnmanagedType.BStr)][In()] string file_name);
        
        /// <summary>
        /// SyncSRC takes only a BSTR file name, like SaveFile, but binds to a separate dispatch ID.
        /// </summary>
        [DispIdAttribute(1610809346)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SyncSRC([MarshalAs(UnmanagedType.BStr)][In()] string file_name);
        
        /// <summary>
        /// The name-only sync append pairs with SyncAppendFile_As, which adds a file-type argument.
        /// </summary>
        [DispIdAttribute(1610809347)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SyncAppendFile([MarshalAs(UnmanagedType.BStr)][In()] string file_name);
        
        /// <summary>
        /// The _As variants append an nwEFileAsType argument, passed as its integer value, after
        /// the BSTR file name.
        /// </summary>
        [DispIdAttribute(1610874880)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SRC_As([MarshalAs(UnmanagedType.BStr)][In()] string file_name, [In()] nwEFileAsType file_type);
        
        /// <summary>
        /// SyncSRC_As matches SyncSRC except for the added file-type enum.
        /// </summary>
        [DispIdAttribute(1610874881)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SyncSRC_As([MarshalAs(UnmanagedType.BStr)][In()] string file_name, [In()] nwEFileAsType file_type);
        
        /// <summary>
        /// AppendFile_As extends AppendFile with the file-type enum.
        /// </summary>
        [DispIdAttribute(1610874882)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AppendFile_As([MarshalAs(UnmanagedType.BStr)][In()] string file_name, [In()] nwEFileAsType file_type);
        
        /// <summary>
        /// SyncAppendFile_As extends SyncAppendFile with the file-type enum.
        /// </summary>
        [DispIdAttribute(1610874883)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SyncAppendFile_As([MarshalAs(UnmanagedType.BStr)][In()] string file_name, [In()] nwEFileAsType file_type);
        
        /// <summary>
        /// SaveFile_As extends SaveFile with the file-type enum.
        /// </summary>
        [DispIdAttribute(1610874884)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SaveFile_As([MarshalAs(UnmanagedType.BStr)][In()] string file_name, [In()] nwEFileAsType file_type);
    }
    
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComImportAttribute()]
    [ComSourceInterfacesAttribute("MelnoLor._InwScriptParserEvents\0\0")]
    [GuidAttribute("57BD6294-FEB6-4D48-AAEB-CD230560347B")]
    public partial class nwVerIndependentScriptParserClass : InwScriptParser, nwVerIndependentScriptParser, _InwScriptParserEvents_Event {
        
        /// <summary>
        /// This class repeats every member and dispatch ID of nwScriptParserClass, but binds to a
        /// different GUID and, unlike it, its type-library attribute has no FCanCreate flag.
        /// </summary>
        [DispIdAttribute(1610743808)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void CreateEngine([MarshalAs(UnmanagedType.BStr)][In()] string engine_name);
        
        /// <summary>
        /// Same BSTR-only signature and dispatch ID as LoadScript on the first parser class.
        /// </summary>
        [DispIdAttribute(1610743809)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LoadScript([MarshalAs(UnmanagedType.BStr)][In()] string script);
        
        /// <summary>
        /// Same as Run on nwScriptParserClass: no arguments, no result, and feedback only through
        /// exceptions or events.
        /// </summary>
        [DispIdAttribute(1610743810)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Run();
        
        [DispIdAttribute(1610743811)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Stop();
        
        /// <summary>
        /// The object is again marshalled as IUnknown alongside a BSTR name.
        /// </summary>
        [DispIdAttribute(1610743812)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddObject([MarshalAs(UnmanagedType.BStr)][In()] string sName, [MarshalAs(UnmanagedType.IUnknown)][In()] object pIunk);
        
        [DispIdAttribute(1610743813)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ThreadSafeKill();
        
        /// <summary>
        /// As in the first parser class, the IDispatch result needs late binding to use.
        /// </summary>
        [DispIdAttribute(1610743814)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object GetScriptDispatch([MarshalAs(UnmanagedType.BStr)][In()] string sName);
    }
}
