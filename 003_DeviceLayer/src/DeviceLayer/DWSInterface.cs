/*
 * Device layer for a HID mouse, built on the RatPro interface base class. Control commands are
 * 15-byte HidBuffer packets: bytes 0 and 1 hold a report and message code (0x29 and 0x81 in many
 * methods), byte 3 holds a command code and byte 4 its argument. Some methods then read a reply
 * and count reply byte 7 == 0xC0 as success. Profile reads and writes go through the device's
 * ProfilesTrait, and SetProfileName, WriteProfileOffsetData and SetProfileData call
 * RefreshProfiles after writing. Event_OnDeviceAdded stores an arriving ProfileDevice in
 * HidDevice, which the command methods cast back, and hooks Event_HidDataReceived so incoming
 * reports update the cached DPI and polling rate.
 */
using System;
using System.IO;
using System.Windows.Forms;

using Zalvazo.Devices;
using System.Collections.Generic;
using System.Text; // Encoding
using System.Xml.Serialization; // XML Serialization

namespace DeviceLayer
{
    public class DWSInterface : Zalvazo.RATPro.RatProInterface, IDisposable
    {
        /// <summary>
        /// Character limit used by the one-byte-per-character name helpers; ProfileGetString and
        /// GetStringUnicode read at most 29 bytes.
        /// </summary>
        public const int MaxNameLength = 29;

        /// <summary>
        /// 58 bytes is 29 UTF-16 characters at 2 bytes each; SetProfileName sizes its name buffer
        /// with it and GetProfileName derives its name limit from it.
        /// </summary>
        public const int MaxLengthInBytes = 58;

        public const int PROGRAMMABLE_SECTION_COUNT = 4;

        public const int NUMBER_OF_PROFILE_SLOTS = 4;

        public static readonly Guid DWS_BALIAS = new Guid("22E570D4-EB9B-4FB0-B62C-B8132F15E503");

        public static readonly Guid DWS_ALIAS = new Guid("B43FEEFC-BC54-40A9-876D-14F14A8D4D3E");

        public bool bMouseEnterSleepMode = true;

        /// <summary>
        /// Returns the first line of UsbDevDri\Driver\madplus_Ver.txt under the application start
        /// folder, read as UTF-8. Any exception while opening or reading yields "000", and an empty
        /// file gives null because ReadLine returns null at end of stream.
        /// </summary>
        public string GetUpdateToolVersion()
        {
            string retVal = "000";
            try
            {
                FileStream fs;
                StreamReader sr;
                using (fs = File.OpenRead(Application.StartupPath + "\\UsbDevDri\\Driver\\madplus_Ver.txt"))
                using (sr = new StreamReader(fs, Encoding.UTF8))
                {
                    retVal = sr.ReadLine();
                }

            }
            catch (Exception ex)
            {
                retVal = "000";
            }

            return retVal;
        }

        #region Registers

        private enum ActionType : byte
        {
            PomeLo = 0,
            Mouse = 1,
            KeyBoard = 2,
            Special = 3,
            Window_assistant = 4,
            DPI_Change = 5,
            Media_Key = 6,
            Reset = 8,
            Utility = 9,
            EnhancedPointer = 10,
            SpecialFunctions = 11,
            ColorCalibration = 12,
            SetOutputParam = 13,
            Shift_Assignment = 14,
            PS_Turn_On = 0xff
        }

        /// <summary>
        /// The cast assumes HidDevice holds a ProfileDevice; the version comes from that device
        /// object, and no request is sent here.
        /// </summary>
        public override ushort GetFirmwareVersion()
        {
            var device = (Zalvazo.Devices.ProfileDevice)base.HidDevice;
            return device.DeviceVersion;
        }

