/*
 * Maps sensor settings to XML elements and back, with one XmlTag, Serialize and Deserialize
 * extension per settings type. Single-valued settings (poll rate, power level, angle snap,
 * damping, DPI multiplier) are written through Xml.AddFeatureNode as an element with a Value
 * attribute. They are read back through Xml.GetFeatureNode plus a tag-name check. DPI values,
 * colours and LED effects store their fields as named attributes instead. The collection readers
 * (DpiValues, ColourZones) put a default item in place of any child that fails to parse, and parse
 * errors throughout are caught and turned into a false result.
 */
using Zalvazo.Devices.Sensors.ADNS9800;
using Zalvazo.Devices.Sensors.PLN2036;
using Zalvazo.Devices.Sensors.PLN2037;
using Zalvazo.Devices.Sensors.PLN2038;
using Zalvazo.Devices.Sensors.PMW3310;
using Zalvazo.Devices.Sensors.PMW3320;
using Zalvazo.Devices.Sensors.PMW3360;
using Zalvazo.Devices.Settings;
using Zalvazo.Helpers;
using System;
using System.Xml;
using System.Globalization;

namespace Zalvazo.Devices.Sensors
{
    public static class SensorExtensions
    {
        #region Xml Tags
        public const string XML_TAG_PLN2036 = "PLN2036_SensorConfig";
        public const string XML_TAG_PLN2037 = "PLN2037_SensorConfig";
        public const string XML_TAG_PLN2038 = "PLN2038_SensorConfig";
        public const string XML_TAG_PMW3310 = "PMW3310_SensorConfig";
        public const string XML_TAG_PMW3320 = "PMW3320_SensorConfig";
        public const string XML_TAG_PMW3360 = "PMW3360_SensorConfig";
        public const string XML_TAG_ADNS980 = "ADNS9800_SensorConfig";
        public const string XML_TAG_DPI_VALUES = "DpiValues";
        public const string XML_TAG_DPI_VALUE = "Dpi";
        public const string XML_TAG_DPI_MULTIPLY = "DpiMultiply";
        public const string XML_TAG_PRECISION_AIM = "PrecisionAim";
        public const string XML_TAG_POLL_RATE = "PollRate";
        public const string XML_TAG_POWER_CONSUMPTION = "PowerConsumption";
        public const string XML_TAG_ANGLE_SNAP = "AngleSnap";
        public const string XML_TAG_SENSOR_DAMPING = "SensorDamping";
        public const string XML_TAG_LED_COLOURZONE = "LedColourZone";
        public const string XML_TAG_LED_COLOURZONES = "LedColourZones";
        public const string XML_TAG_LED_EFFECT = "LedEffect";
        #endregion

        #region Xml attributes
        public const string XML_RED_ATTRIBUTE = "Red";
        public const string XML_GREEN_ATTRIBUTE = "Green";
        public const string XML_BLUE_ATTRIBUTE = "Blue";
        public const string XML_LEDEFFECTTYPE_ATTRIBUTE = "EffectType";
        public const string XML_LEDEFFECTBRIGHTNESS_ATTRIBUTE = "Brightness";
        public const string XML_LEDEFFECTDURATION_ATTRIBUTE = "Duration";
        public const string XML_LINKED_ATTRIBUTE = "Linked";
        public const string XML_XAXIS_ATTRIBUTE = "X";
        public const string XML_YAXIS_ATTRIBUTE = "Y";
        #endregion

        /// <summary>
        /// The sensor overloads only name a tag; this class writes no element for the sensors
        /// themselves.
        /// </summary>
        public static string XmlTag(this PLN2036.Sensor sensor)
        {
            return XML_TAG_PLN2036;
        }

        public static string XmlTag(this PLN2037.Sensor sensor)
        {
            return XML_TAG_PLN2037;
        }

        public static string XmlTag(this PLN2038.Sensor sensor)
        {
            return XML_TAG_PLN2038;
        }

        public static string XmlTag(this PMW3310.Sensor sensor)
        {
            return XML_TAG_PMW3310;
        }

