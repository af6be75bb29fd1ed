/*
 * Stores floor, grid and snap preferences plus an interface flag, and turns them into XML text and
 * back with XmlSerializer under the namespace set on the root attribute; writing goes into a
 * culture-invariant StringWriter.
 */
using System.Xml.Serialization;
using System.Globalization;
using System.IO;
using Autodesk.Factory.Design.AppData.Settings;

namespace Autodesk.Factory.Design.AppData
{
	[XmlRootAttribute(Namespace="uri:schemas.vendor.example/Manufacturing/Factory/Design/Preferences/2009/11/16/")]
	public sealed class FactoryPreferences
	{
		/// <summary>
		/// Fills the three settings objects; their nested size, spacing and connector objects stay
		/// null.
		/// </summary>
		public FactoryPreferences()
		{
			this.FloorSettings = new FloorSettings();
			this.GridSettings = new GridSettings();
			this.SnapSettings = new SnapSettings();
		}
		public FloorSettings FloorSettings { get; set; }
		public GridSettings GridSettings { get; set; }
		public SnapSettings SnapSettings { get; set; }

		public bool UseFactoryOnlyInterface { get; set; }

		public static string SerializeToXmlString(FactoryPreferences preferences)
		{
			string xml;
			using ( var writer = new StringWriter(CultureInfo.InvariantCulture) ) {
				var serializer = new XmlSerializer(typeof(FactoryPreferences));
				serializer.Serialize(writer, preferences);
				xml = writer.ToString();
			}

			return xml;
		}
		public static FactoryPreferences DeserializeFromXmlString(string value)
		{
			FactoryPreferences preferences;
			using ( StringReader reader = new StringReader(value) ) {
				// Malformed XML or a mismatched root namespace makes Deserialize throw
				// InvalidOperationException.
				preferences = (FactoryPreferences) new XmlSerializer(typeof(FactoryPreferences)).Deserialize(reader);
			}

			return preferences;
		}
	}
}
