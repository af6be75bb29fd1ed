// Stand-in for the API of the host CAD program (namespaces Autodesk.AutoCAD.*) that part 005, the
// navigator plug-in, is loaded into. The host is not rebuilt: these are plain objects with only the
// members that 005 calls, holding what is set on them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Autodesk.AutoCAD.Runtime
{
    public interface IExtensionApplication
    {
        void Initialize();
        void Terminate();
    }

    [Flags]
    public enum CommandFlags
    {
        Session = 0x200000
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class CommandMethodAttribute : Attribute
    {
        public CommandMethodAttribute(string groupName, string globalName, CommandFlags flags)
        {
            GroupName = groupName;
            GlobalName = globalName;
            Flags = flags;
        }

        public string GroupName { get; }
        public string GlobalName { get; }
        public CommandFlags Flags { get; }
    }
}

namespace Autodesk.AutoCAD.Windows
{
    [Flags]
    public enum PaletteSetStyles
    {
        ShowPropertiesMenu = 0x1,
        ShowAutoHideButton = 0x2,
        ShowCloseButton = 0x4,
        Snappable = 0x8
    }

    /// <summary>A docking palette of the host; showing its pages is the host's work.</summary>
    public class PaletteSet
    {
        /// <summary>
        /// The Guid is dropped in this stub, whereas AutoCAD uses it to identify the palette set.
        /// </summary>
        public PaletteSet(string name, Guid toolId)
        {
            Name = name;
        }

        public string Name { get; set; }
        public PaletteSetStyles Style { get; set; }
        public Size MinimumSize { get; set; }
        public bool Visible { get; set; }

        /// <summary>
        /// Empty body: the control is not added as a page, whereas AutoCAD adds it as a named
        /// palette page.
        /// </summary>
        public void Add(string name, Control control)
        {
        }
    }
}

namespace Autodesk.AutoCAD.Geometry
{
    public struct Point3d
    {
        readonly double m_x, m_y, m_z;

        public Point3d(double x, double y, double z)
        {
            m_x = x;
            m_y = y;
            m_z = z;
        }

        public double Coordinate(int index)
        {
            return index == 0 ? m_x : index == 1 ? m_y : m_z;
        }
    }

    public struct Point2d
    {
        readonly double m_x, m_y;

        public Point2d(double x, double y)
        {
            m_x = x;
            m_y = y;
        }

        public double Coordinate(int index)
        {
            return index == 0 ? m_x : m_y;
        }
    }

    public struct Vector3d
    {
        public Vector3d(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }
    }
}

namespace Autodesk.AutoCAD.DatabaseServices
{
    using Autodesk.AutoCAD.Geometry;

    public class HostApplicationServices
    {
        public static HostApplicationServices Current { get; set; } = new HostApplicationServices();

        /// <summary>The host's registry key under the user's hive.</summary>
        public string RegistryProductRootKey { get; set; } = @"Software\CadHost\R18.1";
    }

    public class ViewTableRecord : IDisposable
    {
        public Point3d Target { get; set; }
        public Vector3d ViewDirection { get; set; }
        public double ViewTwist { get; set; }
        public Point2d CenterPoint { get; set; }
        public double LensLength { get; set; }
        public double Height { get; set; }
        public double Width { get; set; }
        public bool PerspectiveEnabled { get; set; }
        public bool FrontClipEnabled { get; set; }
        public bool BackClipEnabled { get; set; }
        public bool IsPaperspaceView { get; set; }

        public void Dispose()
        {
        }
    }
}

namespace Autodesk.AutoCAD.EditorInput
{
    using Autodesk.AutoCAD.DatabaseServices;

    public class Editor
    {
        ViewTableRecord m_currentView = new ViewTableRecord();

        public ViewTableRecord GetCurrentView()
        {
            return m_currentView;
        }

        public void SetCurrentView(ViewTableRecord view)
        {
            m_currentView = view;
        }
    }
}

namespace Autodesk.AutoCAD.ApplicationServices
{
    using Autodesk.AutoCAD.EditorInput;

    public enum DocumentLockMode
    {
        Read,
        Write
    }

    public class DocumentLock : IDisposable
    {
        public void Dispose()
        {
        }
    }

    public class CommandEventArgs : EventArgs
    {
        public CommandEventArgs(string globalCommandName)
        {
            GlobalCommandName = globalCommandName;
        }

        public string GlobalCommandName { get; }
    }

    public delegate void CommandEventHandler(object sender, CommandEventArgs e);

    /// <summary>An open drawing; Window is null for a drawing that has no window.</summary>
    public class Document
    {
        public string Name { get; set; }
        public object Window { get; set; }
        public Editor Editor { get; } = new Editor();

        public event CommandEventHandler CommandWillStart;
        public event CommandEventHandler CommandEnded;
        public event CommandEventHandler CommandCancelled;
        public event CommandEventHandler CommandFailed;

        /// <summary>Running the command is the host's work.</summary>
        public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand)
        {
        }

        /// <summary>
        /// Returns a lock that locks nothing and ignores every argument, whereas AutoCAD locks the
        /// document until the lock is disposed.
        /// </summary>
        public DocumentLock LockDocument(DocumentLockMode mode, string globalCommandName, string localCommandName, bool promptIfFails)
        {
            return new DocumentLock();
        }
    }

    public class DocumentCollectionEventArgs : EventArgs
    {
        public DocumentCollectionEventArgs(Document document)
        {
            Document = document;
        }

        public Document Document { get; }
    }

    public delegate void DocumentCollectionEventHandler(object sender, DocumentCollectionEventArgs e);

    public class DocumentCollection : IEnumerable
    {
        readonly List<Document> m_documents = new List<Document>();

        public Document MdiActiveDocument { get; set; }

        /// <summary>
        /// None of these events is ever raised in this stub, whereas AutoCAD raises them as
        /// drawings are created, destroyed, activated and deactivated.
        /// </summary>
        public event DocumentCollectionEventHandler DocumentCreated;
        public event DocumentCollectionEventHandler DocumentToBeDestroyed;
        public event DocumentCollectionEventHandler DocumentActivated;
        public event DocumentCollectionEventHandler DocumentToBeDeactivated;

        public IEnumerator GetEnumerator()
        {
            return m_documents.GetEnumerator();
        }
    }

    public static class Application
    {
        static readonly Dictionary<string, object> s_systemVariables = new Dictionary<string, object>();

        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();

        /// <summary>True while no command runs.</summary>
        public static bool IsQuiescent { get; set; } = true;

        public static object GetSystemVariable(string name)
        {
            object value;
            s_systemVariables.TryGetValue(name, out value);
            return value;
        }

        public static void SetSystemVariable(string name, object value)
        {
            s_systemVariables[name] = value;
        }
    }
}
