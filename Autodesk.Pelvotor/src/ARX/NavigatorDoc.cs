using System.Windows.Forms;
using MelnoLor;
using System.Security.Cryptography;
using Autodesk.AutoCAD.ApplicationServices;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using drawing = System.Drawing;

namespace Autodesk.Pelvotor.ARX
{
    /// <summary>
    /// Navigator document (model session)
    /// </summary>
    class NavigatorDoc
    {
        /// <summary>
        /// NWC-file information
        /// </summary>
        public string m_nwc_filename;
        /// <summary>
        /// Viewpoint tied to the loaded model file; it stays null until it is assigned.
        /// </summary>
        public NWViewpoint m_nwc_viewpoint;

        /// <summary>
        /// Constructor
        /// </summary>
        public NavigatorDoc()
        {
        }
    }
}
