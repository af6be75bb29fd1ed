// Stand-in for the native half of part 008's mixed-mode DLL and the viewer core behind it (document
// model, renderer, MFC frame): the globals Module1, ATL.Module1 and odViewDLL and the native types
// that the bridge points at. It is compiled into 008's assembly. The core is not rebuilt: these are
// plain blocks of unmanaged memory that hold the state the bridge sets and reads back. The host's part
// (the example, a test) fills them: it puts a frame into g_main_frame, opens a document into
// g_active_doc, sets theApp and creates docking bars.
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Autodesk.Pelvotor.Api;
using Autodesk.Pelvotor.OdViewDll;

public unsafe struct WindowHandle
{
    public WindowHandle* parent;
    public int redraws;
}

public unsafe struct CWnd
{
    public bool detached;
    public WindowHandle* parent;
}

/// <summary>A docking bar; its CWnd comes first, so a bar's pointer is its window's pointer.</summary>
public struct LcOmResizableControlBar
{
    public CWnd wnd;
    public int toolbarId;

    public int GetToolbarId()
    {
        return toolbarId;
    }
}

public struct LcOmFrame
{
    /// <summary>The status bar's panes; optional pane n is bit 1 &lt;&lt; n of the optional-bar mask.</summary>
    public enum Pane
    {
        ModelStatus = 0,
        Message = 1,
        IndicatorRight = 2,
        Optional1 = 3,
        Optional2 = 4,
        ProgressBar = 5,
        Optional4 = 6,
        Optional5 = 7
    }
}

public struct Frame
{
    public bool progressVisible;
    public bool cipDialogDisplayed;
}

public struct App
{
    public bool splashDisplayed;
    public bool propsSaved;
    public bool ended;
}

/// <summary>An open document; LcOmDoc and DocState are other views of the same block.</summary>
public unsafe struct Doc
{
    public LcOmView* activeView;
    public LcOglMaterial* userMaterial;
    public LcOaPartition* partition;
    public LcOpKernelEx* kernel;
    public int quickFinds;
}

public struct LcOmDoc
{
}

public struct DocState
{
}

public struct View
{
}

public unsafe struct LcOmView
{
    public LcOmViewer* viewer;
}

public struct LcOmViewer
{
    public bool active;
}

public struct LcOpKernelEx
{
}

public unsafe struct LcOglVec3f
{
    public fixed float floats[3];
}

public struct LcOglMaterial
{
    public float transparency;
    public LcOglVec3f diffuse;
}

public struct LcOaPartition
{
    public Units linearUnits;
}

public struct AdApplicationFrame
{
    public unsafe WindowHandle* window;
    public bool menuInit;
    public bool menuDestroyed;
    public bool menuBarVisible;
    public bool appButtonEnabled;
    public int appButtonUpdates;
    public int darkThemeApplications;
    public int messages;
    public uint lastMessage;
}

public static unsafe class Module1
{
    /// <summary>Slots in unmanaged memory: the main frame and the active document, null until set.</summary>
    public static readonly Frame** g_main_frame = (Frame**)New<System.IntPtr>();
    public static readonly Doc** g_active_doc = (Doc**)New<System.IntPtr>();
    public static readonly int* g_b_in_enable_modeless_code = New<int>();

    public static App* theApp;
    public static bool automated;
    public static bool progressWhenAutomated;
    public static bool comAutomationAction;
    public static bool modalDialogActive;

    static readonly LcOmViewer* s_coreViewer = New<LcOmViewer>();

    /// <summary>A zeroed block of unmanaged memory for one T, never freed.</summary>
    public static T* New<T>() where T : unmanaged
    {
        T* block = (T*)Marshal.AllocHGlobal(sizeof(T));
        *block = default(T);
        return block;
    }

    /// <summary>Opens a document with an active view and makes it the active document.</summary>
    public static Doc* OpenDocument()
    {
        Doc* doc = New<Doc>();
        doc->activeView = New<LcOmView>();
        doc->activeView->viewer = New<LcOmViewer>();
        doc->kernel = New<LcOpKernelEx>();
        *g_active_doc = doc;
        return doc;
    }

    public static bool IsAutomated()
    {
        return automated;
    }

    public static void EnableProgressWhenAutomated()
    {
        progressWhenAutomated = true;
    }

    public static void DisableProgressWhenAutomated()
    {
        progressWhenAutomated = false;
    }

    public static bool IsCOMAutomationAction()
    {
        return comAutomationAction;
    }

