/*
 * Keeps one managed DialogHandle per toolbar id, wrapping a native resizable control-bar pointer.
 * GetById checks a static dictionary first. On a miss it asks native code for the bar, and the
 * constructor registers the new wrapper so later lookups return the same object. Destroy detaches
 * the bar and restores its parent.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Autodesk.Pelvotor.OdViewDll {

    public class DialogHandle
  {
    static readonly Dictionary<int, DialogHandle> DialogHandlesById =
      new Dictionary<int, DialogHandle>();

    public static unsafe DialogHandle GetById(ToolbarEnum id)
    {
      DialogHandle? dh = null;
      // The lookup uses (int)id, but the constructor registers under the id the bar reports. If
      // that reported id is already present, Dictionary.Add throws ArgumentException.
      if (!DialogHandlesById.TryGetValue((int)id, out dh)) {
        LcOmResizableControlBar* bar = odViewDLL.GetCustomControlBar((int)id);
        if (bar == null) {
          // No native bar means nothing is cached, so a later call asks native code again.
          return null;
        }
        dh = new DialogHandle(bar);
      }
      return dh;
    }

    public unsafe void Destroy()
    {
      odViewDLL.DetachControlBar((CWnd*)m_bar);
      // Passes m_old_hwnd, which the constructor sets to null.
      odViewDLL.RestoreControlBarParent((CWnd*)m_bar, m_old_hwnd);
    }

    unsafe DialogHandle(LcOmResizableControlBar* bar)
    {
      m_bar = bar;
      m_old_hwnd = null;
      DialogHandlesById.Add(bar->GetToolbarId(), this);
    }

    /// <summary>
    /// Walks up from wnd through GetParent until it reaches null. Returns true if from equals wnd
    /// itself or any ancestor, and false for a null wnd.
    /// </summary>
    unsafe bool IsChildOf(WindowHandle* wnd, WindowHandle* from)
    {
      if (null != wnd)
        do {
          if (from == wnd)
            return true;
        }
        while (null != (wnd = odViewDLL.GetParent(wnd)));

      return false;
    }

    unsafe LcOmResizableControlBar* m_bar;
    unsafe WindowHandle* m_old_hwnd;
  }
}
