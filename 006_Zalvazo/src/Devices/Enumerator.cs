using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Zalvazo.Branding.Mainstream.Services.Hardware;

namespace Zalvazo.Devices
{
    /// <summary>
    /// Lists the present HID device interfaces through SetupAPI and, while started, looks again every
    /// PollInterval milliseconds, raising DeviceAdded and DeviceRemoved for the changes.
    /// </summary>
    public class Enumerator
    {
        private static readonly Enumerator s_instance = new Enumerator();
        private readonly object m_lock = new object();
        private Dictionary<string, Device> m_devices = new Dictionary<string, Device>();
        private Timer m_timer;
        private int m_users;

        public static int PollInterval = 1000;

        public static Enumerator Instance
        {
            get { return s_instance; }
        }

        public event EventHandler<DeviceChangeEventArgs> DeviceAdded;
        public event EventHandler<DeviceChangeEventArgs> DeviceRemoved;

        /// <summary>The device interfaces found by the last look.</summary>
        public List<Device> Devices
        {
            get
            {
                lock (m_lock)
                {
                    return m_devices.Values.ToList();
                }
            }
        }

        public void Start()
        {
            lock (m_lock)
            {
                if (m_users++ == 0)
                {
                    // the first look is quiet: who starts the enumerator walks Devices itself
                    Refresh(false);
                    m_timer = new Timer(delegate { Refresh(true); }, null, PollInterval, PollInterval);
                }
            }
        }

        public void Stop()
        {
            lock (m_lock)
            {
                if (m_users > 0 && --m_users == 0)
                {
                    m_timer.Dispose();
                    m_timer = null;
                }
            }
        }

        /// <summary>Looks at the present devices now and raises the change events.</summary>
        public void Refresh()
        {
            Refresh(true);
        }

        private void Refresh(bool raise)
        {
            List<Device> added = new List<Device>();
            List<Device> removed = new List<Device>();
            lock (m_lock)
            {
                Dictionary<string, Device> present = new Dictionary<string, Device>();
                int index = 0;
                foreach (string link in GetDeviceLinkNames())
                {
                    Device device;
                    if (!m_devices.TryGetValue(link, out device))
                    {
                        device = new Device(link);
                        device.ReadProperties();
                        added.Add(device);
                    }
                    device.Index = index++;
                    present[link] = device;
                }
                removed.AddRange(m_devices.Values.Where(d => !present.ContainsKey(d.LinkName)));
                m_devices = present;
            }
            if (!raise)
                return;
            foreach (Device device in removed)
                DeviceRemoved?.Invoke(this, new DeviceChangeEventArgs(device));
            foreach (Device device in added)
                DeviceAdded?.Invoke(this, new DeviceChangeEventArgs(device));
        }

        /// <summary>The other interfaces of the physical device that raised <paramref name="e"/>.</summary>
        public List<Device> DevicesByName(DeviceChangeEventArgs e)
        {
            return Devices.Where(d => d.DeviceName == e.Device.DeviceName).ToList();
        }

        public List<Device> DevicesByNameUsage(DeviceChangeEventArgs e, string usage)
        {
            return DevicesByName(e).Where(d => d.Usage == usage).ToList();
        }

        public List<HidDevice> HidDevicesByName(string name)
        {
            return Devices.Where(d => d.BusFriendlyName == name || d.DeviceName == name).Select(d => new HidDevice(d)).ToList();
        }

        private static List<string> GetDeviceLinkNames()
        {
            List<string> links = new List<string>();
            Guid hidGuid;
            HID.HidD_GetHidGuid(out hidGuid);
            IntPtr infoSet = SetupAPI.SetupDiGetClassDevs(ref hidGuid, IntPtr.Zero, IntPtr.Zero, SetupAPI.DIGCF_PRESENT | SetupAPI.DIGCF_DEVICEINTERFACE);
            if (infoSet == IntPtr.Zero || infoSet == new IntPtr(-1))
                throw new Win32Exception(Marshal.GetLastWin32Error());
            try
            {
                SetupAPI.SP_DEVICE_INTERFACE_DATA interfaceData = new SetupAPI.SP_DEVICE_INTERFACE_DATA();
                interfaceData.Size = (uint)Marshal.SizeOf(typeof(SetupAPI.SP_DEVICE_INTERFACE_DATA));
                for (uint index = 0; SetupAPI.SetupDiEnumDeviceInterfaces(infoSet, IntPtr.Zero, ref hidGuid, index, ref interfaceData) != 0; index++)
                {
                    SetupAPI.SP_DEVINFO_DATA infoData = new SetupAPI.SP_DEVINFO_DATA();
                    infoData.Size = (uint)Marshal.SizeOf(typeof(SetupAPI.SP_DEVINFO_DATA));
                    uint size;
                    SetupAPI.SetupDiGetDeviceInterfaceDetail(infoSet, ref interfaceData, IntPtr.Zero, 0, out size, ref infoData);
                    if (size == 0)
                        continue;
                    IntPtr detail = Marshal.AllocHGlobal((int)size);
                    try
                    {
                        // SP_DEVICE_INTERFACE_DETAIL_DATA_W: cbSize, then the path in UTF-16
                        Marshal.WriteInt32(detail, IntPtr.Size == 8 ? 8 : 6);
                        if (SetupAPI.SetupDiGetDeviceInterfaceDetail(infoSet, ref interfaceData, detail, size, out size, ref infoData) != 0)
                        {
                            links.Add(Marshal.PtrToStringUni(detail + 4));
                        }
                    }
                    finally
                    {
                        Marshal.FreeHGlobal(detail);
                    }
                }
            }
            finally
            {
                SetupAPI.SetupDiDestroyDeviceInfoList(infoSet);
            }
            return links;
        }
    }
}
