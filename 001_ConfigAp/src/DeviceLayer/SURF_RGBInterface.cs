/*
 * Drives one HID mouse model: it picks out the mouse by vendor id, product id and interface, and
 * sets fixed lighting through a 64-byte feature report. It supplies a single sensor-settings
 * object for the one sensor type it reports. A lazily created shared instance serves callers,
 * while the base class gets device-added events and calls the overridden hooks. The shortcut,
 * spectrum, DPI, profile-switch and full-write methods go through the base's profile mode
 * (m_pModes[0]) of the attached mouse.
 */
using Zalvazo.Devices;
using Zalvazo.RATPro;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using DeviceLayer.PMW3385;
using NLog;


namespace DeviceLayer
{
    public class SURF_RGBInterface : RatProInterface, IDisposable , IDevFunc
    {
        private const int Pid = 0x0F01;
        private const int Vid = 0x0738;
        private const int InterfaceMi = 0x01;
        private const int Col = 0x00;
        private const int HIDInterfaceMi = 0x00;
        private const int HIDInterfaceCol = 0xFFFF;

        public const int PROGRAMMABLE_SECTION_COUNT = 5;
        public const int NUMBER_OF_PROFILE_SLOTS = 5;

        private static SURF_RGBInterface instance;
        private static readonly Logger lg = LogManager.GetCurrentClassLogger();
        public static readonly Guid BAT6PLUS_BALIAS = new Guid("19070F78-0C9F-4F1B-ACF5-59430B3B306D");
        public static readonly Guid BAT6PLUS_ALIAS = new Guid("83707F8B-5673-4604-A6AD-764FB3A2725E");

        /// <summary>
        /// Created once in the constructor and returned by both GetSensorSettings overloads, so
        /// every caller shares and changes the same object.
        /// </summary>
        private PMW3385.SensorSettings m_sensorSettings;
        private RawInputDevice m_rawInputDevice;

        public void GetDevConfigData(byte ProfileNum)
        {
            // A 1-based profile number becomes 0-based, and anything outside 0–4 falls back to 0:
            // 1 gives 0, 7 gives 6 and then 0, and 0 wraps the byte to 255 and then 0.
            ProfileNum--;
            if (ProfileNum < 0 || ProfileNum > 4)
            {
                ProfileNum = 0;
            }
            // Read Setting from HW
            m_pModes[0].GetAllSettingsToDev(ProfileNum, this.ProfiledHID);
        }

        public void WriteShortcutsToDevice(Dictionary<string, string> BtnSetting, List<string> Button, Dictionary<string, int> BtnAddr, byte CurrentProNum)
        {
            m_pModes[0].WriteShortcutsSttToDev(BtnSetting, Button, BtnAddr, CurrentProNum, this.ProfiledHID);
        }


        public void WriteSpectrumToDevice(Dictionary<string, string> Lighting, byte CurrentProNum)
        {
            m_pModes[0].WriteSpectrumToDevice(Lighting, CurrentProNum, this.ProfiledHID);
        }

        public void WriteDPIToDevice(Dictionary<string, string> Lighting, byte CurrentProNum)
        {
            m_pModes[0].WriteDpiToDevice(Lighting, CurrentProNum, this.ProfiledHID);
        }

        public void SwitchProfile(byte DestProfileNum)
        {
            if (m_pModes[0] != null)
                m_pModes[0].SndProfileSwitchToDev(DestProfileNum);
        }

        public void SetProfileDef(byte ProNum)
        {
            if (m_pModes[0] != null)
                m_pModes[0].SndDefProfileSetting(ProNum);
        }

        public void WriteAllConfigDataToDevice(byte CurrentProNum)
        {
            m_pModes[0].WriteAllCfgDataToDevice(CurrentProNum, this.ProfiledHID);
        }

