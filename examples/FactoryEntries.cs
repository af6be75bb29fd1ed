/*
 * Four console entries for the factory parts. Preferences fills a preference set, writes it to an
 * XML file with the class's serialize helper, reads it back with the deserialize helper and prints
 * what came back. PreferenceControl hosts the preference control in a form that closes itself
 * after three seconds and reports the checked radio button. Md5 prints the hash of a file and of a
 * string. Rule builds a host application that carries the rule add-in and an active document,
 * calls the global rule interface, and prints the runs the add-in recorded. The entries that take
 * arguments return 2 when they get too few.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Factory.Design.AppData;
using Autodesk.Factory.Design.AppData.Settings;
using Autodesk.Factory.Design.UI.Controls;
using RuleAddIn;

namespace Examples
{
    /// <summary>
    /// The jobs of parts 006, 007 and 009.
    /// </summary>
    static class FactoryEntries
    {
        /// <summary>preferences &lt;file&gt;: writes preferences to the file, reads them back and prints them.</summary>
        public static int Preferences(string[] args)
        {
            // Only args[0] is read; any further arguments are ignored.
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: Examples.exe preferences <file>");
                return 2;
            }
            FactoryPreferences preferences = new FactoryPreferences();
            preferences.FloorSettings.Visible = true;
            preferences.FloorSettings.Size = new FloorSize { Length = "40 m", Width = "25 m" };
            preferences.FloorSettings.Color = 0x808080;
            preferences.GridSettings.Visible = new GridSpacing { Major = 5, Minor = "0.5 m" };
            preferences.GridSettings.Major = true;
            preferences.SnapSettings.Enabled = true;
            preferences.SnapSettings.GridDistance = 250;
            preferences.SnapSettings.ConnectorSpacing = new SnapConnectorSpacing { Distance = 100, PreviewDistance = 300 };
            preferences.UseFactoryOnlyInterface = true;
            File.WriteAllText(args[0], FactoryPreferences.SerializeToXmlString(preferences));

            // Reads the file just written rather than reusing the object in memory, so the
            // printout shows only what survived the XML round trip.
            FactoryPreferences read = FactoryPreferences.DeserializeFromXmlString(File.ReadAllText(args[0]));
            // The {3:X6} format prints the colour as six hex digits, so 0x808080 appears as
            // 808080.
            Console.WriteLine("floor: visible {0}, {1} x {2}, colour {3:X6}", read.FloorSettings.Visible, read.FloorSettings.Size.Length, read.FloorSettings.Size.Width, read.FloorSettings.Color);
            Console.WriteLine("grid: major {0} every {1}, minor {2}", read.GridSettings.Major, read.GridSettings.Visible.Major, read.GridSettings.Visible.Minor);
            Console.WriteLine("snap: enabled {0}, grid distance {1}, connectors {2} (preview {3})", read.SnapSettings.Enabled, read.SnapSettings.GridDistance, read.SnapSettings.ConnectorSpacing.Distance, read.SnapSettings.ConnectorSpacing.PreviewDistance);
            Console.WriteLine("factory-only interface: {0}", read.UseFactoryOnlyInterface);
            return 0;
        }

        /// <summary>preference-control: shows the control in a window for a few seconds, then prints the checked choice.</summary>
        public static int PreferenceControl()
        {
            Form form = new Form { Text = "User interface preference", ClientSize = new System.Drawing.Size(280, 110) };
            UIPreferenceControl control = new UIPreferenceControl { Dock = DockStyle.Fill };
            form.Controls.Add(control);
            // This is the Windows Forms timer, so Tick runs on the UI thread and can close the
            // form directly.
            Timer timer = new Timer { Interval = 3000 };
            timer.Tick += (sender, e) => form.Close();
            // Starting the timer on Shown rather than before Application.Run counts the three
            // seconds from when the window appears.
            form.Shown += (sender, e) => timer.Start();
            // First throws InvalidOperationException if no radio button anywhere in the control is
            // checked when the window closes.
            form.FormClosing += (sender, e) => Console.WriteLine("checked when the window closes: {0}", Buttons(control).First(button => button.Checked).Text);
            Application.Run(form);
            return 0;
        }

        /// <summary>
        /// Walks the control tree depth-first and yields each RadioButton at any depth, parent
        /// before its children, so buttons nested in panels or group boxes are found too.
        /// </summary>
        static System.Collections.Generic.IEnumerable<RadioButton> Buttons(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                if (child is RadioButton button)
                {
                    yield return button;
                }
                foreach (RadioButton inner in Buttons(child))
                {
                    yield return inner;
                }
            }
        }

        /// <summary>md5 &lt;file&gt; &lt;text&gt;: prints the hash of the file and of the text.</summary>
        public static int Md5(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: Examples.exe md5 <file> <text>");
                return 2;
            }
            Console.WriteLine("file {0}: {1}", args[0], MD5Util.CalcMD5(new FileInfo(args[0])));
            Console.WriteLine("text \"{0}\": {1}", args[1], MD5Util.CalcMD5(args[1]));
            return 0;
        }

        /// <summary>
        /// rule &lt;rule file&gt; [name=value ...]: the host's part only. It makes the application
        /// with the rule add-in and an active document, runs the rule and prints what the add-in ran.
        /// </summary>
        public static int Rule(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: Examples.exe rule <rule file> [name=value ...]");
                return 2;
            }
            // The add-in is kept in a local so its Runs list can be read after the rule call, and
            // it is registered under ClientId in the application's add-in list.
            RuleAddInAutomation addIn = new RuleAddInAutomation();
            Inventor.Application application = new Inventor.Application();
            application.ApplicationAddIns.Add(new Inventor.ApplicationAddIn(RuleAddInAutomation.ClientId, addIn));
            application.ActiveEditDocument = new Inventor.Document("Layout1");

            // arguments stays null when only the rule file is given, which selects the
            // two-argument ExecuteRule overload; otherwise the overload that takes the map is
            // used.
            Inventor.NameValueMap arguments = null;
            if (args.Length > 1)
            {
                arguments = new Inventor.NameValueMap();
                foreach (string pair in args.Skip(1))
                {
                    // Splits at the first '=' only, so "a=b=c" gives name a and value "b=c", and a
                    // pair with no '=' gets an empty value.
                    string[] parts = pair.Split(new[] { '=' }, 2);
                    arguments.Add(parts[0], parts.Length > 1 ? parts[1] : string.Empty);
                }
            }
            int result = arguments == null
                ? RuleAutomation.GlobalInterface.ExecuteRule(application, args[0])
                : RuleAutomation.GlobalInterface.ExecuteRule(application, args[0], arguments);

            // The result is printed but does not affect the exit code, which is 0 once the rule
            // call returns.
            Console.WriteLine("ExecuteRule returned {0}", result);
            foreach (RuleRun run in addIn.Runs)
            {
                // Runs recorded without a map print no "with" suffix.
                string ran = run.Arguments == null ? string.Empty : " with " + string.Join(", ", run.Arguments.Select(a => a.Key + "=" + a.Value));
                Console.WriteLine("ran {0}: {1} on {2}{3}", run.Entry, run.Rule, run.Document.DisplayName, ran);
            }
            return 0;
        }
    }
}
