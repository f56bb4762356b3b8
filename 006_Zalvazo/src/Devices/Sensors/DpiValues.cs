using System.Collections.Generic;

namespace Zalvazo.Devices.Sensors
{
    /// <summary>
    /// The resolution steps a sensor cycles through.
    /// </summary>
    public class DpiValues : List<DpiValue>
    {
        public DpiValues(int capacity)
            : base(capacity)
        {
        }
    }
}
