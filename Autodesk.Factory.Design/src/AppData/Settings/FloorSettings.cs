/*
 * Floor display options: visibility, border, size and an integer color.
 */
namespace Autodesk.Factory.Design.AppData.Settings
{
	public sealed class FloorSettings
	{
		public bool Visible { get; set; }
		public bool Border { get; set; }
		public FloorSize Size { get; set; }
		public int Color { get; set; }
	}
}
