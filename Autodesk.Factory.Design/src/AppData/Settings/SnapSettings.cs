/*
 * Snap options with a nullable grid distance, connector spacing and an integer preview color.
 */
namespace Autodesk.Factory.Design.AppData.Settings
{
	public sealed class SnapSettings
	{
		public bool Enabled { get; set; }
		public int? GridDistance { get; set; }
		public SnapConnectorSpacing ConnectorSpacing { get; set; }
		public int PreviewColor { get; set; }
	}
}
