/*
 * Supplies one optical sensor's identity and defaults to the settings framework and reuses the
 * base logic for everything else. Construction starts with no button selected, and the explicit
 * interface members pass the reset, save and add calls unchanged to the base.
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
            base.ResetGlobalSettings(device);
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
