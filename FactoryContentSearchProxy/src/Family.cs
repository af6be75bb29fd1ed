/*
 * Holds one family's ID, display name, file path and searchable properties text, built either from
 * a family XML file for indexing or from a stored search hit. The file-based Create reads the root
 * Family element's ID attribute and its DisplayName, Thumbnail, Component and Properties children.
 * The Document-based Create restores only the ID, DisplayName and FilePath fields that Index
 * stores.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using Lucene.Net.Documents;

namespace FactoryContentSearchProxy
{
    public sealed class Family
    {
        /// <summary>
        /// Sets the text members to empty strings so that a file without those elements still gives
        /// non-null values; FilePath and ID start as null.
        /// </summary>
        public Family()
        {
            DisplayName = string.Empty;
            Thumbnail = string.Empty;
            Component = string.Empty;
            Unit = string.Empty;
            PropertiesFullText = string.Empty;
        }

        [XmlIgnore]
        public string FilePath { get; set; }

        [XmlAttribute]
        public string ID { get; set; }

        [XmlElement]
        public string DisplayName { get; set; }

        [XmlElement]
        public string Thumbnail { get; set; }

        [XmlElement]
        public string Component { get; set; }

        [XmlElement]
        public string Unit { get; set; }

        [XmlIgnore]
        public string PropertiesFullText { get; set; }

        public static Family Create(string strFamilyPath)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(strFamilyPath);

            // Only a root element named Family is accepted; any other root makes the method return
            // null instead of throwing.
            XmlElement familyNode = doc.SelectSingleNode("Family") as XmlElement;
            if (familyNode == null)
            {
                return null;
            }

            Family result = new Family();
            result.FilePath = strFamilyPath;
            result.ID = familyNode.GetAttribute("ID");

            // Children are matched by local name, so unknown elements and non-element nodes fall
            // to default and are ignored; a repeated element overwrites the earlier value.
            foreach (XmlNode node in familyNode.ChildNodes)
            {
                switch (node.LocalName)
                {
                    case "DisplayName":
                        result.DisplayName = node.InnerText;
                        break;
                    case "Thumbnail":
                        result.Thumbnail = node.InnerText;
                        break;
                    case "Component":
                        result.Component = node.InnerText;
                        break;
                    case "Properties":
                        // Each non-blank property value is trimmed and appended after a space, so
                        // values 10 and steel give two leading spaces followed by 10 steel; Index
                        // later splits and normalizes this text again.
                        string tmpFullString = " ";
                        foreach (XmlNode propertyNode in node.ChildNodes)
                        {
                            XmlElement propertyElement = propertyNode as XmlElement;
                            if (propertyElement != null)
                            {
                                string cValue = propertyElement.InnerText.Trim();
                                if (cValue.Length > 0)
                                {
                                    tmpFullString += " " + cValue;
                                }
                            }
                        }
                        result.PropertiesFullText = tmpFullString;
                        break;
                    default:
                        break;
                }
            }

            return result;
        }

        public static Family Create(Document doc)
        {
            if (doc == null)
            {
                return null;
            }

            Family result = new Family();
            // Members that are not stored in the index, such as Thumbnail and Component, keep
            // their constructor defaults.
            result.FilePath = doc.Get("FilePath");
            result.ID = doc.Get("ID");
            result.DisplayName = doc.Get("DisplayName");

            return result;
        }
    }
}
