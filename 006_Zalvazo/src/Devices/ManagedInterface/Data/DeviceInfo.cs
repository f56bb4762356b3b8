namespace Zalvazo.Devices.ManagedInterface.Data
{
    public enum DeviceType
    {
        Mouse,
        Keyboard
    }

    /// <summary>A device a hardware service found; CustomId is its link name.</summary>
    public class DeviceInfo
    {
        public DeviceType Type { get; set; }
        public string CustomId { get; set; }
        public Device Device { get; set; }
    }

    public enum ReportType
    {
        Delta,
        Switched
    }

    /// <summary>The input report a key name stands for.</summary>
    public class ReportArgs
    {
        public DeviceType SourceDevice { get; set; }
        public int Id { get; set; }
        public int State { get; set; }
        public int Group { get; set; }
        public ReportType Type { get; set; }
        public int SubId { get; set; }
    }
}