        public static string XmlTag(this PMW3320.Sensor sensor)
        {
            return XML_TAG_PMW3320;
        }

        public static string XmlTag(this PMW3360.Sensor sensor)
        {
            return XML_TAG_PMW3360;
        }

        public static string XmlTag(this ADNS9800.Sensor sensor)
        {
            return XML_TAG_ADNS980;
        }

        public static string XmlTag(this DpiValues values)
        {
            return XML_TAG_DPI_VALUES;
        }

        /// <summary>
        /// Builds the DpiValues element with one Dpi child per entry in enumeration order, attaches
        /// it to parentNode once all children are written, and returns it.
        /// </summary>
        public static XmlNode Serialize(this DpiValues values, XmlDocument xmlDoc, XmlNode parentNode)
        {
            XmlNode dpiListNode = xmlDoc.CreateElement(XML_TAG_DPI_VALUES);

            foreach (var dpiValue in values)
            {
                dpiValue.Serialize(xmlDoc, dpiListNode);
            }
            parentNode.AppendChild(dpiListNode);

            return dpiListNode;
        }

        /// <summary>
        /// Expects parentNode to be the DpiValues element itself; its name is not checked, and only
        /// children named Dpi (any case) are read.
        /// </summary>
        public static bool Deserialize(this DpiValues values, XmlNode parentNode)
        {
            bool success = false;
            // Clear runs before the try, so after an exception the list holds only the entries
            // read so far.
            values.Clear();
            try
            {
                DpiValue dpiValue;
                foreach (XmlNode node in parentNode)
                {
                    if (string.Compare(node.Name, XML_TAG_DPI_VALUE, true, CultureInfo.InvariantCulture) == 0)
                    {
                        dpiValue = new DpiValue();
                        // A failed child is replaced by a fresh default DpiValue, not the
                        // half-filled one, so the list keeps one entry per Dpi child and positions
                        // stay aligned. For example, three children with the second missing its Y
                        // attribute give three entries, the middle one default.
                        if(dpiValue.Deserialize(node))
                        {
                            values.Add(dpiValue);
                        }
                        else
                        {
                            values.Add(new DpiValue());
                        }

                    }
                }
                // Child failures are absorbed above, so false comes only from an exception outside
                // DpiValue.Deserialize, such as a null parentNode.
                success = true;
            }
            catch { }

            return success;
        }

        public static string XmlTag(this DpiValue values)
        {
            return XML_TAG_DPI_VALUE;
        }

        /// <summary>
        /// Writes Dpi with Linked, X and Y attributes; bool.ToString gives True or False, which
        /// bool.Parse accepts when reading.
        /// </summary>
        public static XmlNode Serialize(this DpiValue value, XmlDocument xmlDoc, XmlNode parentNode)
        {
            XmlNode dpiNode = xmlDoc.CreateElement(XML_TAG_DPI_VALUE);
            Xml.AddAttribute(xmlDoc, dpiNode, XML_LINKED_ATTRIBUTE, value.Linked.ToString());
            Xml.AddAttribute(xmlDoc, dpiNode, XML_XAXIS_ATTRIBUTE, value.XAxis.ToString());
            Xml.AddAttribute(xmlDoc, dpiNode, XML_YAXIS_ATTRIBUTE, value.YAxis.ToString());
            parentNode.AppendChild(dpiNode);

            return dpiNode;
        }

        /// <summary>
        /// Fields are set in the order Linked, X, Y. A failure partway through (missing attribute,
        /// text that is not a bool, a number outside 0–65535) returns false with the earlier fields
        /// already changed. A null parentNode also ends in false through the catch.
        /// </summary>
        public static bool Deserialize(this DpiValue value, XmlNode parentNode)
        {
            bool success = false;
            try
            {
                value.Linked = bool.Parse(parentNode.Attributes[XML_LINKED_ATTRIBUTE].InnerText);
                value.XAxis = ushort.Parse(parentNode.Attributes[XML_XAXIS_ATTRIBUTE].InnerText);
                value.YAxis = ushort.Parse(parentNode.Attributes[XML_YAXIS_ATTRIBUTE].InnerText);
                success = true;
            }
            catch { }

            return success;
        }

