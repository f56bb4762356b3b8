using System.Collections.Generic;

namespace Zalvazo.Devices
{
    /// <summary>
    /// Maps an assignment byte to the device feature it carries.
    /// </summary>
    public class FeatureMapping : Dictionary<byte, FeatureMapping.Id>
    {
        public enum Id
        {
            Null,
            PrecisionAim,
            DpiCycle,
            ProfileCycle
        }
    }
}
