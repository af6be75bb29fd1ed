/*
 * Turns a native dispatch handle into a managed COM wrapper and releases such wrappers. Both
 * release helpers ignore null.
 */
using Inventor;
using System;
using System.Runtime.InteropServices;

namespace Autodesk.Factory.ITSFramework
{
internal static class InteropUtils
{
    internal unsafe static object ObjectFromIDispatch(DispatchHandle* iDispPtr)
    {
        IDispatch* punkOriginal = NativeMethods.GetDispatch(iDispPtr);
        IntPtr pUnknown = new System.IntPtr(punkOriginal);
        return Marshal.GetObjectForIUnknown(pUnknown);
    }

    internal static void ReleaseManagedObject(object obj)
    {
        if (obj != null)
        {
            // Drops one reference from the wrapper's count, whereas FinalReleaseManagedObject
            // drops every reference at once.
            Marshal.ReleaseComObject(obj);
        }
    }

    internal static void FinalReleaseManagedObject(object obj)
    {
        if (obj != null)
        {
            Marshal.FinalReleaseComObject(obj);
        }
    }
}

}
