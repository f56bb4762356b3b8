using System;

namespace Zalvazo.Devices.Settings
{
    /// <summary>
    /// The factor the sensor's resolution is multiplied by.
    /// </summary>
    public class DpiMultiply
    {
        public UInt16 Value { get; set; }
    }
}
