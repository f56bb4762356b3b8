using System;
using System.Collections.Generic;
using Zalvazo.Devices;

namespace Zalvazo.RATPro
{
    /// <summary>A setting the sensor keeps per profile.</summary>
    public interface IProfileSetting
    {
    }

    /// <summary>A setting the sensor keeps once for all profiles (a global setting).</summary>
    public interface ICommonSetting
    {
        /// <summary>Bit number of the setting in the validity flags of the global settings packet.</summary>
        int HidId { get; }
        int Value { get; set; }
        int Default { get; }
        /// <summary>Keeps Value as the value to restore.</summary>
        void RecordValue();
    }

    public interface ISensorSettings
    {
        RatProInterface.SupportedSensors SensorId { get; }
        bool IsActive { get; }
        void ResetGlobalSettings(HidDevice device);
        void SaveProfileSettings();
        void AddProfileSetting(IProfileSetting setting);
        void AddCommonSetting(ICommonSetting setting);
    }

    /// <summary>Where the global settings packet holds its two validity flag bytes.</summary>
    public static class PacketHelper
    {
        public const int GLOBAL_SETTING_VALIDITYFIRST_OFFSET = 4;
        public const int GLOBAL_SETTING_VALIDITYSECOND_OFFSET = 5;
    }

    /// <summary>The packet IDs of the sensor channel (byte 1 of a packet): sensor register access.</summary>
    public enum PacketIds : byte
    {
        IdSensorID = 0xC5,
        IdSensorSetting = 0xC5
    }

    public enum SupportedSensorSettings : byte
    {
        GlobalSettingReset = 0xFF
    }

    /// <summary>
    /// The settings of one sensor: its common (global) settings by HidId and its profile settings.
    /// Sensor packets are feature reports without report ID: byte 0 is 0, byte 1 the packet ID,
    /// byte 2 the direction (Getter/Setter), byte 3 the register (setting ID), byte 4 the value;
    /// the answer reads "B0 C5 direction register 00 value".
    /// </summary>
    public abstract class SensorSettingsBase : ISensorSettings
    {
        public const RatProInterface.SupportedSensors SENSOR = RatProInterface.SupportedSensors.Unknown;
        public const string FRIENDLY_NAME = "";
        protected const int SENSOR_SETTING_PACKET_LENGTH = 9;
        protected const int SENSOR_PKT_TYPE_OFFSET = 1;
        protected const int SENSOR_DIRECTION_OFFSET = 2;
        protected const int SENSOR_SETTING_ID_OFFSET = 3;
        protected const byte Getter = 0x01;
        protected const byte Setter = 0x00;

        protected readonly Dictionary<int, ICommonSetting> CommonSettings = new Dictionary<int, ICommonSetting>();
        protected readonly List<IProfileSetting> ProfileSettings = new List<IProfileSetting>();
        private readonly Dictionary<int, int> m_savedGlobals = new Dictionary<int, int>();

        protected SensorSettingsBase()
        {
        }

        /// <param name="selectedButton">The button the sensor settings start with.</param>
        protected SensorSettingsBase(Enum selectedButton)
        {
            SelectedButton = selectedButton;
        }

        public Enum SelectedButton { get; set; }

        public RatProInterface.SupportedSensors SensorId
        {
            get { return SENSOR; }
        }

        public string FriendlyName
        {
            get { return FRIENDLY_NAME; }
        }

        public bool IsActive { get; set; }

        /// <summary>The values of the common settings as last saved, by HidId.</summary>
        public IDictionary<int, int> SavedGlobalSettings
        {
            get { return m_savedGlobals; }
        }

        public void ResetGlobalSettings(HidDevice device)
        {
            foreach (ICommonSetting setting in CommonSettings.Values)
            {
                setting.Value = setting.Default;
                setting.RecordValue();
            }
            SaveGlobalSettings();
        }

        public void SaveGlobalSettings()
        {
            foreach (ICommonSetting setting in CommonSettings.Values)
                m_savedGlobals[setting.HidId] = setting.Value;
        }

        /// <summary>Profile settings are stored with their profile; only the owner of the profile writes them.</summary>
        public void SaveProfileSettings()
        {
        }

        public void AddProfileSetting(IProfileSetting setting)
        {
            Add(setting);
        }

        public void AddCommonSetting(ICommonSetting setting)
        {
            Add(setting);
        }

        public void Add(IProfileSetting setting)
        {
            ProfileSettings.Add(setting);
        }

        public void Add(ICommonSetting setting)
        {
            CommonSettings[setting.HidId] = setting;
        }

        /// <summary>True when the validity flags of the global settings packet mark setting <paramref name="hidId"/>.</summary>
        protected bool isGlobalSetting(byte hidId, byte[] packet)
        {
            int flags = packet[PacketHelper.GLOBAL_SETTING_VALIDITYFIRST_OFFSET] | (packet[PacketHelper.GLOBAL_SETTING_VALIDITYSECOND_OFFSET] << 8);
            return ((flags >> hidId) & 1) != 0;
        }
    }
}