        /// <summary>
        /// reset profile
        /// </summary>
        public bool ResetProfileDefault(byte num)
        {
            // Sends command 0x00 with num in byte 4, leaving byte 2 zero, and allows 500 ms for
            // the write and 4000 ms for the reply. The result is true only if both succeed and
            // reply byte 7 is 0xC0.
            var device = (Zalvazo.Devices.ProfileDevice)base.HidDevice;
            bool returnVal = false;
            Zalvazo.Devices.HidBuffer deviceParams = new Zalvazo.Devices.HidBuffer(15);
            deviceParams.Buffer[0] = 0x29;
            deviceParams.Buffer[1] = 0x81;
            deviceParams.Buffer[3] = 0x00;
            deviceParams.Buffer[4] = num;

            returnVal = device.WriteHID(deviceParams.Buffer, 500);
            if (returnVal == true)
            {
                // ReadHID replaces deviceParams.Buffer with the reply, so the check below reads
                // the device's answer, not the packet that was sent.
                returnVal = device.ReadHID(out deviceParams.Buffer, 4000); // refresh
                if (returnVal == true)
                {
                    returnVal = deviceParams.Buffer[7] == 0xC0;
                }
            }

            return returnVal;
        }
        /// <summary>
        /// Wifi module AP mode setting
        /// </summary>
        public bool EnableFirmwareApMode()
        {
            // Same write, read and 0xC0 check as ResetProfileDefault, with command 0x12 and a 3000
            // ms reply wait.
            var device = (Zalvazo.Devices.ProfileDevice)base.HidDevice;
            bool returnVal = false;
            Zalvazo.Devices.HidBuffer deviceParams = new Zalvazo.Devices.HidBuffer(15);
            deviceParams.Buffer[0] = 0x29;
            deviceParams.Buffer[1] = 0x81;
            deviceParams.Buffer[3] = 0x12;
            deviceParams.Buffer[4] = 0x00;

            returnVal = device.WriteHID(deviceParams.Buffer, 500);
            if (returnVal == true)
            {
                returnVal = device.ReadHID(out deviceParams.Buffer, 3000); // refresh
                if (returnVal == true)
                {
                    returnVal = deviceParams.Buffer[7] == 0xC0;
                }
            }

            return returnVal;
        }

        /// <summary>
        /// get current profile slot
        /// </summary>
        public byte GetCurrentSlot()
        {

            byte data;
            // Address 0x4006 is read on every call; nothing is cached.
            if (this.ReadByte(0x4006, out data) == false)
            {
                // 0x7F is returned when the read fails; it lies outside the 0–3 range the profile
                // methods accept, so callers can tell it apart from a real slot.
                return 0x7f;
            }
            return data;
        }



        /// <summary>
        /// get current profile slot name
        /// </summary>
        /// <param name="profileSlot">profile slot</param>
        /// <returns>
        /// profile name</returns>
        public override string GetProfileName(byte profileSlot)
        {
            // Only slots 0–3 are accepted; any other slot returns null without touching the
            // device.
            if (profileSlot >= 4)
                return null;

            var trait = (ProfilesTrait)this.RatProDevice.ProfilesTrait;
            var buffer = new byte[64]; // name should buffer should begin at the 54th byte
            var actualLength = trait.GetProfileData(profileSlot, buffer);

            const int nameOffset = 54 - 4; // skip preamble
            const int maxPossibleLength = 64; // whole buffer, may contain '\0'
            const int maxNameLength = MaxLengthInBytes - 4; // skip CRC, similar to CheckData()

            // Example: if the read returns 64, count is min(64 - 50, 54) = 14 bytes, decoded as 7
            // UTF-16 characters. A result of 50 or less, or above 64, gives null, and since
            // actualLength is then at most 64, count never exceeds 14.
            if (actualLength <= nameOffset || // more than preamble
                actualLength > maxPossibleLength) // may contain '\0'
                return null;

            var count = Math.Min(actualLength - nameOffset, maxNameLength);
            // Encoding.Unicode is little-endian UTF-16, the same encoding SetProfileName writes;
            // any '\0' characters inside the range stay in the returned string.
            return System.Text.Encoding.Unicode.GetString(buffer, nameOffset, count);
        }

