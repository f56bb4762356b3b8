/*
 * Tracks the devices of one mouse family on the shared Enumerator singleton and hands them to an
 * owner. OnDeviceAdded keeps each device that passes IsDeviceValid, recording it both as present
 * and as newly arrived. OnDeviceRemoved moves a present device to the departed queue and closes
 * any profile interface that LoadDeviceProfiles opened for it. The owner drains both queues with
 * the Get*DeviceList calls, and DeviceArrived and DeviceRemoved are raised only between Start and
 * Stop. Key event parameters build up until TriggerRefresh hands them over, and every collection
 * is touched only under m_lock, with events raised after the lock is released.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zalvazo.Devices;
using Zalvazo.Devices.ManagedInterface;
using Zalvazo.Devices.ManagedInterface.Data;

namespace Zalvazo.RATPro
{
    /// <summary>
    /// Watches the HID interfaces for the devices of one mouse family (IsDeviceValid) and keeps the
    /// arrived and departed ones until the owner fetches them. The owner associates the devices it
    /// uses; key events set with SetEventParams reach it through DataSynchronized.
    /// </summary>
    public class ProfiledDeviceHardwareService : IDisposable
    {
        /// <summary>
        /// The first member has value 0, so a new service is Stopped until Initialize runs, and it
        /// returns to Stopped in Uninitialize.
        /// </summary>
        public enum State
        {
            Stopped,
            Ready
        }

        /// <summary>Gives a device the name it is shown with.</summary>
        public class Events
        {
            /// <summary>
            /// BusFriendlyName is filled only when it is empty, preferring Description and falling
            /// back to DeviceName; for example, empty Description gives DeviceName, and a null
            /// device is ignored.
            /// </summary>
            public void SetDeviceFriendlyName(Device device)
            {
                if (device != null && string.IsNullOrEmpty(device.BusFriendlyName))
                    device.BusFriendlyName = string.IsNullOrEmpty(device.Description) ? device.DeviceName : device.Description;
            }
        }

        /// <summary>
        /// Guards every collection below, and events are raised only after it is released.
        /// </summary>
        private readonly object m_lock = new object();
        /// <summary>
        /// Arrivals not yet fetched; a link that arrives again is added again, because Add does no
        /// duplicate check.
        /// </summary>
        private readonly List<DeviceInfo> m_arrived = new List<DeviceInfo>();
        private readonly List<DeviceInfo> m_departed = new List<DeviceInfo>();
        /// <summary>
        /// Keyed by LinkName, which is also CustomId, so OnDeviceRemoved can ignore links that were
        /// never accepted.
        /// </summary>
        private readonly Dictionary<string, DeviceInfo> m_present = new Dictionary<string, DeviceInfo>();
        /// <summary>
        /// Set only by the owner and not tied to presence; Uninitialize leaves it untouched.
        /// </summary>
        private readonly Dictionary<string, DeviceInfo> m_associated = new Dictionary<string, DeviceInfo>();
        /// <summary>
        /// Holds boxed uint or ReportArgs values by key; setting a key again keeps only the last
        /// value.
        /// </summary>
        private readonly Dictionary<string, object> m_eventParams = new Dictionary<string, object>();
        /// <summary>
        /// Interfaces opened by LoadDeviceProfiles, by LinkName; closed on removal of that link or
        /// in Uninitialize.
        /// </summary>
        private readonly Dictionary<string, HidDevice> m_profiledDevices = new Dictionary<string, HidDevice>();

        /// <summary>
        /// Set by Initialize and cleared by Uninitialize only while it still points at this
        /// instance; RatProInterface reads it as ActiveProfileHardwareService.
        /// </summary>
        internal static ProfiledDeviceHardwareService Active;

        public ProfiledDeviceHardwareService()
        {
            UtilEvents = new Events();
            CurrentProfileName = string.Empty;
        }

        public int Pid { get; set; }
        public int Vid { get; set; }
        public State CurrentState { get; private set; }
        public bool IsRunning { get; private set; }
        public string CurrentProfileName { get; set; }
        public Events UtilEvents { get; private set; }

        /// <summary>
        /// The same singleton the handlers subscribe to, shared with RatProInterface.
        /// </summary>
        public Enumerator Enumerator
        {
            get { return Enumerator.Instance; }
        }

        public event DeviceArrivalEventHandler DeviceArrived;
        public event DeviceArrivalEventHandler DeviceRemoved;
        public event DataEventHandler DataSynchronized;

        /// <summary>A device of the family: by default one with this service's Vid and Pid.</summary>
        public virtual bool IsDeviceValid(Device device)
        {
            // Both IDs must match; subclasses can override to accept more devices.
            return device.Vid == Vid && device.Pid == Pid;
        }

        /// <summary>Starts watching and takes the devices present now.</summary>
        public void Initialize()
        {
            // Makes a second Initialize a no-op, so the handlers are never subscribed twice.
            if (CurrentState == State.Ready)
                return;
            Active = this;
            Enumerator.Instance.DeviceAdded += OnDeviceAdded;
            Enumerator.Instance.DeviceRemoved += OnDeviceRemoved;
            Enumerator.Instance.Start();
            CurrentState = State.Ready;
            // Devices present before the enumerator started are replayed through OnDeviceAdded;
            // since IsRunning is normally still false, they are only queued.
            foreach (Device device in Enumerator.Instance.Devices)
                OnDeviceAdded(this, new DeviceChangeEventArgs(device));
        }

        public void Uninitialize()
        {
            if (CurrentState != State.Ready)
                return;
            // Clears IsRunning first, so no device event is raised during teardown.
            Stop();
            Enumerator.Instance.DeviceAdded -= OnDeviceAdded;
            Enumerator.Instance.DeviceRemoved -= OnDeviceRemoved;
            Enumerator.Instance.Stop();
            lock (m_lock)
            {
                // Only profile interfaces and device queues are reset; associations and pending
                // event parameters survive.
                foreach (HidDevice device in m_profiledDevices.Values)
                    device.Close();
                m_profiledDevices.Clear();
                m_present.Clear();
                m_arrived.Clear();
                m_departed.Clear();
            }
            CurrentState = State.Stopped;
            if (Active == this)
                Active = null;
        }

        /// <summary>Starts raising the device events; the devices that arrived before are announced now.</summary>
        public void Start()
        {
            // Initialize is a no-op when already Ready, so Start alone is enough to begin.
            Initialize();
            IsRunning = true;
            DeviceInfo first;
            lock (m_lock)
            {
                // Only the first queued arrival is announced, and it stays queued; for example,
                // with two devices queued, DeviceArrived fires once, and GetArrivedDeviceList
                // still returns both.
                first = m_arrived.FirstOrDefault();
            }
            if (first != null)
                DeviceArrived?.Invoke(this, new DeviceArrivalEventArgs(first));
        }

        /// <summary>
        /// Subscriptions and queues stay in place, so arrivals keep being queued silently.
        /// </summary>
        public void Stop()
        {
            IsRunning = false;
        }

        public void Dispose()
        {
            Uninitialize();
        }

        /// <summary>The devices that arrived since the last call.</summary>
        public IEnumerable<DeviceInfo> GetArrivedDeviceList()
        {
            lock (m_lock)
            {
                // Copy and clear under one lock, so no arrival slips between them; returns an
                // empty list when nothing arrived.
                List<DeviceInfo> list = m_arrived.ToList();
                m_arrived.Clear();
                return list;
            }
        }

        /// <summary>The devices that left since the last call.</summary>
        public IEnumerable<DeviceInfo> GetDepartedDeviceList()
        {
            lock (m_lock)
            {
                List<DeviceInfo> list = m_departed.ToList();
                m_departed.Clear();
                return list;
            }
        }

        public bool IsAssociated(string customId)
        {
            lock (m_lock)
            {
                // CustomId is the device's LinkName as set in OnDeviceAdded.
                return m_associated.ContainsKey(customId);
            }
        }

        public void Associate(DeviceInfo info)
        {
            lock (m_lock)
            {
                // The indexer replaces an existing entry with the same CustomId instead of
                // throwing.
                m_associated[info.CustomId] = info;
            }
        }

        public void Disassociate(DeviceInfo info)
        {
            lock (m_lock)
            {
                // Removing an unknown CustomId does nothing.
                m_associated.Remove(info.CustomId);
            }
        }

        /// <summary>The device interfaces of <paramref name="deviceName"/> whose top-level usage is <paramref name="usage"/>.</summary>
        public List<HidDevice> SelectHidDeviceInterfaces_InputUsage(string deviceName, string usage)
        {
            // Reads the enumerator's list without m_lock and wraps each match in a new HidDevice;
            // no Open is called here.
            return Enumerator.Instance.Devices.Where(d => d.DeviceName == deviceName && d.Usage == usage).Select(d => new HidDevice(d)).ToList();
        }

        /// <summary>Sets what the key <paramref name="key"/> of the current profile reports.</summary>
        public void SetEventParams(string key, ReportArgs args)
        {
            lock (m_lock)
            {
                // Shares keys with the uint overload; whichever call comes last wins.
                m_eventParams[key] = args;
            }
        }

        public void SetEventParams(string key, uint value)
        {
            lock (m_lock)
            {
                m_eventParams[key] = value;
            }
        }

        /// <summary>Hands the event parameters set so far to DataSynchronized and starts a new set.</summary>
        public void TriggerRefresh()
        {
            Dictionary<string, object> eventParams;
            lock (m_lock)
            {
                // The snapshot lets handlers keep their dictionary while new parameters start a
                // fresh set.
                eventParams = new Dictionary<string, object>(m_eventParams);
                m_eventParams.Clear();
            }
            // Raised even when nothing was set, with an empty dictionary.
            DataSynchronized?.Invoke(this, new DataEventArgs(CurrentProfileName, eventParams));
        }

        /// <summary>Opens the profile interface of <paramref name="device"/>; throws when it can't be opened.</summary>
        protected void LoadDeviceProfiles(Device device)
        {
            HidDevice hid = new HidDevice(device);
            // The error code is read right after the failed Open.
            if (!hid.Open())
                throw new System.ComponentModel.Win32Exception(System.Runtime.InteropServices.Marshal.GetLastWin32Error(), "Can't open " + device.LinkName);
            lock (m_lock)
            {
                // Keyed by LinkName so that OnDeviceRemoved and Uninitialize can close it.
                m_profiledDevices[device.LinkName] = hid;
            }
        }

        private void OnDeviceAdded(object sender, DeviceChangeEventArgs e)
        {
            if (!IsDeviceValid(e.Device))
                return;
            // CustomId is LinkName, the key shared by m_present, m_associated and
            // m_profiledDevices.
            DeviceInfo info = new DeviceInfo { Type = DeviceType.Mouse, CustomId = e.Device.LinkName, Device = e.Device };
            lock (m_lock)
            {
                m_present[info.CustomId] = info;
                m_arrived.Add(info);
            }
            // Raised outside the lock and only while running.
            if (IsRunning)
                DeviceArrived?.Invoke(this, new DeviceArrivalEventArgs(info));
        }

        private void OnDeviceRemoved(object sender, DeviceChangeEventArgs e)
        {
            DeviceInfo info;
            lock (m_lock)
            {
                // Links never accepted by OnDeviceAdded are ignored, so DeviceRemoved only reports
                // tracked devices.
                if (!m_present.TryGetValue(e.Device.LinkName, out info))
                    return;
                m_present.Remove(e.Device.LinkName);
                m_departed.Add(info);
                HidDevice hid;
                // Closes the departed device's profile interface, if one was opened.
                if (m_profiledDevices.TryGetValue(e.Device.LinkName, out hid))
                {
                    hid.Close();
                    m_profiledDevices.Remove(e.Device.LinkName);
                }
            }
            if (IsRunning)
                DeviceRemoved?.Invoke(this, new DeviceArrivalEventArgs(info));
        }
    }
}
