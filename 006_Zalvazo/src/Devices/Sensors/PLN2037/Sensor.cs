namespace Zalvazo.Devices.Sensors.PLN2037
{
    /// <summary>
    /// The PLN2037 sensor; its settings are stored under its own XML tag.
    /// </summary>
    public class Sensor
    {
    }
}
