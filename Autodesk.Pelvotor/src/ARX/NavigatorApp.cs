/*
 * Acts as the AutoCAD extension entry point. Initialize creates the shared localized-string
 * resource object and the navigator frame. It then registers the add-in under the current user's
 * AutoCAD product key, unless an entry of the same name already exists. The NWNAVIGATOR command
 * builds a palette set around that frame on first use and shows it on every call. NWViewpoint also
 * uses the static resource object for its error messages, so Initialize must run before the
 * command or any viewpoint transfer, and Terminate clears the object at the end.
 */
using System;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Windows;
using System.Reflection;
using Microsoft.Win32;
using Autodesk.AutoCAD.DatabaseServices;
using System.Security.AccessControl;
using System.Security.Policy;
using MelnoLor;
using System.Drawing;
using ApplicationServices = Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Pelvotor.ARX
{
    public class NavigatorApp : Autodesk.AutoCAD.Runtime.IExtensionApplication
    {
        /// <summary>
        /// Application (and assembly) strings
        /// </summary>
        public const string m_group_name = "PELVOTOR2011";
        /// <summary>
        /// Registry subkey name; Initialize compares existing subkeys with it to avoid registering
        /// twice.
        /// </summary>
        private const string m_app_name = "Navigator 2011";
        /// <summary>
        /// Used both in the CommandMethod attribute and as the value written under the Commands
        /// key, so the registered entry matches the command.
        /// </summary>
        private const string m_command_name = "NWNAVIGATOR";

        /// <summary>
        /// Pelvotor resource manager
        /// </summary>
        public static MelnoLor.InwUResource2 m_nw_resource;

        /// <summary>
        /// AutoCAD palette and frame
        /// </summary>
        private static PaletteSet m_ps = null;
        /// <summary>
        /// Created once in Initialize and handed to the palette set on first launch, so reopening
        /// the palette shows the same frame.
        /// </summary>
        private static NavigatorFrame m_frame;

        /// <summary>
        /// Initialize Is run when the add-in is loaded
        /// </summary>
        public void Initialize()
        {
            // The factory's result is cast with as, so m_nw_resource is null if the factory
            // returns another type.
            MelnoLor.nwUtilityObject obj_utility = new MelnoLor.nwUtilityObjectClass();
            m_nw_resource = obj_utility.ObjectFactory(nwEUtilObjType.nwEUtilObjType_nwUResource, null, null) as MelnoLor.InwUResource2;

            m_frame = new NavigatorFrame();

            // Register the new application with AutoCAD
            // Hive: HCU
            RegistryKey prod_root = Registry.CurrentUser.OpenSubKey(HostApplicationServices.Current.RegistryProductRootKey, RegistryKeyPermissionCheck.ReadSubTree, RegistryRights.EnumerateSubKeys);
            // A missing product key skips registration without notice; each opened key is closed
            // in a finally block, including on the early return below.
            if (prod_root != null)
            {
                try
                {
                    // Create rights are requested because a new application subkey may be written
                    // under Applications.
                    RegistryKey applications = prod_root.OpenSubKey("Applications", RegistryKeyPermissionCheck.ReadWriteSubTree, RegistryRights.CreateSubKey | RegistryRights.EnumerateSubKeys | RegistryRights.Notify | RegistryRights.QueryValues | RegistryRights.ReadPermissions);

                    if (applications != null)
                    {
                        try
                        {
                            // Exit if already registered
                            String[] sub_key_names = applications.GetSubKeyNames();
                            foreach (string s in sub_key_names)
                            {
                                if (s.Equals(m_app_name))
                                {
                                    // Returning here still runs the enclosing finally blocks,
                                    // which close the open keys.
                                    return;
                                }
                            }

                            // Build value strings
                            String loader = Assembly.GetExecutingAssembly().Location;
                            String descrip = m_nw_resource.FindString("nwnavigator_description", "nwnavigator_description");

                            // Create new application key with values
                            RegistryKey app_key = applications.CreateSubKey(m_app_name);

                            if (app_key != null)
                            {
                                try
                                {
                                    app_key.SetValue("DESCRIPTION", descrip, RegistryValueKind.String);
                                    // Bit field to load controls
                                    app_key.SetValue("LOADCTRLS", 12, RegistryValueKind.DWord);
                                    // Stores the full path of this assembly, so the entry points
                                    // at wherever the file was when it was first registered.
                                    app_key.SetValue("LOADER", loader, RegistryValueKind.String);
                                    // MANAGED = 1 tells AutoCAD that the loader is a .NET
                                    // assembly.
                                    app_key.SetValue("MANAGED", 1, RegistryValueKind.DWord);

                                    // Add key information to child key for commands
                                    RegistryKey commands = app_key.CreateSubKey("Commands");
                                    if (commands != null)
                                    {
                                        try
                                        {
                                            commands.SetValue(m_command_name, m_command_name, RegistryValueKind.String);
                                        }
                                        finally
                                        {
                                            commands.Close();
                                        }
                                    }

                                    // Add key information to child key for groups
                                    RegistryKey groups = app_key.CreateSubKey("Groups");
                                    if (groups != null)
                                    {
                                        try
                                        {
                                            groups.SetValue(m_group_name, m_group_name, RegistryValueKind.String);
                                        }
                                        finally
                                        {
                                            groups.Close();
                                        }
                                    }
                                }
                                finally
                                {
                                    app_key.Close();
                                }
                            }
                        }
                        finally
                        {
                            applications.Close();
                        }
                    }
                }
                finally
                {
                    prod_root.Close();
                }
            }
        }

        /// <summary>
        /// Terminate is run when the add-in is closed
        /// </summary>
        public void Terminate()
        {
            // Asks the resource object to clean its auto-delete directory before the reference is
            // dropped; any later use of m_nw_resource throws NullReferenceException.
            m_nw_resource.CleanAutoDeleteDir();
            m_nw_resource = null;
        }

        /// <summary>
        /// AutoCAD command to launch the Navigator
        /// </summary>
        [CommandMethod(m_group_name, m_command_name, CommandFlags.Session)]
        public static void LaunchNavigator()
        {
            // The palette set is built only once; later calls just make it visible again.
            if (m_ps == null)
            {
                String palette_name = m_nw_resource.FindString("nwnavigator_palette", "nwnavigator_palette");
                String frame_name = m_nw_resource.FindString("nwnavigator_frame", "nwnavigator_frame");

                // The GUID identifies the palette set so AutoCAD can keep its size and docking
                // between sessions; changing it loses that saved state.
                m_ps = new PaletteSet(m_group_name + "." + m_command_name, new Guid("CAAF247B-0CD7-40CE-97BB-4490B6BF5185"));
                m_ps.Name = palette_name;
                m_ps.Style = PaletteSetStyles.ShowPropertiesMenu | PaletteSetStyles.ShowAutoHideButton | PaletteSetStyles.ShowCloseButton | PaletteSetStyles.Snappable;
                m_ps.MinimumSize = new System.Drawing.Size(300, 300);
                m_ps.Add(frame_name, m_frame);
            }

            m_ps.Visible = true;
        }
    }
}
