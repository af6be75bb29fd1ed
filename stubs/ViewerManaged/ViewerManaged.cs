// Stand-in for the viewer program's managed assemblies that part 008 (the bridge DLL) uses: its API
// (Color, Units), its GUI (help, toolbar commands, the main form's status bar, image lists), its API
// implementation and the ribbon library's theme. The viewer is not rebuilt: these are plain objects
// with only the members that 008 calls, holding what it sets so that a caller can read it back.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Autodesk.Pelvotor.Api
{
    /// <summary>A colour with components in the range 0 to 1.</summary>
    public class Color
    {
        public Color(double r, double g, double b)
        {
            R = r;
            G = g;
            B = b;
        }

        public double R { get; }
        public double G { get; }
        public double B { get; }
    }

    public enum Units
    {
        Meters,
        Centimeters,
        Millimeters,
        Feet,
        Inches
    }
}

namespace Autodesk.Pelvotor.Gui.Interface
{
    public interface IToolbarCommand
    {
        string Id { get; }
        bool Enabled { get; set; }
        bool On { get; set; }
    }

    public interface IOverrideCommandUpdate
    {
        void UpdateCommands(IList<IToolbarCommand> commands);
    }

    public interface IHelp
    {
        string HelpID { get; }
    }

    public class OverrideHelpArgs : EventArgs
    {
        public bool Handled { get; set; }
    }

    public delegate void OverrideHelpHandler(IHelp help, OverrideHelpArgs args);
}

namespace Autodesk.Pelvotor.Gui
{
    using Autodesk.Pelvotor.Gui.Interface;

    /// <summary>The viewer's help: ShowHelp lists the topics it was asked to show.</summary>
    public static class NWHelp
    {
        public static bool IgnoreHelpRequest { get; set; }

        public static List<string> ShownTopics { get; } = new List<string>();

        public static void ShowHelp(IHelp help)
        {
            if (!IgnoreHelpRequest)
            {
                ShownTopics.Add(help.HelpID);
            }
        }
    }
}

namespace Autodesk.Pelvotor.Gui.Command
{
    using Autodesk.Pelvotor.Gui.Interface;

    public class Command
    {
        public Command(string id)
        {
            Id = id;
        }

        public string Id { get; }
        public bool Enabled { get; set; }
        public bool Checked { get; set; }

        public bool CanExecute(IToolbarCommand command, out bool on)
        {
            on = Checked;
            return Enabled;
        }
    }

    public static class CommandManager
    {
        static readonly Dictionary<string, Command> s_commands = new Dictionary<string, Command>();

        public static void Register(Command command)
        {
            s_commands[command.Id] = command;
        }

        public static Command FindCommand(string id)
        {
            Command command;
            s_commands.TryGetValue(id, out command);
            return command;
        }
    }
}

namespace Autodesk.Pelvotor.Gui.ToolkitWrappers
{
    public enum AlignH
    {
        Left
    }

    /// <summary>The viewer's main form: a status bar of panes along the bottom, above its text.</summary>
    public class NWForm : Form
    {
        readonly FlowLayoutPanel m_statusBar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 30 };
        readonly Label m_statusText = new Label { Dock = DockStyle.Bottom, Height = 20 };

        public NWForm()
        {
            Controls.Add(m_statusBar);
            Controls.Add(m_statusText);
        }

        /// <summary>The panes in the order in which they were added, left to right.</summary>
        public Control.ControlCollection StatusControls
        {
            get { return m_statusBar.Controls; }
        }

        public void AddStatusControl(Control control, AlignH align)
        {
            m_statusBar.Controls.Add(control);
        }

        public string StatusBarText
        {
            get { return m_statusText.Text; }
            set { m_statusText.Text = value; }
        }
    }
}

namespace Autodesk.Pelvotor.Gui.Logic
{
    public class NWImageList
    {
        readonly Image[] m_images;

        public NWImageList(params Image[] images)
        {
            m_images = images;
        }

        public int Height
        {
            get { return m_images.Length > 0 ? m_images[0].Height : 0; }
        }

        public void DrawToGraphic(Graphics graphics, int index, int x, int y)
        {
            graphics.DrawImage(m_images[index], x, y);
        }
    }
}

namespace Autodesk.Pelvotor.Internal.ApiImplementation
{
    public class ResolveInteractiveImpl
    {
    }

    public static class ApplicationImpl
    {
        public static ResolveInteractiveImpl RoamerResolveImpl { get; set; }
    }
}

namespace Autodesk.Windows
{
    public enum Themes
    {
        Light,
        Dark
    }

    public static class ComponentManager
    {
        public static Themes CurrentTheme { get; set; }
    }
}
