/*
 * Round-trips sensor and device settings through XML under an element tagged for a PMW3360 sensor,
 * and checks that each type's Deserialize accepts its own nodes and refuses those of other
 * settings. The covered types are DPI lists with precision aim, the single-value settings, colour
 * zones and the LED effect. Reading is checked to replace earlier contents, and a malformed DPI
 * entry is checked to become an empty value instead of failing the read.
 */
using System.Xml;
using Xunit;
using Zalvazo.Devices.Sensors;
using Zalvazo.Devices.Settings;

namespace Tests.Zalvazo
{
    public class SensorSettingsXmlTests
    {
        private readonly XmlDocument doc = new XmlDocument();
        private readonly XmlNode sensor;

        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts with a fresh document
        /// whose root is the sensor element.
        /// </summary>
        public SensorSettingsXmlTests()
        {
            sensor = doc.AppendChild(doc.CreateElement(new global::Zalvazo.Devices.Sensors.PMW3360.Sensor().XmlTag()));
        }

        [Fact]
        public void DpiValuesAndPrecisionAimRoundTrip()
        {
            var values = new DpiValues(2) { new DpiValue(800, 800, true), new DpiValue(1600, 3200, false) };
            var aim = new PrecisionAim { Value = new DpiValue(100, 200, false) };

            XmlNode valuesNode = values.Serialize(doc, sensor);
            XmlNode aimNode = aim.Serialize(doc, sensor);

            Assert.Equal(values.XmlTag(), valuesNode.Name);
            Assert.Equal(values[0].XmlTag(), valuesNode.FirstChild.Name);
            // The read list starts with one entry and ends with exactly the two written, so
            // reading replaces its contents.
            var read = new DpiValues(0) { new DpiValue(1, 1, true) };
            Assert.True(read.Deserialize(valuesNode));
            Assert.Equal(2, read.Count);
            // X and Y are kept apart for an unlinked value, so 1600 and 3200 come back as written.
            Assert.Equal(new ushort[] { 1600, 3200 }, new[] { read[1].XAxis, read[1].YAxis });
            Assert.True(read[0].Linked);
            Assert.False(read[1].Linked);

            var readAim = new PrecisionAim();
            Assert.True(readAim.Deserialize(aimNode));
            Assert.Equal(new ushort[] { 100, 200 }, new[] { readAim.Value.XAxis, readAim.Value.YAxis });
        }

        [Fact]
        public void BrokenDpiEntryIsReadAsAnEmptyValue()
        {
            // LoadXml replaces the document, root included; the second entry's Linked value does
            // not parse.
            doc.LoadXml("<DpiValues><Dpi Linked=\"True\" X=\"800\" Y=\"800\"/><Dpi Linked=\"maybe\" X=\"1\" Y=\"1\"/></DpiValues>");
            var read = new DpiValues(2);

            // The read still succeeds and keeps both entries, but the broken one reads as X = 0
            // and not the 1 it holds.
            Assert.True(read.Deserialize(doc.DocumentElement));
            Assert.Equal(2, read.Count);
            Assert.Equal(800, read[0].XAxis);
            Assert.Equal(0, read[1].XAxis);
        }

        [Fact]
        public void SingleValueSettingsRoundTripAndRefuseOtherSettingsNodes()
        {
            XmlNode poll = new PollRate { Value = PollRate.Hz.Hz500 }.Serialize(doc, sensor);
            XmlNode power = new PowerConsumption { Value = PowerConsumption.PowerLevel.Low }.Serialize(doc, sensor);
            XmlNode snap = new AngleSnap { Value = true }.Serialize(doc, sensor);
            XmlNode damping = new SensorDamping { Value = SensorDamping.DampingLevel.High }.Serialize(doc, sensor);
            XmlNode multiply = new DpiMultiply { Value = 3 }.Serialize(doc, sensor);
            // A node of another setting's name carrying a boolean Value attribute, which checks
            // that AngleSnap tests the tag and not only whether the value parses.
            XmlNode otherBool = doc.CreateElement("Latched");
            ((XmlElement)otherBool).SetAttribute("Value", "True");

            var readPoll = new PollRate();
            // The reader starts at High, so reading Low shows the value was overwritten.
            var readPower = new PowerConsumption { Value = PowerConsumption.PowerLevel.High };
            var readSnap = new AngleSnap();
            var readDamping = new SensorDamping();
            var readMultiply = new DpiMultiply();
            Assert.True(readPoll.Deserialize(poll));
            Assert.True(readPower.Deserialize(power));
            Assert.True(readSnap.Deserialize(snap));
            Assert.True(readDamping.Deserialize(damping));
            Assert.True(readMultiply.Deserialize(multiply));
            Assert.Equal(PollRate.Hz.Hz500, readPoll.Value);
            Assert.Equal(PowerConsumption.PowerLevel.Low, readPower.Value);
            Assert.True(readSnap.Value);
            Assert.Equal(SensorDamping.DampingLevel.High, readDamping.Value);
            Assert.Equal(3, readMultiply.Value);

            // Each reader is handed a node written by a different setting and must return false.
            Assert.False(readPoll.Deserialize(power));
            Assert.False(readPower.Deserialize(damping));
            Assert.False(new AngleSnap().Deserialize(otherBool));
            Assert.False(readDamping.Deserialize(poll));
            Assert.False(readMultiply.Deserialize(poll));
        }

        [Fact]
        public void ColourZonesAndLedEffectRoundTrip()
        {
            var zones = new ColourZones { new Colour { R = 255, G = 10, B = 0 }, new Colour { B = 200 } };
            var effect = new LedEffect { CurrentEffectType = LedEffect.EffectType.Breathing, Speed = 40, Brightness = 90 };

            XmlNode zonesNode = zones.Serialize(doc, sensor);
            XmlNode effectNode = effect.Serialize(doc, sensor);

            // The single starting colour is replaced by the two read.
            var readZones = new ColourZones { new Colour() };
            Assert.True(readZones.Deserialize(zonesNode));
            Assert.Equal(2, readZones.Count);
            Assert.Equal(new ushort[] { 255, 10, 0 }, new[] { readZones[0].R, readZones[0].G, readZones[0].B });
            Assert.Equal(200, readZones[1].B);

            var readEffect = new LedEffect();
            Assert.True(readEffect.Deserialize(effectNode));
            Assert.Equal(LedEffect.EffectType.Breathing, readEffect.CurrentEffectType);
            Assert.Equal(40, readEffect.Speed);
            Assert.Equal(90, readEffect.Brightness);
            // An LedEffect refuses a colour-zones node.
            Assert.False(new LedEffect().Deserialize(zonesNode));
        }
    }
}
