/*
 * Connector snap distance and its preview distance, both as integers.
 */
namespace Autodesk.Factory.Design.AppData.Settings
{
	public sealed class SnapConnectorSpacing
	{
		public int Distance { get; set; }
		public int PreviewDistance { get; set; }
	}
}