        public bool SetProfileNumber(byte slot)
        {
            // Unlike the other commands, this one goes out as a feature report (command 0x1C, slot
            // in byte 4) and no reply is read; the result only says whether the write succeeded.
            var device = (Zalvazo.Devices.ProfileDevice)base.HidDevice;
            bool returnVal = false;
            Zalvazo.Devices.HidBuffer deviceParams = new Zalvazo.Devices.HidBuffer(15);
            deviceParams.Buffer[0] = 0x29;
            deviceParams.Buffer[1] = 0x81;
            deviceParams.Buffer[3] = 0x1c;
            deviceParams.Buffer[4] = slot;

            returnVal = device.WriteFeatureReport(deviceParams.Buffer);
            return returnVal;
        }

        /// <summary>
        /// set profile name
        /// </summary>
        public bool SetProfileName(byte profileSlot, string profileName)
        {
            if (profileSlot >= 4)
                return false;

            var trait = (ProfilesTrait)this.RatProDevice.ProfilesTrait;
            var buffer = new byte[MaxLengthInBytes];
            var nameBytes = System.Text.Encoding.Unicode.GetBytes(profileName);
            // The zero-filled 58-byte buffer keeps its last two bytes zero because at most 56 name
            // bytes are copied. Example: "Pro" encodes to 6 bytes, while a 30-character name
            // encodes to 60 bytes and is cut to 56, its first 28 characters.
            var length = Math.Min(nameBytes.Length, MaxLengthInBytes - 2); // NULL-terminated

            Array.Copy(nameBytes, 0, buffer, 0, length);

            // Writes the whole 58-byte buffer at profile offset 48; RefreshProfiles is called
            // whether or not the write succeeded.
            var ret = trait.SetProfileData(profileSlot, buffer, 48, 58);
            this.RefreshProfiles();
            return ret;
        }

        public byte[] ProfileSetString(byte[] buffer, int index, string name)
        {
            // A null or empty name is stored as the single marker byte 0xAC, which
            // ProfileGetString turns back into null; the rest of the buffer is not changed.
            if (name == null || name.Length == 0)
            {
                buffer[index] = 0xAC;
                return buffer;
            }

            // Writes the low byte of each character, at most 28 (MaxNameLength - 1), and writes a
            // zero only when the name is shorter than 28. Example: "Ab" writes 0x41, 0x62, 0x00
            // and stops. The buffer is changed in place and also returned.
            for (var i = 0; i < DWSInterface.MaxNameLength - 1; i++)
            {
                if (i < name.Length)
                {
                    buffer[index + i] = (byte)name[i];
                    continue;
                }

                buffer[index + i] = 0;
                break;
            }

            return buffer;
        }

        /// <summary>
        /// erase profile data
        /// </summary>
        public bool ClearProfile(byte profileSlot)
        {
            // Clearing means writing 64 zero bytes through WriteProfileData; the slot number is
            // passed on unchanged.
            byte[] data = new byte[64]; // for unicode
            return this.WriteProfileData(profileSlot, data);
        }


        /// <summary>
        /// reload dws profile, make sure device has write the data
        /// </summary>
        /// <returns>true or false</returns>
        public bool ReloadData()
        {
            // Sends ActionType.Reset (8) in byte 3 and waits up to 5000 ms for a reply. Neither
            // the write nor the read result is checked, so the method returns true in every case.
            var device = (Zalvazo.Devices.ProfileDevice)base.HidDevice;
            Zalvazo.Devices.HidBuffer deviceParams = new Zalvazo.Devices.HidBuffer(15);
            deviceParams.Buffer[0] = (byte)DWSInterface.Report.Profile;
            deviceParams.Buffer[1] = (byte)MessageType.Profile;
            deviceParams.Buffer[3] = (byte)ActionType.Reset;
            device.WriteHID(deviceParams.Buffer, 500);
            device.ReadHID(out deviceParams.Buffer, 5000);
            return true;
        }
        #endregion Registers

