using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Pelvotor.Gui;
using Autodesk.Pelvotor.Gui.Logic;
using Autodesk.Pelvotor.Gui.ToolkitWrappers;
using Autodesk.Pelvotor.OdViewDll;
using StatusBar = Autodesk.Pelvotor.OdViewDll.StatusBar;

namespace Examples
{
    /// <summary>
    /// odview: the viewer program's part around the bridge DLL (008). A form is the viewer's main
    /// window; the entry makes only the calls the viewer would make, prints what each returned or
    /// changed, keeps the window up for a few seconds and then shuts the bridge down.
    /// </summary>
    static unsafe class OdViewEntry
    {
        /// <summary>
        /// Host side handed to MainWindowBridge.InitMainWindow; every member just prints, so the
        /// console shows which calls reached the host.
        /// </summary>
        class HostMainWindow : IMainWindow
        {
            public bool FullScreen { get; set; }
            public void ShowAppButtonTooltip() { Console.WriteLine("  host: show the application button's tooltip"); }
            public void CloseAppButtonTooltip() { Console.WriteLine("  host: close the application button's tooltip"); }
            public void UpdateItemsByNetMeeting(bool enabled) { Console.WriteLine("  host: collaboration items enabled {0}", enabled); }
        }

        /// <summary>
        /// Run is overridden so that CallStartup's call back into managed code shows up in the
        /// output.
        /// </summary>
        class Startup : StackOverflowProtectedStartup
        {
            public override void Run() { Console.WriteLine("startup: Run called through the native half"); }
        }

        public static int Run(string[] args)
        {
            // How long the window stays up after setup, defaulting to 4; int.Parse throws on a
            // non-numeric argument.
            int seconds = args.Length > 0 ? int.Parse(args[0]) : 4;
            // The app object must exist before the form runs, because Started and Closing read and
            // write its fields through theApp.
            Module1.theApp = Module1.New<App>();
            Module1.theApp->splashDisplayed = true;
            ATL.Module1.Mru.fileCount = 3;

            NWForm form = new NWForm { Text = "Viewer", ClientSize = new Size(560, 200) };
            Bitmap icon = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(icon))
            {
                g.Clear(Color.SteelBlue);
            }
            // Eight slots indexed by the Pane values, so every Pane value must cast to 0 through 7
            // or the assignment below throws.
            Control[] panes = new Control[8];
            foreach (LcOmFrame.Pane pane in Enum.GetValues(typeof(LcOmFrame.Pane)))
            {
                panes[(int)pane] = new Label { Text = pane.ToString(), AutoSize = true, BorderStyle = BorderStyle.Fixed3D };
            }
            // The image list holds only the one solid 16×16 icon, so 0, the BaseImageIndex set in
            // Started, is its only index.
            ProgressCustom progress = new ProgressCustom(new NWImageList(icon)) { Size = new Size(120, 25) };
            panes[(int)LcOmFrame.Pane.ProgressBar] = progress;

            // The bridge calls wait until the window is on screen; the seconds value is captured
            // for the closing timer.
            form.Shown += (sender, e) => Started(form, panes, progress, seconds);
            form.FormClosing += (sender, e) => Closing();
            Application.Run(form);
            return 0;
        }

