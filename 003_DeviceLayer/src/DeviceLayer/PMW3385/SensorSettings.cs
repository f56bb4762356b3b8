/*
 * Settings object for the PMW3385 sensor. It reports a fixed sensor id and name. It adds profile
 * and common settings to the base collections. It resets global settings through a sequence of HID
 * feature-report exchanges: read the current report, send a reset when any common setting is
 * global, read the validity masks back, restore defaults for settings not flagged as valid, then
 * send the packet again. The explicit interface members delegate saving to SensorSettingsBase.
 */
using Zalvazo.RATPro;
using Zalvazo.Devices;

namespace DeviceLayer.PMW3385
{
    public class SensorSettings : SensorSettingsBase, ISensorSettings
    {
        #region Public Constants

        public const RatProInterface.SupportedSensors SENSOR = RatProInterface.SupportedSensors.PMW3385;
        public const string FRIENDLY_NAME = "PMW3385";

        #endregion // Public Constants
        #region ISensorSettings Members

        public RatProInterface.SupportedSensors SensorId
        {
            get { return SENSOR; }
        }

        public string FriendlyName
        {
            get { return FRIENDLY_NAME; }
        }

        #endregion // ISensorSettings Members

        #region Protected Methods with Exported Visibility
        #pragma warning disable 0419
        void ISensorSettings.ResetGlobalSettings(HidDevice device)
        {
            byte[] inBuf = new byte[SENSOR_SETTING_PACKET_LENGTH];
            // If this first read fails, nothing is sent to the device, but global settings are
            // still saved at the end.
            if (device.ReadFeatureReport(inBuf))
            {
                //Global settings
                bool check = false;

                foreach (ICommonSetting gSetting in this.CommonSettings.Values)
                {
                    // The check is ORed over all common settings, so a single global setting is
                    // enough to trigger the reset.
                    check |= isGlobalSetting((byte)gSetting.HidId, inBuf);
                }

                if (check != false)
                {
                    byte[] outBuf = new byte[SENSOR_SETTING_PACKET_LENGTH];
                    outBuf[SENSOR_PKT_TYPE_OFFSET] = (byte)PacketIds.IdSensorSetting;
                    outBuf[SENSOR_DIRECTION_OFFSET] = (byte)Setter;
                    outBuf[SENSOR_SETTING_ID_OFFSET] = (byte)SupportedSensorSettings.GlobalSettingReset;
                    // The reset request carries only the packet type, the Setter direction and the
                    // GlobalSettingReset id. The rest of the buffer is zero.
                    device.WriteFeatureReport(outBuf);

                    if (device.ReadFeatureReport(inBuf))
                    {
                        #region check flags for valid settings
                        foreach (ICommonSetting gSetting in this.CommonSettings.Values)
                        {
                            // Bits 0 to 7 of the mask are tested against the first validity byte,
                            // and bits 8 to 15, shifted down, against the second. Example: HidId 3
                            // gives 0x08, which checks bit 3 of the first byte. HidId 10 gives
                            // 0x400, so flag_ is 0x04 and bit 2 of the second byte is checked.
                            // HidId 16 to 31 leaves both masks zero, so that setting is always
                            // reset.
                            int flag_gs = 1 << gSetting.HidId;
                            int flag_ = (flag_gs >> 8) & 0xFF;
                            //check for third byte and fourth byte bit masks
                            if (((flag_gs & 0xFF & inBuf[PacketHelper.GLOBAL_SETTING_VALIDITYFIRST_OFFSET]) == 0) && ((flag_ & inBuf[PacketHelper.GLOBAL_SETTING_VALIDITYSECOND_OFFSET]) == 0))
                            {
                                // A setting whose bit is clear in both validity bytes returns to
                                // its default, and RecordValue stores that value.
                                gSetting.Value = gSetting.Default;
                                gSetting.RecordValue();
                            }
                        }
                        #endregion // check flags for valid settings
                        // The same reset packet is written a second time, after any defaults have
                        // been restored.
                        device.WriteFeatureReport(outBuf);
                    }
                }
            }
            // Runs on every path, including a failed first read.
            base.SaveGlobalSettings();
        }
        void ISensorSettings.SaveProfileSettings()
        {
            base.SaveProfileSettings();
        }
        #pragma warning restore 419
        void ISensorSettings.AddProfileSetting(IProfileSetting setting)
        {
            // Profile settings and common settings both go to an overload of base.Add, chosen by
            // the argument type.
            base.Add(setting);
        }
        void ISensorSettings.AddCommonSetting(ICommonSetting setting)
        {
            base.Add(setting);
        }
        #endregion // Protected Methods
    }
}
