/*
 * Grid display flags and integer major and minor colors; the Visible property holds a GridSpacing
 * object.
 */
namespace Autodesk.Factory.Design.AppData.Settings
{
	public sealed class GridSettings
	{
		public GridSpacing Visible { get; set; }
		public bool Major { get; set; }
		public bool Minor { get; set; }
		public bool XYAxes { get; set; }
		public bool CoordinateSystem { get; set; }
		public int MajorColor { get; set; }
		public int MinorColor { get; set; }
	}
}