        public static string XmlTag(this PrecisionAim values)
        {
            return XML_TAG_PRECISION_AIM;
        }

        /// <summary>
        /// Nests the Value's own serialization inside a PrecisionAim element, giving a PrecisionAim
        /// element with that child inside.
        /// </summary>
        public static XmlNode Serialize(this PrecisionAim aim, XmlDocument xmlDoc, XmlNode parentNode)
        {
            XmlNode precisionAimNode = xmlDoc.CreateElement(XML_TAG_PRECISION_AIM);
            aim.Value.Serialize(xmlDoc, precisionAimNode);
            parentNode.AppendChild(precisionAimNode);

            return precisionAimNode;
        }

        public static bool Deserialize(this PrecisionAim aim, XmlNode parentNode)
        {
            // parentNode should be the PrecisionAim element, though its name is not checked; the
            // indexer returns its first child element named exactly Dpi (case-sensitive), or null
            // when there is none.
            return aim.Value.Deserialize(parentNode[XML_TAG_DPI_VALUE]);
        }

        public static string XmlTag(this PollRate values)
        {
            return XML_TAG_POLL_RATE;
        }

        public static XmlNode Serialize(this PollRate pollRate, XmlDocument xmlDoc, XmlNode parentNode)
        {
            // Stored as a PollRate element whose Value attribute is the enum member name from
            // ToString.
            return Xml.AddFeatureNode(xmlDoc, parentNode, XML_TAG_POLL_RATE, pollRate.Value.ToString());
        }

        /// <summary>
        /// node must be the PollRate element itself. A different tag name or a missing Value
        /// attribute returns false and leaves Value unchanged. Enum.Parse is case-sensitive and
        /// also accepts a numeric string, including one matching no named member.
        /// </summary>
        public static bool Deserialize(this PollRate pollRate, XmlNode node)
        {
            bool success = false;
            try
            {
                string xmlTag, value;
                if (Xml.GetFeatureNode(node, out xmlTag, out value))
                {
                    if (string.Compare(xmlTag, XML_TAG_POLL_RATE, true, CultureInfo.InvariantCulture) == 0)
                    {
                        pollRate.Value = (PollRate.Hz)Enum.Parse(typeof(PollRate.Hz), value);
                        success = true;
                    }
                }
            }
            catch
            {
                success = false;
            }
            return success;
        }

        public static string XmlTag(this PowerConsumption values)
        {
            return XML_TAG_POWER_CONSUMPTION;
        }

        public static XmlNode Serialize(this PowerConsumption power, XmlDocument xmlDoc, XmlNode parentNode)
        {
            return Xml.AddFeatureNode(xmlDoc, parentNode, XML_TAG_POWER_CONSUMPTION, power.Value.ToString());
        }

        /// <summary>
        /// Same shape as PollRate: the PowerConsumption tag and a Value attribute parsed as a
        /// PowerLevel member.
        /// </summary>
        public static bool Deserialize(this PowerConsumption power, XmlNode node)
        {
            bool success = false;
            try
            {
                string xmlTag, value;
                if (Xml.GetFeatureNode(node, out xmlTag, out value))
                {
                    if (string.Compare(xmlTag, XML_TAG_POWER_CONSUMPTION, true, CultureInfo.InvariantCulture) == 0)
                    {
                        power.Value = (PowerConsumption.PowerLevel)Enum.Parse(typeof(PowerConsumption.PowerLevel), value);
                        success = true;
                    }
                }
            }
            catch
            {
                success = false;
            }
            return success;
        }

        public static string XmlTag(this AngleSnap values)
        {
            return XML_TAG_ANGLE_SNAP;
        }

        public static XmlNode Serialize(this AngleSnap snap, XmlDocument xmlDoc, XmlNode parentNode)
        {
            return Xml.AddFeatureNode(xmlDoc, parentNode, XML_TAG_ANGLE_SNAP, snap.Value.ToString());
        }

