namespace Zalvazo.Devices.Sensors.ADNS9800
{
    /// <summary>
    /// The ADNS9800 sensor; its settings are stored under its own XML tag.
    /// </summary>
    public class Sensor
    {
    }
}
