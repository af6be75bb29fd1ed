/*
 * Static wrappers forward application-frame requests to native odViewDLL functions, using the
 * frame pointer and main-frame window handle held in AppFrameBridgeGlobals. Most wrappers do
 * nothing when that frame pointer is null. Changing the theme updates the ComponentManager theme
 * and the native MDI client, raises AIRLookThemeChanged, then reapplies the frame's theme. Two
 * static events let other code react to theme and application-button changes.
 */
using System;
using Autodesk.Windows;

namespace Autodesk.Pelvotor.OdViewDll
{
    internal static class AppFrameBridgeGlobals
    {
        /// <summary>
        /// Shared by every method below; a null value means there is no frame, and most wrappers
        /// turn into no-ops.
        /// </summary>
        public static unsafe AdApplicationFrame *appFrame = null;
        public static unsafe WindowHandle* hWndMainFrame = null;
    }

    public class AppFrameBridge
    {
        public static unsafe void AppFrameSessionInitialized()
        {
            // Sets the menu-init flag and the session flag before destroying the menu. This is the
            // one wrapper here that passes appFrame without checking it for null.
            odViewDLL.AdAppFrame_SetMenuInit(AppFrameBridgeGlobals.appFrame, true);
            odViewDLL.frameSessionInitialized = true;
            odViewDLL.AdAppFrame_DestroyMenu(AppFrameBridgeGlobals.appFrame);
        }

        public static unsafe void ProcessMainFrameMessage(int uMsg, void *wParam, void *lParam)
        {
            if (AppFrameBridgeGlobals.appFrame != null) {
                // The unchecked cast keeps the bit pattern, so a message value of -1 reaches
                // native code as 0xFFFFFFFF.
                odViewDLL.AdAppFrame_ProcessMainFrameMessage(AppFrameBridgeGlobals.appFrame, AppFrameBridgeGlobals.hWndMainFrame, (uint)uMsg, wParam, lParam);
            }
        }

        public static unsafe IntPtr GetAppFrameHwnd()
        {
            if (AppFrameBridgeGlobals.appFrame != null) {
                return (IntPtr)odViewDLL.GetApplicationFrameWindow(AppFrameBridgeGlobals.appFrame);
            }
            // With no frame, callers get IntPtr.Zero rather than a window handle.
            return IntPtr.Zero;
        }

        public static unsafe void ShowMenuBar(bool visible)
        {
            if (AppFrameBridgeGlobals.appFrame != null) {
                odViewDLL.AdAppFrame_ShowAppFrameMenuBar(AppFrameBridgeGlobals.appFrame, visible);
            }
        }

        public static unsafe void UpdateApplicationButton()
        {
            if (AppFrameBridgeGlobals.appFrame != null) {
                odViewDLL.AdAppFrame_UpdateAppButton(AppFrameBridgeGlobals.appFrame);
            }
            // The event is raised even when no frame exists.
            AppButtonChanged?.Invoke(null, new EventArgs());
        }

        public enum ColorTheme
        {
            eLight = 1,
            eDark = 0,
        }

        /// <summary>
        /// If there is no MDI client, nothing changes and no event is raised. A value other than
        /// eDark or eLight matches neither case, but the event and the frame repaint still run.
        /// </summary>
        public static unsafe void ApplyAIRLookTheme(ColorTheme colorScheme)
        {
            if (odViewDLL.AdApp_GetMDIClient() != null) {
                switch (colorScheme) {
                    case ColorTheme.eDark:
                        ComponentManager.CurrentTheme = Themes.Dark;
                        odViewDLL.AdApp_SetDarkTheme(odViewDLL.AdApp_GetMDIClient());
                        break;
                    case ColorTheme.eLight:
                        ComponentManager.CurrentTheme = Themes.Light;
                        odViewDLL.AdApp_SetLightTheme(odViewDLL.AdApp_GetMDIClient());
                        break;
                }
                AIRLookThemeChanged?.Invoke(null, new EventArgs());
                if (AppFrameBridgeGlobals.appFrame != null) {
                    // The same native call runs after either theme, passing the stored main-frame
                    // handle.
                    odViewDLL.AdAppFrame_ApplyDarkTheme(AppFrameBridgeGlobals.appFrame, AppFrameBridgeGlobals.hWndMainFrame);
                }
            }
        }

        public static unsafe void ForceImmediateTitleBarRepaint()
        {
            if (AppFrameBridgeGlobals.appFrame != null) {
                WindowHandle* hwnd = odViewDLL.GetApplicationFrameWindow(AppFrameBridgeGlobals.appFrame);
                if (hwnd != null) {
                    // Skipped when the frame has no window yet.
                    odViewDLL.RedrawWindow(hwnd, null, null, 257);
                }
            }
        }

        /// <summary>
        /// Reapplies the frame theme with the same native call that ends ApplyAIRLookTheme, without
        /// changing the theme or raising an event.
        /// </summary>
        public static unsafe void ForceRepaint()
        {
            if (AppFrameBridgeGlobals.appFrame != null) {
                odViewDLL.AdAppFrame_ApplyDarkTheme(AppFrameBridgeGlobals.appFrame, AppFrameBridgeGlobals.hWndMainFrame);
            }
        }

        public static event EventHandler? AIRLookThemeChanged;

        /// <summary>
        /// Lets other code raise the theme event directly. As in ApplyAIRLookTheme, the sender is
        /// null.
        /// </summary>
        public static void OnAIRLookThemeChanged()
        {
            AIRLookThemeChanged?.Invoke(null, new EventArgs());
        }

        public static unsafe void EnableApplicationButton(bool enabled)
        {
            if (AppFrameBridgeGlobals.appFrame != null) {
                odViewDLL.AEnableAppButton(AppFrameBridgeGlobals.appFrame, enabled);
            }
        }

        public static event EventHandler? AppButtonChanged;

        /// <summary>
        /// Defaults to true.
        /// </summary>
        public static bool IsShowSmallApplicationButton { get; set; } = true;
    }
}