        public void FixColor(byte Brightness, byte r1, byte g1, byte b1, byte r2, byte g2, byte b2)
        {
            // Every byte outside the command, brightness and six colour bytes stays zero in the
            // report.
            byte[] ConfigData = new byte[64];
            Array.Clear(ConfigData, 0, 64);
            // With no profile device attached nothing is sent and the call returns silently; a
            // device that isn't a HidDevice would throw on the cast below.
            if(ProfileDevice != null)
            {
                ConfigData[0] = 9;      //Command
                // Brightness goes in byte 9, then the first colour's red, green, blue in bytes
                // 10–12 and the second colour's in bytes 13–15.
                ConfigData[9] = Brightness;
                ConfigData[10] = r1;
                ConfigData[11] = g1;
                ConfigData[12] = b1;
                ConfigData[13] = r2;
                ConfigData[14] = g2;
                ConfigData[15] = b2;
                ((HidDevice)ProfileDevice).SetFeature(ConfigData, 0);
            }
        }

        #region non interface
        public SURF_RGBInterface()
            : base(PROGRAMMABLE_SECTION_COUNT, NUMBER_OF_PROFILE_SLOTS, BAT6PLUS_ALIAS, BAT6PLUS_BALIAS)
        {
            m_sensorSettings = new PMW3385.SensorSettings();

            // The sensor type is fixed here and registered with the base as the only supported
            // one.
            this.Sensor = SupportedSensors.BAT6PLUS;
            AddSupportedSensor(this.Sensor);
        }

        static public SURF_RGBInterface Instance
        {
            get
            {
                // The first read creates the shared instance and later reads return it; objects
                // made with the public constructor are separate from it.
                if (instance == null)
                {
                    instance = new SURF_RGBInterface();
                }
                return instance;
            }

        }

        public override bool IsDeviceValid(Device value)
        {
            foreach (KeyValuePair<string, int> keyvalue in ProdClass.Product)
            {
                // A device counts only when its vendor id, product id and interface number 1 all
                // match.
                if ((value.Vid == Vid) && (value.Pid == Pid) && (value.Interface== 0x01))
                {
                    return  true;
                }

            }
            return false;
        }

        public void ChangeCurentModeFile(int mode)
        {
            m_pModes[0].ChangeCurentModeFile(mode);
        }


        public void RestoreBtnColor(int mode)
        {
            m_pModes[0].RestoreBtnColor(mode);
        }


        protected void Event_HidDataReceived(object sender, HidDataEventArgs e)
        {
        }
        protected override void Event_OnDeviceRemoved(object sender, DeviceChangeEventArgs e)
        {

        }

        protected override void Event_OnDeviceAdded(object sender, DeviceChangeEventArgs e)
        {
            // The base handler runs first, whatever the device, before the device is checked for
            // this model.
            base.Event_OnDeviceAdded(sender, e);

            if (IsDeviceValid(e.Device))
            {
                if (e.Device.Interface == 0x01)
                {
                    // Each valid arrival on interface 1 replaces any earlier raw-input device with
                    // one opened on the new link name.
                    m_rawInputDevice = new RawInputDevice(e.Device.LinkName);
                    try
                    {
                        m_rawInputDevice.StartListenInput();
                        lg.Debug("StartListenInput Pass.");
                    }
                    catch(Exception ex)
                    {
                        lg.Debug("StartListenInput Fail.");
                        lg.Debug(ex.Message);
                        return;
                    }
                }
            }
        }

        public override ISensorSettings GetSensorSettings(SupportedSensors sensor)
        {
            // The sensor argument is ignored, since this device has only the one settings object.
            return this.GetSensorSettings();
        }

        public ISensorSettings GetSensorSettings()
        {
            return m_sensorSettings;
        }

        protected override SupportedSensors GetInstalledSensor(ProfileDevice device)
        {
            // Always reports the same sensor, whatever device is passed.
            return SupportedSensors.BAT6PLUS;
        }

        protected override List<byte[]> BuildSettingResetPackets(SupportedSensors ignore)
        {
            // Callers get null, not an empty list, so they must check before they iterate.
            return null;
        }
        #endregion
    }
}
