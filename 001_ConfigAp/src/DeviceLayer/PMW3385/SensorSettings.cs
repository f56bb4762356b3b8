/*
 * Supplies one optical sensor's identity and defaults to the settings framework and reuses the
 * base logic for everything else. Construction starts with no button selected. The explicit
 * reset member sends the global settings reset packet; save and add go unchanged to the base.
 */
using Zalvazo.Devices;
using Zalvazo.RATPro;
using Zalvazo.Devices.Sensors;
using NLog;

namespace DeviceLayer.PMW3385
{
    /// <summary>
    /// Settings that are specific to the DWS (RAT 7).
    /// </summary>
    public class SensorSettings : SensorSettingsBase, ISensorSettings
    {
        public new const RatProInterface.SupportedSensors SENSOR = RatProInterface.SupportedSensors.PMW3385;
        public const string FRIENDLY_NAME = "PMW3385";
        internal const PollRate.Hz POLL_RATE_DEFAULT = PollRate.Hz.Hz1000;
        internal const bool ANGLE_SNAP_DEFAULT = false;
        /// <summary>
        /// Holds four resolution steps, with the third and fourth both at 5000, and each entry
        /// pairs two equal values.
        /// </summary>
        internal static readonly DpiValues DefaultDpiValues = new DpiValues(100)
        {
            new DpiValue(800, 800, true),
            new DpiValue(3200, 3200, true),
            new DpiValue(5000, 5000, true),
            new DpiValue(5000, 5000, true)
        };
        internal static readonly DpiValue DefaultPrecisionAim = new DpiValue(100, 100, true);

        /// <summary>
        /// Constructor
        /// </summary>
        public SensorSettings()
            : base(DWSInterface.ButtonId.UnSelected)
        {
        }

        #region ISensorSettings Members

        /// <summary>
        /// Unique identifier for the sensor.
        /// </summary>
        public new RatProInterface.SupportedSensors SensorId
        {
            // Because the class lists ISensorSettings again, interface calls reach this hiding
            // property, while references typed as the base class still read the base value.
            get { return SENSOR; }
        }
        /// <summary>
        /// User friendly name for the sensor.
        /// </summary>
        public new string FriendlyName
        {
            get { return FRIENDLY_NAME; }
        }

        void ISensorSettings.ResetGlobalSettings(HidDevice device)
        {
            // This is an explicit implementation, so it can be reached only through an
            // ISensorSettings reference.
            byte[] inBuf = new byte[SENSOR_SETTING_PACKET_LENGTH];
            if (device.ReadFeatureReport(inBuf))
            {
                //Global settings
                bool check = false;

                foreach (ICommonSetting gSetting in this.CommonSettings.Values)
                {
                    check |= isGlobalSetting((byte)gSetting.HidId, inBuf);
                }

                if (check != false)
                {
                    byte[] outBuf = new byte[SENSOR_SETTING_PACKET_LENGTH];
                    outBuf[SENSOR_PKT_TYPE_OFFSET] = (byte)PacketIds.IdSensorSetting;
                    outBuf[SENSOR_DIRECTION_OFFSET] = (byte)Setter;
                    outBuf[SENSOR_SETTING_ID_OFFSET] = (byte)SupportedSensorSettings.GlobalSettingReset;
                    device.WriteFeatureReport(outBuf);

                    if (device.ReadFeatureReport(inBuf))
                    {
                        #region check flags for valid settings
                        foreach (ICommonSetting gSetting in this.CommonSettings.Values)
                        {
                            //check for third byte and fourth byte bit masks
                            if (!isGlobalSetting((byte)gSetting.HidId, inBuf))
                            {
                                gSetting.Value = gSetting.Default;
                                gSetting.RecordValue();
                            }
                        }
                        #endregion // check flags for valid settings
                        device.WriteFeatureReport(outBuf);
                    }
                }
            }
            base.SaveGlobalSettings();
        }

        void ISensorSettings.SaveProfileSettings()
        {
            base.SaveProfileSettings();
        }
        void ISensorSettings.AddProfileSetting(IProfileSetting setting)
        {
            base.AddProfileSetting(setting);
        }

        void ISensorSettings.AddCommonSetting(ICommonSetting setting)
        {
            base.AddCommonSetting(setting);
        }
        #endregion

 

    }
}