        /// <summary>
        /// profile get
        /// </summary>
        /// <param name="data">
        /// byte Array that store the profile area's name string data</param>
        /// <param name="index">starting byte of name</param>
        /// <returns>
        /// profile name string</returns>
        public static string ProfileGetString(byte[] data, int index)
        {
            // Reads up to 29 bytes, widening each to a char, and stops at the first zero; TrimEnd
            // then drops the zero characters left in the unused tail. Example: 0x41, 0x42, 0x00
            // gives "AB", while a first byte of 0xAC means no name and returns null.
            char[] name = new char[DWSInterface.MaxNameLength];
            if (data[index] == 0xac)
            {
                return null;
            }

            for (var i = 0; i < DWSInterface.MaxNameLength; i++)
            {
                name[i] = (char)data[index + i];
                if (name[i] == 0)
                {
                    break;
                }
            }
            return new string(name).TrimEnd('\0');
        }

        /// <summary>
        /// write dws profile
        /// </summary>
        /// <param name="profileSlot">which slot you want to write</param>
        /// <param name="offset">data offset</param>
        /// <param name="action">data array</param>
        /// <returns>true or false</returns>
        public bool WriteProfileOffsetData(byte profileSlot, byte offset, byte[] action)
        {
            if (profileSlot >= 4)
                return false;

            var trait = (ProfilesTrait)this.RatProDevice.ProfilesTrait;
            // Passes a length of 1 in the position where SetProfileData below passes
            // profileData.Length, so one byte goes to offset; RefreshProfiles follows whatever the
            // outcome.
            var ret = trait.SetProfileData(profileSlot, action, offset, 1);
            this.RefreshProfiles();
            return ret;
        }

        /// <summary>
        /// read profile data
        /// </summary>
        /// <param name="profileSlot">profile slot</param>
        /// <param name="offset">profile offset</param>
        /// <param name="profileData">output data</param>
        /// <returns>true or false</returns>
        public bool ReadProfileOffsetData(byte profileSlot, byte offset, out byte[] profileData)
        {
            if (profileSlot >= 4)
            {
                // An out-of-range slot still yields a non-null one-byte array, so callers can
                // index profileData[0] after a false return.
                profileData = new byte[1];
                return false;
            }

            var trait = (ProfilesTrait)this.RatProDevice.ProfilesTrait;
            var buffer = new byte[1];
            // One byte is read at offset; success means the trait reported more than zero bytes.
            var ret = trait.GetProfileData(profileSlot, buffer, offset);
            profileData = buffer;
            return ret > 0;
        }

        /// <summary>
        /// write 1 button data
        /// </summary>
        /// <param name="slot">which profile</param>
        /// <param name="ActionBtn">which button(specified in registered)</param>
        public bool WriteMacroData(byte slot, byte ActionBtn)
        {
            var trait = (ProfilesTrait)this.RatProDevice.ProfilesTrait;
            // Stores the single byte ActionBtn at profile offset 0x6C with length
            // Profile.ButtonLength; unlike the other profile writes here, no RefreshProfiles call
            // follows.
            var ret = trait.SetProfileData(slot, new byte[] { ActionBtn }, 0x6C, (byte)Profile.ButtonLength);
            return ret;
        }
        /// <summary>
        /// read 1 button data
        /// </summary>
        /// <param name="slot"> which profile</param>
        /// <param name="ActionBtn">which button(specified in registered</param>
        public bool ReadMacroData(byte slot, byte ActionBtn)
        {
            var trait = (ProfilesTrait)this.RatProDevice.ProfilesTrait;
            var buffer = new byte[1];
            // The byte read from offset 0x6C stays in the local buffer and is discarded; only
            // whether data came back is reported.
            var ret = trait.GetProfileData(slot, buffer, 0x6C, (byte)Profile.ButtonLength);
            return ret > 0;
        }
        public byte GteMacroNumber(byte slot, byte MacroBtnMap)
        {
            var trait = (ProfilesTrait)this.RatProDevice.ProfilesTrait;
            var buffer = new byte[1];
            // The read count is not checked; the buffer starts zeroed, so the result is whatever
            // GetProfileData left in buffer[0], or zero if it wrote nothing.
            var ret = trait.GetProfileData(slot, buffer, MacroBtnMap, (byte)Profile.ButtonLength);
            return buffer[0];
        }

