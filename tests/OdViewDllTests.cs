/*
 * Exercises the viewer's managed bridges over its native core: main window start and stop, status
 * bar panes and progress painting, and the Bridge reading and changing the active document. It
 * also covers the application frame, docking bars, export commands, host callbacks, help
 * overrides, startup and modal frames. The core's globals are raw pointers and statics that live
 * for the whole process, so the constructor clears them and Dispose tears down any main window a
 * test left initialised. NewApp and HandOverPanes give tests a fresh app and a full set of eight
 * status panes.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Pelvotor.Api;
using Color = System.Drawing.Color;
using Autodesk.Pelvotor.Gui;
using Autodesk.Pelvotor.Gui.Logic;
using Autodesk.Pelvotor.Gui.ToolkitWrappers;
using Autodesk.Pelvotor.OdViewDll;
using Xunit;
using StatusBar = Autodesk.Pelvotor.OdViewDll.StatusBar;

public unsafe class OdViewDllTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own shown form.
    /// </summary>
    readonly NWForm m_form = new NWForm();

    public OdViewDllTests()
    {
        // What the viewer's core holds lives for the process: each test starts with no frame, no
        // document and no app.
        *Module1.g_main_frame = null;
        *Module1.g_active_doc = null;
        Module1.theApp = null;
        m_form.Show();
    }

    public void Dispose()
    {
        // Only when a test left the window up; TheMainWindowStartsAndEnds already terminates it
        // itself.
        if (InitDll.IsInit())
        {
            InitDll.TerminateMainWindow();
        }
        m_form.Dispose();
    }

    /// <summary>
    /// Allocates an App through the core's allocator and installs it as theApp; splashDisplayed
    /// seeds the splash state that the Bridge tests read and clear.
    /// </summary>
    static App* NewApp(bool splashDisplayed)
    {
        Module1.theApp = Module1.New<App>();
        Module1.theApp->splashDisplayed = splashDisplayed;
        return Module1.theApp;
    }

    [Fact]
    public void TheMainWindowStartsAndEnds()
    {
        App* app = NewApp(false);

        InitDll.InitialiseMainWindow(m_form.Handle);
        Assert.True(InitDll.IsInit());
        Assert.Same(m_form, OdViewFrame.MainForm);
        Assert.NotEqual(IntPtr.Zero, AppFrameBridge.GetAppFrameHwnd());

        // SetAutoCache(true) is checked afterwards through autoConvertForAll, which must read 1.
        InitDll.TerminateMainWindow();
        InitDll.SetAutoCache(true);
        InitDll.TerminateResources();
        Assert.False(InitDll.IsInit());
        Assert.Null(OdViewFrame.MainForm);
        Assert.Equal(IntPtr.Zero, AppFrameBridge.GetAppFrameHwnd());
        Assert.Equal(1, odViewDLL.autoConvertForAll);
        Assert.True(app->propsSaved);
        // TerminateApp runs last, after the window and resources are gone; it returns 0 and marks
        // the app ended.
        Assert.Equal(0, InitDll.TerminateApp());
        Assert.True(app->ended);
    }

    Control[] HandOverPanes(ProgressCustom progress)
    {
        // Eight labels named after Pane values 0 to 7, so each array index equals its pane code;
        // the ProgressBar slot is then replaced by the real progress control.
        Control[] panes = Enumerable.Range(0, 8).Select(i => (Control)new Label { Text = ((LcOmFrame.Pane)i).ToString() }).ToArray();
        panes[(int)LcOmFrame.Pane.ProgressBar] = progress;
        StatusBar.InitStatusBar(m_form, panes);
        return panes;
    }

    [Fact]
    public void TheStatusBarShowsTheHandedOverPanesAndTheProgress()
    {
        // A solid red image is the only entry of the image list, so BaseImageIndex 0 paints red
        // where the bar is filled.
        Bitmap image = new Bitmap(16, 16);
        using (Graphics g = Graphics.FromImage(image))
        {
            g.Clear(Color.Red);
        }
        ProgressCustom progress = new ProgressCustom(new NWImageList(image)) { Size = new Size(100, 25), BaseImageIndex = 0 };
        Control[] panes = HandOverPanes(progress);

        StatusBar.CreateOptionalBar((int)LcOmFrame.Pane.ProgressBar);
        StatusBar.RefreshActiveStatusBarControls();
        StatusBar.SetStatusBarText("Ready");
        // With Value 40 on a 100-pixel bar, the checks below expect red inside the fill at (5,5),
        // blue at (40,20) and light gray just past it at (42,20).
        StatusBar.GetBar((int)LcOmFrame.Pane.ProgressBar).Value = 40;

        // Panes 0 to 2 appear without CreateOptionalBar, followed by the one pane that was
        // created; only the first four controls are compared.
        Assert.Equal(new[] { panes[0], panes[1], panes[2], progress }, m_form.StatusControls.Cast<Control>().Take(4));
        Assert.Equal("Ready", m_form.StatusBarText);
        Assert.Same(panes[1], StatusBar.GetControl((int)LcOmFrame.Pane.Message));
        Assert.Null(StatusBar.GetBar((int)LcOmFrame.Pane.Message));
        using (Bitmap painted = new Bitmap(100, 25))
        {
            progress.DrawToBitmap(painted, new Rectangle(0, 0, 100, 25));
            Assert.Equal(Color.Red.ToArgb(), painted.GetPixel(5, 5).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), painted.GetPixel(40, 20).ToArgb());
            Assert.Equal(Color.LightGray.ToArgb(), painted.GetPixel(42, 20).ToArgb());
        }
    }

    [Fact]
    public void OptionalPanesFollowTheFixedOnesInTheCodesOrder()
    {
        // The progress control is built with no image list; this test looks only at pane order,
        // not painting.
        Control[] panes = HandOverPanes(new ProgressCustom(null));
        foreach (LcOmFrame.Pane pane in new[] { LcOmFrame.Pane.Optional5, LcOmFrame.Pane.Optional4, LcOmFrame.Pane.Optional1, LcOmFrame.Pane.Optional2, LcOmFrame.Pane.ProgressBar })
        {
            StatusBar.CreateOptionalBar((int)pane);
        }

        StatusBar.RefreshActiveStatusBarControls();

        // Indices into panes: the three fixed panes first, then the five created ones in the
        // positions listed here, which are not in ascending index order.
        int[] order = { 0, 1, 2, 5, 4, 3, 6, 7 };
        Assert.Equal(order.Select(i => panes[i]), m_form.StatusControls.Cast<Control>());
    }

    [Fact]
    public void ProgressAndSplashFollowTheFrameAndTheAutomationFlags()
    {
        App* app = NewApp(true);
        // With a frame installed, ShowProgress and HideProgress act on the frame; the next test
        // covers the case with no frame.
        Frame* frame = Module1.New<Frame>();
        *Module1.g_main_frame = frame;

        Bridge.ShowProgress();
        Assert.True(frame->progressVisible);
        Bridge.HideProgress();
        Assert.False(frame->progressVisible);
        // NewApp(true) seeded the splash as displayed, so it reads true until RemoveSplashScreen.
        Assert.True(Bridge.IsSplashScreenDisplayed());
        Bridge.RemoveSplashScreen();
        Assert.False(Bridge.IsSplashScreenDisplayed());
        Bridge.DisplayCIPDialog();
        Assert.True(frame->cipDialogDisplayed);

        // Set on the core side; the assertion expects Bridge.IsAutomated to report it, together
        // with the two flags set below.
        Module1.automated = true;
        Bridge.EnableProgressWhenAutomated();
        Bridge.SetCOMAutomationAction(true);
        Assert.True(Bridge.IsAutomated() && Module1.progressWhenAutomated && Bridge.IsCOMAutomationAction());
        Bridge.DisableProgressWhenAutomated();
        Bridge.SetCOMAutomationAction(false);
        Assert.False(Module1.progressWhenAutomated || Bridge.IsCOMAutomationAction());
    }

    [Fact]
    public void HideProgressWithNoFrameRemovesOnlyTheSplashScreen()
    {
        App* app = NewApp(true);

        // With no frame, HideProgress still clears the app's splash flag, and the following
        // ShowProgress must not bring the splash back.
        Bridge.HideProgress();
        Bridge.ShowProgress();

        Assert.False(app->splashDisplayed);
        Assert.False(Bridge.IsSplashScreenDisplayed());
        // With theApp null, IsSplashScreenDisplayed must report false rather than fail.
        Module1.theApp = null;
        Assert.False(Bridge.IsSplashScreenDisplayed());
    }

    [Fact]
    public void TheActiveDocumentIsReadAndChangedThroughTheBridge()
    {
        // OpenDocument gives a document with an active view and viewer, and the Bridge reads it as
        // the active document.
        Doc* doc = Module1.OpenDocument();
        doc->userMaterial = Module1.New<LcOglMaterial>();
        // Index 1 of the diffuse floats is what CurrentDiffuse reports as G, so 0.5 is expected
        // there.
        doc->userMaterial->diffuse.floats[1] = 0.5f;
        doc->partition = Module1.New<LcOaPartition>();
        doc->partition->linearUnits = Units.Feet;
        *Module1.g_b_in_enable_modeless_code = 1;

        // The setter writes the active document's material transparency, which reads back as 0.5.
        Bridge.CurrentTransparency = 0.5;
        Bridge.QuickFindNext();
        // Must set the core's active flag, which is read through omview_core().
        Bridge.OnActivateApp(true);
        Units units;

        Assert.True(Bridge.EditViewer() == doc->activeView->viewer);
        Assert.True(Bridge.CanCloseDoc());
        Assert.Equal(0.5, Bridge.CurrentTransparency);
        Assert.Equal(0.5, Bridge.CurrentDiffuse.G);
        Assert.Equal(1, doc->quickFinds);
        Assert.Equal(Units.Feet, Bridge.GetPartitionLinearUnits());
        Assert.True(Bridge.GetPartitionLinearUnitsSafe(out units));
        Assert.Equal(Units.Feet, units);
        Assert.True(Module1.omview_core()->active);
        Assert.True(Bridge.IsInAppEnableWindowCode());
        *Module1.g_b_in_enable_modeless_code = 0;
    }

    [Fact]
    public void WithoutADocumentOrItsPartsTheBridgeReadsNothingAndChangesNothing()
    {
        Doc* doc = Module1.OpenDocument();
        doc->userMaterial = Module1.New<LcOglMaterial>();
        doc->userMaterial->transparency = 0.3f;
        Units units;
        // No partition is set yet, so the safe getter returns false instead of reading units.
        Assert.False(Bridge.GetPartitionLinearUnitsSafe(out units));
        // With no active view there is no viewer to edit.
        doc->activeView = null;
        Assert.True(Bridge.EditViewer() == null);

        *Module1.g_active_doc = null;
        // With no active document, this must leave the old document's 0.3 transparency alone, and
        // every getter falls back to 0.0, null diffuse, false and a null viewer.
        Bridge.CurrentTransparency = 0.9;

        Assert.Equal(0.3f, doc->userMaterial->transparency);
        Assert.Equal(0.0, Bridge.CurrentTransparency);
        Assert.Null(Bridge.CurrentDiffuse);
        Assert.False(Bridge.GetPartitionLinearUnitsSafe(out units));
        Assert.True(Bridge.EditViewer() == null);
    }

    [Fact]
    public void TheApplicationFrameTakesTheThemeMenuButtonRepaintsAndMessages()
    {
        InitDll.InitialiseMainWindow(m_form.Handle);
        // The frame pointer is taken right after initialisation; the assertions read the flags and
        // counters that the calls below leave on it.
        AdApplicationFrame* frame = odViewDLL.applicationFrame;
        int themeEvents = 0, buttonEvents = 0;
        EventHandler onTheme = (sender, e) => themeEvents++, onButton = (sender, e) => buttonEvents++;
        AppFrameBridge.AIRLookThemeChanged += onTheme;
        AppFrameBridge.AppButtonChanged += onButton;
        try
        {
            // Raises AIRLookThemeChanged once and must not leave the MDI client dark;
            // darkThemeApplications is expected at 2 after the whole sequence.
            AppFrameBridge.ApplyAIRLookTheme(AppFrameBridge.ColorTheme.eLight);
            AppFrameBridge.ShowMenuBar(true);
            AppFrameBridge.UpdateApplicationButton();
            AppFrameBridge.EnableApplicationButton(true);
            AppFrameBridge.ForceImmediateTitleBarRepaint();
            AppFrameBridge.ForceRepaint();
            // 0x0112 is the Windows WM_SYSCOMMAND message; the frame must record it as its last
            // message.
            AppFrameBridge.ProcessMainFrameMessage(0x0112, null, null);
            AppFrameBridge.AppFrameSessionInitialized();
        }
        finally
        {
            // The events are static, so handlers are removed even if a call throws; otherwise
            // later tests would still count into these locals.
            AppFrameBridge.AIRLookThemeChanged -= onTheme;
            AppFrameBridge.AppButtonChanged -= onButton;
        }

        Assert.Equal(Autodesk.Windows.Themes.Light, Autodesk.Windows.ComponentManager.CurrentTheme);
        Assert.False(odViewDLL.mdiClientDark);
        Assert.Equal(1, themeEvents);
        Assert.Equal(1, buttonEvents);
        Assert.True(frame->menuBarVisible && frame->appButtonEnabled && frame->menuInit && frame->menuDestroyed);
        Assert.Equal(1, frame->appButtonUpdates);
        Assert.Equal(2, frame->darkThemeApplications);
        Assert.Equal(1, frame->window->redraws);
        Assert.Equal(0x0112u, frame->lastMessage);
        Assert.True(odViewDLL.frameSessionInitialized);
        // After initialisation, GetAppFrameHwnd returns the frame's window pointer as the handle.
        Assert.Equal((IntPtr)frame->window, AppFrameBridge.GetAppFrameHwnd());
    }

    [Fact]
    public void TheApplicationButtonEventIsRaisedEvenWithNoFrame()
    {
        int buttonEvents = 0;
        EventHandler onButton = (sender, e) => buttonEvents++;
        AppFrameBridge.AppButtonChanged += onButton;
        // No main window is initialised in this test, yet the event must still fire once.
        AppFrameBridge.UpdateApplicationButton();
        AppFrameBridge.AppButtonChanged -= onButton;

        Assert.Equal(1, buttonEvents);
    }

    [Fact]
    public void ADockingBarHasOneHandleAndNoBarGivesNone()
    {
        LcOmResizableControlBar* bar = odViewDLL.CreateControlBar((int)ToolbarEnum.eBAR_MEASURE_ID);

        // GetById must return the same handle object each time for a bar that exists, and null for
        // an ID no bar was created for.
        DialogHandle handle = DialogHandle.GetById(ToolbarEnum.eBAR_MEASURE_ID);
        Assert.Same(handle, DialogHandle.GetById(ToolbarEnum.eBAR_MEASURE_ID));
        Assert.Null(DialogHandle.GetById(ToolbarEnum.eBAR_REDLINE_ID));
        // Destroying the handle must detach the native bar's window.
        handle.Destroy();
        Assert.True(bar->wnd.detached);
    }

    [Fact]
    public void ExportCommandsRecentFilesHiddenStartAndMainWindowCallbacksReachTheHost()
    {
        OdExportCommand.AddCommand("nwd");
        OdExportCommand.AddCommand("fbx");
        // These globals are set on the native side; MruState and HiddenState must report them
        // through the managed side.
        ATL.Module1.Mru.fileCount = 4;
        ATL.Module1.m_startHidden = true;
        // Reads false before any host window is registered.
        Assert.False(MainWindowBridge.FullScreen);
        HostWindow host = new HostWindow();
        // After InitMainWindow, FullScreen and UpdateItemsByNetMeeting are forwarded to the host.
        MainWindowBridge.InitMainWindow(host);
        MainWindowBridge.FullScreen = true;
        MainWindowBridge.UpdateItemsByNetMeeting(true);

        Assert.Equal(2, OdExportCommand.Count);
        // Zero-based, so index 1 is the second command added.
        Assert.Equal("fbx", OdExportCommand.get_Command(1));
        Assert.Equal(4, MruState.FileCount);
        Assert.True(HiddenState.StartHidden);
        Assert.True(host.FullScreen && MainWindowBridge.FullScreen && host.NetMeeting);
        // Export commands and the hidden-start flag are process-wide, so both are reset here.
        OdExportCommand.ClearCommands();
        ATL.Module1.m_startHidden = false;
    }

    [Fact]
    public void NoExportCommandIsCountedAfterClearing()
    {
        OdExportCommand.AddCommand("nwd");
        OdExportCommand.ClearCommands();

        Assert.Equal(0, OdExportCommand.Count);
    }

    /// <summary>
    /// Records what MainWindowBridge forwards to it; the tooltip calls do nothing here.
    /// </summary>
    class HostWindow : IMainWindow
    {
        public bool FullScreen { get; set; }
        public bool NetMeeting;
        public void ShowAppButtonTooltip() { }
        public void CloseAppButtonTooltip() { }
        public void UpdateItemsByNetMeeting(bool enabled) { NetMeeting = enabled; }
    }

    [Fact]
    public void HelpIsShownUnlessAnOverrideHandlesIt()
    {
        // ShownTopics is static, so it is emptied before counting.
        NWHelp.ShownTopics.Clear();
        MFCHelp help = new MFCHelp("dlg_FIND");

        help.ShowHelp();
        // The override marks the request handled, so the second ShowHelp shows nothing and
        // dlg_FIND appears only once.
        help.SubscribeOverrideHelp((sender, e) => e.Handled = true);
        help.ShowHelp();
        MFCHelp.IgnoreHelpRequest = true;
        // Read through NWHelp while set, then reset so that later help requests are not ignored.
        bool ignored = NWHelp.IgnoreHelpRequest;
        MFCHelp.IgnoreHelpRequest = false;

        Assert.Equal(new[] { "dlg_FIND" }, NWHelp.ShownTopics);
        Assert.True(ignored);
    }

    class Startup : StackOverflowProtectedStartup
    {
        public StackOverflowProtectedStartup Running;
        /// <summary>
        /// Records m_startup during Run, while the startup is still held there.
        /// </summary>
        public override void Run() { Running = m_startup; }
    }

    [Fact]
    public void TheStartupRunsThroughTheNativeHalf()
    {
        Startup startup = new Startup();

        // The test expects m_startup to hold this startup while Run executes and to be null again
        // once CallStartup returns.
        StackOverflowProtectedStartup.CallStartup(startup);

        Assert.Same(startup, startup.Running);
        Assert.Null(StackOverflowProtectedStartup.m_startup);
    }

    [Fact]
    public void TheMainFormIsDisabledWhileTheModalFrameLives()
    {
        InitDll.InitialiseMainWindow(m_form.Handle);

        // The form must stay disabled for the lifetime of the MakeFrameModal object and be enabled
        // again once it is disposed.
        using (new MakeFrameModal())
        {
            Assert.False(m_form.Enabled);
        }

        Assert.True(m_form.Enabled);
    }
}