        public static bool Deserialize(this AngleSnap snap, XmlNode node)
        {
            bool success = false;
            try
            {
                string xmlTag, value;
                // success takes the whole condition, and && skips the tag comparison when there is
                // no Value attribute. success is already true before bool.Parse runs, so it is the
                // catch that turns text such as yes into false.
                if (success = Xml.GetFeatureNode(node, out xmlTag, out value) && string.Compare(xmlTag, XML_TAG_ANGLE_SNAP, true, CultureInfo.InvariantCulture) == 0)
                {
                    snap.Value = bool.Parse(value);
                }
            }
            catch
            {
                success = false;
            }
            return success;
        }

        public static string XmlTag(this SensorDamping values)
        {
            return XML_TAG_SENSOR_DAMPING;
        }

        public static XmlNode Serialize(this SensorDamping damping, XmlDocument xmlDoc, XmlNode parentNode)
        {
            return Xml.AddFeatureNode(xmlDoc, parentNode, XML_TAG_SENSOR_DAMPING, damping.Value.ToString());
        }

        /// <summary>
        /// Same shape as PollRate, with the value parsed as a DampingLevel member.
        /// </summary>
        public static bool Deserialize(this SensorDamping damping, XmlNode node)
        {
            bool success = false;
            try
            {
                string xmlTag, value;
                if (Xml.GetFeatureNode(node, out xmlTag, out value))
                {
                    if (string.Compare(xmlTag, XML_TAG_SENSOR_DAMPING, true, CultureInfo.InvariantCulture) == 0)
                    {
                        damping.Value = (SensorDamping.DampingLevel)Enum.Parse(typeof(SensorDamping.DampingLevel), value);
                        success = true;
                    }
                }
            }
            catch
            {
                success = false;
            }
            return success;
        }

        public static string XmlTag(this DpiMultiply values)
        {
            return XML_TAG_DPI_MULTIPLY;
        }

        public static XmlNode Serialize(this DpiMultiply dpiMultiply, XmlDocument xmlDoc, XmlNode parentNode)
        {
            return Xml.AddFeatureNode(xmlDoc, parentNode, XML_TAG_DPI_MULTIPLY, dpiMultiply.Value.ToString());
        }

        public static bool Deserialize(this DpiMultiply multiply, XmlNode node)
        {
            bool success = false;
            try
            {
                string xmlTag, value;
                if (Xml.GetFeatureNode(node, out xmlTag, out value))
                {
                    if (string.Compare(xmlTag, XML_TAG_DPI_MULTIPLY, true, CultureInfo.InvariantCulture) == 0)
                    {
                        // Text that is not an integer, or is outside 0–65535, throws, so the
                        // method returns false and Value stays unchanged.
                        multiply.Value = UInt16.Parse(value);
                        success = true;
                    }
                }
            }
            catch
            {
                success = false;
            }
            return success;
        }

        public static string XmlTag(this ColourZones values)
        {
            return XML_TAG_LED_COLOURZONES;
        }

        /// <summary>
        /// Same layout as DpiValues: a LedColourZones element with one LedColourZone child per
        /// colour, attached after the children are written.
        /// </summary>
        public static XmlNode Serialize(this ColourZones values, XmlDocument xmlDoc, XmlNode parentNode)
        {
            XmlNode colourListNode = xmlDoc.CreateElement(XML_TAG_LED_COLOURZONES);

            foreach (var colourValue in values)
            {
                colourValue.Serialize(xmlDoc, colourListNode);
            }
            parentNode.AppendChild(colourListNode);

            return colourListNode;
        }

