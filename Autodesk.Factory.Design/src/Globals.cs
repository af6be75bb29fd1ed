/*
 * Singleton holding the Inventor application, fetched from the running object table on first use
 * and then cached.
 */
using System.Runtime.InteropServices;
using Inventor;
using Autodesk.Factory.Design.AppData;
using Autodesk.Factory.Design.AppData.Settings;

namespace Autodesk.Factory.Design
{
	internal class Globals
	{
		static readonly Globals s_globals = new Globals();
		Inventor.Application m_inventorApplication;

		private Globals()
		{
		}

		internal static Globals Instance
		{
			get {
				return s_globals;
			}
		}

		internal Inventor.Application InventorApplication
		{
			get {
				if ( this.m_inventorApplication == null ) {
					// Throws COMException if Inventor isn't running; the field stays null, so the
					// next access retries.
					this.m_inventorApplication = (Inventor.Application) Marshal.GetActiveObject("Inventor.Application");
				}
				return this.m_inventorApplication;
			}
		}
	}
}