        /// <summary>
        /// send macro slot cmd
        /// </summary>
        public bool SetMAcroNumCmd(byte slot)
        {
            var device = (Zalvazo.Devices.ProfileDevice)base.HidDevice;
            bool returnVal = false;
            Zalvazo.Devices.HidBuffer deviceParams = new Zalvazo.Devices.HidBuffer(15);
            deviceParams.Buffer[0] = (byte)DWSInterface.Report.Profile;
            deviceParams.Buffer[1] = (byte)MessageType.Profile;
            // Command 0x02 with the slot in byte 4; only the write result, with a 1000 ms timeout,
            // is returned, and no reply is read.
            deviceParams.Buffer[3] = 0x02;
            deviceParams.Buffer[4] = slot;
            returnVal = device.WriteHID(deviceParams.Buffer, 1000);
            return returnVal;
        }

        /// <summary>
        /// dws get profile static size data
        /// </summary>
        public byte[] GetProfileData(byte profileSlot)
        {
            if (profileSlot >= 4)
            {
                // Unlike the other slot checks, which return false or null, an invalid slot here
                // throws.
                throw new ArgumentOutOfRangeException("profileSlot");
            }

            var trait = (ProfilesTrait)this.RatProDevice.ProfilesTrait;
            // The fixed 192-byte buffer bounds what is read. Null is returned when the trait
            // reports zero or fewer bytes; otherwise the whole 192-byte buffer is returned, even
            // if fewer bytes came back.
            var buffer = new byte[192];
            Array.Clear(buffer, 0x00, 192);
            var ret = trait.GetProfileData(profileSlot, buffer);
            return ret <= 0 ? null : buffer;
        }

        /// <summary>
        /// dws set the profile
        /// static size plz
        /// </summary>
        public bool SetProfileData(byte profileSlot, byte[] profileData)
        {
            if (profileSlot >= 4)
                return false;

            var trait = (ProfilesTrait)this.RatProDevice.ProfilesTrait;
            // The length is cast to byte, keeping its low 8 bits: 192 bytes passes 192, 256 would
            // pass 0 and 300 would pass 44. Writing starts at offset 0.
            var ret = trait.SetProfileData(profileSlot, profileData, 0, (byte)profileData.Length);
            this.RefreshProfiles();
            return ret;
        }

        public byte[] SetStringUniCode(byte[] buffer, int index, string name)
        {
            if (name == null)
                return buffer;

            // A null name leaves the buffer untouched. Otherwise up to 30 characters
            // (MaxNameLength + 1) are written as their low bytes, followed by a zero only if the
            // name is shorter than 30. Example: "Hi" writes 0x48, 0x69, 0x00.
            for (var i = 0; i < DWSInterface.MaxNameLength + 1; i++)
            {
                if (i < name.Length)
                {
                    buffer[index + i] = (byte)name[i];
                    continue;
                }

                buffer[index + i] = 0;
                break;
            }

            return buffer;
        }

        public string GetStringUnicode(byte[] data, int index)
        {
            // Same byte-per-character read as ProfileGetString, but with no 0xAC check and no
            // trimming. For 0x41, 0x42, 0x00 the result is "AB" followed by 27 '\0' characters, so
            // it is always 29 characters long.
            char[] name = new char[DWSInterface.MaxNameLength];

            for (var i = 0; i < DWSInterface.MaxNameLength; i++)
            {
                name[i] = (char)data[index + i];
                if (name[i] == 0)
                {
                    break;
                }
            }
            return new string(name);
        }

