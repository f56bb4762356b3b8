/*
 * Shared helpers for the serializers. Feature nodes are elements whose setting sits in a single
 * Value attribute, written by AddFeatureNode and read by GetFeatureNode, while FindNode searches
 * descendants by name. Nodes are created from xmlDoc and appended to parentNode, so parentNode
 * must belong to that document or AppendChild throws.
 */
using System;
using System.Xml;
using System.Globalization;

namespace Zalvazo.Helpers
{
    public static class Xml
    {
        private const string XML_VALUE_ATTRIBUTE = "Value";

        public static XmlNode AddFeatureNode(XmlDocument xmlDoc, XmlNode parentNode, string featureName, string value)
        {
            XmlNode featureNode = xmlDoc.CreateElement(featureName);
            AddAttribute(xmlDoc, featureNode, XML_VALUE_ATTRIBUTE, value);
            parentNode.AppendChild(featureNode);

            return featureNode;
        }

        /// <summary>
        /// xmlTag is set to the node's name even when false is returned. True means only that a
        /// Value attribute exists, possibly empty, so callers compare the tag themselves. A node
        /// without an attribute collection, such as a text node, throws here.
        /// </summary>
        public static bool GetFeatureNode(XmlNode node, out string xmlTag, out string value)
        {
            bool success = false;
            xmlTag = string.Empty;
            value = string.Empty;


            xmlTag = node.Name;
            var valueAttribute = node.Attributes[XML_VALUE_ATTRIBUTE];

            if(valueAttribute != null)
            {
                value = valueAttribute.Value;
                success = true;
            }

            return success;
        }

        /// <summary>
        /// Depth-first search that checks each child before its subtree, comparing names without
        /// case; parentNode itself is never matched. For A containing B containing c, followed by
        /// C, a search for C finds the c inside B first. Exceptions become false.
        /// </summary>
        public static bool FindNode(XmlNode parentNode, string nodeName, out XmlNode node)
        {
            bool success = false;
            node = null;

            try
            {
                foreach (XmlNode currentNode in parentNode.ChildNodes)
                {
                    if (string.Compare(currentNode.Name, nodeName, true, CultureInfo.InvariantCulture) == 0)
                    {
                        node = currentNode;
                        success = true;
                        break;
                    }

                    if (currentNode.HasChildNodes)
                    {
                        // A failed recursive call has reset node to null and success to false, so
                        // the loop goes on to the next sibling.
                        success = FindNode(currentNode, nodeName, out node);
                        if (success == true)
                        {
                            break;
                        }
                    }
                }
            }
            catch { }

            return success;
        }

        /// <summary>
        /// Throwing form for callers that treat a missing node as an error.
        /// </summary>
        public static XmlNode FindNode(XmlNode parentNode, string nodeName)
        {
            if (!FindNode(parentNode, nodeName, out var node))
            {
                throw new Exception($"Node: {nodeName} not found in {parentNode.Name}.");
            }

            return node;
        }

        /// <summary>
        /// Creates the attribute from xmlDoc, sets its text, appends it to parentNode's attributes
        /// and returns it; parentNode must be an element.
        /// </summary>
        public static XmlAttribute AddAttribute(XmlDocument xmlDoc, XmlNode parentNode, string name, string value)
        {
            XmlAttribute attribute = xmlDoc.CreateAttribute(name);
            attribute.InnerText = value;
            parentNode.Attributes.Append(attribute);
            return attribute;
        }
    }
}
