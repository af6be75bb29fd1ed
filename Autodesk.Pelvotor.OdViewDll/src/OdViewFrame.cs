/*
 * Static holder for the main WinForms form. InitDll.InitialiseMainWindow sets it and
 * TerminateMainWindow clears it.
 */
using System.Windows.Forms;

namespace Autodesk.Pelvotor.OdViewDll
{
internal class OdViewFrame
{
    static System.Windows.Forms.Form mainForm = null;
    public static System.Windows.Forms.Form MainForm { get{ return mainForm;} set{ mainForm = value;} }
}
}
