/*
 * A per-process singleton adapter for one mouse model, built on the RatPro base class. It
 * recognises its device by comparing a GUID and by requiring a bus friendly name. Profile reads,
 * writes, default resets and switches are forwarded to m_pModes[0], together with the ProfiledHID
 * handle. It also stores string values under a fixed HKLM registry key. HID input reports are
 * filtered and raised again through OnRemoteNotification. Sensor discovery writes a feature report
 * to each HID interface and reads one back, and the PMW3385 is the only sensor that gets a
 * settings object. Only SwitchProfile and SetProfileDef test m_pModes[0] for null first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Diagnostics;
using Zalvazo.Devices;
using Zalvazo.RATPro;
using Zalvazo.HardwareControl;
using System.Threading;
using Zalvazo.Diagnostics;
using System.Windows;
using DeviceLayer.PMW3385;

namespace DeviceLayer
{
    /// <summary>
    /// Simple wrapper interface to the BAT6PLUS IOCTL.
    /// </summary>
    public class BAT6PLUSInterface : Zalvazo.RATPro.RatProInterface, IDisposable , IDevFunc
    {
        public static byte[] gBlock_1_DefValue ;
        public static byte[] gMacroBlk_DefValue;
        /// <summary>
        /// This is the absolute key path that ReadFromRegistry and WriteToRegistry pass to
        /// Microsoft.Win32.Registry. Because it is under HKEY_LOCAL_MACHINE, writing may need
        /// elevated rights.
        /// </summary>
        public readonly string RegRootPath = @"HKEY_LOCAL_MACHINE\SOFTWARE\BRIVETIA\ConfigurationApplication\BAT6"; // 0.0.2*.2
        //--------------------------------------
        public const int PROGRAMMABLE_SECTION_COUNT = 5;
        public const int NUMBER_OF_PROFILE_SLOTS = 5;
        /// <summary>
        /// IsDeviceValid compares this with Device.DeviceGuidNameValid, and a device with any other
        /// GUID is rejected.
        /// </summary>
        public static readonly Guid BAT6PLUS_BALIAS = new Guid("902984E4-EC9C-428C-8A2A-D25E0501A566");
        public static readonly Guid BAT6PLUS_ALIAS = new Guid("E8B6C32C-AD2C-40F0-8235-1AE96355DE24");
        /// <summary>
        /// The lazily created shared instance returned by Instance.
        /// </summary>
        private static BAT6PLUSInterface m_instance;
        /// <summary>
        /// The lock object that Instance holds while creating m_instance, so that only one instance
        /// is ever built.
        /// </summary>
        private static readonly object s_lock = new object();
        //-----------------

        #region Public Interface Functions - High Level, Heavily Abstracted
        //---------------------------
        // Get from HW
        //---------------------------
        public void GetDevConfigData( byte ProfileNum) 
        {
            // Read Setting from HW
            m_pModes[0].GetAllSettingsToDev( ProfileNum, this.ProfiledHID);
        }
        //----
        public string ReadFromRegistry(string name)
        {
            // Registry.GetValue returns null when the key or the value is absent. The string cast
            // throws when the stored value has another type, such as a DWORD. That exception is
            // caught like any access error and becomes null, so callers see null for missing,
            // wrong-typed and unreadable values alike.
            try
            {
                return (string)Microsoft.Win32.Registry.GetValue(this.RegRootPath, name, null);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Registry.SetValue creates the key if it does not exist and stores val as a string value.
        /// Any exception, such as denied access or a null val, is discarded, so the caller cannot
        /// tell whether the write happened.
        /// </summary>
        public void WriteToRegistry(string name, string val)
        {
            try
            {
                Microsoft.Win32.Registry.SetValue(this.RegRootPath, name, val);
            }
            catch
            {
            }
        }
        //--------------------------
        // Write to HW
        //---------------------------
        // shortcut
        public void WriteShortcutsToDevice( Dictionary<string, string> BtnSetting, List<string> Button, Dictionary<string, int> BtnAddr,
            byte CurrentProNum ) 
        {
            // Passes the caller's maps through unchanged, with this.ProfiledHID added. Button and
            // BtnAddr have the same types as the Button and BtnAddr properties of BAT6POffset.
            m_pModes[0].WriteShortcutsSttToDev( BtnSetting , Button , BtnAddr , CurrentProNum , this.ProfiledHID) ;
        }
        // DPI
        public void WriteDPIToDevice( Dictionary<string, string> DPIData, byte CurrentProNum ) 
        {
            // DPI values arrive as string pairs keyed by name. The parsing and addressing happen
            // inside m_pModes[0], not here.
            m_pModes[0].WriteDpiToDevice( DPIData , CurrentProNum, this.ProfiledHID) ;
        }

        public void WriteSpectrumToDevice(Dictionary<string, string> Lighting, byte CurrentProNum)
        {
            // Lighting settings follow the same path as DPI: a string map plus the profile number,
            // handed to m_pModes[0] with ProfiledHID.
            m_pModes[0].WriteSpectrumToDevice(Lighting, CurrentProNum, this.ProfiledHID);
        }

        public void WriteAllConfigDataToDevice( byte CurrentProNum) 
        {
            // Sends the complete configuration for profile CurrentProNum in one delegated call,
            // rather than one call per section.
            m_pModes[0].WriteAllCfgDataToDevice( CurrentProNum, this.ProfiledHID) ;
        }
        public void SwitchProfile( byte DestProfileNum) 
        {
            // When m_pModes[0] is null, the request is dropped silently. Otherwise DestProfileNum
            // is passed on without being range-checked against NUMBER_OF_PROFILE_SLOTS.
            if (m_pModes[0] != null)
                m_pModes[0].SndProfileSwitchToDev( DestProfileNum );
            else
            {
                //0.0.2*.3
                // osk perform will hit this situation
                // need ignore the exception
            }            
        }
        public void SetProfileDef( byte ProNum) 
        {
            // Asks m_pModes[0] to send the default settings for profile ProNum. A null slot makes
            // this a no-op, the same as in SwitchProfile.
            if (m_pModes[0] != null)
                m_pModes[0].SndDefProfileSetting(ProNum);
            else
            {
                //0.0.2*.3
                // osk perform will hit this situation
                // need ignore the exception
            }
        }

        public static BAT6PLUSInterface Instance
        {
            get
            {
                // Double-checked locking. The unlocked test skips the lock once the instance
                // exists. The second test inside the lock stops two threads that both saw null
                // from each creating an instance.
                if (m_instance == null)
                {
                    lock (s_lock)
                    {
                        if (m_instance == null)
                        {
                            m_instance = new BAT6PLUSInterface();
                        }
                    }
                }
                return m_instance;
            }
        }

        public override bool IsDeviceValid(Device value)
        {
            bool validDev = false;

            // A device with a null BusFriendlyName is rejected before its GUID is checked.
            // Otherwise it is valid only when DeviceGuidNameValid equals BAT6PLUS_BALIAS.
            if (value.BusFriendlyName != null)
            {
                if (value.DeviceGuidNameValid == BAT6PLUS_BALIAS)
                {
                    VerbosityTrace.TraceMsg(Reporter.Verbosity.Level1, Reporter.Component.ConfigApp, "***" + BAT6PLUS_BALIAS + "Device is valid ****");
                    validDev = true;
                }
            }
            return validDev;
        }


        public void FixColor(byte Brightnes, byte r1, byte g1, byte b1, byte r2, byte g2, byte b2)
        {
        }

        public void ChangeCurentModeFile(int mode)
        {
            // The mode number is forwarded to m_pModes[0] unchanged and without a null check.
            m_pModes[0].ChangeCurentModeFile(mode);
        }

        public void RestoreBtnColor(int mode)
        {
            // Same forwarding as ChangeCurentModeFile: the mode passes straight to m_pModes[0].
            m_pModes[0].RestoreBtnColor(mode);
        }

        #endregion

        #region USB Event Handlers

        protected void Event_HidDataReceived(object sender, HidDataEventArgs e)
        {
            Debug.WriteLine("async set as" );
            // Only reports whose byte at index 1 is 0xFF are forwarded. For example, a buffer
            // {0x00, 0xFF, ...} raises a notification carrying the whole buffer, while {0x00,
            // 0x05, ...} is ignored after the first debug line. A buffer shorter than two bytes
            // throws at this index.
            if ((byte)0xFF == e.Buffer[1])
            {
                Debug.WriteLine("Rcve == " + e.Buffer[1]);

                OnRemoteNotification(new NotificationEventArgs(e.Buffer));
            }
        }

        #endregion // USB Event Handlers

        //---------------

        public bool IsSecondDeviceValid (Device value)
        {
            // Accepts every device, including null, without inspecting it.
            return true;
        }

        #region Event Handlers For Session
        /// <summary>
        /// Event_OnDeviceRemoved - Trace the removal of the device
        /// </summary>
        protected override void Event_OnDeviceRemoved(object sender, DeviceChangeEventArgs e)
        {
            // Only traces the removal. Any failure inside tracing is caught and recorded through
            // Tracer with the current method and thread, so no exception leaves this handler.
            try
            {
                VerbosityTrace.TraceMethodName(Reporter.Verbosity.Level1, Reporter.Component.ConfigApp);
                VerbosityTrace.TraceMsg("BAT6PLUSInterface::Event_OnDeviceRemoved");
            }
            catch (Exception ex) { Zalvazo.Diagnostics.Tracer.InsertTraceData(System.Reflection.MethodBase.GetCurrentMethod(), Thread.CurrentThread, ex); }
        }
        //-------
        protected override void Event_OnDeviceAdded(object sender, DeviceChangeEventArgs e)
        {
            // The base handler runs first. The two lookups below only feed debug output: how many
            // devices match by name, and how many match by name plus BAT6PLUS_USAGE.
            base.Event_OnDeviceAdded(sender, e);
            //
            List<Device> devs = Enumerator.Instance.DevicesByName(e);
            List<Device> devs2 = Enumerator.Instance.DevicesByNameUsage(e, BAT6PLUSInterface.BAT6PLUS_USAGE);

            //
            Debug.WriteLine("Bat6PLUS OnDeviceAdded");
            Debug.WriteLine("Bat6PLUS devs size="+devs.Count());
            Debug.WriteLine("Bat6PLUS devs2 size="+devs2.Count());

        }
        #endregion //Event Handlers For Session



        public override ISensorSettings GetSensorSettings(SupportedSensors sensor)
        {
            // Factory keyed by sensor type. PMW3385 gets a new SensorSettings object on every
            // call, and any other value, including Unknown, yields null.
            switch (sensor)
            {
                case SupportedSensors.PMW3385:
                    return new DeviceLayer.PMW3385.SensorSettings();
                default:
                    return null;
            }
        }


        /// <summary>
        /// Get settings from device for the currently active sensor
        /// </summary>
        /// <returns></returns>
        public ISensorSettings GetSensorSettings()
        {
            // Refreshes the friendly name of AttachedDevice before listing its HID interfaces that
            // match SPECIAL_INPUT_USAGE_STR.
            this.ActiveProfileHardwareService.UtilEvents.SetDeviceFriendlyName(this.AttachedDevice);
            List<HidDevice> devices = this.ActiveProfileHardwareService.SelectHidDeviceInterfaces_InputUsage(AttachedDevice.DeviceName, SPECIAL_INPUT_USAGE_STR);
            if (devices.Count > 0)
            {
                foreach (HidDevice dev in devices)
                {
                    //scenario of active sensor first
                    ISensorSettings ssb = this.LoadSensorSettings(dev);
                    // Accepts the first settings object that is non-null, active, and either
                    // matches ActiveSensor or arrives while ActiveSensor is still Unknown.
                    // Example: with ActiveSensor Unknown and the first interface reporting an
                    // active PMW3385, ActiveSensor becomes PMW3385 and that object is returned.
                    // With ActiveSensor already set to a different sensor, that interface is
                    // skipped.
                    if ((ssb != null) && ssb.IsActive && !(this.ActiveSensor != ssb.SensorId && this.ActiveSensor != SupportedSensors.Unknown))
                    {
                        this.ActiveSensor = ssb.SensorId;
                        return ssb;
                    }
                }
            }
            // Reached when no interface qualifies, including when none were found. ActiveSensor is
            // then left unchanged.
            return null;
        }

        protected override SupportedSensors GetInstalledSensor(ProfileDevice device)
        {
            List<HidDevice> devices = this.ActiveProfileHardwareService.Enumerator.HidDevicesByName(device.BusFriendlyName);
            SupportedSensors ss = SupportedSensors.Unknown;
            if (devices.Count == 0)
            {
                // Finding no HID interface under the bus friendly name is treated as an error, not
                // as Unknown.
                throw (new Exception("RatProInterface: no HidDevice found"));
            }

            foreach (HidDevice d in devices)
            {
                // Each interface gets a zero-filled Getter request carrying only the sensor-ID
                // packet id and the direction byte.
                byte[] outBuf = new byte[SENSOR_ID_PACKET_LENGTH];
                outBuf[PACKET_ID] = (byte)PacketIds.IdSensorID;
                outBuf[SENSOR_ID_PKT_DIRECTION] = (byte)Getter;
                // The reply is read only after the request write succeeds. A failed write or read
                // moves on to the next interface.
                if (d.WriteFeatureReport(outBuf))
                {
                    byte[] inBuf = new byte[SENSOR_ID_PACKET_LENGTH];
                    if (d.ReadFeatureReport(inBuf))
                    {
                        //lock on the first
                        ss = (SupportedSensors)inBuf[SENSOR_ID_PKT_SENSOR_ID];
                        // The first interface whose write and read both succeed decides the
                        // result. The raw byte is cast to SupportedSensors without checking that
                        // it is a defined member.
                        break;
                    }
                }
            }
            // Still Unknown when every interface failed its write or read.
            return ss;
        }

        protected override List<byte[]> BuildSettingResetPackets(SupportedSensors ignore)
        {
            List<byte[]> l = new List<byte[]>();

            // Always returns a new empty list, whatever sensor is passed.
            return l;
        }
    }
}
