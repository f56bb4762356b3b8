/*
 * Round-trips a FeatureMapping through XML and checks what Deserialize accepts. Serialize leaves
 * out entries mapped to Null, and reading replaces the mapping's earlier contents rather than
 * merging into them. An element of another name, or a feature Id that is not known, makes
 * Deserialize return false.
 */
using System.Xml;
using Xunit;
using Zalvazo.Devices;

namespace Tests.Zalvazo
{
    public class FeatureMappingXmlTests
    {
        [Fact]
        public void MappingRoundTripsWithoutItsNullEntries()
        {
            var doc = new XmlDocument();
            XmlNode device = doc.AppendChild(doc.CreateElement("Device"));
            var mapping = new FeatureMapping
            {
                { 1, FeatureMapping.Id.PrecisionAim },
                { 2, FeatureMapping.Id.Null },
                { 7, FeatureMapping.Id.DpiCycle }
            };

            XmlNode node = mapping.Serialize(doc, device);

            Assert.Equal(mapping.XmlTag(), node.Name);
            // Three entries but two child nodes, because the one mapped to Null is not written.
            Assert.Equal(2, node.ChildNodes.Count);
            var read = new FeatureMapping { { 9, FeatureMapping.Id.ProfileCycle } };
            Assert.True(read.Deserialize(node));
            // The earlier entry for 9 is gone, so reading replaced the contents.
            Assert.Equal(2, read.Count);
            Assert.Equal(FeatureMapping.Id.PrecisionAim, read[1]);
            Assert.Equal(FeatureMapping.Id.DpiCycle, read[7]);
        }

        [Fact]
        public void WrongElementOrUnknownFeatureGivesFalse()
        {
            var doc = new XmlDocument();
            doc.LoadXml("<Device><Features><Feature Id=\"PrecisionAim\" Assignment=\"1\"/></Features>"
                + "<FeatureMapping><Feature Id=\"NoSuchFeature\" Assignment=\"1\"/></FeatureMapping></Device>");
            var mapping = new FeatureMapping { { 3, FeatureMapping.Id.DpiCycle } };

            Assert.False(mapping.Deserialize(doc.DocumentElement.FirstChild));
            // A refused element leaves the mapping unchanged.
            Assert.Equal(FeatureMapping.Id.DpiCycle, mapping[3]);
            // The element name is right here, but the Id NoSuchFeature is unknown.
            Assert.False(mapping.Deserialize(doc.DocumentElement.LastChild));
        }
    }
}
