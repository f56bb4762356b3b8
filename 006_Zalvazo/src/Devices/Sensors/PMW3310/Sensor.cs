namespace Zalvazo.Devices.Sensors.PMW3310
{
    /// <summary>
    /// The PMW3310 sensor; its settings are stored under its own XML tag.
    /// </summary>
    public class Sensor
    {
    }
}
