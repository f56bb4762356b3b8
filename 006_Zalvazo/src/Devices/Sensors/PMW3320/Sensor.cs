namespace Zalvazo.Devices.Sensors.PMW3320
{
    /// <summary>
    /// The PMW3320 sensor; its settings are stored under its own XML tag.
    /// </summary>
    public class Sensor
    {
    }
}
