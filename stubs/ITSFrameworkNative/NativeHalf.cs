// Stand-in for the native half of 007's mixed-mode DLL (DispatchHandle, IDispatch,
// NativeMethods.GetDispatch), compiled into 007's assembly. It only lets InteropUtils compile: a
// handle holds a dispatch pointer, and GetDispatch reads it back. Nothing in the project calls it.
namespace Autodesk.Factory.ITSFramework
{
    internal struct IDispatch
    {
    }

    internal unsafe struct DispatchHandle
    {
        public IDispatch* Dispatch;
    }

    internal static class NativeMethods
    {
        internal static unsafe IDispatch* GetDispatch(DispatchHandle* handle)
        {
            return handle->Dispatch;
        }
    }
}
