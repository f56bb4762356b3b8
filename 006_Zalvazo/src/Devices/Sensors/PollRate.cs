namespace Zalvazo.Devices.Sensors
{
    /// <summary>
    /// How often the sensor reports to the host.
    /// </summary>
    public class PollRate
    {
        public enum Hz
        {
            Hz125,
            Hz250,
            Hz500,
            Hz1000
        }

        public Hz Value { get; set; }
    }
}
