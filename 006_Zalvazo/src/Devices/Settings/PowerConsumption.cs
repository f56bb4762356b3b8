namespace Zalvazo.Devices.Settings
{
    /// <summary>
    /// The power level the sensor runs at.
    /// </summary>
    public class PowerConsumption
    {
        public enum PowerLevel
        {
            Low,
            Medium,
            High
        }

        public PowerLevel Value { get; set; }
    }
}
