using System;

namespace Zalvazo.Devices.Sensors
{
    /// <summary>
    /// A resolution for the X and Y axes; Linked keeps both axes at one value.
    /// </summary>
    public class DpiValue
    {
        public DpiValue()
        {
        }

        public DpiValue(UInt16 xAxis, UInt16 yAxis, bool linked)
        {
            XAxis = xAxis;
            YAxis = yAxis;
            Linked = linked;
        }

        public bool Linked { get; set; }

        public UInt16 XAxis { get; set; }

        public UInt16 YAxis { get; set; }
    }
}
