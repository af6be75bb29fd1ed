/*
 * Holds one shared Inventor application reference for UI helpers, counted across Initialize and
 * Deinitialize calls. The first Initialize that receives an Inventor.Application stores it, and
 * later ones only raise the count. The Deinitialize that brings the count to zero fully releases
 * the COM object and clears the field. The private helpers read the stored application's text
 * options and main window handle, and return null when nothing is stored.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Inventor;
using Autodesk.Factory.ITSFramework;
using System.Runtime.InteropServices;

public static class UISettings
{
    private static int InitCount;

    private static Inventor.Application TheInventorApp;

    internal static void Initialize(object inventorApp)
    {
        Inventor.Application application = inventorApp as Inventor.Application;
        if (application != null)
        {
            // Objects that are not an Inventor.Application leave the count untouched, yet
            // Deinitialize always decrements it, so each Deinitialize must pair with an Initialize
            // that passed a real application.
            int previousCount = InitCount;
            InitCount = InitCount + 1;
            if (previousCount == 0)
            {
                TheInventorApp = application;
            }
        }
    }

    internal static void Deinitialize()
    {
        InitCount = InitCount - 1;
        if (InitCount == 0)
        {
            InteropUtils.FinalReleaseManagedObject(TheInventorApp);
            TheInventorApp = null;
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool Initialized()
    {
        return InitCount > 0;
    }

    private static System.Drawing.Font GetInventorDisplayFont()
    {
        System.Drawing.Font font;
        if (TheInventorApp != null)
        {
            string fontName = TheInventorApp.GeneralOptions.TextAppearance;
            int fontSize = TheInventorApp.GeneralOptions.TextSize;
            // The integer text size goes to Font(string, float), whose default unit is points.
            font = new System.Drawing.Font(fontName, fontSize);
        }
        else
        {
            font = null;
        }
        return font;
    }

    private static IWin32Window GetInventorFrameWnd()
    {
        IWin32Window frameWindow;
        if (TheInventorApp != null)
        {
            System.Windows.Forms.NativeWindow window = new System.Windows.Forms.NativeWindow();
            // The handle arrives as an int and is widened to IntPtr. AssignHandle then wraps the
            // existing frame window without creating a new one.
            IntPtr handle = (IntPtr) TheInventorApp.MainFrameHWND;
            window.AssignHandle(handle);
            frameWindow = window;
        }
        else
        {
            frameWindow = null;
        }
        return frameWindow;
    }

}
