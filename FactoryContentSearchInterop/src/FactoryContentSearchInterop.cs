/*
 * Wraps the FactoryContentSearchProxy index and search types in small interop classes, and
 * supplies a resolver that loads missing assemblies from beside this one. The index wrapper keeps
 * one Index for its lifetime and forwards open, add and close to it. The search wrapper builds a
 * fresh Search for each query.
 */
using System;
using FactoryContentSearchProxy;
using System.IO;
using System.Reflection;

class CFactoryContentIndexServerInterop : IDisposable
{
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
            Destroy();
    }

    void Destroy()
    {
    }

    public CFactoryContentIndexServerInterop()
    {
        // The open, index and close methods all reach this single Index.
        m_pIndexServer = new Index();
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    public bool OpenIndexServer(bool bCreate)
    {
        return m_pIndexServer.BeginIndex(bCreate);
    }

    public bool CloseIndexServer()
    {
        return m_pIndexServer.EndIndex();
    }

    public bool IndexFamily(string strFamilyPath)
     {
        return m_pIndexServer.AddIndex(strFamilyPath);
     }

    Index m_pIndexServer;
}

class CFactoryContentSearchServerInterop
{
    public Family[] Search(string strKeyWord)
    {
        // Nothing is kept between queries.
        Search pSearch = new Search();
        return pSearch.SearchResult(strKeyWord);
    }

    public string[] AutoSuggestion(string strKeyWord)
    {
        Search pSearch = new Search();
        return pSearch.SearchAutoComplement(strKeyWord);
    }
}

class AssemblyResolveProxy
{
	public AssemblyResolveProxy()
	{
	    // Each new instance subscribes another handler for the whole domain.
	    AppDomain.CurrentDomain.AssemblyResolve += currentDomain_AssemblyResolve;
	}

	Assembly currentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
	{
	    string assemblyPath = Path.Combine(
	        Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
	        new AssemblyName(args.Name).Name + ".dll");

	    // Returning null leaves the load unresolved by this handler.
	    return File.Exists(assemblyPath) ? Assembly.LoadFrom(assemblyPath) : null;
	}
}