        /// <summary>
        /// send macro data
        /// </summary>
        /// <param name="macroNumber">number 0-4</param>
        /// <param name="macroData">data</param>
        public bool SetMacroData(byte macroNumber, byte[] macroData)
        {
            // Builds a MacroDownload (2) packet with macroNumber in byte 4 and copies the first
            // five bytes of macroData into bytes 10–14, the end of the 15-byte buffer. A macroData
            // shorter than five bytes makes Array.Copy throw ArgumentException. Returns the write
            // result, with a 5000 ms timeout.
            var device = (Zalvazo.Devices.ProfileDevice)base.HidDevice;
            Zalvazo.Devices.HidBuffer deviceParams = new Zalvazo.Devices.HidBuffer(15);
            deviceParams.Buffer[0] = (byte)DWSInterface.Report.Profile;
            deviceParams.Buffer[1] = (byte)MessageType.MacroDownload;
            deviceParams.Buffer[3] = 0x00;
            deviceParams.Buffer[3] = 0x00;
            deviceParams.Buffer[4] = macroNumber;
            Array.Copy(macroData, 0, deviceParams.Buffer, 10, 5); //copy unicode min length
            return device.WriteHID(deviceParams.Buffer, 5000);
        }

        /// <summary>
        /// memory set
        /// </summary>
        /// <typeparam name="T">data type of memory recovery</typeparam>
        /// <param name="array">array base address</param>
        /// <param name="val">values</param>
        public void memset<T>(T[] array, T val)
        {
            // A null array is ignored; otherwise every element is set to val, and an empty array
            // is left as it is.
            if (array == null)
                return;
            for (int i = 0; i < array.Length; i++)
            {
                array[i] = val;
            }

        }

        /// <summary>
        /// write macro data via wifi
        /// </summary>
        /// <param name="macroNumber">Slot num (4 slot maximium)</param>
        /// <param name="macroData">Macro sturct data</param>
        public bool SetMacroDataWifi(byte macroNumber, byte[] macroData)
        {
            // Sends the same packet as SetMacroData, but the write result is dropped and true is
            // returned in every case.
            var device = (Zalvazo.Devices.ProfileDevice)base.HidDevice;
            Zalvazo.Devices.HidBuffer deviceParams = new Zalvazo.Devices.HidBuffer(15);

            deviceParams.Buffer[0] = (byte)DWSInterface.Report.Profile;
            deviceParams.Buffer[1] = (byte)MessageType.MacroDownload;
            deviceParams.Buffer[3] = 0x00;
            deviceParams.Buffer[3] = 0x00;
            deviceParams.Buffer[4] = macroNumber;
            Array.Copy(macroData, 0, deviceParams.Buffer, 10, 5); //copy unicode min length
            device.WriteHID(deviceParams.Buffer, 5000);
            return true;
        }

        #region Events

        public event EventHandler CalibrateStarted;

        public event EventHandler CalibrateSucceeded;

        public event EventHandler CalibrateFailed;

        #endregion Events

        #region Commands

        /// <summary>
        /// write DWS driver in minimum data
        /// </summary>
        public void WriteToDevice()
        {
            // Same Reset packet as ReloadData, but with a 150 ms write timeout and no reply read.
            var device = (Zalvazo.Devices.ProfileDevice)base.HidDevice;

            Zalvazo.Devices.HidBuffer deviceParams = new Zalvazo.Devices.HidBuffer(15);
            deviceParams.Buffer[0] = (byte)DWSInterface.Report.Profile;
            deviceParams.Buffer[1] = (byte)MessageType.Profile;
            deviceParams.Buffer[3] = (byte)ActionType.Reset;
            device.WriteHID(deviceParams.Buffer, 150);
        }

        #endregion Commands

        #region Open & Close

        public static DWSInterface Instance { get; private set; }

        #endregion Open & Close

        public override bool IsDeviceValid(Device value)
        {
            // Matching is an ordinal, case-sensitive substring test, so any description containing
            // "GalraZo" is accepted.
            return value.Description.Contains("GalraZo");
        }


