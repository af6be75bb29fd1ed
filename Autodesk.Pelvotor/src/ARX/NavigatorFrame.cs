/*
 * Shows an embedded ActiveX model viewer under a toolstrip inside AutoCAD and keeps one exported
 * model file and camera for each open drawing. The constructor loads strings, registers every
 * drawing already open and subscribes to the document collection; each drawing with a window gets
 * a NavigatorDoc record in m_doc_dict and four command event handlers. A sync runs in a fixed
 * order: sync_Click calls SyncStart, which sends an nwcout command with a temp filename;
 * CommandWillStart calls NwcOutBegun to save FILEDIA and turn it off; then the ended, cancelled or
 * failed event calls SyncEnd, which restores FILEDIA, loads the file on success and resets the
 * shared sync fields. Switching drawings saves the viewer camera into the outgoing drawing's
 * record and reloads the file and camera of the incoming one. The other buttons change the
 * viewer's navigation mode, projection or view, copy views between viewer and drawing, or run a
 * help command.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Autodesk.Pelvotor.ARX
{
    /// <summary>
    /// A single frame serves every drawing: only one model is shown at a time, and the per-drawing
    /// state lives in m_doc_dict rather than in the viewer.
    /// </summary>
    internal class NavigatorFrame : UserControl
    {
        /// <summary>
        /// Kept so the handlers attached in the constructor can be detached in Dispose and so the
        /// buttons can reach the active drawing.
        /// </summary>
        Autodesk.AutoCAD.ApplicationServices.DocumentCollection m_acad_docs;
        /// <summary>
        /// Holds an entry only for drawings that have a window; DocCreated adds it and
        /// DocToBeDestroyed removes it.
        /// </summary>
        Dictionary<Autodesk.AutoCAD.ApplicationServices.Document, NavigatorDoc> m_doc_dict;

        /// <summary>
        /// Raised by SyncStart when it sends nwcout, so CommandWillStart can tell a sync's nwcout
        /// from one the user typed.
        /// </summary>
        bool m_sync_begun;
        /// <summary>
        /// Raised once FILEDIA has been saved; the cancelled, ended and failed handlers test this
        /// flag before calling SyncEnd.
        /// </summary>
        bool m_nwcout_begun;
        /// <summary>
        /// Boxed FILEDIA value from GetSystemVariable, handed back unchanged to SetSystemVariable
        /// in SyncEnd and then cleared to null.
        /// </summary>
        Object m_current_file_dia;
        /// <summary>
        /// Temp file that the current sync asks nwcout to write; it is copied into the drawing's
        /// record only when the sync succeeds.
        /// </summary>
        string m_nwc_filename;
        /// <summary>
        /// Drawing the current sync was started for, so SyncEnd stores its result on that drawing
        /// even if another has since become active.
        /// </summary>
        Autodesk.AutoCAD.ApplicationServices.Document m_doc;

        /// <summary>
        /// True only while ClearControl swaps in the placeholder source; both viewer error handlers
        /// return early while it is set.
        /// </summary>
        bool m_clearing;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The embedded viewer; its SRC property selects the loaded file and CtlState exposes the
        /// current view and camera.
        /// </summary>
        private AxMelnoLor.AxnwControl axnwControl;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton sync;
        private System.Windows.Forms.ToolStripButton set_view;
        private System.Windows.Forms.ToolStripButton get_view;
        private System.Windows.Forms.ToolStripButton walk;
        private System.Windows.Forms.ToolStripButton look_around;
        private System.Windows.Forms.ToolStripButton zoom;
        private System.Windows.Forms.ToolStripButton zoom_box;
        private System.Windows.Forms.ToolStripButton pan;
        private System.Windows.Forms.ToolStripButton orbit;
        private System.Windows.Forms.ToolStripButton examine;
        private System.Windows.Forms.ToolStripButton fly;
        private System.Windows.Forms.ToolStripButton turntable;
        private System.Windows.Forms.ToolStripButton view_all;
        private System.Windows.Forms.ToolStripButton orthographic;
        private System.Windows.Forms.ToolStripButton perspective;
        private System.Windows.Forms.ToolStripButton help;

        /// <summary>
        /// Sets up the frame's fields, strings and toolstrip icons, and hooks document events so
        /// each drawing can remember its own model and camera.
        /// </summary>
        public NavigatorFrame()
        {
            // Runs first because it creates the viewer, toolstrip and buttons that the rest of the
            // constructor configures.
            InitializeComponent();

            // force creation/registration of NavigatorApp object
            string this_assembly_path = System.Reflection.Assembly.GetExecutingAssembly().Location;
            string this_dir = System.IO.Path.GetDirectoryName(this_assembly_path);
            // Loads the string resources from this assembly's folder; every FindString call below
            // depends on it, and each falls back to its key when a string is missing.
            NavigatorApp.m_nw_resource.AddStrings(this_dir, null, null);

            // set up event handlers so we can do what we need with AutoCAD 
            m_acad_docs = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager;
            // Keyed by the host's Document objects, so lookups rely on the same instance being
            // passed to every event for a drawing.
            m_doc_dict = new Dictionary<Autodesk.AutoCAD.ApplicationServices.Document, NavigatorDoc>();
            // Drawings already open when the frame is built get the same tracking as ones opened
            // later.
            foreach (Autodesk.AutoCAD.ApplicationServices.Document doc in m_acad_docs)
                DocCreated(doc);

            // Subscribed only after the existing drawings are registered, so no drawing goes
            // through DocCreated both ways while the constructor runs.
            m_acad_docs.DocumentCreated += new Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventHandler(callback_DocumentCreated);
            m_acad_docs.DocumentToBeDestroyed += new Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventHandler(callback_DocumentToBeDestroyed);
            m_acad_docs.DocumentActivated += new Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventHandler(callback_DocumentActivated);
            m_acad_docs.DocumentToBeDeactivated += new Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventHandler(callback_DocumentToBeDeactivated);

            // get mouse and keyboard events to be forwarded to AutoCAD 
            // if user starts using Navigator
            this.axnwControl.AutoSetFocusMode = true;

            //
            // set up toolstrip
            //
            ImageList images = new ImageList();
            // 32-bit depth keeps each icon's alpha channel; every added image is scaled to the 24
            // by 24 ImageSize.
            images.ColorDepth = ColorDepth.Depth32Bit;
            images.ImageSize = new System.Drawing.Size(24, 24);
            // Each ImageIndex below is the position at which its icon is added, so adding,
            // removing or reordering an icon means renumbering every index after it.
            toolStrip.ImageList = images;

            // Each FindString call passes its key as the fallback, so a missing string shows the
            // raw key instead of empty text.
            toolStrip.Text = NavigatorApp.m_nw_resource.FindString("nwnavigator_toolstrip", "nwnavigator_toolstrip");

            sync.Text = NavigatorApp.m_nw_resource.FindString("nwinside_res_UPDATE", "nwinside_res_UPDATE");
            images.Images.Add(Resources.Icon_Sync);
            sync.ImageIndex = 0;

            set_view.Text = NavigatorApp.m_nw_resource.FindString("nwinside_res_SET_ACAD_VP", "nwinside_res_SET_ACAD_VP");
            images.Images.Add(Resources.Icon_SetACADVP);
            set_view.ImageIndex = 1;

            get_view.Text = NavigatorApp.m_nw_resource.FindString("nwinside_res_GET_ACAD_VP", "nwinside_res_GET_ACAD_VP");
            images.Images.Add(Resources.Icon_GetACADVP);
            get_view.ImageIndex = 2;

            walk.Text = NavigatorApp.m_nw_resource.FindString("nwinside_res_WALK", "nwinside_res_WALK");
            images.Images.Add(Resources.Icon_Walk);
            walk.ImageIndex = 3;

            look_around.Text = NavigatorApp.m_nw_resource.FindString("nwinside_res_LOOK_AROUND", "nwinside_res_LOOK_AROUND");
            images.Images.Add(Resources.Icon_LookAround);
            look_around.ImageIndex = 4;

            zoom.Text = NavigatorApp.m_nw_resource.FindString("nwinside_res_ZOOM", "nwinside_res_ZOOM");
            images.Images.Add(Resources.Icon_Zoom);
            zoom.ImageIndex = 5;

            zoom_box.Text = NavigatorApp.m_nw_resource.FindString("nwinside_res_ZOOM_BOX", "nwinside_res_ZOOM_BOX");
            images.Images.Add(Resources.Icon_ZoomBox);
            zoom_box.ImageIndex = 6;

            pan.Text = NavigatorApp.m_nw_resource.FindString("nwinside_res_PAN", "nwinside_res_PAN");
            images.Images.Add(Resources.Icon_Pan);
            pan.ImageIndex = 7;

            orbit.Text = NavigatorApp.m_nw_resource.FindString("nwinside_res_ORBIT", "nwinside_res_ORBIT");
            images.Images.Add(Resources.Icon_Orbit);
            orbit.ImageIndex = 8;

            examine.Text = NavigatorApp.m_nw_resource.FindString("nwinside_res_EXAMINE", "nwinside_res_EXAMINE");
            images.Images.Add(Resources.Icon_Examine);
            examine.ImageIndex = 9;

            fly.Text = NavigatorApp.m_nw_resource.FindString("nwinside_res_FLY", "nwinside_res_FLY");
            images.Images.Add(Resources.Icon_Fly);
            fly.ImageIndex = 10;

            turntable.Text = NavigatorApp.m_nw_resource.FindString("nwinside_res_TURNTABLE", "nwinside_res_TURNTABLE");
            images.Images.Add(Resources.Icon_Turntable);
            turntable.ImageIndex = 11;

            view_all.Text = NavigatorApp.m_nw_resource.FindString("nwinside_res_VIEW_ALL", "nwinside_res_VIEW_ALL");
            images.Images.Add(Resources.Icon_ViewAll);
            view_all.ImageIndex = 12;

            orthographic.Text = NavigatorApp.m_nw_resource.FindString("nwinside_res_ORTHO", "nwinside_res_ORTHO");
            images.Images.Add(Resources.Icon_Orthographic);
            orthographic.ImageIndex = 13;

            perspective.Text = NavigatorApp.m_nw_resource.FindString("nwinside_res_PERSP", "nwinside_res_PERSP");
            images.Images.Add(Resources.Icon_Perspective);
            perspective.ImageIndex = 14;

            help.Text = NavigatorApp.m_nw_resource.FindString("nwinside_res_HELP", "nwinside_res_HELP");
            images.Images.Add(Resources.Icon_Help);
            help.ImageIndex = 15;
        }

        /// <summary>
        /// Cleans up in the reverse order of setup: components first, then the collection handlers,
        /// then every drawing's command handlers.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Event detaching happens only on an explicit dispose; a finalizer pass skips it and
            // just clears the fields below.
            if (disposing)
            {
                if(components != null)
                    components.Dispose();

                // A new delegate built from the same method and target compares equal, so each -=
                // removes the handler added in the constructor.
                if (m_acad_docs != null)
                {
                    // Handlers are detached so the document collection does not keep calling into
                    // a disposed frame.
                    m_acad_docs.DocumentToBeDeactivated -= new Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventHandler(callback_DocumentToBeDeactivated);
                    m_acad_docs.DocumentActivated -= new Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventHandler(callback_DocumentActivated);
                    m_acad_docs.DocumentToBeDestroyed -= new Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventHandler(callback_DocumentToBeDestroyed);
                    m_acad_docs.DocumentCreated -= new Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventHandler(callback_DocumentCreated);
                }

                if (m_doc_dict != null)
                {
                    // Detaches the per-drawing command handlers from every open drawing, through
                    // the same path used when a drawing closes.
                    foreach (Autodesk.AutoCAD.ApplicationServices.Document doc in m_acad_docs)
                        this.DocToBeDestroyed(doc);
                }
            }

            // These run on both paths, so a later dispose call finds null fields and skips the
            // detaching above.
            m_acad_docs = null;
            m_doc_dict = null;
            components = null;

            base.Dispose(disposing);
        }

        /// <summary>
        /// Blanks the viewer; used when a drawing with no synced model becomes active, is created
        /// or is closed.
        /// </summary>
        private void ClearControl()
        {
            // re-set source to blank filename
            // clears any document level data like annotations & views
            try
            {
                m_clearing = true;
                // A placeholder source unloads the current model. m_clearing is raised first so
                // the file and security error events this may raise are ignored instead of shown
                // to the user.
                this.axnwControl.SRC = "?";
            }
            finally
            {
                // Reset in finally so that later errors are reported again even if setting the
                // source throws.
                m_clearing = false;
            }
        }

        /// <summary>
        /// The collection callbacks forward the event's document to the shared helpers, which do
        /// their own null and window checks.
        /// </summary>
        void callback_DocumentCreated(object sender, Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventArgs e)
        {
            this.DocCreated(e.Document);
        }

        void callback_DocumentToBeDestroyed(object sender, Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventArgs e)
        {
            this.DocToBeDestroyed(e.Document);
        }

        /// <summary>
        /// Loads the newly active drawing's file and camera into the viewer, or blanks the viewer
        /// if that drawing has not been synced.
        /// </summary>
        void callback_DocumentActivated(object sender, Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventArgs e)
        {
            // Documents without a window are never added to the dictionary in DocCreated, so the
            // same check guards the lookup here.
            if (e.Document != null && e.Document.Window != null)
            {
                // get Navigator & viewpoint objects associated with "new" document
                string nwc_filename = this.m_doc_dict[e.Document].m_nwc_filename;
                NWViewpoint viewpoint = this.m_doc_dict[e.Document].m_nwc_viewpoint;

                // update viewer to match document
                if (nwc_filename != null && viewpoint != null)
                {
                    // The source is loaded before the viewpoint is applied, because loading a file
                    // resets the view.
                    this.axnwControl.SRC = nwc_filename;
                    viewpoint.SetToControl(ref this.axnwControl);
                }
                else
                {
                    // Example: switching from a synced drawing to one never synced leaves no
                    // filename in its record, so the previous drawing's model is cleared rather
                    // than shown for the wrong drawing.
                    this.ClearControl();
                }
            }
        }

        /// <summary>
        /// Paired with callback_DocumentActivated: the camera is read here while the outgoing
        /// drawing's model is still loaded, before activation replaces it.
        /// </summary>
        void callback_DocumentToBeDeactivated(object sender, Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventArgs e)
        {
            NavigatorDoc navdoc;
            // TryGetValue makes a drawing with no record a no-op instead of a lookup failure.
            if (e.Document != null && e.Document.Window != null && this.m_doc_dict.TryGetValue(e.Document, out navdoc) == true)
            {
                string nwc_filename = navdoc.m_nwc_filename;
                // A drawing that has never been synced has no model in the viewer, so there is no
                // camera of its own to save.
                if (nwc_filename != null)
                {
                    // about to deactivate this document -
                    // save current NWC viewpoint in document object
                    navdoc.m_nwc_viewpoint = new NWViewpoint(ref this.axnwControl);
                }
            }
        }

        /// <summary>
        /// Only the command start is watched for the sync flag; the other three handlers watch
        /// m_nwcout_begun.
        /// </summary>
        void callback_CommandWillStart(object sender, Autodesk.AutoCAD.ApplicationServices.CommandEventArgs e)
        {
            // The sync flag is set only by SyncStart, so an nwcout started by the user rather than
            // by the sync button never touches FILEDIA or the viewer. Matching on the end of the
            // global name accepts the command with or without its group prefix.
            if (this.m_sync_begun == true && e.GlobalCommandName.EndsWith("nwcout", StringComparison.InvariantCultureIgnoreCase))
            {
                this.NwcOutBegun();
            }
        }

        void callback_CommandCancelled(object sender, Autodesk.AutoCAD.ApplicationServices.CommandEventArgs e)
        {
            // The cancelled, ended and failed handlers all test m_nwcout_begun rather than
            // m_sync_begun, so SyncEnd runs only once FILEDIA has been saved in NwcOutBegun and
            // there is a value to restore.
            if (this.m_nwcout_begun == true && e.GlobalCommandName.EndsWith("nwcout", StringComparison.InvariantCultureIgnoreCase))
            {
                this.SyncEnd(false);
            }
        }

        void callback_CommandEnded(object sender, Autodesk.AutoCAD.ApplicationServices.CommandEventArgs e)
        {
            if (this.m_nwcout_begun == true && e.GlobalCommandName.EndsWith("nwcout", StringComparison.InvariantCultureIgnoreCase))
            {
                // Success here means the command ended without being cancelled or failing; the
                // viewer then loads the file that nwcout was told to write.
                this.SyncEnd(true);
            }
        }

        void callback_CommandFailed(object sender, Autodesk.AutoCAD.ApplicationServices.CommandEventArgs e)
        {
            if (this.m_nwcout_begun == true && e.GlobalCommandName.EndsWith("nwcout", StringComparison.InvariantCultureIgnoreCase))
            {
                this.SyncEnd(false);
            }
        }

        /// <summary>
        /// Gives a drawing a fresh record with no file or camera and hooks its command events;
        /// drawings without a window are skipped.
        /// </summary>
        private void DocCreated(Autodesk.AutoCAD.ApplicationServices.Document doc)
        {
            if (doc == null || doc.Window == null)
                return;

            // create & save Navigator & viewpoint for this document
            this.m_doc_dict[doc] = new NavigatorDoc();

            // listen for command finish / fail
            doc.CommandCancelled += new Autodesk.AutoCAD.ApplicationServices.CommandEventHandler(callback_CommandCancelled);
            doc.CommandEnded += new Autodesk.AutoCAD.ApplicationServices.CommandEventHandler(callback_CommandEnded);
            doc.CommandFailed += new Autodesk.AutoCAD.ApplicationServices.CommandEventHandler(callback_CommandFailed);
            doc.CommandWillStart += new Autodesk.AutoCAD.ApplicationServices.CommandEventHandler(callback_CommandWillStart);

            // A new drawing has no exported model yet, so the viewer is blanked.
            ClearControl();
        }

        /// <summary>
        /// Undoes DocCreated for one drawing; also called for every open drawing from Dispose.
        /// </summary>
        private void DocToBeDestroyed(Autodesk.AutoCAD.ApplicationServices.Document doc)
        {
            if (doc == null || doc.Window == null)
                return;

            doc.CommandWillStart -= new Autodesk.AutoCAD.ApplicationServices.CommandEventHandler(callback_CommandWillStart);
            doc.CommandFailed -= new Autodesk.AutoCAD.ApplicationServices.CommandEventHandler(callback_CommandFailed);
            doc.CommandEnded -= new Autodesk.AutoCAD.ApplicationServices.CommandEventHandler(callback_CommandEnded);
            doc.CommandCancelled -= new Autodesk.AutoCAD.ApplicationServices.CommandEventHandler(callback_CommandCancelled);

            // The record goes with the drawing, so the temp filename and viewpoint are forgotten
            // once the drawing closes.
            this.m_doc_dict.Remove(doc);

            ClearControl();
        }

        /// <summary>
        /// First step of a sync: picks a temp filename and queues nwcout for the given drawing; the
        /// rest of the sync happens in the command event handlers.
        /// </summary>
        private void SyncStart(Autodesk.AutoCAD.ApplicationServices.Document doc)
        {
            try
            {
                m_doc = doc;
                if (m_doc != null && m_doc.Window != null)
                {
                    // get temporary filename
                    m_nwc_filename = NavigatorApp.m_nw_resource.MakeTempFileName(System.IO.Path.GetFileNameWithoutExtension(doc.Name) + "_nwinside", "nwc", "*AUTODELETE*");

                    // start run nwcout
                    m_doc.SendStringToExecute("PELVOTOR2011.nwcout \"" + this.m_nwc_filename + "\"\n", true, false, true);
                }
            }
            finally
            {
                // The flag is raised only with an active drawing window, so a later nwcout that the
                // user starts is not taken for a sync. It is still raised when the temp name cannot
                // be made; then no nwcout starts and the flag stays set until a sync reaches SyncEnd.
                m_sync_begun = m_doc != null && m_doc.Window != null;
            }
        }

        /// <summary>
        /// Second step of a sync, run when the queued nwcout starts: with FILEDIA at 0 the command
        /// takes its filename from the command line instead of opening a file dialog, so the quoted
        /// name sent by SyncStart is used.
        /// </summary>
        private void NwcOutBegun()
        {
            try
            {
                // save current FILEDIA value
                m_current_file_dia = Autodesk.AutoCAD.ApplicationServices.Application.GetSystemVariable("FILEDIA");

                // force FILEDIA off
                Autodesk.AutoCAD.ApplicationServices.Application.SetSystemVariable("FILEDIA", 0);
            }
            finally
            {
                // Set in finally so that SyncEnd still runs and resets state even when reading or
                // writing the system variable throws.
                m_nwcout_begun = true;
            }
        }

        /// <summary>
        /// Final step of a sync, called once by the first cancelled, ended or failed event for
        /// nwcout; succeeded decides between loading the file and reporting an error.
        /// </summary>
        private void SyncEnd(bool succeeded)
        {
            try
            {
                // If the sync drawing lost its window meanwhile, nothing is restored or loaded,
                // but the finally block still resets every field.
                if (m_doc != null && m_doc.Window != null)
                {
                    // restore FILEDIA
                    Autodesk.AutoCAD.ApplicationServices.Application.SetSystemVariable("FILEDIA", m_current_file_dia);

                    if (succeeded)
                    {
                        // load temporary filename
                        axnwControl.SRC = m_nwc_filename;

                        // save NWC filename in document
                        m_doc_dict[m_doc].m_nwc_filename = m_nwc_filename;

                        // save NWC viewpoint in document
                        m_doc_dict[m_doc].m_nwc_viewpoint = new NWViewpoint(ref this.axnwControl);
                    }
                    else
                    {
                        // The fallback key itself contains {0}, so String.Format below still
                        // inserts the filename when the string is missing.
                        string title = NavigatorApp.m_nw_resource.FindString("nwnavigator_error", "nwnavigator_error");
                        string main_inst = NavigatorApp.m_nw_resource.FindString("nwnavigator_cant_load_nwc_{0}", "nwnavigator_cant_load_nwc_{0}");
                        string main = String.Format(main_inst, m_nwc_filename);
                        MessageBox.Show(main, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            finally
            {
                // All sync state is cleared in finally, so a failure in this method cannot leave
                // the frame stuck mid-sync and block the next sync.
                m_current_file_dia = null;
                m_nwc_filename = null;
                m_doc = null;

                // Both flags drop together, so a stray nwcout event after this point is ignored
                // until the next SyncStart.
                m_sync_begun = false;
                m_nwcout_begun = false;
            }
        }

        private void sync_Click(object sender, EventArgs e)
        {
            // Sync, the view copies and help act only while the host is idle, so a command is
            // never sent into one that is still running.
            if (Autodesk.AutoCAD.ApplicationServices.Application.IsQuiescent)
                this.SyncStart(this.m_acad_docs.MdiActiveDocument);
        }

        /// <summary>
        /// Copies the viewer's camera into the active drawing; does nothing while a command is
        /// running or when no drawing window is active.
        /// </summary>
        private void set_view_Click(object sender, EventArgs e)
        {
            if (Autodesk.AutoCAD.ApplicationServices.Application.IsQuiescent)
            {
                Autodesk.AutoCAD.ApplicationServices.Document doc = this.m_acad_docs.MdiActiveDocument;
                if (doc != null && doc.Window != null)
                {
                    // The viewer's current camera is applied to the active drawing's view.
                    NWViewpoint viewpoint = new NWViewpoint(ref this.axnwControl);
                    viewpoint.SetToACAD(ref doc);
                }
            }
        }

        /// <summary>
        /// The reverse of set_view_Click: reads the drawing's view and moves the viewer's camera to
        /// match.
        /// </summary>
        private void get_view_Click(object sender, EventArgs e)
        {
            if (Autodesk.AutoCAD.ApplicationServices.Application.IsQuiescent)
            {
                Autodesk.AutoCAD.ApplicationServices.Document doc = this.m_acad_docs.MdiActiveDocument;
                if (doc != null && doc.Window != null)
                {
                    // The active drawing's view is read and applied to the viewer's camera.
                    NWViewpoint viewpoint = new NWViewpoint(ref doc);
                    viewpoint.SetToControl(ref this.axnwControl);
                }
            }
        }

        private void walk_Click(object sender, EventArgs e)
        {
            // Each mode button sets the navigation mode of the viewer's current view directly;
            // these buttons do not check whether the host is idle.
            this.axnwControl.CtlState.CurrentView.ViewPoint.Paradigm = MelnoLor.nwEParadigm.kNwEParadigm_Walk;
        }

        private void look_around_Click(object sender, EventArgs e)
        {
            this.axnwControl.CtlState.CurrentView.ViewPoint.Paradigm = MelnoLor.nwEParadigm.kNwEParadigm_LookAround;
        }

        private void zoom_Click(object sender, EventArgs e)
        {
            this.axnwControl.CtlState.CurrentView.ViewPoint.Paradigm = MelnoLor.nwEParadigm.kNwEParadigm_Zoom;
        }

        private void zoom_box_Click(object sender, EventArgs e)
        {
            this.axnwControl.CtlState.CurrentView.ViewPoint.Paradigm = MelnoLor.nwEParadigm.kNwEParadigm_ZoomBox;
        }

        private void pan_Click(object sender, EventArgs e)
        {
            this.axnwControl.CtlState.CurrentView.ViewPoint.Paradigm = MelnoLor.nwEParadigm.kNwEParadigm_Pan;
        }

        private void orbit_Click(object sender, EventArgs e)
        {
            this.axnwControl.CtlState.CurrentView.ViewPoint.Paradigm = MelnoLor.nwEParadigm.kNwEParadigm_Orbit;
        }

        private void examine_Click(object sender, EventArgs e)
        {
            this.axnwControl.CtlState.CurrentView.ViewPoint.Paradigm = MelnoLor.nwEParadigm.kNwEParadigm_Examine;
        }

        private void fly_Click(object sender, EventArgs e)
        {
            this.axnwControl.CtlState.CurrentView.ViewPoint.Paradigm = MelnoLor.nwEParadigm.kNwEParadigm_Fly;
        }

        private void turntable_Click(object sender, EventArgs e)
        {
            this.axnwControl.CtlState.CurrentView.ViewPoint.Paradigm = MelnoLor.nwEParadigm.kNwEParadigm_Turntable;
        }

        /// <summary>
        /// Unlike the mode buttons, this changes the camera once, fitting the whole model into
        /// view, and leaves the navigation mode as it is.
        /// </summary>
        private void view_all_Click(object sender, EventArgs e)
        {
            this.axnwControl.CtlState.ViewAll();
        }

        /// <summary>
        /// Projection is a camera property, separate from the navigation mode set by the buttons
        /// above, so each can be changed without resetting the other.
        /// </summary>
        private void orthographic_Click(object sender, EventArgs e)
        {
            this.axnwControl.CtlState.CurrentView.ViewPoint.Camera.Projection = MelnoLor.nwEProjection.kNwEProjection_Orthogonal;
        }

        private void perspective_Click(object sender, EventArgs e)
        {
            this.axnwControl.CtlState.CurrentView.ViewPoint.Camera.Projection = MelnoLor.nwEProjection.kNwEProjection_Perspective;
        }

        /// <summary>
        /// Help is run as a command in the active drawing rather than from the frame, so it needs
        /// an idle host and an open drawing window.
        /// </summary>
        private void help_Click(object sender, EventArgs e)
        {
            if (Autodesk.AutoCAD.ApplicationServices.Application.IsQuiescent)
            {
                Autodesk.AutoCAD.ApplicationServices.Document doc = this.m_acad_docs.MdiActiveDocument;
                if (doc != null && doc.Window != null)
                    doc.SendStringToExecute("PELVOTOR2011.invokenavhelp\n", true, false, true);
            }
        }

        /// <summary>
        /// Example: with the designer size 418 by 421 and a 23-pixel toolstrip at the top, the
        /// viewer becomes 418 by 398 with its top at 23.
        /// </summary>
        private void NavigatorFrame_Resize(object sender, EventArgs e)
        {
            // The viewer fills everything below the toolstrip; the strip uses flow layout, so its
            // height can change as the panel is resized.
            this.axnwControl.Size = new System.Drawing.Size(this.Width, this.Height - this.toolStrip.Height);
            // Left and Top are set after the size, so the viewer always starts at the left edge
            // directly under the strip.
            this.axnwControl.Left = 0;
            this.axnwControl.Top = this.toolStrip.Bottom;
        }

        /// <summary>
        /// Shows a message box for a viewer licensing error, except while ClearControl is running.
        /// </summary>
        private void axnwControl_OnSecurityError(object sender, AxMelnoLor._InwControlEvents_OnSecurityErrorEvent e)
        {
            if (this.m_clearing == true)
                return;

            string title = NavigatorApp.m_nw_resource.FindString("nwnavigator_error", "nwnavigator_error");
            string inst = NavigatorApp.m_nw_resource.FindString("nwnavigator_security_error_{0}", "nwnavigator_security_error_{0}");

            // Computed before the switch so it is the text used when none of the cases match.
            string sec_error = e.security_error.ToString();
            // Only the three known codes get friendly text; any other code is shown as its raw
            // number.
            switch ((MelnoLor.nwESecurityError)e.security_error)
            {
                case MelnoLor.nwESecurityError.kNwESecurityError_OutOfUsages:
                    sec_error = NavigatorApp.m_nw_resource.FindString("nwnavigator_security_none_left", "nwnavigator_security_none_left");
                    break;

                case MelnoLor.nwESecurityError.kNwESecurityError_Expired:
                    sec_error = NavigatorApp.m_nw_resource.FindString("nwnavigator_security_expired", "nwnavigator_security_expired");
                    break;

                case MelnoLor.nwESecurityError.kNwESecurityError_NoLicence:
                    sec_error = NavigatorApp.m_nw_resource.FindString("nwnavigator_security_no_license", "nwnavigator_security_no_license");
                    break;
            }

            // The resource text's {0} receives either the mapped message or the numeric code.
            string main = String.Format(inst, sec_error);

            MessageBox.Show(main, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Shows a message box for a failed file load, skipping the placeholder load in
        /// ClearControl and any success report.
        /// </summary>
        private void axnwControl_OnFileError(object sender, AxMelnoLor._InwControlEvents_OnFileErrorEvent e)
        {
            if (this.m_clearing == true)
                return;

            // A file error event can report success, which is not shown to the user.
            if (e.file_error == (Int32)MelnoLor.nwEFileError.kNwEFileError_OK)
                return;

            string title = NavigatorApp.m_nw_resource.FindString("nwnavigator_error", "nwnavigator_error");
            string inst = NavigatorApp.m_nw_resource.FindString("nwnavigator_file_error_{0}", "nwnavigator_file_error_{0}");

            // Example: a code outside the four cases below reaches String.Format as its decimal
            // digits.
            string file_error = e.file_error.ToString();
            // Unmapped codes fall through and keep their raw numeric text.
            switch ((MelnoLor.nwEFileError)e.file_error)
            {
                case MelnoLor.nwEFileError.kNwEFileError_BadFilename:
                    file_error = NavigatorApp.m_nw_resource.FindString("nwnavigator_file_bad_filename", "nwnavigator_file_bad_filename");
                    break;

                case MelnoLor.nwEFileError.kNwEFileError_OpenFailure:
                    file_error = NavigatorApp.m_nw_resource.FindString("nwnavigator_file_open_failure", "nwnavigator_file_open_failure");
                    break;

                case MelnoLor.nwEFileError.kNwEFileError_CorruptFile:
                    file_error = NavigatorApp.m_nw_resource.FindString("nwnavigator_file_corrupt", "nwnavigator_file_corrupt");
                    break;

                case MelnoLor.nwEFileError.kNwEFileError_BadVersion:
                    file_error = NavigatorApp.m_nw_resource.FindString("nwnavigator_file_bad_version", "nwnavigator_file_bad_version");
                    break;
            }

            // The file error text takes one argument, the mapped message or the numeric code.
            string main = String.Format(inst, file_error);

            MessageBox.Show(main, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Builds the controls, wires every button's Click and the viewer's two error events, and
        /// sets layout defaults. The viewer's location and size here are replaced by
        /// NavigatorFrame_Resize, and the constructor overwrites each button's text, the strip's
        /// text and each button's image index afterward. BeginInit and EndInit bracket the viewer's
        /// setup so its saved OcxState is applied together, and the suspended layout is resumed
        /// only after both controls have been added.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NavigatorFrame));
            this.axnwControl = new AxMelnoLor.AxnwControl();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.sync = new System.Windows.Forms.ToolStripButton();
            this.set_view = new System.Windows.Forms.ToolStripButton();
            this.get_view = new System.Windows.Forms.ToolStripButton();
            this.walk = new System.Windows.Forms.ToolStripButton();
            this.look_around = new System.Windows.Forms.ToolStripButton();
            this.zoom = new System.Windows.Forms.ToolStripButton();
            this.zoom_box = new System.Windows.Forms.ToolStripButton();
            this.pan = new System.Windows.Forms.ToolStripButton();
            this.orbit = new System.Windows.Forms.ToolStripButton();
            this.examine = new System.Windows.Forms.ToolStripButton();
            this.fly = new System.Windows.Forms.ToolStripButton();
            this.turntable = new System.Windows.Forms.ToolStripButton();
            this.view_all = new System.Windows.Forms.ToolStripButton();
            this.orthographic = new System.Windows.Forms.ToolStripButton();
            this.perspective = new System.Windows.Forms.ToolStripButton();
            this.help = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.axnwControl)).BeginInit();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // axnwControl
            // 
            this.axnwControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.axnwControl.Enabled = true;
            this.axnwControl.Location = new System.Drawing.Point(35, 55);
            this.axnwControl.Name = "axnwControl";
            this.axnwControl.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axnwControl.OcxState")));
            this.axnwControl.Size = new System.Drawing.Size(337, 323);
            this.axnwControl.TabIndex = 0;
            this.axnwControl.OnSecurityError += new AxMelnoLor._InwControlEvents_OnSecurityErrorEventHandler(this.axnwControl_OnSecurityError);
            this.axnwControl.OnFileError += new AxMelnoLor._InwControlEvents_OnFileErrorEventHandler(this.axnwControl_OnFileError);
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sync,
            this.set_view,
            this.get_view,
            this.walk,
            this.look_around,
            this.zoom,
            this.zoom_box,
            this.pan,
            this.orbit,
            this.examine,
            this.fly,
            this.turntable,
            this.view_all,
            this.orthographic,
            this.perspective,
            this.help});
            this.toolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(418, 23);
            this.toolStrip.TabIndex = 1;
            this.toolStrip.Text = "Navigator Tools";
            // 
            // sync
            // 
            this.sync.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.sync.Image = ((System.Drawing.Image)(resources.GetObject("sync.Image")));
            this.sync.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sync.Name = "sync";
            this.sync.Size = new System.Drawing.Size(23, 20);
            this.sync.Text = "Sync";
            this.sync.Click += new System.EventHandler(this.sync_Click);
            // 
            // set_view
            // 
            this.set_view.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.set_view.Image = ((System.Drawing.Image)(resources.GetObject("set_view.Image")));
            this.set_view.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.set_view.Name = "set_view";
            this.set_view.Size = new System.Drawing.Size(23, 20);
            this.set_view.Text = "Set View";
            this.set_view.Click += new System.EventHandler(this.set_view_Click);
            // 
            // get_view
            // 
            this.get_view.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.get_view.Image = ((System.Drawing.Image)(resources.GetObject("get_view.Image")));
            this.get_view.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.get_view.Name = "get_view";
            this.get_view.Size = new System.Drawing.Size(23, 20);
            this.get_view.Text = "Get View";
            this.get_view.Click += new System.EventHandler(this.get_view_Click);
            // 
            // walk
            // 
            this.walk.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.walk.Image = ((System.Drawing.Image)(resources.GetObject("walk.Image")));
            this.walk.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.walk.Name = "walk";
            this.walk.Size = new System.Drawing.Size(23, 20);
            this.walk.Text = "Walk";
            this.walk.Click += new System.EventHandler(this.walk_Click);
            // 
            // look_around
            // 
            this.look_around.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.look_around.Image = ((System.Drawing.Image)(resources.GetObject("look_around.Image")));
            this.look_around.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.look_around.Name = "look_around";
            this.look_around.Size = new System.Drawing.Size(23, 20);
            this.look_around.Text = "Look Around";
            this.look_around.Click += new System.EventHandler(this.look_around_Click);
            // 
            // zoom
            // 
            this.zoom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.zoom.Image = ((System.Drawing.Image)(resources.GetObject("zoom.Image")));
            this.zoom.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.zoom.Name = "zoom";
            this.zoom.Size = new System.Drawing.Size(23, 20);
            this.zoom.Text = "Zoom";
            this.zoom.Click += new System.EventHandler(this.zoom_Click);
            // 
            // zoom_box
            // 
            this.zoom_box.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.zoom_box.Image = ((System.Drawing.Image)(resources.GetObject("zoom_box.Image")));
            this.zoom_box.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.zoom_box.Name = "zoom_box";
            this.zoom_box.Size = new System.Drawing.Size(23, 20);
            this.zoom_box.Text = "Zoom Box";
            this.zoom_box.Click += new System.EventHandler(this.zoom_box_Click);
            // 
            // pan
            // 
            this.pan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.pan.Image = ((System.Drawing.Image)(resources.GetObject("pan.Image")));
            this.pan.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.pan.Name = "pan";
            this.pan.Size = new System.Drawing.Size(23, 20);
            this.pan.Text = "Pan";
            this.pan.Click += new System.EventHandler(this.pan_Click);
            // 
            // orbit
            // 
            this.orbit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.orbit.Image = ((System.Drawing.Image)(resources.GetObject("orbit.Image")));
            this.orbit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.orbit.Name = "orbit";
            this.orbit.Size = new System.Drawing.Size(23, 20);
            this.orbit.Text = "Orbit";
            this.orbit.Click += new System.EventHandler(this.orbit_Click);
            // 
            // examine
            // 
            this.examine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.examine.Image = ((System.Drawing.Image)(resources.GetObject("examine.Image")));
            this.examine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.examine.Name = "examine";
            this.examine.Size = new System.Drawing.Size(23, 20);
            this.examine.Text = "Examine";
            this.examine.Click += new System.EventHandler(this.examine_Click);
            // 
            // fly
            // 
            this.fly.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.fly.Image = ((System.Drawing.Image)(resources.GetObject("fly.Image")));
            this.fly.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.fly.Name = "fly";
            this.fly.Size = new System.Drawing.Size(23, 20);
            this.fly.Text = "Fly";
            this.fly.Click += new System.EventHandler(this.fly_Click);
            // 
            // turntable
            // 
            this.turntable.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.turntable.Image = ((System.Drawing.Image)(resources.GetObject("turntable.Image")));
            this.turntable.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.turntable.Name = "turntable";
            this.turntable.Size = new System.Drawing.Size(23, 20);
            this.turntable.Text = "Turntable";
            this.turntable.Click += new System.EventHandler(this.turntable_Click);
            // 
            // view_all
            // 
            this.view_all.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.view_all.Image = ((System.Drawing.Image)(resources.GetObject("view_all.Image")));
            this.view_all.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.view_all.Name = "view_all";
            this.view_all.Size = new System.Drawing.Size(23, 20);
            this.view_all.Text = "View All";
            this.view_all.Click += new System.EventHandler(this.view_all_Click);
            // 
            // orthographic
            // 
            this.orthographic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.orthographic.Image = ((System.Drawing.Image)(resources.GetObject("orthographic.Image")));
            this.orthographic.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.orthographic.Name = "orthographic";
            this.orthographic.Size = new System.Drawing.Size(23, 20);
            this.orthographic.Text = "Orthographic";
            this.orthographic.Click += new System.EventHandler(this.orthographic_Click);
            // 
            // perspective
            // 
            this.perspective.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.perspective.Image = ((System.Drawing.Image)(resources.GetObject("perspective.Image")));
            this.perspective.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.perspective.Name = "perspective";
            this.perspective.Size = new System.Drawing.Size(23, 20);
            this.perspective.Text = "Perspective";
            this.perspective.Click += new System.EventHandler(this.perspective_Click);
            // 
            // help
            // 
            this.help.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.help.Image = ((System.Drawing.Image)(resources.GetObject("help.Image")));
            this.help.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.help.Name = "help";
            this.help.Size = new System.Drawing.Size(23, 20);
            this.help.Text = "Help";
            this.help.Click += new System.EventHandler(this.help_Click);
            // 
            // NavigatorFrame
            // 
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.axnwControl);
            this.Name = "NavigatorFrame";
            this.Size = new System.Drawing.Size(418, 421);
            this.Resize += new System.EventHandler(this.NavigatorFrame_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.axnwControl)).EndInit();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
