/*
 * Hooks the current AppDomain's AssemblyResolve event so that, when the runtime fails to find an
 * assembly, a DLL with the same simple name is loaded from the folder that holds this assembly.
 * Create subscribes by building the static instance. Destroy disposes it, which unsubscribes, and
 * then clears the field. Each Create needs a matching Destroy, because a second Create overwrites
 * Instance. The DEBUG define keeps the Debug.Print call in this file's build.
 */
#define DEBUG
using System;
using System.Reflection;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.IO;

namespace Autodesk.Factory.ITSFramework
{

internal class AssemblyResolveProxy : IDisposable
{
    public static void Create()
    {
        Instance = new AssemblyResolveProxy();
    }

    public static void Destroy()
    {
        IDisposable current = Instance;
        if (current != null)
        {
            current.Dispose();
        }
        Instance = null;
    }

    private AssemblyResolveProxy()
    {
        AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(OnAssemblyResolve);
    }

    private void Unsubscribe()
    {
        // Removal works with a fresh delegate because delegates compare equal when their target
        // and method match, so this removes the handler added in the constructor.
        AppDomain.CurrentDomain.AssemblyResolve -= new ResolveEventHandler(OnAssemblyResolve);
    }

    private Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
    {
        AssemblyName assemblyName = new AssemblyName(args.Name);
        string fileName = assemblyName.Name + ".dll";
        string executingPath = Assembly.GetExecutingAssembly().Location;
        string directory = Path.GetDirectoryName(executingPath);
        string assemblyPath = Path.Combine(directory, fileName);
        if (File.Exists(assemblyPath))
        {
            Debug.Print("AssemblyResolveProxy - Loading assembly: {0}", assemblyPath);
            return Assembly.LoadFrom(assemblyPath);
        }
        // Returning null lets resolution fall through as if this handler were absent.
        return null;
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool destroying)
    {
        if (destroying)
        {
            this.Unsubscribe();
        }
    }

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }

    private static AssemblyResolveProxy Instance;
}

}
