/*
 * Grid spacing pair: Major as an integer, Minor as a string.
 */
namespace Autodesk.Factory.Design.AppData.Settings
{
	public sealed class GridSpacing
	{
		public int Major { get; set; }
		public string Minor { get; set; }
	}
}
