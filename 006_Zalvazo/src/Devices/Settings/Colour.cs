using System;

namespace Zalvazo.Devices.Settings
{
    /// <summary>
    /// The colour of one LED zone.
    /// </summary>
    public class Colour
    {
        public UInt16 R { get; set; }

        public UInt16 G { get; set; }

        public UInt16 B { get; set; }
    }
}
