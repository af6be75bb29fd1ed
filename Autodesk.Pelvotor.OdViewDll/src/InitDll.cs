/*
 * Startup and shutdown helpers that push state into odViewDLL. InitialiseMainWindow stores the top
 * window handle, commits the native restore, records the WinForms form and sets the init flag
 * last. TerminateMainWindow clears the flag first, then undoes these steps.
 * InitialiseResourcesConfig is a set of flags that all default to false.
 */
using System;
using System.Security.Principal;
using System.Windows.Forms;

namespace Autodesk.Pelvotor.OdViewDll {
  public class InitialiseResourcesConfig
  {
    public bool RegServer = false;
    public bool UnregServer = false;
    public bool RegPerUser = false;
    public bool COMAutomationStartup = false;
    public bool NoReg = false;
    public bool PureReg = false;
    public bool HiddenGui = false;
    public bool EarlyExit = false;
  }

  public class InitDll
    {
        public static int create_count = 1;
        public static void DummyInit()
        {
        }

        public static void SetAutoCache(bool b)
        {
            // Maps true to 1 and false to 0 for both native auto-convert settings.
            odViewDLL.SetDefaultAutoConvertMode(b ? 1 : 0);
            odViewDLL.SetAutoConvertForAll(b ? 1 : 0);
        }

        public static unsafe void TerminateResources()
        {
            // Clears the resolver before the native properties are saved.
            Autodesk.Pelvotor.Internal.ApiImplementation.ApplicationImpl.RoamerResolveImpl = null;
            odViewDLL.SaveProps(odViewDLL.AdApp_GetNWApplication());
        }

        public static unsafe int TerminateApp()
        {
            return odViewDLL.AdApp_CommitApplicationEnd(odViewDLL.AdApp_GetNWApplication());
        }

    public static unsafe void InitialiseMainWindow(IntPtr topHandle)
    {
      odViewDLL.mainFrameHandle = (WindowHandle*)topHandle.ToPointer();
      odViewDLL.resourceInstance = odViewDLL.moduleInstance;
      odViewDLL.AdApp_CommitApplicationRestore(odViewDLL.AdApp_GetNWApplication());
      // Control.FromHandle gives null when no managed control owns the handle, so MainForm becomes
      // null. A non-Form control would make the cast throw InvalidCastException.
      OdViewFrame.MainForm = (Form)Control.FromHandle(topHandle);
      // Set last, so IsInit reports true only after every step above has returned.
      s_init = true;
    }

        public static unsafe void TerminateMainWindow()
        {
            // Cleared before the native close, so IsInit is already false while shutdown runs.
            s_init = false;
            OdViewFrame.MainForm = null;
            odViewDLL.AdApp_CommitApplicationClose(odViewDLL.AdApp_GetNWApplication());
            odViewDLL.mainFrameHandle = null;
        }

        public static bool IsInit() => s_init;

        static unsafe CWnd* s_top_frame = null;
        static bool s_init = false;
    }
}
