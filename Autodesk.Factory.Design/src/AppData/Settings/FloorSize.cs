/*
 * Floor length and width, both held as strings, not numbers.
 */
namespace Autodesk.Factory.Design.AppData.Settings
{
	public sealed class FloorSize
	{
		public string Length { get; set; }
		public string Width { get; set; }
	}
}
