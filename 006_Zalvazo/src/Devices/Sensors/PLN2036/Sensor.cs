namespace Zalvazo.Devices.Sensors.PLN2036
{
    /// <summary>
    /// The PLN2036 sensor; its settings are stored under its own XML tag.
    /// </summary>
    public class Sensor
    {
    }
}