    public static void nwui_SetCOMAutomationAction(bool b)
    {
        comAutomationAction = b;
    }

    /// <summary>Runs the startup that StackOverflowProtectedStartup.CallStartup hands over.</summary>
    public static void CallProtectedStartup()
    {
        StackOverflowProtectedStartup.m_startup.Run();
    }

    public static App* nwui_get_app()
    {
        return theApp;
    }

    public static bool nwui_IsSplashScreenDisplayed(App* app)
    {
        return app->splashDisplayed;
    }

    public static void nwui_RemoveSplashScreen(App* app)
    {
        app->splashDisplayed = false;
    }

    public static void nwui_Remove_Or_Ghost_Progress(Frame* frame)
    {
        frame->progressVisible = false;
    }

    public static void nwui_Show_Ghosted_Progress(Frame* frame)
    {
        frame->progressVisible = true;
    }

    public static void nwui_Show_CIP_Dialog(Frame* frame, bool modal)
    {
        if (frame != null)
        {
            frame->cipDialogDisplayed = true;
        }
    }

    public static bool nwui_can_close_doc(Doc* doc)
    {
        return !modalDialogActive;
    }

    public static void nwui_quickfind_next(Doc* doc)
    {
        if (doc != null)
        {
            doc->quickFinds++;
        }
    }

    public static LcOmView* omdoc_active_view(LcOmDoc* doc)
    {
        return ((Doc*)doc)->activeView;
    }

    public static LcOmViewer* omview_get_cast_camera(LcOmView* view)
    {
        return view->viewer;
    }

    public static LcOmViewer* omview_core()
    {
        return s_coreViewer;
    }

    public static void omview_activate(LcOmViewer* viewer, bool active)
    {
        viewer->active = active;
    }

    public static LcOglMaterial* omview_user_material(Doc* doc)
    {
        return doc == null ? null : doc->userMaterial;
    }

    public static float lcogl_get_material_user_transparency(LcOglMaterial* material)
    {
        return material->transparency;
    }

    public static LcOglVec3f* lcogl_get_material_user_diffuse(LcOglMaterial* material)
    {
        return &material->diffuse;
    }

    public static LcOpKernelEx* omdoc_opkernelex(LcOmDoc* doc)
    {
        return doc == null ? null : ((Doc*)doc)->kernel;
    }

    /// <summary>The current selection set, here the user material that it carries.</summary>
    public static LcOglMaterial* GetCurrentSelectionSetWithoutMemory(DocState* state)
    {
        return ((Doc*)state)->userMaterial;
    }

    public static void omoperator_set_transparency(LcOpKernelEx* kernel, LcOglMaterial* selection, float transparency)
    {
        if (selection != null)
        {
            selection->transparency = transparency;
        }
    }

    public static LcOaPartition* odoc_imp_partition(Doc* doc)
    {
        return doc->partition;
    }

    public static Units omdoc_linear_units(LcOaPartition* partition)
    {
        return partition->linearUnits;
    }

    internal static void ConstructWideStrings(LcUWideString* b, LcUWideString* e)
    {
        for (LcUWideString* p = b; p < e; p++)
        {
            *p = default(LcUWideString);
        }
    }

    internal static void DestroyWideString(LcUWideString* b)
    {
        *b = default(LcUWideString);
    }
}

namespace ATL
{
    public struct CRecentFileList
    {
        public int fileCount;
    }

    public static unsafe class Module1
    {
        public static bool m_startHidden;
        public static CRecentFileList Mru;

        public static int get_FileCount(ref CRecentFileList list)
        {
            return list.fileCount;
        }

        internal static void ConstructNativeRanges(NativeRange* b, NativeRange* e)
        {
            for (NativeRange* p = b; p < e; p++)
            {
                *p = default(NativeRange);
            }
        }

        internal static void DestroyNativeRange(NativeRange* b)
        {
            *b = default(NativeRange);
        }
    }
}

namespace Autodesk.Pelvotor.OdViewDll
{
    public static unsafe class odViewDLL
    {
        public static WindowHandle* mainFrameHandle;
        public static readonly System.IntPtr moduleInstance = Marshal.GetHINSTANCE(typeof(odViewDLL).Module);
        public static System.IntPtr resourceInstance;
        public static bool frameSessionInitialized;
        public static int defaultAutoConvertMode;
        public static int autoConvertForAll;
        public static WindowHandle* mdiClient;
        public static AdApplicationFrame* applicationFrame;
        public static bool mdiClientDark;

        static readonly Dictionary<int, System.IntPtr> s_controlBars = new Dictionary<int, System.IntPtr>();