        /// <summary>
        /// Query the current sensor settings directly from the mouse.
        /// </summary>
        /// <returns>DWS sensor settings</returns>
        public override Zalvazo.RATPro.ISensorSettings GetSensorSettings(Zalvazo.RATPro.RatProInterface.SupportedSensors sensor)
        {
            // The sensor argument is ignored; each call builds a new SensorSettings bound to this
            // interface.
            return new SensorSettings(this);
        }
        public Zalvazo.RATPro.ISensorSettings GetSensorSettings()
        {
            return new SensorSettings(this);
        }

        protected override Zalvazo.RATPro.RatProInterface.SupportedSensors GetInstalledSensor(Zalvazo.Devices.ProfileDevice device)
        {
            // Always reports GalraZo_SURF without asking the device.
            return Zalvazo.RATPro.RatProInterface.SupportedSensors.GalraZo_SURF;
        }

        protected override System.Collections.Generic.List<byte[]> BuildSettingResetPackets(Zalvazo.RATPro.RatProInterface.SupportedSensors ignore)
        {
            // No reset packets are produced; callers receive an empty list.
            List<byte[]> packets = new List<byte[]>();

            return packets;
        }

        protected override void Event_OnDeviceAdded(object sender, Zalvazo.Devices.DeviceChangeEventArgs e)
        {
            // Only the first arrival is examined, and only a ProfileDevice is taken. It is stored
            // with its index first, then the notification is posted, profiles are refreshed and
            // the hook updated, and the report handler is subscribed last.
            var device = e.Arrivals[0] as Zalvazo.Devices.ProfileDevice;

            if (device != null)
            {
                this.HidIndex = e.Arrivals[0].Index;
                this.HidDevice = device;
                // MAKELPARAM packs the bus interface and the device index into one notification
                // parameter.
                this.PostBufferDerived(SZ_NOTIFY_DEVICE_ADDED, MAKELPARAM((uint)device.BusInterface, (uint)device.Index));

                this.RefreshProfiles();
                this.RatProDevice.UpdateDeviceHook();

                this.HidDevice.HidDataReceived += (Event_HidDataReceived);
            }
        }

        #region MessageTypes

        private enum MessageType : byte
        {
            Lighting = 0x05,
            Report = 0x07,
            LightingV2 = 0x08,
            TEST1_unplug_stboot = 0x0A,
            TEST2_unplug_stboot = 0x0B,
            TEST3_unplug_stboot = 0x0C,
            FIRMWARE_INFORMATION = 0x0D,
            FIRMWARE_CALIBRATE_ENABLED = 0x0E,
            PC = 0x81,
            Profile = 0x29,
            Fastload = 0x2B,
            Calibration = 0x2C,
            Events = 0x2D,
            DeltaData = 0x2E,
            Reset_MouseForShip1 = 0x2F,
            Language = 0x41,
            MacroDownload = 2,
            /// <summary>
            /// With no explicit value, MacroUpload takes the value after MacroDownload, which is 3.
            /// </summary>
            MacroUpload
        }

        public enum ButtonId : byte
        {
            RightMouseButton = 0x00,
            ScrollWheelClick = 0x01,
            Back = 0x02,
            Forwards = 0x03,
            PrecisionAimButton = 0x04,
            DpiButton = 0x05,
            ScrollWheelRight = 0x06,
            ScrollWheelLeft = 0x07,
            ScrollWheelBack = 0x08,
            ScrollWheelForwards = 0x09,
            Undefined = 0x0A,
            UnSelected = 0xFF
        }

        #endregion MessageTypes

        #region Status Api

        /// <summary>
        /// Last DPI and polling rate decoded from device reports; Event_HidDataReceived is the only
        /// place that writes them.
        /// </summary>
        private int _currentDPI;
        private int _currentPollingRate;

