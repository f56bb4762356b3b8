/*
 * Base for one mouse model. Start subscribes to the shared Enumerator, replays the devices already
 * present, and attaches the first valid device that opens, building m_pModes[0] for it. Later
 * valid devices are ignored until Detach runs, either on removal of the attached link or in Stop.
 * LoadSensorSettings asks a HID interface for its sensor with a write-then-read feature report
 * exchange and maps the answer through the subclass's GetSensorSettings. Start and Stop are
 * guarded by m_started, so repeated calls do nothing.
 */
using System;
using System.Collections.Generic;
using Zalvazo.Devices;

namespace Zalvazo.RATPro
{
    /// <summary>
    /// Passes notification bytes to RemoteNotification handlers as the array given.
    /// </summary>
    public class NotificationEventArgs : EventArgs
    {
        public NotificationEventArgs(byte[] buffer)
        {
            Buffer = buffer;
        }

        public byte[] Buffer { get; private set; }
    }

    /// <summary>
    /// Base of a mouse model's device interface. Start() watches the HID interfaces; the first one that
    /// passes IsDeviceValid reaches Event_OnDeviceAdded and becomes the ProfileDevice, which the
    /// model's methods talk to. m_pModes[0] writes the settings of the attached mouse.
    /// </summary>
    public abstract class RatProInterface : IDisposable
    {
        /// <summary>
        /// LoadSensorSettings casts the answer byte straight to this enum, so an unlisted byte
        /// becomes an unnamed value.
        /// </summary>
        public enum SupportedSensors
        {
            Unknown = 0,
            BAT6PLUS = 2,
            GalraZo_SURF = 4,
            PMW3385 = 0x42,
            Bat6_Plus = 0x4C,
            ALL_SENSORS = 0xFF
        }

        /// <summary>Usage ("page:usage") of the interface the sensor packets go to.</summary>
        public const string SPECIAL_INPUT_USAGE_STR = "FF00:0001";
        public const string BAT6PLUS_USAGE = "0001:0002";
        /// <summary>
        /// In the 9-byte sensor ID request, byte 0 stays 0, since sensor packets carry no report
        /// ID.
        /// </summary>
        protected const int SENSOR_ID_PACKET_LENGTH = 9;
        protected const int PACKET_ID = 1;
        protected const int SENSOR_ID_PKT_DIRECTION = 2;
        /// <summary>The answer "B0 C5 01 00 00 id" holds the sensor ID in byte 5.</summary>
        protected const int SENSOR_ID_PKT_SENSOR_ID = 5;
        protected const byte Getter = 0x01;

        /// <summary>
        /// AddSupportedSensor keeps this list free of duplicates.
        /// </summary>
        private readonly List<SupportedSensors> m_supportedSensors = new List<SupportedSensors>();
        private bool m_started;
        /// <summary>
        /// One slot per programmable section; only slot 0 is filled, on attach.
        /// </summary>
        protected ProfileMode[] m_pModes;

        /// <summary>
        /// Defaults to one section, one profile slot, and empty GUIDs.
        /// </summary>
        protected RatProInterface() : this(1, 1, Guid.Empty, Guid.Empty)
        {
        }

        protected RatProInterface(int programmableSections, int profileSlots, Guid alias, Guid balias)
        {
            ProgrammableSections = programmableSections;
            ProfileSlots = profileSlots;
            Alias = alias;
            BAlias = balias;
            // At least one slot, so m_pModes[0] exists even for 0 sections; for example, 0 gives
            // length 1.
            m_pModes = new ProfileMode[Math.Max(1, programmableSections)];
        }

        public int ProgrammableSections { get; private set; }
        public int ProfileSlots { get; private set; }
        public Guid Alias { get; private set; }
        public Guid BAlias { get; private set; }

        public SupportedSensors Sensor { get; set; }
        public SupportedSensors ActiveSensor { get; set; }

        public IList<SupportedSensors> SupportedSensorList
        {
            get { return m_supportedSensors; }
        }

        /// <summary>The attached mouse; null while none is attached.</summary>
        public ProfileDevice ProfileDevice { get; private set; }

        public HidDevice ProfiledHID
        {
            get { return ProfileDevice; }
        }

        public Device AttachedDevice
        {
            get { return ProfileDevice; }
        }

        /// <summary>The hardware service that was initialized last.</summary>
        public ProfiledDeviceHardwareService ActiveProfileHardwareService
        {
            // Null when no service was initialized, or the last one was uninitialized.
            get { return ProfiledDeviceHardwareService.Active; }
        }

