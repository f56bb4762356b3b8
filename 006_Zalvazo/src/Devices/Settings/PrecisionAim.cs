using Zalvazo.Devices.Sensors;

namespace Zalvazo.Devices.Settings
{
    /// <summary>
    /// The resolution the sensor drops to while the precision aim button is held.
    /// </summary>
    public class PrecisionAim
    {
        public DpiValue Value { get; set; } = new DpiValue();
    }
}