        /// <summary>Creates the docking bar with this id, as the viewer's frame does at start.</summary>
        public static LcOmResizableControlBar* CreateControlBar(int id)
        {
            LcOmResizableControlBar* bar = Module1.New<LcOmResizableControlBar>();
            bar->toolbarId = id;
            s_controlBars[id] = (System.IntPtr)bar;
            return bar;
        }

        public static LcOmResizableControlBar* GetCustomControlBar(int id)
        {
            System.IntPtr bar;
            return s_controlBars.TryGetValue(id, out bar) ? (LcOmResizableControlBar*)bar : null;
        }

        public static void DetachControlBar(CWnd* wnd)
        {
            wnd->detached = true;
        }

        public static void RestoreControlBarParent(CWnd* wnd, WindowHandle* parent)
        {
            wnd->parent = parent;
        }

        /// <summary>
        /// Reads the stored parent. Win32 GetParent can also return a popup window's owner and
        /// gives null for an invalid handle, whereas a null pointer here is dereferenced.
        /// </summary>
        public static WindowHandle* GetParent(WindowHandle* wnd)
        {
            return wnd->parent;
        }

        public static void SetDefaultAutoConvertMode(int mode)
        {
            defaultAutoConvertMode = mode;
        }

        public static void SetAutoConvertForAll(int all)
        {
            autoConvertForAll = all;
        }

        public static App* AdApp_GetNWApplication()
        {
            return Module1.theApp;
        }

        /// <summary>The main window is up: the application frame and the MDI client come into being.</summary>
        public static void AdApp_CommitApplicationRestore(App* app)
        {
            applicationFrame = Module1.New<AdApplicationFrame>();
            applicationFrame->window = Module1.New<WindowHandle>();
            AppFrameBridgeGlobals.appFrame = applicationFrame;
            AppFrameBridgeGlobals.hWndMainFrame = mainFrameHandle;
            mdiClient = Module1.New<WindowHandle>();
        }

        public static void AdApp_CommitApplicationClose(App* app)
        {
            applicationFrame = null;
            AppFrameBridgeGlobals.appFrame = null;
            AppFrameBridgeGlobals.hWndMainFrame = null;
            mdiClient = null;
        }

        public static int AdApp_CommitApplicationEnd(App* app)
        {
            if (app != null)
            {
                app->ended = true;
            }
            return 0;
        }

        public static void SaveProps(App* app)
        {
            if (app != null)
            {
                app->propsSaved = true;
            }
        }

        public static WindowHandle* AdApp_GetMDIClient()
        {
            return mdiClient;
        }

        public static void AdApp_SetDarkTheme(WindowHandle* mdi)
        {
            mdiClientDark = true;
        }

        public static void AdApp_SetLightTheme(WindowHandle* mdi)
        {
            mdiClientDark = false;
        }

        public static WindowHandle* GetApplicationFrameWindow(AdApplicationFrame* frame)
        {
            return frame->window;
        }

        /// <summary>
        /// Only counts the call: rect, region and flags are ignored and nothing is repainted. Win32
        /// RedrawWindow, by contrast, invalidates and updates what they name and returns whether it
        /// succeeded.
        /// </summary>
        public static void RedrawWindow(WindowHandle* wnd, void* rect, void* region, uint flags)
        {
            wnd->redraws++;
        }

        public static void AdAppFrame_SetMenuInit(AdApplicationFrame* frame, bool init)
        {
            frame->menuInit = init;
        }

        public static void AdAppFrame_DestroyMenu(AdApplicationFrame* frame)
        {
            frame->menuDestroyed = true;
        }

        public static void AdAppFrame_ProcessMainFrameMessage(AdApplicationFrame* frame, WindowHandle* mainFrame, uint message, void* wParam, void* lParam)
        {
            frame->messages++;
            frame->lastMessage = message;
        }

        public static void AdAppFrame_ShowAppFrameMenuBar(AdApplicationFrame* frame, bool visible)
        {
            frame->menuBarVisible = visible;
        }

        public static void AdAppFrame_UpdateAppButton(AdApplicationFrame* frame)
        {
            frame->appButtonUpdates++;
        }

        public static void AdAppFrame_ApplyDarkTheme(AdApplicationFrame* frame, WindowHandle* mainFrame)
        {
            frame->darkThemeApplications++;
        }

        public static void AEnableAppButton(AdApplicationFrame* frame, bool enabled)
        {
            frame->appButtonEnabled = enabled;
        }
    }
}
