/*
 * Holds one camera pose in the viewer's format and moves it between the viewer control and the
 * active AutoCAD view. The pose is an eye position, a rotation axis and angle, an aspect ratio, a
 * projection type and a field height. Transfers to and from the control go through the control's
 * Xtension call with "Internal_GetVP" and "Internal_SetVP" payloads. Transfers to and from AutoCAD
 * go through two native conversion functions looked up in a separately loaded exporter module.
 * ImportFromExporter resolves that module and caches its handles and delegates in static fields
 * shared by every instance, and both AutoCAD directions call it first and do nothing when it
 * fails. An instance is filled at construction from either side and can then be written to the
 * control or to AutoCAD.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MelnoLor;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Windows;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Pelvotor.ARX
{
    /// <summary>
    /// Represents a Pelvotor viewpoint
    /// </summary>
    internal class NWViewpoint
    {
        private double m_pos0;             // Eye position, WCS
        private double m_pos1;             //      --
        private double m_pos2;             //      --
        /// <summary>
        /// Copied unchanged to and from the control; SetFromACAD takes it from the native
        /// converter, not from the AutoCAD view size.
        /// </summary>
        private double m_aspect_ratio;
        private double m_rotation_axis0;   // Rotation axis unit vector, WCS
        private double m_rotation_axis1;   //      --
        private double m_rotation_axis2;   //      --

        /// <summary>
        /// Angle of rotation about the axis held in m_rotation_axis0..2; together they give the
        /// camera orientation.
        /// </summary>
        private double m_rotation_angle;
        /// <summary>
        /// Stored as int but exchanged with the control as a double; see SetFromArray and
        /// SetToControl.
        /// </summary>
        private int m_eprojection;         // Projection type
        private double m_height_field;

        /// <summary>
        /// Constructor from an API control
        /// </summary>
        /// <param name="control">API control</param>
        public NWViewpoint(ref AxMelnoLor.AxnwControl control)
        {
            SetFromControl(ref control);
        }

        /// <summary>
        /// Constructor from an AutoCAD document
        /// </summary>
        /// <param name="doc">AutoCAD document</param>
        public NWViewpoint(ref Document doc)
        {
            // If the exporter module cannot be loaded or the document lock is not obtained, every
            // field keeps its default of zero.
            SetFromACAD(ref doc);
        }

        /// <summary>
        /// Set the internal values from an API control
        /// </summary>
        /// <param name="control">API control</param>
        private void SetFromControl(ref AxMelnoLor.AxnwControl control)
        {
            // Xtension with a single string returns the viewpoint as a boxed array; the cast below
            // throws InvalidCastException if anything else comes back.
            object obj = control.CtlState.Xtension("Internal_GetVP");
            System.Array vp_array = ((System.Array)obj);
            SetFromArray(ref vp_array);
        }

        /// <summary>
        /// Set the internal values from an API viewpoint，
        /// this must only be called by SetFromControl.
        /// </summary>
        /// <param name="vp_array">API viewpoint</param>
        private void SetFromArray(ref System.Array vp_array)
        {
            // Reads indices 1 through 10, so the array must expose index 10, for example a 1-based
            // array of ten elements; SetToControl sends the same order starting at index 0.
            m_pos0 = ((double)(vp_array.GetValue(1))); //x coordinate
            m_pos1 = ((double)(vp_array.GetValue(2))); //y coordinate
            m_pos2 = ((double)(vp_array.GetValue(3))); //z coordinate
            m_aspect_ratio = ((double)(vp_array.GetValue(4))); //aspect ratio
            m_rotation_axis0 = ((double)(vp_array.GetValue(5))); //Axis x
            m_rotation_axis1 = ((double)(vp_array.GetValue(6))); //Axis y
            m_rotation_axis2 = ((double)(vp_array.GetValue(7))); //Axis z
            m_rotation_angle = ((double)(vp_array.GetValue(8))); //angle
            // The element is a boxed double, and unboxing needs the exact type, so it is unboxed
            // to double before truncating to int; for example 1.0 becomes 1, while a direct (int)
            // cast would throw InvalidCastException.
            m_eprojection = ((int)(double)(vp_array.GetValue(9))); //projection type
            m_height_field = ((double)(vp_array.GetValue(10))); //field of view height/distance to target
        }

        /// <summary>
        /// Set an API control from the internal values
        /// </summary>
        /// <param name="control">API control</param>
        public void SetToControl(ref AxMelnoLor.AxnwControl control)
        {
            // The extension call takes a two-element array: the command name first, then a nested
            // ten-element payload.
            object[] obj_array1 = new object[2];
            object[] obj_array2 = new object[10];

            obj_array1[0] = "Internal_SetVP";
            obj_array1[1] = obj_array2;

            obj_array2[0] = m_pos0;            //x coordinate
            obj_array2[1] = m_pos1;            //y coordinate
            obj_array2[2] = m_pos2;            //z coordinate
            obj_array2[3] = m_aspect_ratio;    //aspect ratio
            obj_array2[4] = m_rotation_axis0;  //Axis x
            obj_array2[5] = m_rotation_axis1;  //Axis y
            obj_array2[6] = m_rotation_axis2;  //Axis z
            obj_array2[7] = m_rotation_angle;  //angle
            // Converted back to double to match the boxed double format that SetFromArray reads.
            obj_array2[8] = (double)(m_eprojection);            // projection type
            obj_array2[9] = m_height_field;    //field of view height/distance to target

            // Sends the whole viewpoint in one call; nothing is returned or checked.
            control.CtlState.Xtension(obj_array1);
        }

        /// <summary>
        /// Unmanaged code presence flag
        /// </summary>
        private static bool m_located_exporter = false;

        /// <summary>
        /// Unmanaged module and procedure handles
        /// </summary>
        private static IntPtr m_hmodule;
        /// <summary>
        /// Entry points resolved by GetProcAddress; nonzero only after a successful lookup.
        /// </summary>
        private static IntPtr m_procedure_nw_acad;
        private static IntPtr m_procedure_acad_nw;

        /// <summary>
        /// Loads the exporter by file name only, so Windows resolves it through its normal DLL
        /// search order; a zero handle means the load failed.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "LoadLibraryW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern IntPtr LoadLibraryW(string lpLibFileName);

        /// <summary>
        /// Win32 procedure names are ANSI strings, hence CharSet.Ansi.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", ExactSpelling = true, CharSet = CharSet.Ansi)]
        private static extern IntPtr GetProcAddress(IntPtr hModule, string procName);

        /// <summary>
        /// Delegate for procedure m_procedure_nw_acad
        /// </summary>
        private delegate void LcAcPublicNWToAcadVP([In, Out] ref Unmanaged_NW_VP_Data vp_in, [In, Out] ref Unmanaged_ACAD_VP_Data vp_out);
        /// <summary>
        /// Created once from m_procedure_nw_acad and reused by every instance; null until the
        /// exporter is located.
        /// </summary>
        private static LcAcPublicNWToAcadVP m_vp_delegate_nw_acad = null;

        /// <summary>
        /// Delegate for procedure m_procedure_acad_nw
        /// </summary>
        private delegate void LcAcPublicAcadToNWVP([In, Out] ref Unmanaged_ACAD_VP_Data vp_in, [In, Out] ref Unmanaged_NW_VP_Data vp_out);
        private static LcAcPublicAcadToNWVP m_vp_delegate_acad_nw = null;

        /// <summary>
        /// Arguments structure for LcAcPublicAcadToNWVP
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 8)]
        private struct Unmanaged_ACAD_VP_Data
        {
            /// <summary>
            /// ByValArray with SizeConst inlines fixed-length double arrays into the struct, so
            /// each array is allocated at exactly that length before a call; field order and Pack =
            /// 8 must match the native structure.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3, ArraySubType = UnmanagedType.LPArray)]
            public double[] m_target;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3, ArraySubType = UnmanagedType.LPArray)]
            public double[] m_view_dir;
            public double m_view_twist;
            /// <summary>
            /// Nonzero means perspective: SetFromACAD writes 1 or 0, and SetToACAD treats any value
            /// above zero as perspective.
            /// </summary>
            public int m_perspective;
            public double m_lens_length;
            /// <summary>
            /// Two values, the view centre that is copied to and from the view's CenterPoint.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2, ArraySubType = UnmanagedType.LPArray)]
            public double[] m_center_point;
            public double m_height;
        }

        /// <summary>
        /// Arguments structure for LcAcPublicNWToAcadVP
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 8)]
        private struct Unmanaged_NW_VP_Data
        {
            /// <summary>
            /// Holds the same viewpoint values as the NWViewpoint fields, in the order the native
            /// functions expect; changing this layout without the native side breaks the
            /// conversion.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3, ArraySubType = UnmanagedType.LPArray)]
            public double[] m_position;
            public double m_aspect_ratio;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3, ArraySubType = UnmanagedType.LPArray)]
            public double[] m_rotation_axis;
            public double m_rotation_angle;
            /// <summary>
            /// Marshalled as a 32-bit int here, unlike the double used with the control.
            /// </summary>
            public int m_eprojection;
            public double m_height_field;
        }

        /// <summary>
        /// Test for the presence of the AutoCAD exporter code
        /// </summary>
        private static void ImportFromExporter()
        {
            // The guard means the load happens only until it succeeds once per process; after any
            // failure the flag stays false, so the next call retries the load and shows its error
            // again.
            if (!m_located_exporter)
            {
                string ass_name = Assembly.GetExecutingAssembly().GetName().Name.ToLower();

                // Takes the four characters at indexes 11 to 14 of the lowercased assembly name as
                // the release token; for example, a name with "2011" there gives
                // "nwexport2011.arx". A name shorter than 15 characters makes Substring throw
                // ArgumentOutOfRangeException.
                string ass_release = ass_name.Substring(11, 4);
                string module_name = "nwexport" + ass_release + ".arx";

                m_hmodule = LoadLibraryW(module_name);
                if (m_hmodule.ToInt64() == 0)
                {
                    // Each failure shows a localized message through the resource object from
                    // NavigatorApp, so NavigatorApp.Initialize must have run first, then returns
                    // with the flag still false.
                    string title = NavigatorApp.m_nw_resource.FindString("nwnavigator_error", "nwnavigator_error");
                    string msg = NavigatorApp.m_nw_resource.FindString("nwnavigator_no_module_{0}", "nwnavigator_no_module_{0}");
                    msg = String.Format(msg, module_name);
                    MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                m_procedure_nw_acad = GetProcAddress(m_hmodule, "LcAcPublicNWToAcadVP");
                if (m_procedure_nw_acad.ToInt64() == 0)
                {
                    string title = NavigatorApp.m_nw_resource.FindString("nwnavigator_error", "nwnavigator_error");
                    string msg = NavigatorApp.m_nw_resource.FindString("nwnavigator_no_procedure_{0}_{1}", "nwnavigator_no_procedure_{0}_{1}");
                    msg = String.Format(msg, "LcAcPublicNWToAcadVP", module_name);
                    MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                m_procedure_acad_nw = GetProcAddress(m_hmodule, "LcAcPublicAcadToNWVP");
                if (m_procedure_acad_nw.ToInt64() == 0)
                {
                    string title = NavigatorApp.m_nw_resource.FindString("nwnavigator_error", "nwnavigator_error");
                    string msg = NavigatorApp.m_nw_resource.FindString("nwnavigator_no_procedure_{0}_{1}", "nwnavigator_no_procedure_{0}_{1}");
                    msg = String.Format(msg, "LcAcPublicAcadToNWVP", module_name);
                    MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Wraps the raw function pointers as callable delegates; the flag is set only
                // after both exist, so callers that check it can invoke either one.
                m_vp_delegate_nw_acad = Marshal.GetDelegateForFunctionPointer(m_procedure_nw_acad, typeof(LcAcPublicNWToAcadVP)) as LcAcPublicNWToAcadVP;
                m_vp_delegate_acad_nw = Marshal.GetDelegateForFunctionPointer(m_procedure_acad_nw, typeof(LcAcPublicAcadToNWVP)) as LcAcPublicAcadToNWVP;
                m_located_exporter = true;
            }
        }

        /// <summary>
        /// Set the viewpoint in AutoCAD from the internal values
        /// </summary>
        /// <param name="doc">AutoCAD document</param>
        public void SetToACAD(ref Document doc)
        {
            // Continues only if the exporter was found; otherwise returns without changing the
            // view.
            ImportFromExporter();

            if (m_located_exporter)
            {
                // A write lock is needed because making a view current modifies the document; the
                // final true asks AutoCAD to prompt if the lock fails, and a null lock skips the
                // update.
                using (DocumentLock doc_lock = doc.LockDocument(DocumentLockMode.Write, "nwnavigator", "nwnavigator", true))
                {
                    if (doc_lock != null)
                    {
                        Editor ed = doc.Editor;
                        using (ViewTableRecord view = new ViewTableRecord())
                        {
                            // Copies the stored pose into the native input structure, allocating
                            // each array at its SizeConst length.
                            Unmanaged_NW_VP_Data nw_vp_data;
                            nw_vp_data.m_position = new double[3];
                            nw_vp_data.m_rotation_axis = new double[3];

                            nw_vp_data.m_aspect_ratio = m_aspect_ratio;
                            nw_vp_data.m_eprojection = m_eprojection;
                            nw_vp_data.m_height_field = m_height_field;
                            nw_vp_data.m_position[0] = m_pos0;
                            nw_vp_data.m_position[1] = m_pos1;
                            nw_vp_data.m_position[2] = m_pos2;
                            nw_vp_data.m_rotation_angle = m_rotation_angle;
                            nw_vp_data.m_rotation_axis[0] = m_rotation_axis0;
                            nw_vp_data.m_rotation_axis[1] = m_rotation_axis1;
                            nw_vp_data.m_rotation_axis[2] = m_rotation_axis2;

                            // The output structure is preset to zeros and correctly sized arrays,
                            // so the marshaller has fixed buffers for the converter to fill.
                            Unmanaged_ACAD_VP_Data acad_vp_data;
                            acad_vp_data.m_view_dir = new double[3];
                            acad_vp_data.m_target = new double[3];
                            acad_vp_data.m_center_point = new double[2];

                            acad_vp_data.m_view_twist = 0.0;
                            acad_vp_data.m_height = 0.0;
                            acad_vp_data.m_perspective = 0;
                            acad_vp_data.m_lens_length = 0.0;
                            // The native call computes AutoCAD's target, direction, twist, centre,
                            // lens length, height and perspective flag from the viewer pose.
                            m_vp_delegate_nw_acad(ref nw_vp_data, ref acad_vp_data);
                            view.Target = new Point3d(acad_vp_data.m_target[0], acad_vp_data.m_target[1], acad_vp_data.m_target[2]);
                            view.ViewDirection = new Vector3d(acad_vp_data.m_view_dir[0], acad_vp_data.m_view_dir[1], acad_vp_data.m_view_dir[2]);
                            view.ViewTwist = acad_vp_data.m_view_twist;
                            view.CenterPoint = new Point2d(acad_vp_data.m_center_point[0], acad_vp_data.m_center_point[1]);
                            view.LensLength = acad_vp_data.m_lens_length;
                            view.Height = acad_vp_data.m_height;
                            view.PerspectiveEnabled = acad_vp_data.m_perspective > 0;
                            // Width is set to a constant 1.0; clipping is turned off and the view
                            // is marked as model space before it becomes current.
                            view.Width = 1.0;
                            view.FrontClipEnabled = false;
                            view.BackClipEnabled = false;
                            view.IsPaperspaceView = false;
                            ed.SetCurrentView(view);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Set the viewpoint in the internal values from AutoCAD
        /// </summary>
        /// <param name="doc">AutoCAD document</param>
        private void SetFromACAD(ref Document doc)
        {
            // With no exporter the fields keep their previous values, which are zero when this is
            // called from the constructor.
            ImportFromExporter();

            if (m_located_exporter)
            {
                // A read lock is enough because the current view is only queried.
                using (DocumentLock doc_lock = doc.LockDocument(DocumentLockMode.Read, "nwnavigator", "nwnavigator", true))
                {
                    if (doc_lock != null)
                    {
                        Editor ed = doc.Editor;
                        // GetCurrentView returns a new record, which the using block disposes.
                        using (ViewTableRecord view = ed.GetCurrentView())
                        {
                            Unmanaged_ACAD_VP_Data acad_vp_data;
                            acad_vp_data.m_view_dir = new double[3];
                            acad_vp_data.m_target = new double[3];
                            acad_vp_data.m_center_point = new double[2];

                            // Copies every property of the current view into the native input
                            // structure, turning the perspective flag into 1 or 0.
                            acad_vp_data.m_height = view.Height;
                            acad_vp_data.m_target[0] = view.Target.Coordinate(0);
                            acad_vp_data.m_target[1] = view.Target.Coordinate(1);
                            acad_vp_data.m_target[2] = view.Target.Coordinate(2);
                            acad_vp_data.m_center_point[0] = view.CenterPoint.Coordinate(0);
                            acad_vp_data.m_center_point[1] = view.CenterPoint.Coordinate(1);
                            acad_vp_data.m_lens_length = view.LensLength;
                            acad_vp_data.m_perspective = view.PerspectiveEnabled ? 1 : 0;
                            acad_vp_data.m_view_dir[0] = view.ViewDirection.X;
                            acad_vp_data.m_view_dir[1] = view.ViewDirection.Y;
                            acad_vp_data.m_view_dir[2] = view.ViewDirection.Z;
                            acad_vp_data.m_view_twist = view.ViewTwist;

                            Unmanaged_NW_VP_Data nw_vp_data;
                            nw_vp_data.m_position = new double[3];
                            nw_vp_data.m_rotation_axis = new double[3];

                            // Output scalars are zeroed and arrays sized to their SizeConst before
                            // the converter fills them.
                            nw_vp_data.m_aspect_ratio = 0.0;
                            nw_vp_data.m_eprojection = 0;
                            nw_vp_data.m_height_field = 0.0;
                            nw_vp_data.m_rotation_angle = 0.0;
                            // Converts AutoCAD's target-based view into the viewer's eye position,
                            // rotation axis and angle.
                            m_vp_delegate_acad_nw(ref acad_vp_data, ref nw_vp_data);

                            // All ten stored values are replaced, so a later SetToControl sends
                            // the AutoCAD view to the viewer.
                            m_aspect_ratio = nw_vp_data.m_aspect_ratio;
                            m_eprojection = nw_vp_data.m_eprojection;
                            m_height_field = nw_vp_data.m_height_field;
                            m_pos0 = nw_vp_data.m_position[0];
                            m_pos1 = nw_vp_data.m_position[1];
                            m_pos2 = nw_vp_data.m_position[2];
                            m_rotation_angle = nw_vp_data.m_rotation_angle;
                            m_rotation_axis0 = nw_vp_data.m_rotation_axis[0];
                            m_rotation_axis1 = nw_vp_data.m_rotation_axis[1];
                            m_rotation_axis2 = nw_vp_data.m_rotation_axis[2];
                        }
                    }
                }
            }
        }
    }
}
