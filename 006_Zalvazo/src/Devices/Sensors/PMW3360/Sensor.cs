namespace Zalvazo.Devices.Sensors.PMW3360
{
    /// <summary>
    /// The PMW3360 sensor; its settings are stored under its own XML tag.
    /// </summary>
    public class Sensor
    {
    }
}
