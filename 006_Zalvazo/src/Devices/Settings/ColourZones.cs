using System.Collections.Generic;

namespace Zalvazo.Devices.Settings
{
    /// <summary>
    /// The colours of the device's LED zones, one per zone.
    /// </summary>
    public class ColourZones : List<Colour>
    {
    }
}
