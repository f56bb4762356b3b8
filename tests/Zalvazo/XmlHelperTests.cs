/*
 * Tests the Xml helper. FindNode searches nested descendants by name without regard to case; one
 * form returns a bool with the node, or null, as out, and the other throws with a message that
 * names the missing node. AddFeatureNode and GetFeatureNode write a tag with a value and read the
 * pair back.
 */
using System;
using System.Xml;
using Xunit;
using Zalvazo.Helpers;

namespace Tests.Zalvazo
{
    public class XmlHelperTests
    {
        [Fact]
        public void FindNodeMatchesCaseInsensitivelyThroughNestedChildren()
        {
            var doc = new XmlDocument();
            doc.LoadXml("<Root><Outer><Inner><PollRate Value=\"3\"/></Inner></Outer></Root>");

            // The lowercase name still finds PollRate two levels down.
            Assert.True(Xml.FindNode(doc.DocumentElement, "pollrate", out var node));
            Assert.Equal("PollRate", node.Name);
            Assert.False(Xml.FindNode(doc.DocumentElement, "Missing", out var none));
            Assert.Null(none);
        }

        [Fact]
        public void ThrowingFindNodeNamesTheMissingNode()
        {
            var doc = new XmlDocument();
            doc.LoadXml("<Root><Child/></Root>");

            // Assert.Throws matches the exact type, so the helper must throw Exception itself, not
            // a subclass.
            var e = Assert.Throws<Exception>(() => Xml.FindNode(doc.DocumentElement, "Missing"));
            Assert.Contains("Missing", e.Message);
        }

        [Fact]
        public void FeatureNodeWrittenIsReadBack()
        {
            var doc = new XmlDocument();
            var root = doc.AppendChild(doc.CreateElement("Settings"));
            Xml.AddFeatureNode(doc, root, "AngleSnap", "True");

            Assert.True(Xml.GetFeatureNode(Xml.FindNode(root, "AngleSnap"), out var tag, out var value));
            Assert.Equal("AngleSnap", tag);
            Assert.Equal("True", value);
            // The Settings root is not itself a feature node, so reading it gives false.
            Assert.False(Xml.GetFeatureNode(root, out _, out _));
        }
    }
}
