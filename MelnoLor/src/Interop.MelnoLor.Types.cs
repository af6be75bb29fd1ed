// The interop types of the viewer's control and API that the coclasses, the event providers, 001 and
// 005 use, as a type-library import writes them: only the members that are called or that the
// coclasses list.
using System;
using System.Security;
using System.Runtime.InteropServices;

namespace MelnoLor
{
    /// <summary>
    /// A dual interface: calls bind through the vtable in declaration order, so members must keep
    /// this order and these DispIds. nwScriptParser and nwVerIndependentScriptParser reuse this
    /// GUID.
    /// </summary>
    [ComImport]
    [Guid("49564D54-79C3-4934-B309-631085C6D042")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface InwScriptParser
    {
        /// <summary>
        /// Every method here returns void, so a failing HRESULT from the parser surfaces as a
        /// COMException instead of a return code.
        /// </summary>
        [DispId(1610743808)]
        void CreateEngine([MarshalAs(UnmanagedType.BStr)][In] string engine_name);

        [DispId(1610743809)]
        void LoadScript([MarshalAs(UnmanagedType.BStr)][In] string script);

        [DispId(1610743810)]
        void Run();

        [DispId(1610743811)]
        void Stop();

        /// <summary>
        /// The object goes across as an IUnknown pointer, so a managed object passed here is
        /// reached by the parser through a COM-callable wrapper, under the name sName.
        /// </summary>
        [DispId(1610743812)]
        void AddObject([MarshalAs(UnmanagedType.BStr)][In] string sName, [MarshalAs(UnmanagedType.IUnknown)][In] object pIunk);

        /// <summary>
        /// Takes no arguments and returns nothing, like Run and Stop.
        /// </summary>
        [DispId(1610743813)]
        void ThreadSafeKill();

        /// <summary>
        /// Returns an IDispatch typed as plain object; its members can only be reached late-bound,
        /// for example through dynamic or InvokeMember.
        /// </summary>
        [DispId(1610743814)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetScriptDispatch([MarshalAs(UnmanagedType.BStr)][In] string sName);
    }

    /// <summary>
    /// Because of CoClass, new nwScriptParser() compiles to creating nwScriptParserClass and
    /// casting it to this interface; the shared GUID makes that cast a QueryInterface for
    /// InwScriptParser.
    /// </summary>
    [ComImport]
    [Guid("49564D54-79C3-4934-B309-631085C6D042")]
    [CoClass(typeof(nwScriptParserClass))]
    public interface nwScriptParser : InwScriptParser
    {
    }

    /// <summary>
    /// The same pattern for nwVerIndependentScriptParserClass, so code that holds an
    /// InwScriptParser works with either coclass.
    /// </summary>
    [ComImport]
    [Guid("49564D54-79C3-4934-B309-631085C6D042")]
    [CoClass(typeof(nwVerIndependentScriptParserClass))]
    public interface nwVerIndependentScriptParser : InwScriptParser
    {
    }

    [ComImport]
    [Guid("2F9176D1-AADA-45AD-AE91-4E53C7F35B92")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface InwUtilityObject
    {
        /// <summary>
        /// The result comes back as a VARIANT typed as object and has to be cast to the interface
        /// wanted. The two reserved VARIANTs are Optional, so C# callers may leave them out.
        /// </summary>
        [DispId(1610743808)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object ObjectFactory([In] nwEUtilObjType eType, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ovReserved1, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ovReserved2);

        /// <summary>
        /// Takes a name as a BSTR and returns a plain int; a caller wanting an enum casts the
        /// result itself.
        /// </summary>
        [DispId(1610743809)]
        int GetEnum([MarshalAs(UnmanagedType.BStr)][In] string sName);
    }

    /// <summary>
    /// The CoClass link lets new nwUtilityObject() create nwUtilityObjectClass and return it as
    /// this interface.
    /// </summary>
    [ComImport]
    [Guid("2F9176D1-AADA-45AD-AE91-4E53C7F35B92")]
    [CoClass(typeof(nwUtilityObjectClass))]
    public interface nwUtilityObject : InwUtilityObject
    {
    }

    /// <summary>
    /// The viewer's string resources and temporary files, made by the utility object's factory.
    /// </summary>
    [ComImport]
    [Guid("4969F859-5D0A-41A9-85BB-ED17D939A92B")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface InwUResource2
    {
        /// <summary>
        /// Both arguments and the result cross as BSTRs.
        /// </summary>
        [DispId(1610743808)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string FindString([MarshalAs(UnmanagedType.BStr)][In] string name, [MarshalAs(UnmanagedType.BStr)][In] string default_value);

        /// <summary>
        /// Only directory is required; the reserved VARIANTs may be left out, as in ObjectFactory.
        /// </summary>
        [DispId(1610743809)]
        void AddStrings([MarshalAs(UnmanagedType.BStr)][In] string directory, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ovReserved1, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ovReserved2);

        /// <summary>
        /// Builds a name from base_name, extension and directory and returns it as a BSTR. All
        /// three arguments are input only.
        /// </summary>
        [DispId(1610809344)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string MakeTempFileName([MarshalAs(UnmanagedType.BStr)][In] string base_name, [MarshalAs(UnmanagedType.BStr)][In] string extension, [MarshalAs(UnmanagedType.BStr)][In] string directory);

        /// <summary>
        /// No arguments and no result; any failure arrives as a COMException.
        /// </summary>
        [DispId(1610809345)]
        void CleanAutoDeleteDir();
    }

    /// <summary>
    /// Declares no members, so a fragment from PickPixel can be held, tested against null or passed
    /// on, but nothing can be called through this type.
    /// </summary>
    [ComImport]
    [Guid("A89BF2F4-EFB7-4A28-A440-4D9D7BB68F74")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface InwOaFragment
    {
    }

    /// <summary>
    /// The control's state: the extension calls, the current view and view-all.
    /// </summary>
    [ComImport]
    [Guid("1E1B91DC-2BB2-4D60-8A45-18B89732A884")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface InwOpState
    {
        /// <summary>
        /// Both the argument and the result are VARIANTs, so any type the control accepts can go
        /// in, and the result must be cast by the caller.
        /// </summary>
        [DispId(1610743808)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Xtension([MarshalAs(UnmanagedType.Struct)][In] object vIn);

        /// <summary>
        /// The first step of the chain CtlState, CurrentView, ViewPoint, Camera. For example,
        /// ctl.CtlState.CurrentView.ViewPoint.Camera.Projection =
        /// nwEProjection.kNwEProjection_Orthogonal writes the value 1.
        /// </summary>
        [DispId(1610743809)]
        InwOpView CurrentView { [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// No arguments and no result.
        /// </summary>
        [DispId(1610743810)]
        void ViewAll();
    }

    [ComImport]
    [Guid("44B0A43E-61CB-40D2-AF33-6BD6EFD37C71")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface InwOpView
    {
        /// <summary>
        /// Read-only, and it leads on to Paradigm and Camera.
        /// </summary>
        [DispId(1610743808)]
        InwOpViewPoint ViewPoint { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    [ComImport]
    [Guid("CEEF8278-F512-43D7-9CEF-7DE35E2060A6")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface InwOpViewPoint
    {
        /// <summary>
        /// Read and write. nwEParadigm has no member for 0, so a 0 read here would show as an
        /// unnamed value.
        /// </summary>
        [DispId(1610743808)]
        nwEParadigm Paradigm { get; [param: In] set; }

        /// <summary>
        /// Read-only, and it leads to Projection.
        /// </summary>
        [DispId(1610743810)]
        InwOpCamera Camera { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    [ComImport]
    [Guid("3EA68A30-BCB1-4502-8764-EBB8597C748E")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface InwOpCamera
    {
        /// <summary>
        /// Read and write. kNwEProjection_Perspective is 0, so an nwEProjection left at its default
        /// reads as perspective.
        /// </summary>
        [DispId(1610743808)]
        nwEProjection Projection { get; [param: In] set; }
    }

    /// <summary>
    /// The control's interface, with the DispIds that its coclass gives each member.
    /// </summary>
    [ComImport]
    [Guid("1FD73C8E-8B98-4D8E-8618-DAACB1D27898")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface InwControl5
    {
        /// <summary>
        /// The coclass repeats three of these ids: SRC 1610743808, CtlState 1610743812 and
        /// AutoSetFocusMode 1610809344. Each pair must stay equal.
        /// </summary>
        [DispId(1610743808)]
        string SRC { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)][param: In] set; }

        [DispId(1610743812)]
        InwOpState CtlState { [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Same VARIANT-in, VARIANT-out shape as InwOpState.Xtension, but declared on the control
        /// itself under its own DispId.
        /// </summary>
        [DispId(1610743818)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Xtension([MarshalAs(UnmanagedType.Struct)][In] object vIn);

        /// <summary>
        /// x, y and width go in as ints, and three positions come back as out VARIANTs. An empty
        /// VARIANT becomes null, so each out object must be checked before use. The fragment
        /// returned has no callable members.
        /// </summary>
        [DispId(1610743828)]
        [return: MarshalAs(UnmanagedType.Interface)]
        InwOaFragment PickPixel([In] int x, [In] int y, [In] int width, [In] nwEPickFlags Flags, [MarshalAs(UnmanagedType.Struct)] out object pos1, [MarshalAs(UnmanagedType.Struct)] out object pos2, [MarshalAs(UnmanagedType.Struct)] out object pos3);

        /// <summary>
        /// Takes one nwEAnimationCmd and returns nwEAnimCmdFlags. Neither enum names a value, so
        /// callers work with cast integers.
        /// </summary>
        [DispId(1610743829)]
        nwEAnimCmdFlags AnimationCommand([In] nwEAnimationCmd cmd);

        /// <summary>
        /// SaveFile and AppendFile take only a file name as a BSTR; the _As forms further down add
        /// a file type.
        /// </summary>
        [DispId(1610743830)]
        void SaveFile([MarshalAs(UnmanagedType.BStr)][In] string file_name);

        [DispId(1610743831)]
        void AppendFile([MarshalAs(UnmanagedType.BStr)][In] string file_name);

        [DispId(1610809344)]
        bool AutoSetFocusMode { get; [param: In] set; }

        /// <summary>
        /// SyncSRC and SyncAppendFile take the same single file name as SRC and AppendFile, under
        /// their own DispIds.
        /// </summary>
        [DispId(1610809346)]
        void SyncSRC([MarshalAs(UnmanagedType.BStr)][In] string file_name);

        [DispId(1610809347)]
        void SyncAppendFile([MarshalAs(UnmanagedType.BStr)][In] string file_name);

        /// <summary>
        /// The five _As methods each add an nwEFileAsType after the file name. That enum names no
        /// values, so callers pass a cast integer.
        /// </summary>
        [DispId(1610874880)]
        void SRC_As([MarshalAs(UnmanagedType.BStr)][In] string file_name, [In] nwEFileAsType file_type);

        [DispId(1610874881)]
        void SyncSRC_As([MarshalAs(UnmanagedType.BStr)][In] string file_name, [In] nwEFileAsType file_type);

        [DispId(1610874882)]
        void AppendFile_As([MarshalAs(UnmanagedType.BStr)][In] string file_name, [In] nwEFileAsType file_type);

        [DispId(1610874883)]
        void SyncAppendFile_As([MarshalAs(UnmanagedType.BStr)][In] string file_name, [In] nwEFileAsType file_type);

        [DispId(1610874884)]
        void SaveFile_As([MarshalAs(UnmanagedType.BStr)][In] string file_name, [In] nwEFileAsType file_type);
    }

    /// <summary>
    /// Joins the control's methods and its events: new nwVerIndependentControl() creates
    /// nwVerIndependentControlClass, and += on an event goes through _InwControlEvents_Event to its
    /// provider.
    /// </summary>
    [ComImport]
    [Guid("1FD73C8E-8B98-4D8E-8618-DAACB1D27898")]
    [CoClass(typeof(nwVerIndependentControlClass))]
    public interface nwVerIndependentControl : InwControl5, _InwControlEvents_Event
    {
    }

    public enum nwEFileAsType
    {
    }

    public enum nwEUtilObjType
    {
        /// <summary>
        /// The only named value, 1, passed to ObjectFactory as eType.
        /// </summary>
        nwEUtilObjType_nwUResource = 1
    }

    public enum nwEPickFlags
    {
    }

    public enum nwEAnimationCmd
    {
    }

    public enum nwEAnimCmdFlags
    {
    }

    public enum nwEParadigm
    {
        /// <summary>
        /// Values run from 1 to 9 with none at 0, so default(nwEParadigm) names no mode.
        /// </summary>
        kNwEParadigm_Walk = 1,
        kNwEParadigm_LookAround = 2,
        kNwEParadigm_Zoom = 3,
        kNwEParadigm_ZoomBox = 4,
        kNwEParadigm_Pan = 5,
        kNwEParadigm_Orbit = 6,
        kNwEParadigm_Examine = 7,
        kNwEParadigm_Fly = 8,
        kNwEParadigm_Turntable = 9
    }

    public enum nwEProjection
    {
        kNwEProjection_Perspective = 0,
        kNwEProjection_Orthogonal = 1
    }

    public enum nwEFileError
    {
        /// <summary>
        /// 0 means success and 1 to 4 name failures. A cast int outside 0 to 4, for example
        /// (nwEFileError)7, is still a legal nwEFileError, just one without a name.
        /// </summary>
        kNwEFileError_OK = 0,
        kNwEFileError_BadFilename = 1,
        kNwEFileError_OpenFailure = 2,
        kNwEFileError_CorruptFile = 3,
        kNwEFileError_BadVersion = 4
    }

    public enum nwESecurityError
    {
        /// <summary>
        /// Starts at 1, so 0 has no name here.
        /// </summary>
        kNwESecurityError_OutOfUsages = 1,
        kNwESecurityError_Expired = 2,
        kNwESecurityError_NoLicence = 3
    }

    /// <summary>
    /// The control's outgoing interface: the control calls it on every advised sink.
    /// </summary>
    [ComImport]
    [Guid("CE0076BF-7A56-11D4-A052-00B0D011BBC8")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public interface _InwControlEvents
    {
        /// <summary>
        /// This outgoing interface is dispatch-only: the control invokes sinks by these DispIds,
        /// not by vtable slot, so ids 1 to 23 must match _InwControlEvents_Event and the coclass.
        /// </summary>
        [DispId(1)]
        void OnFileOpen();

        [DispId(2)]
        void OnFileDownload();

        [DispId(3)]
        void OnCertificateDownload();

        [DispId(4)]
        void OnSecurityChecked();

        /// <summary>
        /// file_error arrives as a plain int, not as nwEFileError.
        /// </summary>
        [DispId(5)]
        void OnFileError([In] int file_error);

        [DispId(6)]
        void OnSecurityError([In] int security_error);

        /// <summary>
        /// bHandled is by ref: the control passes a value in and reads back whatever the sink
        /// leaves in it.
        /// </summary>
        [DispId(7)]
        void OnContextMenu([In] int x_coord, [In] int y_coord, ref bool bHandled);

        [DispId(8)]
        void OnLButtonDown([In] int flags, [In] int x_coord, [In] int y_coord);

        [DispId(9)]
        void OnLButtonUp([In] int flags, [In] int x_coord, [In] int y_coord);

        [DispId(10)]
        void OnKeyDown([In] int key_code, [In] int key_data, ref bool bHandled);

        [DispId(11)]
        void OnKeyUp([In] int key_code, [In] int key_data, ref bool bHandled);

        [DispId(12)]
        void OnMButtonDown([In] int flags, [In] int x_coord, [In] int y_coord);

        [DispId(13)]
        void OnMButtonUp([In] int flags, [In] int x_coord, [In] int y_coord);

        [DispId(14)]
        void OnMouseMove([In] int flags, [In] int x_coord, [In] int y_coord);

        [DispId(15)]
        void OnMouseWheel([In] int flags, [In] int delta, [In] int x_coord, [In] int y_coord);

        /// <summary>
        /// bEnable goes both ways as well, so the sink's answer reaches the control.
        /// </summary>
        [DispId(16)]
        void OnEnableUserNavMode([In] int mode, [MarshalAs(UnmanagedType.BStr)] [In] string display_name, ref bool bEnable);

        [DispId(17)]
        void OnNavModeChanged([In] int mode);

        [DispId(18)]
        void OnEnableContextMenuCmd([In] int cmd_ndx, [MarshalAs(UnmanagedType.BStr)] [In] string display_name, ref bool bEnable);

        [DispId(19)]
        void OnUserContextMenuCmd([In] int cmd_ndx);

        /// <summary>
        /// Two flags come back from the sink: bCancel and bHandled.
        /// </summary>
        [DispId(20)]
        void OnProgressError([In] int error_number, [MarshalAs(UnmanagedType.BStr)] [In] string description, [MarshalAs(UnmanagedType.BStr)] [In] string filename, ref bool bCancel, ref bool bHandled);

        /// <summary>
        /// pub_attrib is a VARIANT typed as object, and password arrives as a BSTR.
        /// </summary>
        [DispId(21)]
        void OnProgressPublished([MarshalAs(UnmanagedType.BStr)] [In] string filename, [MarshalAs(UnmanagedType.Struct)] [In] object pub_attrib, [MarshalAs(UnmanagedType.BStr)] [In] string password, ref bool bHandled);

        /// <summary>
        /// resolved crosses as a BSTR in both directions: the control passes one in and receives
        /// the string the sink leaves in it.
        /// </summary>
        [DispId(22)]
        void OnXRefResolve([MarshalAs(UnmanagedType.BStr)] [In] string filename, [MarshalAs(UnmanagedType.BStr)] ref string resolved, ref bool bHandled);

        [DispId(23)]
        void OnOutOfMemory();
    }

    /// <summary>
    /// Every delegate takes the sender first, then the event's arguments in the order of
    /// _InwControlEvents, keeping ref wherever the interface has it.
    /// </summary>
    public delegate void _InwControlEvents_OnFileOpenEventHandler(object sender);
    public delegate void _InwControlEvents_OnFileDownloadEventHandler(object sender);
    public delegate void _InwControlEvents_OnCertificateDownloadEventHandler(object sender);
    public delegate void _InwControlEvents_OnSecurityCheckedEventHandler(object sender);
    public delegate void _InwControlEvents_OnFileErrorEventHandler(object sender, int file_error);
    public delegate void _InwControlEvents_OnSecurityErrorEventHandler(object sender, int security_error);
    /// <summary>
    /// For example, a handler that sets bHandled = true writes into the very variable the sink
    /// received, so the control sees true.
    /// </summary>
    public delegate void _InwControlEvents_OnContextMenuEventHandler(object sender, int x_coord, int y_coord, ref bool bHandled);
    public delegate void _InwControlEvents_OnLButtonDownEventHandler(object sender, int flags, int x_coord, int y_coord);
    public delegate void _InwControlEvents_OnLButtonUpEventHandler(object sender, int flags, int x_coord, int y_coord);
    public delegate void _InwControlEvents_OnKeyDownEventHandler(object sender, int key_code, int key_data, ref bool bHandled);
    public delegate void _InwControlEvents_OnKeyUpEventHandler(object sender, int key_code, int key_data, ref bool bHandled);
    public delegate void _InwControlEvents_OnMButtonDownEventHandler(object sender, int flags, int x_coord, int y_coord);
    public delegate void _InwControlEvents_OnMButtonUpEventHandler(object sender, int flags, int x_coord, int y_coord);
    public delegate void _InwControlEvents_OnMouseMoveEventHandler(object sender, int flags, int x_coord, int y_coord);
    public delegate void _InwControlEvents_OnMouseWheelEventHandler(object sender, int flags, int delta, int x_coord, int y_coord);
    public delegate void _InwControlEvents_OnEnableUserNavModeEventHandler(object sender, int mode, string display_name, ref bool bEnable);
    public delegate void _InwControlEvents_OnNavModeChangedEventHandler(object sender, int mode);
    public delegate void _InwControlEvents_OnEnableContextMenuCmdEventHandler(object sender, int cmd_ndx, string display_name, ref bool bEnable);
    public delegate void _InwControlEvents_OnUserContextMenuCmdEventHandler(object sender, int cmd_ndx);
    public delegate void _InwControlEvents_OnProgressErrorEventHandler(object sender, int error_number, string description, string filename, ref bool bCancel, ref bool bHandled);
    public delegate void _InwControlEvents_OnProgressPublishedEventHandler(object sender, string filename, object pub_attrib, string password, ref bool bHandled);
    /// <summary>
    /// Both resolved and bHandled are ref, so a handler can return a new name and a flag in one
    /// call.
    /// </summary>
    public delegate void _InwControlEvents_OnXRefResolveEventHandler(object sender, string filename, ref string resolved, ref bool bHandled);
    public delegate void _InwControlEvents_OnOutOfMemoryEventHandler(object sender);

    /// <summary>
    /// The control's events as .NET events; the provider advises one sink for each handler added.
    /// </summary>
    [ComImport]
    [SuppressUnmanagedCodeSecurity]
    [Guid("CE0076BF-7A56-11D4-A052-00B0D011BBC8")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
    [ComEventInterface(typeof(_InwControlEvents), typeof(_InwControlEvents_EventProvider))]
    public interface _InwControlEvents_Event
    {
        /// <summary>
        /// Same DispIds as _InwControlEvents. ComEventInterface above names that source interface
        /// and the provider type that backs += and -= on these events.
        /// </summary>
        [DispId(1)]
        event _InwControlEvents_OnFileOpenEventHandler OnFileOpen;

        [DispId(2)]
        event _InwControlEvents_OnFileDownloadEventHandler OnFileDownload;

        [DispId(3)]
        event _InwControlEvents_OnCertificateDownloadEventHandler OnCertificateDownload;

        [DispId(4)]
        event _InwControlEvents_OnSecurityCheckedEventHandler OnSecurityChecked;

        [DispId(5)]
        event _InwControlEvents_OnFileErrorEventHandler OnFileError;

        [DispId(6)]
        event _InwControlEvents_OnSecurityErrorEventHandler OnSecurityError;

        [DispId(7)]
        event _InwControlEvents_OnContextMenuEventHandler OnContextMenu;

        [DispId(8)]
        event _InwControlEvents_OnLButtonDownEventHandler OnLButtonDown;

        [DispId(9)]
        event _InwControlEvents_OnLButtonUpEventHandler OnLButtonUp;

        [DispId(10)]
        event _InwControlEvents_OnKeyDownEventHandler OnKeyDown;

        [DispId(11)]
        event _InwControlEvents_OnKeyUpEventHandler OnKeyUp;

        [DispId(12)]
        event _InwControlEvents_OnMButtonDownEventHandler OnMButtonDown;

        [DispId(13)]
        event _InwControlEvents_OnMButtonUpEventHandler OnMButtonUp;

        [DispId(14)]
        event _InwControlEvents_OnMouseMoveEventHandler OnMouseMove;

        [DispId(15)]
        event _InwControlEvents_OnMouseWheelEventHandler OnMouseWheel;

        [DispId(16)]
        event _InwControlEvents_OnEnableUserNavModeEventHandler OnEnableUserNavMode;

        [DispId(17)]
        event _InwControlEvents_OnNavModeChangedEventHandler OnNavModeChanged;

        [DispId(18)]
        event _InwControlEvents_OnEnableContextMenuCmdEventHandler OnEnableContextMenuCmd;

        [DispId(19)]
        event _InwControlEvents_OnUserContextMenuCmdEventHandler OnUserContextMenuCmd;

        [DispId(20)]
        event _InwControlEvents_OnProgressErrorEventHandler OnProgressError;

        [DispId(21)]
        event _InwControlEvents_OnProgressPublishedEventHandler OnProgressPublished;

        [DispId(22)]
        event _InwControlEvents_OnXRefResolveEventHandler OnXRefResolve;

        [DispId(23)]
        event _InwControlEvents_OnOutOfMemoryEventHandler OnOutOfMemory;
    }

    /// <summary>
    /// The sink that the provider advises for one handler: the cookie, one delegate slot for each
    /// event, and each event's method calling its slot when set.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _InwControlEvents_SinkHelper : _InwControlEvents
    {
        /// <summary>
        /// Holds the cookie for this sink's connection; the provider's Finalize passes it to
        /// Unadvise, so it must keep the value set at connection time.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// One slot for each of the 23 events. Any slot left null makes its method do nothing.
        /// </summary>
        public _InwControlEvents_OnFileOpenEventHandler m_OnFileOpenDelegate;
        public _InwControlEvents_OnFileDownloadEventHandler m_OnFileDownloadDelegate;
        public _InwControlEvents_OnCertificateDownloadEventHandler m_OnCertificateDownloadDelegate;
        public _InwControlEvents_OnSecurityCheckedEventHandler m_OnSecurityCheckedDelegate;
        public _InwControlEvents_OnFileErrorEventHandler m_OnFileErrorDelegate;
        public _InwControlEvents_OnSecurityErrorEventHandler m_OnSecurityErrorDelegate;
        public _InwControlEvents_OnContextMenuEventHandler m_OnContextMenuDelegate;
        public _InwControlEvents_OnLButtonDownEventHandler m_OnLButtonDownDelegate;
        public _InwControlEvents_OnLButtonUpEventHandler m_OnLButtonUpDelegate;
        public _InwControlEvents_OnKeyDownEventHandler m_OnKeyDownDelegate;
        public _InwControlEvents_OnKeyUpEventHandler m_OnKeyUpDelegate;
        public _InwControlEvents_OnMButtonDownEventHandler m_OnMButtonDownDelegate;
        public _InwControlEvents_OnMButtonUpEventHandler m_OnMButtonUpDelegate;
        public _InwControlEvents_OnMouseMoveEventHandler m_OnMouseMoveDelegate;
        public _InwControlEvents_OnMouseWheelEventHandler m_OnMouseWheelDelegate;
        public _InwControlEvents_OnEnableUserNavModeEventHandler m_OnEnableUserNavModeDelegate;
        public _InwControlEvents_OnNavModeChangedEventHandler m_OnNavModeChangedDelegate;
        public _InwControlEvents_OnEnableContextMenuCmdEventHandler m_OnEnableContextMenuCmdDelegate;
        public _InwControlEvents_OnUserContextMenuCmdEventHandler m_OnUserContextMenuCmdDelegate;
        public _InwControlEvents_OnProgressErrorEventHandler m_OnProgressErrorDelegate;
        public _InwControlEvents_OnProgressPublishedEventHandler m_OnProgressPublishedDelegate;
        public _InwControlEvents_OnXRefResolveEventHandler m_OnXRefResolveDelegate;
        public _InwControlEvents_OnOutOfMemoryEventHandler m_OnOutOfMemoryDelegate;

        /// <summary>
        /// Internal, so only code in this assembly can create a sink, even though the class itself
        /// is public.
        /// </summary>
        internal _InwControlEvents_SinkHelper()
        {
        }

        public void OnFileOpen()
        {
            // Every method checks its slot first: with no handler the event is dropped, and any
            // ref arguments go back to the control unchanged.
            if (m_OnFileOpenDelegate != null)
            {
                // The sender is this sink helper, not the control, so a handler cannot reach the
                // control through sender.
                m_OnFileOpenDelegate(this);
            }
        }

        public void OnFileDownload()
        {
            if (m_OnFileDownloadDelegate != null)
            {
                m_OnFileDownloadDelegate(this);
            }
        }

        public void OnCertificateDownload()
        {
            if (m_OnCertificateDownloadDelegate != null)
            {
                m_OnCertificateDownloadDelegate(this);
            }
        }

        public void OnSecurityChecked()
        {
            if (m_OnSecurityCheckedDelegate != null)
            {
                m_OnSecurityCheckedDelegate(this);
            }
        }

        public void OnFileError(int file_error)
        {
            if (m_OnFileErrorDelegate != null)
            {
                m_OnFileErrorDelegate(this, file_error);
            }
        }

        public void OnSecurityError(int security_error)
        {
            if (m_OnSecurityErrorDelegate != null)
            {
                m_OnSecurityErrorDelegate(this, security_error);
            }
        }

        public void OnContextMenu(int x_coord, int y_coord, ref bool bHandled)
        {
            if (m_OnContextMenuDelegate != null)
            {
                // Passing bHandled by ref lets the handler's assignment land in the control's own
                // variable.
                m_OnContextMenuDelegate(this, x_coord, y_coord, ref bHandled);
            }
        }

        public void OnLButtonDown(int flags, int x_coord, int y_coord)
        {
            if (m_OnLButtonDownDelegate != null)
            {
                m_OnLButtonDownDelegate(this, flags, x_coord, y_coord);
            }
        }

        public void OnLButtonUp(int flags, int x_coord, int y_coord)
        {
            if (m_OnLButtonUpDelegate != null)
            {
                m_OnLButtonUpDelegate(this, flags, x_coord, y_coord);
            }
        }

        public void OnKeyDown(int key_code, int key_data, ref bool bHandled)
        {
            if (m_OnKeyDownDelegate != null)
            {
                m_OnKeyDownDelegate(this, key_code, key_data, ref bHandled);
            }
        }

        public void OnKeyUp(int key_code, int key_data, ref bool bHandled)
        {
            if (m_OnKeyUpDelegate != null)
            {
                m_OnKeyUpDelegate(this, key_code, key_data, ref bHandled);
            }
        }

        public void OnMButtonDown(int flags, int x_coord, int y_coord)
        {
            if (m_OnMButtonDownDelegate != null)
            {
                m_OnMButtonDownDelegate(this, flags, x_coord, y_coord);
            }
        }

        public void OnMButtonUp(int flags, int x_coord, int y_coord)
        {
            if (m_OnMButtonUpDelegate != null)
            {
                m_OnMButtonUpDelegate(this, flags, x_coord, y_coord);
            }
        }

        public void OnMouseMove(int flags, int x_coord, int y_coord)
        {
            if (m_OnMouseMoveDelegate != null)
            {
                m_OnMouseMoveDelegate(this, flags, x_coord, y_coord);
            }
        }

        public void OnMouseWheel(int flags, int delta, int x_coord, int y_coord)
        {
            if (m_OnMouseWheelDelegate != null)
            {
                // delta is forwarded unchanged, between flags and the coordinates, in the
                // interface's order.
                m_OnMouseWheelDelegate(this, flags, delta, x_coord, y_coord);
            }
        }

        public void OnEnableUserNavMode(int mode, string display_name, ref bool bEnable)
        {
            if (m_OnEnableUserNavModeDelegate != null)
            {
                // display_name is forwarded as received, and bEnable by ref.
                m_OnEnableUserNavModeDelegate(this, mode, display_name, ref bEnable);
            }
        }

        public void OnNavModeChanged(int mode)
        {
            if (m_OnNavModeChangedDelegate != null)
            {
                m_OnNavModeChangedDelegate(this, mode);
            }
        }

        public void OnEnableContextMenuCmd(int cmd_ndx, string display_name, ref bool bEnable)
        {
            if (m_OnEnableContextMenuCmdDelegate != null)
            {
                m_OnEnableContextMenuCmdDelegate(this, cmd_ndx, display_name, ref bEnable);
            }
        }

        public void OnUserContextMenuCmd(int cmd_ndx)
        {
            if (m_OnUserContextMenuCmdDelegate != null)
            {
                m_OnUserContextMenuCmdDelegate(this, cmd_ndx);
            }
        }

        public void OnProgressError(int error_number, string description, string filename, ref bool bCancel, ref bool bHandled)
        {
            if (m_OnProgressErrorDelegate != null)
            {
                // Both flags are forwarded by ref, so the handler can set either or both.
                m_OnProgressErrorDelegate(this, error_number, description, filename, ref bCancel, ref bHandled);
            }
        }

        public void OnProgressPublished(string filename, object pub_attrib, string password, ref bool bHandled)
        {
            if (m_OnProgressPublishedDelegate != null)
            {
                // pub_attrib is passed on as the same object that interop built from the VARIANT.
                m_OnProgressPublishedDelegate(this, filename, pub_attrib, password, ref bHandled);
            }
        }

        public void OnXRefResolve(string filename, ref string resolved, ref bool bHandled)
        {
            if (m_OnXRefResolveDelegate != null)
            {
                // The string the handler puts in resolved becomes the BSTR the control reads back.
                m_OnXRefResolveDelegate(this, filename, ref resolved, ref bHandled);
            }
        }

        public void OnOutOfMemory()
        {
            if (m_OnOutOfMemoryDelegate != null)
            {
                // Last of the 23 event methods.
                m_OnOutOfMemoryDelegate(this);
            }
        }
    }

    /// <summary>
    /// The sink that the state's provider advises for one handler, as the control's sink.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    internal sealed class _InwOpStateEvents_SinkHelper : _InwOpStateEvents
    {
        /// <summary>
        /// Holds the cookie that _InwOpStateEvents_EventProvider.Finalize passes to Unadvise for
        /// this sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Nine slots, one for each op-state event. A null slot makes its method do nothing.
        /// </summary>
        public _InwOpStateEvents_OnSavedViewsChangedEventHandler m_OnSavedViewsChangedDelegate;
        public _InwOpStateEvents_OnCurrentViewChangedEventHandler m_OnCurrentViewChangedDelegate;
        public _InwOpStateEvents_OnPlanViewChangedEventHandler m_OnPlanViewChangedDelegate;
        public _InwOpStateEvents_OnSectionViewChangedEventHandler m_OnSectionViewChangedDelegate;
        public _InwOpStateEvents_OnCurrentAnimationChangedEventHandler m_OnCurrentAnimationChangedDelegate;
        public _InwOpStateEvents_OnCurrentSceneChangedEventHandler m_OnCurrentSceneChangedDelegate;
        public _InwOpStateEvents_OnCurrentSelectionChangedEventHandler m_OnCurrentSelectionChangedDelegate;
        public _InwOpStateEvents_OnCurrentSceneChangingEventHandler m_OnCurrentSceneChangingDelegate;
        public _InwOpStateEvents_OnCustomChangedEventHandler m_OnCustomChangedDelegate;

        public void OnSavedViewsChanged()
        {
            if (m_OnSavedViewsChangedDelegate != null)
            {
                m_OnSavedViewsChangedDelegate(this);
            }
        }

        public void OnCurrentViewChanged()
        {
            if (m_OnCurrentViewChangedDelegate != null)
            {
                m_OnCurrentViewChangedDelegate(this);
            }
        }

        public void OnPlanViewChanged(bool PlanView)
        {
            if (m_OnPlanViewChangedDelegate != null)
            {
                // The bool from the state is forwarded unchanged after the sender.
                m_OnPlanViewChangedDelegate(this, PlanView);
            }
        }

        public void OnSectionViewChanged(bool SectionView)
        {
            if (m_OnSectionViewChangedDelegate != null)
            {
                m_OnSectionViewChangedDelegate(this, SectionView);
            }
        }

        public void OnCurrentAnimationChanged()
        {
            if (m_OnCurrentAnimationChangedDelegate != null)
            {
                m_OnCurrentAnimationChangedDelegate(this);
            }
        }

        public void OnCurrentSceneChanged()
        {
            if (m_OnCurrentSceneChangedDelegate != null)
            {
                m_OnCurrentSceneChangedDelegate(this);
            }
        }

        public void OnCurrentSelectionChanged()
        {
            if (m_OnCurrentSelectionChangedDelegate != null)
            {
                m_OnCurrentSelectionChangedDelegate(this);
            }
        }

        public void OnCurrentSceneChanging()
        {
            if (m_OnCurrentSceneChangingDelegate != null)
            {
                m_OnCurrentSceneChangingDelegate(this);
            }
        }

        public void OnCustomChanged()
        {
            if (m_OnCustomChangedDelegate != null)
            {
                m_OnCustomChangedDelegate(this);
            }
        }
    }

    /// <summary>
    /// The sink that the script parser's provider advises for one handler, as the control's sink.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    internal sealed class _InwScriptParserEvents_SinkHelper : _InwScriptParserEvents
    {
        /// <summary>
        /// Holds the cookie that _InwScriptParserEvents_EventProvider.Finalize passes to Unadvise.
        /// </summary>
        public int m_dwCookie;
        public _InwScriptParserEvents_OnScriptErrorEventHandler m_OnScriptErrorDelegate;

        public void OnScriptError()
        {
            if (m_OnScriptErrorDelegate != null)
            {
                // The sender is this sink helper, and the event carries no other argument.
                m_OnScriptErrorDelegate(this);
            }
        }
    }
}
