namespace Zalvazo.Devices.Settings
{
    /// <summary>
    /// How strongly the sensor smooths its movement.
    /// </summary>
    public class SensorDamping
    {
        public enum DampingLevel
        {
            Off,
            Low,
            Medium,
            High
        }

        public DampingLevel Value { get; set; }
    }
}
