namespace Zalvazo.Devices.Settings
{
    /// <summary>
    /// Whether the sensor straightens near-horizontal and near-vertical movement.
    /// </summary>
    public class AngleSnap
    {
        public bool Value { get; set; }
    }
}
