namespace Zalvazo.Devices.Sensors.PLN2038
{
    /// <summary>
    /// The PLN2038 sensor; its settings are stored under its own XML tag.
    /// </summary>
    public class Sensor
    {
    }
}