        public event EventHandler<NotificationEventArgs> RemoteNotification;

        public void AddSupportedSensor(SupportedSensors sensor)
        {
            if (!m_supportedSensors.Contains(sensor))
                m_supportedSensors.Add(sensor);
        }

        public void Start()
        {
            if (m_started)
                return;
            // Set before subscribing, so a nested Start returns at once.
            m_started = true;
            Enumerator.Instance.DeviceAdded += Event_OnDeviceAdded;
            Enumerator.Instance.DeviceRemoved += Event_OnDeviceRemoved;
            Enumerator.Instance.Start();
            // Replayed with the Enumerator as sender, the same as live events.
            foreach (Device device in Enumerator.Instance.Devices)
                Event_OnDeviceAdded(Enumerator.Instance, new DeviceChangeEventArgs(device));
        }

        public void Stop()
        {
            if (!m_started)
                return;
            m_started = false;
            Enumerator.Instance.DeviceAdded -= Event_OnDeviceAdded;
            Enumerator.Instance.DeviceRemoved -= Event_OnDeviceRemoved;
            Enumerator.Instance.Stop();
            // Runs after unsubscribing, so no new device can attach once Detach has run.
            Detach();
        }

        public void Dispose()
        {
            Stop();
        }

        public virtual ushort GetFirmwareVersion()
        {
            // Reports 0 while nothing is attached.
            return ProfileDevice == null ? (ushort)0 : ProfileDevice.Version;
        }

        public virtual string GetProfileName(byte profileSlot)
        {
            return string.Empty;
        }

        public abstract bool IsDeviceValid(Device device);

        public virtual ISensorSettings GetSensorSettings(SupportedSensors sensor)
        {
            return null;
        }

        protected abstract SupportedSensors GetInstalledSensor(ProfileDevice device);

        protected virtual List<byte[]> BuildSettingResetPackets(SupportedSensors sensor)
        {
            return new List<byte[]>();
        }

        /// <summary>Asks <paramref name="device"/> for its sensor and gives that sensor's settings.</summary>
        protected ISensorSettings LoadSensorSettings(HidDevice device)
        {
            // Returns null if Open, the write or the read fails; after a successful Open, finally
            // closes the device on every path.
            if (!device.Open())
                return null;
            try
            {
                // The request holds the packet ID and the Getter direction, with every other byte
                // zero.
                byte[] packet = new byte[SENSOR_ID_PACKET_LENGTH];
                packet[PACKET_ID] = (byte)PacketIds.IdSensorID;
                packet[SENSOR_ID_PKT_DIRECTION] = Getter;
                if (!device.WriteFeatureReport(packet))
                    return null;
                // A fresh zeroed buffer receives the answer.
                packet = new byte[SENSOR_ID_PACKET_LENGTH];
                if (!device.ReadFeatureReport(packet))
                    return null;
                // The base GetSensorSettings returns null, so an unsupported sensor also gives
                // null.
                ISensorSettings settings = GetSensorSettings((SupportedSensors)packet[SENSOR_ID_PKT_SENSOR_ID]);
                SensorSettingsBase loaded = settings as SensorSettingsBase;
                // IsActive can be set only through SensorSettingsBase; other implementations are
                // returned unchanged.
                if (loaded != null)
                    loaded.IsActive = true;
                return settings;
            }
            finally
            {
                device.Close();
            }
        }

        protected void OnRemoteNotification(NotificationEventArgs e)
        {
            RemoteNotification?.Invoke(this, e);
        }

        protected virtual void Event_OnDeviceAdded(object sender, DeviceChangeEventArgs e)
        {
            // While a device is attached, every other arrival is ignored.
            if (ProfileDevice != null || !IsDeviceValid(e.Device))
                return;
            ProfileDevice device = new ProfileDevice(e.Device);
            // A valid device that fails to open is skipped, so a later arrival can still attach.
            if (!device.Open())
                return;
            ProfileDevice = device;
            m_pModes[0] = new ProfileMode(device);
        }

        protected virtual void Event_OnDeviceRemoved(object sender, DeviceChangeEventArgs e)
        {
            // Matching on LinkName means only removal of the attached device detaches.
            if (ProfileDevice != null && ProfileDevice.LinkName == e.Device.LinkName)
                Detach();
        }

        private void Detach()
        {
            // Closes and then clears every mode slot, so no slot keeps the closed device.
            if (ProfileDevice != null)
                ProfileDevice.Close();
            ProfileDevice = null;
            for (int i = 0; i < m_pModes.Length; i++)
                m_pModes[i] = null;
        }
    }
}