        protected void Event_HidDataReceived(object sender, Zalvazo.Devices.HidDataEventArgs e)
        {
            // Only reports whose byte 0 is Report.Fastload and byte 1 is MessageType.Fastload
            // (0x2B) are handled, and byte 3 must be at most 0x12 or exactly 0xFF.
            if (e.Data[0] != (byte)DWSInterface.Report.Fastload)
            {
                return;
            }

            if (e.Data[1] != (byte)MessageType.Fastload)
            {
                return;
            }

            if (e.Data[3] > 0x12 && e.Data[3] != 0xff)
            {
                return;
            }

            // Byte 7 indexes this 20-entry table, highest value first: 0 gives 12000, 15 gives
            // 1600 and 19 gives 100. A value above 19 throws IndexOutOfRangeException inside the
            // handler.
            var DpiLookup = new[] { 12000, 7200, 6400, 6350, 6000, 5600, 5200, 4800, 4400, 4000, 3600, 3200, 2800, 2400, 2000, 1600, 1200, 800, 400, 100 };
            _currentDPI = DpiLookup[e.Data[7]];
            // Byte 8 maps 0x80 to 1000, 0x40 to 500, 0x20 to 250 and 0x10 to 125; any other value,
            // including combined bits, stores 0.
            switch (e.Data[8])
            {
                case 0x80:
                    _currentPollingRate = 1000;
                    break;
                case 0x40:
                    _currentPollingRate = 500;
                    break;
                case 0x20:
                    _currentPollingRate = 250;
                    break;
                case 0x10:
                    _currentPollingRate = 125;
                    break;
                default:
                    _currentPollingRate = 0;
                    break;
            }
        }

        public void WakeupMouse()
        {
            // Sends command 0x25 with argument 0x75; the write result is discarded and nothing is
            // read back.
            var device = (Zalvazo.Devices.ProfileDevice)base.HidDevice;
            bool returnVal = false;
            Zalvazo.Devices.HidBuffer deviceParams = new Zalvazo.Devices.HidBuffer(15);
            deviceParams.Buffer[0] = 0x29;
            deviceParams.Buffer[1] = 0x81;
            deviceParams.Buffer[3] = 0x25;
            deviceParams.Buffer[4] = 0x75;
            returnVal = device.WriteHID(deviceParams.Buffer, 150);
            return;
        }

        /// <summary>
        /// dws moves back defalut bt col with diff. mode
        /// </summary>
        /// <param name="mode">0-4</param>
        public void RestoreBtnColor(int mode)
        {
            // Unlike most commands here, byte 2 is set to 0x03. Command 0x11 takes the mode as
            // byte 4, so an int outside 0–255 keeps only its low 8 bits; no reply is read.
            var device = (Zalvazo.Devices.ProfileDevice)base.HidDevice;

            Zalvazo.Devices.HidBuffer deviceParams = new Zalvazo.Devices.HidBuffer(15);
            deviceParams.Buffer[0] = 0x29;
            deviceParams.Buffer[1] = 0x81;
            deviceParams.Buffer[2] = 0x03;
            deviceParams.Buffer[3] = 0x11;
            deviceParams.Buffer[4] = (byte)mode;
            device.WriteHID(deviceParams.Buffer, 500);

        }

        /// <summary>
        /// dws cmd, switch to 5 diff. profile of current mode
        /// </summary>
        /// <param name="mode">mode number(0-4)</param>
        public void ChangeCurentModeFile(int mode)
        {
            // Same packet shape as RestoreBtnColor, with command 0x14 instead of 0x11.
            var device = (Zalvazo.Devices.ProfileDevice)base.HidDevice;

            Zalvazo.Devices.HidBuffer deviceParams = new Zalvazo.Devices.HidBuffer(15);
            deviceParams.Buffer[0] = 0x29;
            deviceParams.Buffer[1] = 0x81;
            deviceParams.Buffer[2] = 0x03;
            deviceParams.Buffer[3] = 0x14;
            deviceParams.Buffer[4] = (byte)mode;
            device.WriteHID(deviceParams.Buffer, 500);

        }
        #endregion Status Api
    }
}
