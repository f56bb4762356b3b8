/*
 * Writes a FeatureMapping to XML and reads it back. Serialize appends one FeatureMapping element
 * holding a Feature child for each non-null entry, with the entry's value as Id and its key as
 * Assignment. Deserialize rebuilds the mapping from such an element. It parses every Feature child
 * before touching the mapping, so one bad child leaves the existing entries as they were.
 */
using Zalvazo.Helpers;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;
using System.Globalization;

namespace Zalvazo.Devices
{
    public static class DevicesExtensions
    {
        public const string XML_TAG_FEATURE_MAPPING = "FeatureMapping";
        private const string XML_TAG_FEATURE = "Feature";
        private const string XML_ID_ATTRIBUTE = "Id";
        private const string XML_ASSIGNMENT_ATTRIBUTE = "Assignment";

        /// <summary>
        /// Returns the same tag that Serialize writes and that Deserialize requires as the parent's
        /// name.
        /// </summary>
        public static string XmlTag(this FeatureMapping feature)
        {
            return XML_TAG_FEATURE_MAPPING;
        }

        public static XmlNode Serialize(this FeatureMapping feature, XmlDocument xmlDoc, XmlNode parentNode)
        {
            XmlNode featureMappingNode = xmlDoc.CreateElement(XML_TAG_FEATURE_MAPPING);
            parentNode.AppendChild(featureMappingNode);

            XmlNode structureNode;
            foreach (var mapping in feature)
            {
                // don't store null values
                if (mapping.Value == FeatureMapping.Id.Null)
                {
                    // A key whose value is Null gets no element, so after a round trip that key is
                    // absent from the mapping rather than holding Null.
                    continue;
                }

                structureNode = xmlDoc.CreateElement(XML_TAG_FEATURE);
                Xml.AddAttribute(xmlDoc, structureNode, XML_ID_ATTRIBUTE, mapping.Value.ToString());
                Xml.AddAttribute(xmlDoc, structureNode, XML_ASSIGNMENT_ATTRIBUTE, mapping.Key.ToString());
                featureMappingNode.AppendChild(structureNode);
            }

            return featureMappingNode;
        }

        public static bool Deserialize(this FeatureMapping feature, XmlNode parentNode)
        {
            bool success = false;
            // The name check ignores case; any other element name returns false without clearing
            // the mapping.
            if (string.Compare(parentNode.Name, XML_TAG_FEATURE_MAPPING, true, CultureInfo.InvariantCulture) != 0)
            {
                return success;
            }

            try
            {
                // Entries are gathered here first. A missing Id or Assignment attribute (null
                // indexer result), an unknown enum name or an Assignment outside 0–255 throws
                // before Clear runs.
                var parsed = new List<KeyValuePair<byte, FeatureMapping.Id>>();
                FeatureMapping.Id featureNode;
                byte featureAssignment;
                foreach (XmlNode node in parentNode)
                {
                    if (string.Compare(node.Name, XML_TAG_FEATURE, true, CultureInfo.InvariantCulture) == 0)
                    {
                        // Enum.Parse takes a case-sensitive member name or a numeric string;
                        // children with other names are skipped.
                        featureNode = (FeatureMapping.Id)Enum.Parse(typeof(FeatureMapping.Id), node.Attributes[XML_ID_ATTRIBUTE].InnerText);
                        featureAssignment = Byte.Parse(node.Attributes[XML_ASSIGNMENT_ATTRIBUTE].InnerText);
                        parsed.Add(new KeyValuePair<byte, FeatureMapping.Id>(featureAssignment, featureNode));
                    }
                }
                feature.Clear();
                foreach (var entry in parsed)
                {
                    feature.Add(entry.Key, entry.Value);
                }
                success = true;
            }
            catch (Exception ex)
            {
                // A failure is only written to debug output, and the caller gets false with the
                // old mapping intact.
                Debug.WriteLine("FeatureMapping deserialization failed: " + ex);
            }

            return success;
        }
    }
}
