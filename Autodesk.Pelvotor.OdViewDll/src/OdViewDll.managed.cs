/*
 * Provides static bridges through which callers reach the main window, a list of export commands,
 * start-hidden and MRU state, and status bar panes. Each bridge keeps its state in static fields
 * that stay in place until an init, add or clear call changes them. MainWindowBridge quietly does
 * nothing until its window is set, while StatusBar's refresh and text calls require InitStatusBar
 * to have run first. It also defines 8-byte value structs whose SpecialName helpers forward range
 * construction and destruction to Module1, and Marshaller, which flattens exception details into
 * one tagged string.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Pelvotor.Gui.ToolkitWrappers;
using Autodesk.Pelvotor.Gui.Interface;
namespace Autodesk.Pelvotor.OdViewDll
{
    // API for access to main window
    public class MainWindowBridge
    {
        /// <summary>
        /// Stays null until InitMainWindow runs, and every member below checks it before
        /// forwarding.
        /// </summary>
        static IMainWindow m_mainWnd = null;

        public static void InitMainWindow(IMainWindow wnd)
        {
            m_mainWnd = wnd;
        }

        /// <summary>
        /// The U1 marshalling makes the bool cross to and from native code as a single byte;
        /// FullScreen below uses it the same way.
        /// </summary>
        unsafe public static void UpdateItemsByNetMeeting([MarshalAs(UnmanagedType.U1)] bool enabled)
        {
            if (m_mainWnd != null)
                m_mainWnd.UpdateItemsByNetMeeting(enabled);
        }

        unsafe public static void ShowAppButtonTooltip()
        {
            if (m_mainWnd != null)
                m_mainWnd.ShowAppButtonTooltip();
        }

        unsafe public static void CloseAppButtonTooltip()
        {
            if (m_mainWnd != null)
                m_mainWnd.CloseAppButtonTooltip();
        }

        unsafe public static bool FullScreen
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // With no window set, the getter reports false and the setter drops the value.
                if (m_mainWnd != null)
                    return m_mainWnd.FullScreen;
                return false;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (m_mainWnd != null)
                    m_mainWnd.FullScreen = value;
            }
        }

    }
    // API for access to OdExportCommand results
    public class OdExportCommand
    {

        /// <summary>
        /// Null means no commands have been added since the last clear, and Count then reports 0.
        /// </summary>
        static List<string> commands = null;

        unsafe public static int Count { get { return (commands != null) ? commands.Count : 0; } }

        /// <summary>
        /// Indexes the list directly, so pos must be within 0..Count-1, and the list must exist, or
        /// the call throws.
        /// </summary>
        unsafe public static String get_Command(int pos)
        {
            return commands[pos];
        }

        /// <summary>
        /// Creates the list lazily, so the first add after ClearCommands starts a new list;
        /// duplicates are kept in the order they were added.
        /// </summary>
        unsafe public static void AddCommand(String command)
        {
            if (commands == null)
            {
                commands = new List<string>();
            }
            commands.Add(command);
        }

        unsafe public static void ClearCommands()
        {
            commands = null;
        }

    }
    // API for access to Hidden state
    public class HiddenState
    {
        unsafe public static bool StartHidden
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return ATL.Module1.m_startHidden;
            }
        }
    }
    // API for access to MRU
    public class MruState
    {
        unsafe public static int FileCount
        {
            get
            {
                // Passes the Mru object by reference to Module1's count function.
                return ATL.Module1.get_FileCount(ref ATL.Module1.Mru);
            }
        }
    }

    // API for access to StatusBar
    public class StatusBar
    {
        /// <summary>
        /// The host's main form hands over itself and its pane controls, indexed by LcOmFrame.Pane.
        /// </summary>
        public static void InitStatusBar(NWForm form, Control[] controls)
        {
            ms_form = form;
            ms_controls = controls;
        }

        /// <summary>
        /// Returns null before InitStatusBar, and throws if pos lies outside the array handed in.
        /// </summary>
        public static Control GetControl(int pos)
        {
            if (ms_controls != null)
                return ms_controls[pos];

            return null;
        }

        /// <summary>
        /// The "as" cast yields null when the pane at pos is not a ProgressCustom.
        /// </summary>
        public static ProgressCustom GetBar(int pos)
        {
            if (ms_controls != null)
                return ms_controls[pos] as ProgressCustom;

            return null;
        }

        /// <summary>
        /// Uses ms_form and ms_controls without null checks, so InitStatusBar must come first. The
        /// three fixed panes are always added, and then optional ones are added in the order
        /// written, not in bit order.
        /// </summary>
        public static void RefreshActiveStatusBarControls()
        {
            ms_form.AddStatusControl(ms_controls[(int)LcOmFrame.Pane.ModelStatus], AlignH.Left);
            ms_form.AddStatusControl(ms_controls[(int)LcOmFrame.Pane.Message], AlignH.Left);
            ms_form.AddStatusControl(ms_controls[(int)LcOmFrame.Pane.IndicatorRight], AlignH.Left);

            // Each mask is 1 << pane as recorded by CreateOptionalBar, so 32 is the bit set by
            // CreateOptionalBar(5).
            if ((ms_optionalbar_bits & 32) != 0)
                ms_form.AddStatusControl(ms_controls[(int)LcOmFrame.Pane.ProgressBar], AlignH.Left);
            if ((ms_optionalbar_bits & 16) != 0)
                ms_form.AddStatusControl(ms_controls[(int)LcOmFrame.Pane.Optional2], AlignH.Left);
            if ((ms_optionalbar_bits & 8) != 0)
                ms_form.AddStatusControl(ms_controls[(int)LcOmFrame.Pane.Optional1], AlignH.Left);

            if ((ms_optionalbar_bits & 64) != 0)
                ms_form.AddStatusControl(ms_controls[(int)LcOmFrame.Pane.Optional4], AlignH.Left);
            if ((ms_optionalbar_bits & 128) != 0)
                ms_form.AddStatusControl(ms_controls[(int)LcOmFrame.Pane.Optional5], AlignH.Left);
        }


        public static void SetStatusBarText(string text)
        {
            ms_form.StatusBarText = text;
        }
        static Control[] ms_controls = null;
        static NWForm ms_form = null;

        /// <summary>
        /// Holds one bit per requested optional pane. Bits only accumulate, because nothing in this
        /// class clears them.
        /// </summary>
        static int ms_optionalbar_bits = 0;

        /// <summary>
        /// For example, CreateOptionalBar(3) ORs in 1 &lt;&lt; 3 = 8, and calling it again for the
        /// same pane changes nothing.
        /// </summary>
        public static void CreateOptionalBar(int pane)
        {
            ms_optionalbar_bits |= 1 << pane;
        }

        private static void AddBar(LcOmFrame.Pane pane)
        {
            ms_form.AddStatusControl(ms_controls[(int)pane], AlignH.Left);
        }

        private static void AddBarIfPaneSet(LcOmFrame.Pane pane)
        {
            int bit = 1 << (int)pane;
            if ((ms_optionalbar_bits & bit) != 0)
                ms_form.AddStatusControl(ms_controls[(int)pane], AlignH.Left);
        }

    }
    public class ResolveInteractiveImpl : Autodesk.Pelvotor.Internal.ApiImplementation.ResolveInteractiveImpl
    {
    }

}

/// <summary>
/// Is a single 8-byte slot; its SpecialName helpers let range construction and destruction run in
/// Module1.
/// </summary>
internal struct LcUWideString
{
    [SpecialName]
    public unsafe static void ConstructRange(LcUWideString* b, LcUWideString* e)
    {
        // Passes the [b, e) pointer range so Module1 constructs each element in it.
        Module1.ConstructWideStrings(b, e);
    }

    [SpecialName]
    public unsafe static void DestroyRange(LcUWideString* b)
    {
        Module1.DestroyWideString(b);
    }

    private long pszText;
}

namespace ATL
{
    using System;
    using System.Runtime.InteropServices;
    using stlp_std;
    using stlp_std.priv;

    /// <summary>
    /// Has the same 8-byte shape as LcUWideString, with its range helpers also forwarding to
    /// Module1.
    /// </summary>
    internal struct NativeRange
    {
        [SpecialName]
        public unsafe static void ConstructRange(NativeRange* b, NativeRange* e)
        {
            Module1.ConstructNativeRanges(b, e);
        }

        [SpecialName]
        public unsafe static void DestroyRange(NativeRange* b)
        {
            Module1.DestroyNativeRange(b);
        }

        private long m_data;
    }
}

/// <summary>
/// The private constructor leaves only static use possible.
/// </summary>
internal class Marshaller
{
    private Marshaller()
    {
    }

    private static string MakeElement(string tag, string arg)
    {
        return "<" + tag + ">" + arg + "</" + tag + ">";
    }

    /// <summary>
    /// Returns "" when exception_type is null or empty, whatever the other arguments are.
    /// Otherwise, each non-empty field is wrapped in its own tag in a fixed order: type, message,
    /// base message, string, param name, and then the verbose marker. For example, type "X",
    /// message "m", verbose true gives
    /// &lt;nwAPI.ExceptionType&gt;X&lt;/nwAPI.ExceptionType&gt;&lt;nwAPI.ExceptionMessage&gt;m&lt;/nwAPI.ExceptionMessage&gt;&lt;nwAPI.Verbose/&gt;.
    /// </summary>
    public static string ExceptionToString(string exception_type, string exception_message, string exception_base_message, string exception_string, string exception_param_name, [MarshalAs(UnmanagedType.U1)] bool verbose)
    {
        if (String.IsNullOrEmpty(exception_type))
        {
            return "";
        }
        string message = Marshaller.MakeElement(Marshaller.EXCEPTION_TYPE, exception_type);
        if (!String.IsNullOrEmpty(exception_message))
        {
            message = message + Marshaller.MakeElement(Marshaller.EXCEPTION_MESSAGE, exception_message);
        }
        if (!String.IsNullOrEmpty(exception_base_message))
        {
            message = message + Marshaller.MakeElement(Marshaller.EXCEPTION_BASE_MESSAGE, exception_base_message);
        }
        if (!String.IsNullOrEmpty(exception_string))
        {
            message = message + Marshaller.MakeElement(Marshaller.EXCEPTION_STRING, exception_string);
        }
        if (!String.IsNullOrEmpty(exception_param_name))
        {
            message = message + Marshaller.MakeElement(Marshaller.EXCEPTION_PARAM_NAME, exception_param_name);
        }
        if (verbose)
        {
            message = message + Marshaller.VERBOSE_TAG;
        }
        return message;
    }

    private static String EXCEPTION_TYPE = "nwAPI.ExceptionType";
    private static String EXCEPTION_MESSAGE = "nwAPI.ExceptionMessage";
    private static String EXCEPTION_BASE_MESSAGE = "nwAPI.ExceptionBaseMessage";
    private static String EXCEPTION_PARAM_NAME = "nwAPI.ExceptionParamName";
    private static String EXCEPTION_STRING = "nwAPI.ExceptionString";
    /// <summary>
    /// Is already a complete self-closing element, so it is appended directly and not passed
    /// through MakeElement.
    /// </summary>
    private static String VERBOSE_TAG = "<nwAPI.Verbose/>";
}
namespace stlp_std.priv
{
    /// <summary>
    /// Assign copies the whole 8 bytes at e over the 8 bytes at b, so b ends up equal to e.
    /// </summary>
    internal struct LongSlot
    {
        [SpecialName]
        public unsafe static void Assign(LongSlot* b, LongSlot* e)
        {
            *(long*)b = *(long*)e;
        }

        private long m_value;
    }
}

namespace std
{
    using System;
    using System.Runtime.InteropServices;
    using stlp_std.priv;

    /// <summary>
    /// Release takes a pointer range but does nothing with it.
    /// </summary>
    internal struct NoOpHelper
    {
        [SpecialName]
        public unsafe static void Release(NoOpHelper* b, NoOpHelper* e)
        {
        }
    }
}
