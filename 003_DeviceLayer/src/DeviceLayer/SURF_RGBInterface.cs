/*
 * A singleton adapter for the SURF_RGB device, built on the RatPro base class. It accepts a device
 * by comparing its GUID with this class's BAT6PLUS_BALIAS field. Profile reads, writes, default
 * resets and switches are forwarded to m_pModes[0] with ProfiledHID. Every HID input report is
 * raised again through OnRemoteNotification. Sensor discovery uses the same feature-report write
 * and read probe as the BAT6PLUS adapter and creates PMW3385 settings. It has no registry helpers,
 * and device removal is ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Diagnostics;
using Zalvazo.Devices;
using Zalvazo.RATPro;
using Zalvazo.HardwareControl;
using Zalvazo.Diagnostics;
using System.Windows;
using DeviceLayer.PMW3385;

namespace DeviceLayer
{
    /// <summary>
    /// Simple wrapper interface to the SURF_RGB IOCTL.
    /// </summary>
    public class SURF_RGBInterface : Zalvazo.RATPro.RatProInterface, IDisposable , IDevFunc
    {
        //--------------------------------------
        public const int PROGRAMMABLE_SECTION_COUNT = 5;
        public const int NUMBER_OF_PROFILE_SLOTS = 5;
        /// <summary>
        /// These are this class's own static fields, separate from the BAT6PLUSInterface fields of
        /// the same name. IsDeviceValid compares with this one.
        /// </summary>
        public static readonly Guid BAT6PLUS_BALIAS;
        public static readonly Guid BAT6PLUS_ALIAS;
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
        //--------------------------
        // Write to HW
        //---------------------------
        // shortcut
        public void WriteShortcutsToDevice( Dictionary<string, string> BtnSetting, List<string> Button, Dictionary<string, int> BtnAddr,
            byte CurrentProNum ) 
        {
            // Forwards the shortcut maps unchanged, with ProfiledHID added.
            m_pModes[0].WriteShortcutsSttToDev( BtnSetting , Button , BtnAddr , CurrentProNum , this.ProfiledHID) ;
        }

        public void WriteSpectrumToDevice(Dictionary<string, string> Lighting, byte CurrentProNum)
        {
            // Lighting values go to m_pModes[0] as a string map for profile CurrentProNum.
            m_pModes[0].WriteSpectrumToDevice(Lighting, CurrentProNum, this.ProfiledHID);
        }

        // DPI
        public void WriteDPIToDevice( Dictionary<string, string> Lighting, byte CurrentProNum ) 
        {
            // The parameter is named Lighting, but the map is passed to WriteDpiToDevice as DPI
            // data.
            m_pModes[0].WriteDpiToDevice( Lighting , CurrentProNum, this.ProfiledHID) ;
        }

        public void WriteAllConfigDataToDevice( byte CurrentProNum) 
        {
            // Writes the whole configuration for the profile in a single delegated call.
            m_pModes[0].WriteAllCfgDataToDevice( CurrentProNum, this.ProfiledHID) ;
        }

        public void SwitchProfile( byte DestProfileNum) 
        {
            // A null m_pModes[0] makes the switch a silent no-op. The profile number is not
            // range-checked here.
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
            // Sends the defaults for profile ProNum, and does nothing when m_pModes[0] is null.
            if (m_pModes[0] != null)
                m_pModes[0].SndDefProfileSetting(ProNum);
            else
            {
                //0.0.2*.3
                // osk perform will hit this situation
                // need ignore the exception
            }
        }

        public void FixColor(byte Brightness, byte r1, byte g1, byte b1, byte r2, byte g2, byte b2)
        {
        }

        public static SURF_RGBInterface Instance
        {
            get
            {
                // Double-checked locking on s_lock, so that only one instance is created even when
                // threads race on first access.
                if (m_instance == null)
                {
                    lock (s_lock)
                    {
                        if (m_instance == null)
                        {
                            m_instance = new SURF_RGBInterface();
                        }
                    }
                }
                return m_instance;
            }
        }

        public override bool IsDeviceValid(Device value)
        {
            bool validDev = false;

            // A null BusFriendlyName rejects the device. Otherwise the GUID must equal this
            // class's BAT6PLUS_BALIAS.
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


        public void ChangeCurentModeFile(int mode)
        {
            // Passes the mode through to m_pModes[0] without checks.
            m_pModes[0].ChangeCurentModeFile(mode);
        }

        public void RestoreBtnColor(int mode)
        {
            // Same direct forwarding as ChangeCurentModeFile.
            m_pModes[0].RestoreBtnColor(mode);
        }

        #endregion

        #region USB Event Handlers

        protected void Event_HidDataReceived(object sender, HidDataEventArgs e)
        {
            Debug.WriteLine("async set opt ok" );
            // Unlike the BAT6PLUS handler, there is no filter on the report contents: every buffer
            // becomes a notification.
            OnRemoteNotification(new NotificationEventArgs(e.Buffer));
        }

        #endregion // USB Event Handlers

        //---------------

        #region Event Handlers For Session
        protected override void Event_OnDeviceRemoved(object sender, DeviceChangeEventArgs e)
        {
        }
        //-------
        protected override void Event_OnDeviceAdded(object sender, DeviceChangeEventArgs e)
        {
            // Runs the base handler first. The two lookups below only produce debug counts of the
            // matches by name and by name plus BAT6PLUS_USAGE.
            base.Event_OnDeviceAdded(sender, e);
            //
            List<Device> devs = Enumerator.Instance.DevicesByName(e);
            List<Device> devs2 = Enumerator.Instance.DevicesByNameUsage(e, SURF_RGBInterface.BAT6PLUS_USAGE);

            //
            Debug.WriteLine("Bat6PLUS OnDeviceAdded");
            Debug.WriteLine("Bat6PLUS devs size="+devs.Count());
            Debug.WriteLine("Bat6PLUS devs2 size="+devs2.Count());

        }
        #endregion //Event Handlers For Session




        public override ISensorSettings GetSensorSettings(SupportedSensors sensor)
        {
            // PMW3385 gets a new settings object on each call. Every other sensor value gets null.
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
            // Refreshes the friendly name of AttachedDevice before selecting its HID interfaces
            // with SPECIAL_INPUT_USAGE_STR.
            this.ActiveProfileHardwareService.UtilEvents.SetDeviceFriendlyName(this.AttachedDevice);
            List<HidDevice> devices = this.ActiveProfileHardwareService.SelectHidDeviceInterfaces_InputUsage(AttachedDevice.DeviceName, SPECIAL_INPUT_USAGE_STR);
            if (devices.Count > 0)
            {
                foreach (HidDevice dev in devices)
                {
                    //scenario of active sensor first
                    ISensorSettings ssb = this.LoadSensorSettings(dev);
                    // The first active settings object is taken if ActiveSensor is Unknown or
                    // already equals its SensorId. Example: ActiveSensor PMW3385 and an interface
                    // reporting another active sensor means that interface is skipped.
                    if ((ssb != null) && ssb.IsActive && !(this.ActiveSensor != ssb.SensorId && this.ActiveSensor != SupportedSensors.Unknown))
                    {
                        this.ActiveSensor = ssb.SensorId;
                        return ssb;
                    }
                }
            }
            // Null when no interface qualifies. ActiveSensor is not touched in that case.
            return null;
        }

        protected override SupportedSensors GetInstalledSensor(ProfileDevice device)
        {
            List<HidDevice> devices = this.ActiveProfileHardwareService.Enumerator.HidDevicesByName(device.BusFriendlyName);
            SupportedSensors ss = SupportedSensors.Unknown;
            if (devices.Count == 0)
            {
                // Throws instead of returning Unknown when the name matches no HID interface.
                throw (new Exception("RatProInterface: no HidDevice found"));
            }

            foreach (HidDevice d in devices)
            {
                byte[] outBuf = new byte[SENSOR_ID_PACKET_LENGTH];
                outBuf[PACKET_ID] = (byte)PacketIds.IdSensorID;
                outBuf[SENSOR_ID_PKT_DIRECTION] = (byte)Getter;
                // The read is tried only after the Getter request has been written.
                if (d.WriteFeatureReport(outBuf))
                {
                    byte[] inBuf = new byte[SENSOR_ID_PACKET_LENGTH];
                    if (d.ReadFeatureReport(inBuf))
                    {
                        //lock on the first
                        ss = (SupportedSensors)inBuf[SENSOR_ID_PKT_SENSOR_ID];
                        // The first interface that answers decides the result, and the raw byte is
                        // cast to SupportedSensors.
                        break;
                    }
                }
            }
            // Unknown when no interface completed both the write and the read.
            return ss;
        }

        protected override List<byte[]> BuildSettingResetPackets(SupportedSensors ignore)
        {
            List<byte[]> l = new List<byte[]>();


            // Returns a new empty list for any sensor argument.
            return l;
        }
    }
}
