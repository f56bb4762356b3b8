using System;
using System.Collections.Generic;
using Zalvazo.Devices.ManagedInterface.Data;

namespace Zalvazo.Devices.ManagedInterface
{
    public delegate void DeviceArrivalEventHandler(object sender, DeviceArrivalEventArgs e);
    public delegate void DataEventHandler(object sender, DataEventArgs e);

    public class DeviceArrivalEventArgs : EventArgs
    {
        public DeviceArrivalEventArgs(DeviceInfo info)
        {
            Info = info;
        }

        public DeviceInfo Info { get; private set; }
    }

    public class DataEventArgs : EventArgs
    {
        public DataEventArgs(string profileName, Dictionary<string, object> eventParams)
        {
            ProfileName = profileName;
            EventParams = eventParams;
        }

        public string ProfileName { get; private set; }
        /// <summary>Key name to its ReportArgs, or to the uint value it was given.</summary>
        public Dictionary<string, object> EventParams { get; private set; }
    }
}