        public static bool Deserialize(this ColourZones values, XmlNode parentNode)
        {
            bool success = false;
            if(null == values)
            {
                values = new ColourZones();
            }
            // Cleared before the try, so after an exception the list keeps only the zones read so
            // far.
            values.Clear();
            try
            {
                Colour colourValue;
                foreach (XmlNode node in parentNode)
                {
                    if (string.Compare(node.Name, XML_TAG_LED_COLOURZONE, true, CultureInfo.InvariantCulture) == 0)
                    {
                        colourValue = new Colour();
                        // A failed LedColourZone child becomes a default Colour, so the zone count
                        // matches the child count and zone positions stay aligned.
                        if (colourValue.Deserialize(node))
                        {
                            values.Add(colourValue);
                        }
                        else
                        {
                            values.Add(new Colour());
                        }

                    }
                }
                success = true;
            }
            catch { }

            return success;
        }

        public static string XmlTag(this Colour value)
        {
            return XML_TAG_LED_COLOURZONE;
        }

        /// <summary>
        /// Writes a LedColourZone element with Red, Green and Blue attributes taken from R, G and
        /// B.
        /// </summary>
        public static XmlNode Serialize(this Colour value, XmlDocument xmlDoc, XmlNode parentNode)
        {
            XmlNode colourNode = xmlDoc.CreateElement(XML_TAG_LED_COLOURZONE);
            Xml.AddAttribute(xmlDoc, colourNode, XML_RED_ATTRIBUTE, value.R.ToString());
            Xml.AddAttribute(xmlDoc, colourNode, XML_GREEN_ATTRIBUTE, value.G.ToString());
            Xml.AddAttribute(xmlDoc, colourNode, XML_BLUE_ATTRIBUTE, value.B.ToString());
            parentNode.AppendChild(colourNode);

            return colourNode;
        }

        /// <summary>
        /// Components are read in the order R, G, B as ushort (0–65535); a failure returns false
        /// with the earlier components already overwritten.
        /// </summary>
        public static bool Deserialize(this Colour value, XmlNode parentNode)
        {
            bool success = false;
            try
            {
                value.R = ushort.Parse(parentNode.Attributes[XML_RED_ATTRIBUTE].InnerText);
                value.G = ushort.Parse(parentNode.Attributes[XML_GREEN_ATTRIBUTE].InnerText);
                value.B = ushort.Parse(parentNode.Attributes[XML_BLUE_ATTRIBUTE].InnerText);
                success = true;
            }
            catch { }

            return success;
        }

        public static string XmlTag(this LedEffect value)
        {
            return XML_TAG_LED_EFFECT;
        }

        /// <summary>
        /// Speed is written under the Duration attribute, and Deserialize reads Duration back into
        /// Speed, so the two sides must change together to keep the round trip.
        /// </summary>
        public static XmlNode Serialize(this LedEffect value, XmlDocument xmlDoc, XmlNode parentNode)
        {
            XmlNode colourNode = xmlDoc.CreateElement(XML_TAG_LED_EFFECT);
            Xml.AddAttribute(xmlDoc, colourNode, XML_LEDEFFECTTYPE_ATTRIBUTE, value.CurrentEffectType.ToString());
            Xml.AddAttribute(xmlDoc, colourNode, XML_LEDEFFECTDURATION_ATTRIBUTE, value.Speed.ToString());
            Xml.AddAttribute(xmlDoc, colourNode, XML_LEDEFFECTBRIGHTNESS_ATTRIBUTE, value.Brightness.ToString());

            parentNode.AppendChild(colourNode);

            return colourNode;
        }

        /// <summary>
        /// Sets the effect type, then brightness, then speed; a failure partway returns false with
        /// the earlier fields already changed.
        /// </summary>
        public static bool Deserialize(this LedEffect value, XmlNode parentNode)
        {
            try
            {
                value.CurrentEffectType = (LedEffect.EffectType)Enum.Parse(typeof(LedEffect.EffectType), parentNode.Attributes[XML_LEDEFFECTTYPE_ATTRIBUTE].InnerText);
                value.Brightness = ushort.Parse(parentNode.Attributes[XML_LEDEFFECTBRIGHTNESS_ATTRIBUTE].InnerText);
                value.Speed = ushort.Parse(parentNode.Attributes[XML_LEDEFFECTDURATION_ATTRIBUTE].InnerText);
            }
            catch
            {
                return false;
            }

            return true;
        }
    }
}