        static void Started(NWForm form, Control[] panes, ProgressCustom progress, int seconds)
        {
            // Runs first, so the startup output comes before all the bridge calls.
            StackOverflowProtectedStartup.CallStartup(new Startup());

            InitDll.InitialiseMainWindow(form.Handle);
            // The frame window handle is compared with zero to print whether one exists.
            Console.WriteLine("main window: IsInit {0}, application frame window {1}", InitDll.IsInit(), AppFrameBridge.GetAppFrameHwnd() != IntPtr.Zero);

            StatusBar.InitStatusBar(form, panes);
            StatusBar.CreateOptionalBar((int)LcOmFrame.Pane.Optional1);
            StatusBar.CreateOptionalBar((int)LcOmFrame.Pane.ProgressBar);
            StatusBar.RefreshActiveStatusBarControls();
            StatusBar.SetStatusBarText("Ready");
            progress.BaseImageIndex = 0;
            // Sets 60 through the bar GetBar returns for the progress pane; the printout then
            // reads progress.Value, so it shows whether that bar is the ProgressCustom passed in.
            StatusBar.GetBar((int)LcOmFrame.Pane.ProgressBar).Value = 60;
            // The progress pane prints as [progress] and the other panes print their label text,
            // in status-bar order.
            Console.WriteLine("status bar: panes {0}; text \"{1}\"; progress {2} of {3}; GetBar(Message) is a bar {4}",
                string.Join(", ", form.StatusControls.Cast<Control>().Select(c => c == progress ? "[progress]" : c.Text)),
                form.StatusBarText, progress.Value, progress.Maximum, StatusBar.GetBar((int)LcOmFrame.Pane.Message) != null);

            // The splash flag is printed before and after a HideProgress made while g_main_frame
            // is still unset.
            Console.WriteLine("splash displayed {0}", Bridge.IsSplashScreenDisplayed());
            Bridge.HideProgress();
            Console.WriteLine("HideProgress without a frame: splash displayed {0}", Bridge.IsSplashScreenDisplayed());
            // A frame is allocated and stored through g_main_frame before ShowProgress, so the
            // later progress and CIP calls have a frame whose flags can be printed.
            Frame* frame = Module1.New<Frame>();
            *Module1.g_main_frame = frame;
            Bridge.ShowProgress();
            Console.WriteLine("ShowProgress with the frame: progress visible {0}", frame->progressVisible);
            Bridge.HideProgress();
            Bridge.DisplayCIPDialog();
            Console.WriteLine("HideProgress: progress visible {0}; CIP dialog displayed {1}", frame->progressVisible, frame->cipDialogDisplayed);
            Module1.automated = true;
            Bridge.EnableProgressWhenAutomated();
            Bridge.SetCOMAutomationAction(true);
            Console.WriteLine("automated {0}, progress when automated {1}, COM automation action {2}",
                Bridge.IsAutomated(), Module1.progressWhenAutomated, Bridge.IsCOMAutomationAction());

            // Fills the document's material and partition so that CurrentDiffuse and the unit
            // getters have something to read: red 0.8, blue 0.2, green left at its default, units
            // Feet.
            Doc* doc = Module1.OpenDocument();
            doc->userMaterial = Module1.New<LcOglMaterial>();
            doc->userMaterial->diffuse.floats[0] = 0.8f;
            doc->userMaterial->diffuse.floats[2] = 0.2f;
            doc->partition = Module1.New<LcOaPartition>();
            doc->partition->linearUnits = Autodesk.Pelvotor.Api.Units.Feet;
            Bridge.CurrentTransparency = 0.25;
            Bridge.QuickFindNext();
            Bridge.OnActivateApp(true);
            // units is assigned by the out parameter of GetPartitionLinearUnitsSafe; arguments are
            // evaluated left to right, so it is set before the next argument reads it.
            Autodesk.Pelvotor.Api.Units units;
            Autodesk.Pelvotor.Api.Color diffuse = Bridge.CurrentDiffuse;
            Console.WriteLine("document: viewer {0}, can close {1}, transparency {2}, diffuse ({3:0.0}, {4:0.0}, {5:0.0}), quick finds {6}",
                Bridge.EditViewer() == doc->activeView->viewer, Bridge.CanCloseDoc(), Bridge.CurrentTransparency, diffuse.R, diffuse.G, diffuse.B, doc->quickFinds);
            Console.WriteLine("document: units {0}, safe {1} ({2}), app active {3}, in enable-window code {4}",
                Bridge.GetPartitionLinearUnits(), Bridge.GetPartitionLinearUnitsSafe(out units), units, Module1.omview_core()->active, Bridge.IsInAppEnableWindowCode());

            // The frame pointer is read once; the effects of the AppFrameBridge calls below are
            // printed from its fields.
            AdApplicationFrame* appFrame = odViewDLL.applicationFrame;
            // The handlers are attached before ApplyAIRLookTheme and UpdateApplicationButton, so
            // any event those calls raise is printed.
            AppFrameBridge.AIRLookThemeChanged += (sender, e) => Console.WriteLine("  event: theme changed to {0}", Autodesk.Windows.ComponentManager.CurrentTheme);
            AppFrameBridge.AppButtonChanged += (sender, e) => Console.WriteLine("  event: application button changed");
            AppFrameBridge.ApplyAIRLookTheme(AppFrameBridge.ColorTheme.eLight);
            AppFrameBridge.ShowMenuBar(true);
            AppFrameBridge.UpdateApplicationButton();
            AppFrameBridge.EnableApplicationButton(true);
            AppFrameBridge.ForceImmediateTitleBarRepaint();
            AppFrameBridge.ForceRepaint();
            // 0x0112 is the Windows WM_SYSCOMMAND message, sent here with both parameters null.
            AppFrameBridge.ProcessMainFrameMessage(0x0112, null, null);
            AppFrameBridge.AppFrameSessionInitialized();
            Console.WriteLine("application frame: menu bar {0}, button enabled {1}, button updates {2}, theme applied {3}x, title redraws {4}, messages {5} (last 0x{6:X}), session {7}, menu destroyed {8}",
                appFrame->menuBarVisible, appFrame->appButtonEnabled, appFrame->appButtonUpdates, appFrame->darkThemeApplications,
                appFrame->window->redraws, appFrame->messages, appFrame->lastMessage, odViewDLL.frameSessionInitialized, appFrame->menuDestroyed);

            // The tree bar is created first so GetById has something to find. A second lookup
            // checks that the same handle comes back, and the find bar, never created, shows the
            // empty case.
            LcOmResizableControlBar* bar = odViewDLL.CreateControlBar((int)ToolbarEnum.eBAR_TREE_ID);
            DialogHandle tree = DialogHandle.GetById(ToolbarEnum.eBAR_TREE_ID);
            Console.WriteLine("docking bars: tree handle {0}, same again {1}, find bar {2}",
                tree != null, DialogHandle.GetById(ToolbarEnum.eBAR_TREE_ID) == tree, DialogHandle.GetById(ToolbarEnum.eBAR_FIND_ID) == null ? "none" : "found");
            // The effect of Destroy is read from the bar pointer kept from CreateControlBar.
            tree.Destroy();
            Console.WriteLine("docking bars: tree detached {0}", bar->wnd.detached);

            OdExportCommand.AddCommand("export-nwd");
            OdExportCommand.AddCommand("export-fbx");
            Console.WriteLine("export commands: {0} ({1}, {2})", OdExportCommand.Count, OdExportCommand.get_Command(0), OdExportCommand.get_Command(1));
            OdExportCommand.ClearCommands();
            Console.WriteLine("export commands after clearing: {0}; recent files {1}; start hidden {2}", OdExportCommand.Count, MruState.FileCount, HiddenState.StartHidden);
            // The host window is registered before the FullScreen and tooltip calls, so any call
            // the bridge passes on prints a "host:" line.
            MainWindowBridge.InitMainWindow(new HostMainWindow());
            MainWindowBridge.FullScreen = true;
            MainWindowBridge.ShowAppButtonTooltip();
            MainWindowBridge.CloseAppButtonTooltip();
            MainWindowBridge.UpdateItemsByNetMeeting(false);
            Console.WriteLine("main window: full screen {0}", MainWindowBridge.FullScreen);

            // dlg_FIND is the help id. ShowHelp is called once before the override is subscribed
            // and once after, and the handler marks the request as handled.
            MFCHelp help = new MFCHelp("dlg_FIND");
            help.ShowHelp();
            help.SubscribeOverrideHelp((sender, e) => e.Handled = true);
            help.ShowHelp();
            Console.WriteLine("help: topics shown {0} (a second request was handled by the override)", string.Join(", ", NWHelp.ShownTopics));

            // MakeFrameModal is disposed at the end of the using block, so form.Enabled is printed
            // once inside the block and once after it.
            using (new MakeFrameModal())
            {
                Console.WriteLine("modal frame: main form enabled {0}", form.Enabled);
            }
            Console.WriteLine("modal frame disposed: main form enabled {0}", form.Enabled);

            // With the default 4 the interval is 4000 ms; a seconds value below 1 makes Interval
            // throw, because the timer needs a positive interval.
            Timer timer = new Timer { Interval = seconds * 1000 };
            timer.Tick += (sender, e) => form.Close();
            timer.Start();
        }

        /// <summary>
        /// Runs from FormClosing and prints whether the bridge reports itself uninitialised and
        /// without a frame window after TerminateMainWindow.
        /// </summary>
        static void Closing()
        {
            InitDll.TerminateMainWindow();
            Console.WriteLine("closed: IsInit {0}, application frame window {1}", InitDll.IsInit(), AppFrameBridge.GetAppFrameHwnd() != IntPtr.Zero);
            InitDll.SetAutoCache(true);
            InitDll.TerminateResources();
            // Arguments are evaluated left to right, so propsSaved is read before TerminateApp
            // runs and ended is read after it.
            Console.WriteLine("auto cache {0}/{1}; properties saved {2}; TerminateApp returned {3}, app ended {4}",
                odViewDLL.defaultAutoConvertMode, odViewDLL.autoConvertForAll, Module1.theApp->propsSaved, InitDll.TerminateApp(), Module1.theApp->ended);
        }
    }
}
