/*
 * Drives a mouse-configuration device over HID feature reports, and mirrors some of its state into
 * the main window and the current user's registry. Most operations follow one pattern: build a
 * command packet, send it with ProfileDevice.SetFeature, then poll ProfileDevice.GetFeature a
 * fixed number of times with sleeps until a reply whose header echoes the command arrives;
 * otherwise the method returns false, 0, null or a default. Report 0x0C carries commands and
 * acknowledgements, while reports 0x04, 0x05 and 0x06 carry macro, profile and profile-name blocks
 * checked with GetCheckSum. Profile blocks read or written successfully are cached per slot in
 * m_profileData, and one shared instance is reached through Instance. Input reports arrive through
 * a raw input listener started in Event_OnDeviceAdded, and drive slot changes, calibration events
 * and the sleep flag that WakeupMouse waits on.
 */
using NLog;
using Microsoft.Win32;
using Newtonsoft.Json;
using Zalvazo.Devices;
using Zalvazo.RATPro;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DeviceLayer
{
    /// <summary>
    /// Every device call here is synchronous and sleeps the calling thread between polls. For
    /// example, GetProfileName can block for about 20 seconds (100 reads, 200 ms apart) when the
    /// device never answers.
    /// </summary>
    public class DWSInterface : RatProInterface, IDisposable
    {

        /// <summary>
        /// Only writes a debug trace; no report is sent to the device.
        /// </summary>
        public void WriteToDevice()
        {
            Debug.WriteLine("DWS WriteToDevice");
        }

        /// <summary>
        /// 获取工具升级版本
        /// </summary>
        /// <returns></returns>
        public string GetUpdateToolVersion()
        {
            // LocalPath turns the entry assembly's CodeBase file URI into a file-system path,
            // whose directory is then used.
            var appRunPath = new Uri(Assembly.GetEntryAssembly().GetName().CodeBase);
            // The update tool is looked for beside the running executable; if it is absent,
            // FileVersionInfo.GetVersionInfo throws FileNotFoundException, which this method does
            // not catch.
            var exePath = Path.Combine(new System.IO.FileInfo(appRunPath.LocalPath).Directory.FullName, "GALRAZO PRO X3 Firmware Update Tool.exe");
            var myFileVersionInfo = FileVersionInfo.GetVersionInfo(exePath);
            return myFileVersionInfo.FilePrivatePart.ToString();
        }


        /// <summary>
        /// Returns 0 when there is no device, the request is not accepted, or no matching reply
        /// arrives within 20 polls.
        /// </summary>
        public override ushort GetFirmwareVersion()
        {
            ushort version = 0;
            if (ProfileDevice != null)
            {
                if (ProfileDevice != null)
                {
                    // Nine-byte command: the first four bytes come from
                    // KeyBtnDef.GetMouseFirmwareVerCmd and the remaining five stay zero.
                    byte[] tmpData = new byte[9];
                    Array.Copy(KeyBtnDef.GetMouseFirmwareVerCmd, tmpData, 4);

                    if (ProfileDevice.SetFeature(tmpData, 50) == (int)SetReportReturnCode.SetReportReturn_Success)
                    {
                        // Waits once before the first read, then between misses.
                        Thread.Sleep(50);
                        // Up to 20 reads 50 ms apart, about one second in all. A reply counts when
                        // its first three bytes equal GetMouseFirmwareRetContCmd, and its fourth
                        // byte is taken as the version.
                        for (int i = 0; i < 20; i++)
                        {
                            byte[] bufRetRead = ProfileDevice.GetFeature(KeyBtnDef.GetReportCmd);
                            if ((bufRetRead[0] == KeyBtnDef.GetMouseFirmwareRetContCmd[0]) && (bufRetRead[1] == KeyBtnDef.GetMouseFirmwareRetContCmd[1]) && (bufRetRead[2] == KeyBtnDef.GetMouseFirmwareRetContCmd[2]))
                            {
                                version = bufRetRead[3];
                                break;
                            }
                            Thread.Sleep(50);
                        }
                    }
                }
            }
            return version;
        }

        /// <summary>
        /// 恢复指定槽位默认值
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public bool ResetProfileDefault(byte num)
        {
            bool ret = false;
            // Command 0x0C 0xC4 0x0A with the slot in byte 3. num is sent unchanged, whereas
            // ClearProfile subtracts one from its slot first.
            byte[] data = new byte[9] { 0x0C, 0xC4, 0x0A, num, 0x00, 0x00, 0x00, 0x00, 0x00 };
            try
            {
                if (ProfileDevice != null)
                {
                    // No acknowledgement is read, so true only means the report was accepted; the
                    // 200 ms pause follows before returning.
                    if (ProfileDevice.SetFeature(data, 200) == (int)SetReportReturnCode.SetReportReturn_Success)
                    {
                        Thread.Sleep(200);
                        ret = true;
                    }
                }
            }
            catch
            {
                // Any exception, including one from SetFeature, shows a message box and leaves the
                // result false.
                System.Windows.MessageBox.Show("Reset profile to default exception.");
            }
            return ret;
        }

        /// <summary>
        /// 进入固件升级AP模式
        /// </summary>
        public bool EnableFirmwareApMode()
        {
            bool ret = false;
            // The first four bytes come from KeyBtnDef.firmwareAPmode. No reply is polled, so true
            // only means the report was sent.
            byte[] FirmApmode = new byte[9];
            Array.Copy(KeyBtnDef.firmwareAPmode, FirmApmode, 4);
            if (ProfileDevice != null && ProfileDevice.SetFeature(FirmApmode) == (int)SetReportReturnCode.SetReportReturn_Success)
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// 获取当前槽位
        /// </summary>
        /// <returns></returns>
        public byte GetCurrentSlot()
        {
            // 0x14 is returned when the slot cannot be read. A real reading is masked to 0..15, so
            // it can never equal 0x14.
            byte slot = 0x14;

            byte[] FirmApmode = new byte[9];
            Array.Copy(KeyBtnDef.GetProfileNumCmd, FirmApmode, 4);
            try
            {
                if (ProfileDevice != null)
                {
                    // The 60 ms pause comes before the request as well as after it.
                    Thread.Sleep(60);

                    if (ProfileDevice.SetFeature(FirmApmode, 60) == (int)SetReportReturnCode.SetReportReturn_Success)
                    {
                        Thread.Sleep(60);
                        // Five reads 60 ms apart. The expected header 0xB0 0xC0 0x10 0x00 has the
                        // same shape as ReadProfileOffsetData's reply for offset 0x10 and slot
                        // byte 0x00.
                        for (int i = 0; i < 5; i++)
                        {
                            // Read current Profile identification report 
                            byte[] curProfileRead = ProfileDevice.GetFeature(KeyBtnDef.GetReportCmd);
                            if ((curProfileRead[0] == 0xB0) && (curProfileRead[1] == 0xC0) && (curProfileRead[2] == 0x10) && (curProfileRead[3] == 0x00))
                            {
                                // Keeps the low nibble of byte 4, so 0x42 gives 2. The same mask
                                // drops the 0x40 bit that SetProfileNumber adds.
                                slot = (byte)(curProfileRead[4] & 0x0F);
                                break;
                            }
                            Thread.Sleep(60);
                        }
                    }
                }
            }
            catch
            {
                System.Windows.MessageBox.Show("Get using profile number fail.");
            }
            return slot;
        }


        /// <summary>
        /// Returns an empty string when there is no device, the slot has no name, no valid reply
        /// arrives, or an exception occurs.
        /// </summary>
        public override string GetProfileName(byte profileSlot)
        {
            string ret = string.Empty;
            try
            {
                if (ProfileDevice != null)
                {
                    // Same 0x0C 0xC4 0x0C slot query that ReadProfileData sends, but with byte 4
                    // set to 0x02. This method polls report 0x06 for the answer, where
                    // ReadProfileData polls 0x05.
                    byte[] buff = new byte[] { 0x0C, 0xC4, 0x0C, profileSlot, 0x02 };
                    if (ProfileDevice.SetFeature(buff, 200) == (int)SetReportReturnCode.SetReportReturn_Success)
                    {
                        // Up to 100 reads 200 ms apart, about 20 seconds before giving up.
                        for (int i = 0; i < 100; i++)
                        {
                            byte[] data = ProfileDevice.GetFeature(0x06);
                            // The reply layout matches what SetProfileName sends: [0] report id
                            // 0x06, [1] 0xB0, [2] slot, [3] checksum of the 47 bytes from index 4,
                            // [4] name length in bytes, [5..] UTF-16 name.
                            if (data[0] == 0x06 && data[1] == 0xB0 && data[2] == profileSlot && data[3] == GetCheckSum(data, 4, 47))
                            {
                                // An all-zero payload sums to 0 and so has checksum 0; that case
                                // and a checksum byte of 47 both leave the name empty.
                                if (data[3] != 47 && data[3] != 0)
                                {
                                    // Decodes 58 bytes from index 5, so the report must hold at
                                    // least 63 bytes. A shorter report throws, the catch logs it,
                                    // and the name stays empty.
                                    ret = ProfileGetString(data, 5);
                                }

                                break;
                            }
                            Thread.Sleep(200);
                        }
                    }
                }
            }
            catch
            {
                System.Diagnostics.Debug.WriteLine("Profile Name Not Retrieve Exception.");
            }
            return ret;
        }


        ///<summary>
        ///<param name="slot">profile slot number</param>
        ///</summary>
        public bool SetProfileNumber(byte slot)
        {
            bool ret = false;
            // Bit 0x40 is set on the slot, so slot 2 is sent as 0x42.
            slot |= 0x40;
            // Command 0x0C 0xDE with 0x10 and 0x00 in the positions WriteProfileOffsetData uses
            // for offset and slot. No acknowledgement is polled.
            byte[] data = new byte[] { 0x0C, 0xDE, 0x10, 0x00, slot };
            if (ProfileDevice != null && ProfileDevice.SetFeature(data) == (int)SetReportReturnCode.SetReportReturn_Success)
            {
                ret = true;
            }
            return ret;
        }


        public bool SetProfileName(byte profileSlot, string profileName)
        {
            bool ret = false;
            try
            {
                if (ProfileDevice != null)
                {
                    // Name block: byte 0 holds the byte count and bytes 1..46 hold UTF-16 text, 47
                    // bytes in all.
                    byte[] data = new byte[47];
                    // At two bytes per character, (47 - 1) / 2 = 23 characters fit, so longer
                    // names are cut to 23 before the length byte is computed. A null name throws
                    // here, and the method returns false.
                    if (profileName.Length > (data.Length - 1) / 2)
                    {
                        profileName = profileName.Substring(0, (data.Length - 1) / 2);
                    }
                    // This is a byte count, not a character count: a 10-character name stores 20.
                    data[0] = (byte)(profileName.Length * 2);
                    ProfileSetString(data, 1, profileName);
                    List<byte> buff = new List<byte>();
                    buff.Add(0x06);
                    buff.Add(0x00);
                    buff.Add(profileSlot);
                    // The checksum covers the whole 47-byte block, the same span GetProfileName
                    // checks when reading back.
                    buff.Add(GetCheckSum(data, 0, 47));
                    // The packet is report id 0x06, 0x00, slot, checksum, then the 47-byte block:
                    // 51 bytes.
                    buff.AddRange(data);
                    if (ProfileDevice.SetFeature(buff.ToArray(), 300) == (int)SetReportReturnCode.SetReportReturn_Success)
                    {
                        // Success needs an acknowledgement on report 0x0C with 0xB0, 0x06, the
                        // slot, and bytes 3 and 4 equal. Up to five reads are made, 300 ms apart.
                        for (int i = 0; i < 5 && ret == false; i++)
                        {
                            byte[] ack = ProfileDevice.GetFeature(0x0C);
                            if (ack[0] == 0xB0 && ack[1] == 0x06 && ack[2] == profileSlot && ack[3] == ack[4])
                            {
                                ret = true;
                                break;
                            }
                            Thread.Sleep(300);
                        }
                    }
                }
            }
            catch
            {
                System.Diagnostics.Debug.WriteLine("Profile Name Not set Exception.");
            }
            return ret;
        }

        /// <summary>
        /// Encodes name as UTF-16 little-endian (the UnicodeEncoding default) into buffer at index,
        /// after cutting it to MaxNameLength characters, so at most 58 bytes. Null or empty names
        /// leave the buffer untouched, and the buffer must have room after index or CopyTo throws.
        /// </summary>
        public byte[] ProfileSetString(byte[] buffer, int index, string name)
        {
            UnicodeEncoding converter = new UnicodeEncoding();
            if (!string.IsNullOrEmpty(name))
            {
                if (name.Length > MaxNameLength)
                {
                    name = name.Substring(0, MaxNameLength);
                }

                byte[] array = converter.GetBytes(name);
                array.CopyTo(buffer, index);
            }
            return buffer;
        }

        /// <summary>
        /// 恢复指定的槽位的默认值
        /// data[0]=0x0C
        /// data[1]=0xC4
        /// data[2]=0x17
        /// data[3]=profileSlot-1
        /// </summary>
        /// <param name="profileSlot"></param>
        /// <returns></returns>
        public bool ClearProfile(byte profileSlot)
        {
            try
            {
                // Callers pass a 1-based slot; the command and its acknowledgement use the 0-based
                // value. A slot of 0 wraps to 255.
                profileSlot -= 1;

                byte[] data = new byte[] { 0x0C, 0xC4, 0x17, profileSlot };
                // ProfileDevice is not checked for null here. A missing device throws, and the
                // catch turns that into a false result.
                if (ProfileDevice.SetFeature(data, 100) == (int)SetReportReturnCode.SetReportReturn_Success)
                {
                    // Up to ten reads 100 ms apart. The acknowledgement only needs 0xB0 followed
                    // by the 0-based slot.
                    for (int i = 0; i < 10; i++)
                    {
                        byte[] ack = ProfileDevice.GetFeature(0x0C);
                        if ((ack[0] == 0xB0) && (ack[1] == profileSlot))
                        {
                            // After a confirmed clear, the device is told to reload its data;
                            // ReloadData's own result is ignored.
                            ReloadData();
                            return true;
                        }
                        Thread.Sleep(100);
                    }
                }
            }
            catch
            {
                System.Diagnostics.Debug.WriteLine("Profile Reset Exception.");
            }
            return false;
        }

        /// <summary>
        /// Sends the three-byte command 0x0C 0xC4 0x00, which matches what ResetOrReloadDevice
        /// sends when IsReset is false. True only means the report was accepted.
        /// </summary>
        public bool ReloadData()
        {
            bool ret = false;
            try
            {
                byte[] data = new byte[] { 0x0C, 0xC4, 0x00 };
                if (ProfileDevice != null)
                {
                    if (ProfileDevice.SetFeature(data) == (int)SetReportReturnCode.SetReportReturn_Success)
                    {
                        ret = true;
                    }
                }
            }
            catch
            {
                System.Diagnostics.Debug.WriteLine("Data Reload Exception.");
            }
            return ret;
        }

        /// <summary>
        /// Always decodes exactly MaxLengthInBytes bytes from index as UTF-16, then trims NUL and
        /// U+FFFF from both ends. Padding bytes 0x00 0x00 or 0xFF 0xFF around the text therefore
        /// disappear.
        /// </summary>
        public static string ProfileGetString(byte[] data, int index)
        {
            UnicodeEncoding converter = new UnicodeEncoding();
            string name = string.Empty;
            name = converter.GetString(data, index, MaxLengthInBytes);
            name = name.Trim('\0', '\uFFFF');
            return name;
        }


        #region ================ read/write  offset data ==============

        /// <summary>
        /// Returns the two's complement of the byte sum over report[index .. index+length-1], so
        /// data plus checksum sum to 0 modulo 256. Example: 0x10 and 0x20 sum to 0x30, and 0xFF -
        /// 0x30 + 1 = 0xD0; 0x30 + 0xD0 = 0x100. The byte addition wraps, and a zero sum keeps
        /// checksum 0, since 0xFF - 0 + 1 = 256 would not fit Convert.ToByte.
        /// </summary>
        private static byte GetCheckSum(byte[] report, int index, int length)
        {
            byte cs = 0;
            for (int k = index; k < (index + length); k++)
            {
                cs += (byte)((int)report[k]);
            }

            if (cs != 0)
            {
                cs = Convert.ToByte(0xFF - cs + 1);
            }
            return cs;
        }

        /// <summary>
        /// Packet 0x0C 0xDC offset slot, followed by every byte of action; the method does not
        /// limit action's length.
        /// </summary>
        public bool WriteProfileOffsetData(byte profileSlot, byte offset, byte[] action)
        {
            bool ret = false;
            try
            {
                if (ProfileDevice != null)
                {
                    List<byte> buff = new List<byte>();
                    buff.Add(0x0C);
                    buff.Add(0xDC);
                    buff.Add(offset);         //offset

                    buff.Add((byte)(profileSlot));

                    buff.AddRange(action);
                    if (ProfileDevice.SetFeature(buff.ToArray(), 80) == (int)SetReportReturnCode.SetReportReturn_Success)
                    {
                        // Up to five polls with 80 ms before and after each read, so a silent
                        // device costs about 800 ms. The acknowledgement echoes 0xB0 0xC1, the
                        // offset and the slot.
                        for (int i = 0; i < 5 && ret == false; i++)
                        {
                            Thread.Sleep(80);
                            byte[] data = ProfileDevice.GetFeature(KeyBtnDef.GetReportCmd);
                            if (data[0] == 0xB0 && data[1] == 0xC1 && data[2] == offset && data[3] == profileSlot)
                            {
                                ret = true;
                                break;
                            }
                            Thread.Sleep(80);
                        }
                    }
                }
            }
            catch
            {

            }
            return ret;
        }


        /// <summary>
        /// Read action Data
        /// </summary>
        public bool ReadProfileOffsetData(byte profileSlot, byte offset, out byte[] profileData)
        {
            // Returns false with profileData null when there is no device, the query is refused,
            // or no matching reply arrives within five polls.
            bool ret = false;
            profileData = null;
            try
            {
                if (ProfileDevice != null)
                {
                    //Read query
                    byte[] buff = new byte[] { 0x0C, 0xDD, offset, profileSlot, 0x00, 0x00, 0x00, 0x00, 0x00 };
                    if (ProfileDevice.SetFeature(buff, 80) == (int)SetReportReturnCode.SetReportReturn_Success)
                    {
                        for (int i = 0; i < 5 && ret == false; i++)
                        {
                            Thread.Sleep(80);
                            byte[] data = ProfileDevice.GetFeature(KeyBtnDef.GetReportCmd);
                            // Read replies start 0xB0 0xC0, where write acknowledgements start
                            // 0xB0 0xC1; offset and slot must echo the query.
                            if (data[0] == 0xB0 && data[1] == 0xC0 && data[2] == offset && data[3] == profileSlot)
                            {
                                // Verify if offset address match with query address. 
                                profileData = new byte[9];
                                // The copy keeps the four header bytes, so the data read sits at
                                // profileData[4..8]. A reply shorter than nine bytes throws inside
                                // the try, and the method returns false.
                                Array.Copy(data, profileData, 9);
                                ret = true;
                                break;
                            }
                            Thread.Sleep(80);
                        }
                    }
                }
            }
            catch
            {
            }
            return ret;
        }

        #endregion


        #region ================ Read/Write=================

        private bool ReadProfileData(byte profileSlot, out byte[] profileData)
        {
            bool ret = false;
            profileData = null;
            try
            {
                if (ProfileDevice != null)
                {
                    // The 0x0C 0xC4 0x0C query selects the slot; report 0x05 is then polled up to
                    // ten times, 100 ms apart.
                    byte[] tmp = new byte[] { 0x0C, 0xC4, 0x0C, profileSlot };

                    //Read query
                    if (ProfileDevice.SetFeature(tmp, 100) == (int)SetReportReturnCode.SetReportReturn_Success)
                    {
                        for (int i = 0; i < 10 && ret == false; i++)
                        {
                            byte[] data = ProfileDevice.GetFeature(0x05);
                            // The reply must echo 0x05 0xB0 and the slot, and byte 3 must equal
                            // the checksum of the 545 bytes from index 4 and not be 0, so an
                            // all-zero block is rejected. The report must therefore hold at least
                            // 549 bytes.
                            if (data[0] == 0x05 && data[1] == 0xB0 && data[2] == profileSlot && data[3] == GetCheckSum(data, 4, 545) && data[3] != 0)
                            {
                                profileData = new byte[542];

                                // Only the first 542 of the checksummed bytes are returned,
                                // without the four header bytes.
                                Array.Copy(data, 4, profileData, 0, 542);

                                ret = true;
                                break;
                            }
                            Thread.Sleep(100);

                        }
                    }
                }
            }
            catch
            {
            }
            return ret;
        }
        #endregion
        /// <summary>
        /// Builds a fixed macro in MacroConfig's layout: 0x05, 0x00, 0x03, code length 8 (low,
        /// high), name byte count 18, a 50-byte name area, then 8 code bytes. It is stored as macro
        /// 1 through SetMacroData.
        /// </summary>
        private bool MacroSetVolUp()
        {
            bool ret = false;

            List<byte> data = new List<byte>();
            List<byte> time = new List<byte>();
            byte[] name_data = new byte[50];

            // Without a device the list stays empty; SetMacroData then also finds no device and
            // returns false.
            if (ProfileDevice != null)
            {
                data.Add(0x05);
                data.Add(0x00);
                data.Add(0x03);

                data.Add(0x08);
                data.Add(0x00);
                // "Volume UP" has 9 characters, so it takes 18 UTF-16 bytes.
                data.Add(Convert.ToByte("Volume UP".Length * 2));

                SetStringUniCode(name_data, 0, "Volume UP");
                data.AddRange(name_data);

                time.Add(0x03);
                time.Add(0xE9);
                time.Add(0x00);
                time.Add(0x00);
                time.Add(0x03);
                time.Add(0x00);
                time.Add(0x00);
                time.Add(0x00);

                data.AddRange(time);
            }
            ret = SetMacroData(1, data.ToArray());
            return ret;
        }

        //保存macro data
        public bool WriteMacroData(byte slot, byte ActionBtn)
        {
            bool ret = false;
            // slot is 1-based here and is made 0-based for the macro number. The macro always gets
            // the name "AAAAA", one-shot execution, byte_6 0x03, and
            // KeyBtnDef.MacroLauchCalculator as its code.
            ret = MacroConfig((byte)(slot - 1), ActionBtn, KeyBtnDef.PRESS_ONESHOT, KeyBtnDef.MacroLauchCalculator.Length, "AAAAA", KeyBtnDef.MacroLauchCalculator, 0x03);

            return ret;
        }

        //读取macro
        public bool ReadMacroData(byte slot, byte ActionBtn)
        {
            bool ret = false;
            byte off_L = 0;
            byte off_msb = 0;
            // Macro number for the 0-based slot and the button: slot 2 with button 3 gives 3 + 1 *
            // 14 = 17.
            byte mn = GteMacroNumber((byte)(slot - 1), ActionBtn);
            if (ProfileDevice != null)
            {
                // -- Program the macro number 
                List<byte> buff = new List<byte>();
                // Selects the macro with 0x0C 0xC4 0x0B mn and byte 4 = 0x00, where
                // SetMacroDataWifi and SetMAcroNumCmd send 0x01.
                buff.Add(0x0C);
                buff.Add(0xC4);
                buff.Add(0x0B);         //offset
                buff.Add(mn);
                buff.Add(0x00);

                if (ProfileDevice.SetFeature(buff.ToArray(), 40) == (int)SetReportReturnCode.SetReportReturn_Success)
                {
                    System.Threading.Thread.Sleep(40);

                    int num = 0;
                    // Walks the same 64 four-byte chunks (256 bytes) that SetMacroDataWifi writes,
                    // sending a 0x0C 0xDD read request for each offset.
                    for (int i = 0; i < 64; i++)
                    {

                        byte[] Rdbuff = new byte[] { 0x0C, 0xDD, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

                        off_L = (byte)(num & 0xFF);
                        // num only reaches 252, so the high part is always 0 and off_msb is always
                        // 0x80, while off_L runs 0x00, 0x04, ... 0xFC.
                        off_msb = (byte)(((num & 0xFF00) >> 8) | 0x80);


                        Rdbuff[2] = off_L;
                        Rdbuff[3] = off_msb;

                        num += 4;

                        if (ProfileDevice.SetFeature(Rdbuff.ToArray(), 40) == (int)SetReportReturnCode.SetReportReturn_Success)
                        {
                            System.Threading.Thread.Sleep(40);
                            // ret is reset for every chunk, so the value returned is the result of
                            // the final chunk's poll. The bytes in each reply are not kept.
                            ret = false;

                            for (int j = 0; j < 5 && ret == false; j++)
                            {
                                byte[] data = ProfileDevice.GetFeature(0xC);
                                // A read reply echoes 0xB0 0xC0 and both offset bytes; up to five
                                // reads are made per chunk.
                                if (data[0] == 0xB0 && data[1] == 0xC0 && data[2] == off_L
                                    && data[3] == off_msb
                                    )
                                {
                                    ret = true;
                                    break;
                                }
                                Thread.Sleep(40);
                                System.Threading.Thread.Sleep(40);
                            }
                        }


                    }
                }
            }



            return ret;
        }


        /// <summary>
        /// Record layout: execution mode, repeat, byte_6, code length as 16-bit little-endian, name
        /// byte count, a 50-byte UTF-16 name area, then the code. It is written through
        /// SetMacroDataWifi.
        /// </summary>
        private bool MacroConfig(byte slot, byte ActionBtn, byte ExecutionAct, int MacroCodelen, string MacroName, byte[] MacroContent, byte byte_6 = 0x01, byte repeat = 0)
        {
            List<byte> ProgarmmData = new List<byte>();
            byte[] name_data = new byte[50];
            bool ret = false;
            byte byte1 = 0;
            byte byte2 = 0;
            byte mnum = 0;
            // repeat = repeat mode
            byte1 = (byte)(MacroCodelen & 0xFF);
            // Low byte first: a length of 300 becomes 0x2C, 0x01. Lengths above 65535 lose their
            // upper bits.
            byte2 = (byte)((MacroCodelen & 0xFF00) >> 8);

            // fill data[]
            ProgarmmData.Add(ExecutionAct);
            ProgarmmData.Add(repeat);
            ProgarmmData.Add(byte_6);
            ProgarmmData.Add(byte1);
            ProgarmmData.Add(byte2);

            // The count is taken from the full name string; name_data holds 50 bytes, room for 25
            // UTF-16 characters.
            ProgarmmData.Add(Convert.ToByte(MacroName.Length * 2));
            SetStringUniCode(name_data, 0, MacroName);
            ProgarmmData.AddRange(name_data);
            // The header is 5 + 1 + 50 = 56 bytes, so inserting at index 56 places the code right
            // after the name area.
            ProgarmmData.InsertRange(56, MacroContent);

            // The slot is 0-based here, as WriteMacroData passes it.
            mnum = GteMacroNumber(slot, ActionBtn);

            ret = SetMacroDataWifi(mnum, ProgarmmData.ToArray());

            return ret;
        }
        /// <summary>
        /// Same fixed layout as MacroSetVolUp, with the name "LA Calculator" (13 characters, 26
        /// bytes) and different code bytes. It is also stored as macro 1 through SetMacroData.
        /// </summary>
        private bool MacroLaunchCalculator()
        {
            bool ret = false;

            List<byte> data = new List<byte>();
            List<byte> time = new List<byte>();
            byte[] name_data = new byte[50];

            if (ProfileDevice != null)
            {
                data.Add(0x05);
                data.Add(0x00);
                data.Add(0x03);

                data.Add(0x08);
                data.Add(0x00);
                data.Add(Convert.ToByte("LA Calculator".Length * 2));

                SetStringUniCode(name_data, 0, "LA Calculator");
                data.AddRange(name_data);

                time.Add(0x03);
                time.Add(0x92);
                time.Add(0x01);
                time.Add(0x00);
                time.Add(0x03);
                time.Add(0x00);
                time.Add(0x00);
                time.Add(0x00);

                data.AddRange(time);
            }

            ret = SetMacroData(1, data.ToArray());


            return ret;
        }

        /// <summary>
        /// Selects macro mn with 0x0C 0xC4 11 mn 0, then checks that report 4 answers 0x04 0xB0 mn
        /// within five reads 200 ms apart. Only the match is reported; the content is not returned.
        /// </summary>
        private bool ReadMacroCont(byte mn)
        {
            bool ret = false;
            try
            {
                if (ProfileDevice != null)
                {
                    byte[] Data = new byte[9] { 0x0C, 0xC4, 11, mn, 0, 0, 0, 0, 0 };
                    if (ProfileDevice.SetFeature(Data, 200) == (int)SetReportReturnCode.SetReportReturn_Success)
                    {
                        for (int i = 0; i < 5 && ret == false; i++)
                        {
                            byte[] data = ProfileDevice.GetFeature(4);
                            if (data[0] == 0x04 && data[1] == 0xB0 && data[2] == mn)
                            {

                                ret = true;

                                break;
                            }
                            Thread.Sleep(200);
                        }
                    }
                }
            }
            catch
            {
                System.Windows.MessageBox.Show("Read Macro content exception.");
            }
            return ret;
        }

        /// <summary>
        /// With IsReset false, this sends 0x0C 0xC4 0x00, the same command as ReloadData. With
        /// IsReset true, byte 2 becomes 0x01 and byte 3 becomes 0x02, except for a dongle, where
        /// byte 3 stays 0x00. True only means the report was accepted.
        /// </summary>
        private bool ResetOrReloadDevice(bool IsReset, bool IsDongle = false)
        {
            bool ret = false;
            if (ProfileDevice != null)
            {
                byte[] data = new byte[9] { 0x0C, 0xC4, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                if (IsReset)
                {
                    data[2] = 0x01;
                    if (!IsDongle)
                        data[3] = 0x02;
                }
                else
                {
                    data[2] = 0x00;
                }
                try
                {
                    if (ProfileDevice.SetFeature(data, 20) == (int)SetReportReturnCode.SetReportReturn_Success)
                    {
                        ret = true;
                    }
                }
                catch
                {
                    System.Windows.MessageBox.Show("ResetOrReload exception.");
                }
            }
            return ret;
        }

        /// <summary>
        /// These three events are raised from Event_HidDataReceived when an 0x03 0xAB input report
        /// carries 0x00, 0x01 or 0x02 in byte 2; the event args passed are null.
        /// </summary>
        public event EventHandler CalibrateStarted;
        public event EventHandler CalibrateSucceeded;
        public event EventHandler CalibrateFailed;

        /// <summary>
        /// Both GUIDs are handed to the base constructor together with the counts 4 and 4.
        /// </summary>
        public static readonly Guid DWS_BALIAS = new Guid(0x19070F78, 0x0C9F, 0x4F1B, 0xAC, 0xF5, 0x59, 0x43, 0x0B, 0x3B, 0x30, 0x6D);
        public static readonly Guid DWS_ALIAS = new Guid(0x83707F8B, 0x5673, 0x4604, 0xA6, 0xAD, 0x76, 0x4F, 0xB3, 0xA2, 0x72, 0x5E);
        /// <summary>
        /// Input report 0x03 0xAC 0xD2 sets this flag and 0x03 0xAC 0xD3 clears it; WakeupMouse
        /// waits on it.
        /// </summary>
        public bool bMouseEnterSleepMode = false;

        /// <summary>
        /// Byte-sized identifiers with implicit values 0 to 10 in declaration order, plus
        /// UnSelected at 0xFF.
        /// </summary>
        public enum ButtonId : byte
        {
            RightMouseButton,
            ScrollWheelClick,
            Back,
            Forwards,
            PrecisionAimButton,
            DpiButton,
            ScrollWheelRight,
            ScrollWheelLeft,
            ScrollWheelBack,
            ScrollWheelForwards,
            Undefined,
            UnSelected = 0xFF
        }


        /// <summary>
        /// 29 UTF-16 characters take 58 bytes, which is MaxLengthInBytes.
        /// </summary>
        public const int MaxNameLength = 29;
        public const int MaxLengthInBytes = 58;
        public const int PROGRAMMABLE_SECTION_COUNT = 4;
        /// <summary>
        /// Size of the m_profileData cache, so profile slot indexes into it must be 0 to 3.
        /// </summary>
        public const int NUMBER_OF_PROFILE_SLOTS = 4;

        private static DWSInterface instance;
        private DeviceLayer.PMW3385.SensorSettings m_sensorSettings;
        private RawInputDevice m_rawInputDevice;
        /// <summary>
        /// Per-slot cache of profile blocks. An entry stays null until GetProfileData reads it or
        /// SetProfileData writes it successfully.
        /// </summary>
        private List<byte>[] m_profileData;
        private byte[] m_selectedDpiLevel;

        public DWSInterface() :
            base(4, 4, DWS_ALIAS, DWS_BALIAS)
        {
            // Sensor type 7 is set here and is also what GetInstalledSensor reports; both
            // GetSensorSettings overloads return this one settings object.
            m_sensorSettings = new DeviceLayer.PMW3385.SensorSettings();
            Sensor = (SupportedSensors)7;
            AddSupportedSensor(Sensor);
            m_profileData = new List<byte>[NUMBER_OF_PROFILE_SLOTS];
            // One 0xFF byte per profile slot.
            m_selectedDpiLevel = new byte[] { 0xFF, 0xFF, 0xFF, 0xFF };
        }


        /// <summary>
        /// Creates the shared instance on first read and returns the same object afterwards.
        /// </summary>
        public static DWSInterface Instance
        {
            get
            {

                if (instance == null)
                {
                    instance = new DWSInterface();
                }
                return instance;
            }
        }

        /// <summary>
        /// The first product whose VID, PID, interface number and interface column all match wins.
        /// As a side effect, its key is stored in ProdClass.ActiveDev, so calling this changes the
        /// active product.
        /// </summary>
        public override bool IsDeviceValid(Device value)
        {

            foreach (var item in ProdClass.Product)
            {
                if (value.Vid == ProdClass.Vid[item.Key] && value.Pid == ProdClass.Pid[item.Key] && value.Interface == ProdClass.InterfaceMi[item.Key] && value.InterfaceColumn == ProdClass.Col[item.Key])
                {
                    //-- Store the active product Key for convenience use
                    ProdClass.ActiveDev = item.Key;
                    return true;
                }
            }
            return false;
        }

        public ISensorSettings GetSensorSettings()
        {
            return m_sensorSettings;
        }

        public override ISensorSettings GetSensorSettings(SupportedSensors sensor)
        {
            return GetSensorSettings();
        }

        /// <summary>
        /// Reports sensor 7 whatever device is passed.
        /// </summary>
        protected override SupportedSensors GetInstalledSensor(ProfileDevice device)
        {
            return (SupportedSensors)7;
        }

        /// <summary>
        /// No reset packets are built; the base class receives null.
        /// </summary>
        protected override List<byte[]>  BuildSettingResetPackets(SupportedSensors ignore)
        {
            return null;
        }

        /// <summary>
        /// After the base handling, a matching device gets a raw input listener on its link name
        /// that forwards input reports to Event_HidDataReceived. A failure to start the listener is
        /// only logged.
        /// </summary>
        protected override void Event_OnDeviceAdded(object sender, DeviceChangeEventArgs e)
        {
            base.Event_OnDeviceAdded(sender, e);

            if (IsDeviceValid(e.Device) == true)
            {
                try
                {
                    m_rawInputDevice = new RawInputDevice(e.Device.LinkName);
                    m_rawInputDevice.HidDataReceived += Event_HidDataReceived;
                    m_rawInputDevice.StartListenInput();
                }
                catch
                {
                    System.Diagnostics.Debug.WriteLine("Raw input listener not started Exception.");
                }
            }
        }

        /// <summary>
        /// Turns the function button matching mode red and greys (0xB3, 0xB3, 0xB3) the other
        /// three, mirroring the state into MainWindow.MenuFuncBtnStatus. A mode outside 1 to 4
        /// greys all four. Buttons are found by name in the application's main window.
        /// </summary>
        public void RestoreBtnColor(int mode)
        {
            object? btn = null;
            for (int i = 1; i < 5; i++)
            {
                switch (i)
                {
                    case 1:
                        btn = Application.Current.MainWindow.FindName("Func1Btn");
                        if (mode == 1)
                        {
                            ((Button)btn).Foreground = new SolidColorBrush(Colors.Red);
                            ConfigAp.MainWindow.MenuFuncBtnStatus["Func1Btn"] = true;
                        }
                        else
                        {
                            ((Button)btn).Foreground = new SolidColorBrush(Color.FromRgb(0xb3, 0xb3, 0xb3));
                            ConfigAp.MainWindow.MenuFuncBtnStatus["Func1Btn"] = false;
                        }
                        break;
                    case 2:
                        btn = Application.Current.MainWindow.FindName("Func2Btn");
                        if (mode == 2)
                        {
                            ((Button)btn).Foreground = new SolidColorBrush(Colors.Red);
                            ConfigAp.MainWindow.MenuFuncBtnStatus["Func2Btn"] = true;
                        }
                        else
                        {
                            ((Button)btn).Foreground = new SolidColorBrush(Color.FromRgb(0xb3, 0xb3, 0xb3));
                            ConfigAp.MainWindow.MenuFuncBtnStatus["Func2Btn"] = false;
                        }
                        break;
                    case 3:
                        btn = Application.Current.MainWindow.FindName("Func3Btn");
                        if (mode == 3)
                        {
                            ((Button)btn).Foreground = new SolidColorBrush(Colors.Red);
                            ConfigAp.MainWindow.MenuFuncBtnStatus["Func3Btn"] = true;
                        }
                        else
                        {
                            ((Button)btn).Foreground = new SolidColorBrush(Color.FromRgb(0xb3, 0xb3, 0xb3));
                            ConfigAp.MainWindow.MenuFuncBtnStatus["Func3Btn"] = false;
                        }
                        break;
                    case 4:
                        btn = Application.Current.MainWindow.FindName("Func4Btn");
                        if (mode == 4)
                        {
                            ((Button)btn).Foreground = new SolidColorBrush(Colors.Red);
                            ConfigAp.MainWindow.MenuFuncBtnStatus["Func4Btn"] = true;
                        }
                        else
                        {
                            ((Button)btn).Foreground = new SolidColorBrush(Color.FromRgb(0xb3, 0xb3, 0xb3));
                            ConfigAp.MainWindow.MenuFuncBtnStatus["Func4Btn"] = false;
                        }
                        break;
                }
            }
        }

        public void ChangeCurentModeFile(int mode)
        {
            // CreateSubKey opens the current-user key, or creates it if missing, so the writes
            // below always have a key.
            RegistryKey key = Registry.CurrentUser.CreateSubKey("galrazo");
            string profilename = "";
            string profilepath = "";
            string tmprofilename = "";
            // The 1-based mode is stored both as slot (mode - 1) and as CurrentMode.
            key.SetValue("slot", mode - 1);
            key.SetValue("CurrentMode", mode);
            switch (mode)
            {
                case 1:
                    profilename = "Mode1ProfileName";
                    profilepath = "Mode1ProfilePath";
                    break;
                case 2:
                    profilename = "Mode2ProfileName";
                    profilepath = "Mode2ProfilePath";
                    break;
                case 3:
                    profilename = "Mode3ProfileName";
                    profilepath = "Mode3ProfilePath";
                    break;
                case 4:
                    profilename = "Mode4ProfileName";
                    profilepath = "Mode4ProfilePath";
                    break;
            }
            string txt = (string)key.GetValue(profilename);
            // Nothing more is written when no profile name is stored for this mode.
            if (!string.IsNullOrEmpty(txt))
            {
                string tmp = "";
                int idx = 0;
                tmprofilename = key.GetValue(profilename).ToString();
                key.SetValue("CurrentProFileName", tmprofilename);
                tmp = tmprofilename;
                tmprofilename = key.GetValue(profilepath).ToString();
                //去掉文件后缀
                tmprofilename = tmprofilename.Substring(0, tmprofilename.Length - Path.GetExtension(tmprofilename).Length);
                //获取文件名在文件路径中的index
                idx = tmprofilename.IndexOf(tmp, 0, tmprofilename.Length);
                // Example: name "Game" with path C:\p\Game.cfg becomes C:\p\Game once the
                // extension is cut. "Game" is found at index 5, and Remove leaves C:\p\. If the
                // name is not in the path, the cut falls at the start of the file name instead.
                if (idx < 0)
                {
                    idx = tmprofilename.Length - Path.GetFileName(tmprofilename).Length;
                }
                //移除文件名和后缀，只保留路径 --"D:\\test\\test1\\" + "testName"
                tmprofilename = tmprofilename.Remove(idx);
                key.SetValue("CurrentProFilePath", tmprofilename);
            }
            key.Close();
        }

        /// <summary>
        /// Dispatches input reports by their first bytes; each check below is independent of the
        /// others.
        /// </summary>
        protected void Event_HidDataReceived(object sender, HidDataEventArgs e)
        {
            Debug.WriteLine("Hid Data Received");
            // -- modify current profile report
            if (e.Data[0] == 0x03 && e.Data[1] == 0xA2)
            {
                int tmpSlot = 0;
                Debug.WriteLine(" -- SelectProfile: " + e.Data[2].ToString());
                // Byte 2 is the 0-based slot the device switched to, and parsing its decimal text
                // always succeeds. slot + 1 is the 1-based mode used by the registry and button
                // code.
                int.TryParse(e.Data[2].ToString(), out tmpSlot);
                ChangeCurentModeFile(tmpSlot + 1);
                ConfigAp.MainWindow.IsBtnfuncSel = false;
                RestoreBtnColor(tmpSlot + 1);
            }
            if (e.Data[0] == 0x03 && e.Data[1] == 0xAB)
            {
                switch (e.Data[2])
                {
                    case 0x00:
                        if (CalibrateStarted != null)
                        {
                            CalibrateStarted(this, null);
                        }
                        break;
                    case 0x01:
                        if (CalibrateSucceeded != null)
                        {
                            CalibrateSucceeded(this, null);
                        }
                        break;
                    case 0x02:
                        if (CalibrateFailed != null)
                        {
                            CalibrateFailed(this, null);
                        }
                        break;
                }
            }
            if (e.Data[0] == 0x03 && e.Data[1] == 0xA3)
            {
                // The 0x03 0xA3 report is only traced.
                Debug.WriteLine(" -- m_selectedDpiLevel");
            }
            if (e.Data[0] == 0x03 && e.Data[1] == 0xAC && e.Data[2] == 0xD2)
            {
                bMouseEnterSleepMode = true;
            }
            if (e.Data[0] == 0x03 && e.Data[1] == 0xAC && e.Data[2] == 0xD3)
            {
                bMouseEnterSleepMode = false;
            }
        }


        /// <summary>
        /// Runs three rounds. While bMouseEnterSleepMode is set, each round sleeps 2 seconds (6
        /// seconds at most), and the warning is shown at most once. If the flag is clear, the
        /// method returns at once, and it stops sleeping once an input report clears the flag
        /// between rounds.
        /// </summary>
        public void WakeupMouse()
        {
            bool bSessionLock = false;
            for (int j = 1; j < 4; j++)
            {
                if ((bSessionLock == false) && (bMouseEnterSleepMode == true))
                {
                    MessageBox.Show("Mouse enters sleep mode,please shake mouse", "Warn");
                    bSessionLock = true;
                }
                if (bMouseEnterSleepMode == true)
                    Thread.Sleep(2000);
            }
        }

        #region ==============set profile data=================

        /// <summary>
        /// Sends report 0x05: 0x05, 0x00, slot, the checksum of the whole block, then the block. It
        /// then waits for an 0x0C acknowledgement of 0xB0 0x05 slot with bytes 3 and 4 equal, up to
        /// five reads 300 ms apart.
        /// </summary>
        private bool WriteProfileData(byte profileSlot, byte[] profileData)
        {
            bool ret = false;
            try
            {
                if (ProfileDevice != null)
                {
                    List<byte> buff = new List<byte>();
                    buff.Add(0x05);
                    buff.Add(0x00);
                    buff.Add(profileSlot);
                    buff.Add(GetCheckSum(profileData, 0, profileData.Length));
                    buff.AddRange(profileData);
                    if (ProfileDevice.SetFeature(buff.ToArray(), 300) == (int)SetReportReturnCode.SetReportReturn_Success)
                    {
                        for (int i = 0; i < 5 && ret == false; i++)
                        {
                            byte[] ack = ProfileDevice.GetFeature(0x0C);
                            if (ack[0] == 0xB0 && ack[1] == 0x05 && ack[2] == profileSlot && ack[3] == ack[4])
                            {
                                ret = true;
                                break;
                            }
                            Thread.Sleep(300);
                        }
                    }
                }
            }
            catch
            {
            }
            return ret;
        }

        /// <summary>
        /// profileSlot must be 0 to 3, or the cache index throws.
        /// </summary>
        public byte[] GetProfileData(byte profileSlot)
        {
            byte[] profileData = null;
            if (m_profileData[profileSlot] != null)
            {
                // ToArray gives the caller its own copy, so changes to it do not alter the cache.
                profileData = m_profileData[profileSlot].ToArray();
            }
            else
            {
                // The cache is filled only on a successful read, so a failed read returns null and
                // is retried on the next call.
                if (ReadProfileData(profileSlot, out profileData))
                {
                    m_profileData[profileSlot] = new List<byte>();
                    m_profileData[profileSlot].AddRange(profileData);
                }
            }
            return profileData;
        }


        public bool SetProfileData(byte profileSlot, byte[] profileData)
        {
            bool ret = false;
            // The cache changes only after the device acknowledges the write; on failure it keeps
            // its old contents.
            if (WriteProfileData(profileSlot, profileData))
            {
                if (m_profileData[profileSlot] == null)
                {
                    m_profileData[profileSlot] = new List<byte>();
                }
                m_profileData[profileSlot].Clear();
                m_profileData[profileSlot].AddRange(profileData);
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Same encoding rules as ProfileSetString: at most 29 characters (58 bytes) written from
        /// index, and nothing for a null or empty name.
        /// </summary>
        public byte[] SetStringUniCode(byte[] buffer, int index, string name)
        {
            UnicodeEncoding converter = new UnicodeEncoding();
            if (!string.IsNullOrEmpty(name))
            {
                if (name.Length > MaxNameLength)
                {
                    name = name.Substring(0, MaxNameLength);
                }

                byte[] array = converter.GetBytes(name);
                array.CopyTo(buffer, index);
            }
            return buffer;
        }
        /// <summary>
        /// Same decoding as ProfileGetString: exactly 58 bytes read from index, with NUL and U+FFFF
        /// trimmed from both ends.
        /// </summary>
        public string GetStringUnicode(byte[] data, int index)
        {
            UnicodeEncoding converter = new UnicodeEncoding();
            string name = string.Empty;
            name = converter.GetString(data, index, MaxLengthInBytes);
            name = name.Trim('\0', '\uFFFF');
            return name;
        }

        /// <summary>
        /// Sends a whole macro in one report 0x04: 0x04, 0x00, macro number, checksum, data.
        /// Success needs an acknowledgement of 0xB0 0x04 with the macro number and bytes 3 and 4
        /// equal.
        /// </summary>
        public bool SetMacroData(byte macroNumber, byte[] macroData)
        {
            bool ret = false;
            try
            {
                if (ProfileDevice != null)
                {
                    List<byte> buff = new List<byte>();
                    buff.Add(0x04);
                    buff.Add(0x00);
                    buff.Add(macroNumber);
                    buff.Add(GetCheckSum(macroData, 0, macroData.Length));
                    buff.AddRange(macroData);
                    if (ProfileDevice.SetFeature(buff.ToArray(), 300) == (int)SetReportReturnCode.SetReportReturn_Success)
                    {
                        int i;
                        // The loop ends through its ret condition as soon as an acknowledgement
                        // matches; the 300 ms pause only follows a miss.
                        for (i = 0; i < 5 && ret == false; i++)
                        {
                            byte[] ack = ProfileDevice.GetFeature(0x0C);
                            if (ack[0] == 0xB0 && ack[1] == 0x04 && ack[2] == macroNumber && ack[3] == ack[4])
                            {
                                ret = true;
                            }
                            else
                            {
                                Thread.Sleep(300);
                            }
                        }
                    }
                }
            }
            catch
            {
                System.Windows.MessageBox.Show("Macro Data Set Eception.");
            }
            return ret;
        }
        /// <summary>
        /// Fills every element with val by doubling: after element 0 is set, the filled prefix is
        /// copied onto the next span of equal size (1, 2, 4, ... elements), then the rest is copied
        /// from the start. For length 5, the filled part grows 1, 2, 4, then the last element is
        /// copied. For length 256, doubling fills everything and the final copy has length 0.
        /// </summary>
        public void memset<T>(T[] array, T val)
        {
            int len = array.Length;
            if (len == 0) return;
            array[0] = val;
            int i;
            for (i = 1; i <= len / 2; i *= 2)
                Array.Copy(array, 0, array, i, i);
            Array.Copy(array, 0, array, i, len - i);
        }

        /// <summary>
        /// Writes a macro as 64 offset writes of four bytes each: it selects the macro, pads the
        /// data to 256 bytes with 0xFF, then sends each chunk and waits for its acknowledgement. It
        /// returns true only when every chunk is acknowledged.
        /// </summary>
        public bool SetMacroDataWifi(byte macroNumber, byte[] macroData)
        {
            int num = 0;
            bool ret = false;
            try
            {
                if (ProfileDevice != null)
                {
                    List<byte> buff = new List<byte>();
                    buff.Add(0x0C);
                    buff.Add(0xC4);
                    buff.Add(11);
                    buff.Add(macroNumber);
                    // Byte 4 = 1 selects the macro for writing; ReadMacroData sends 0 in this
                    // position.
                    buff.Add(1);
                    if (ProfileDevice.SetFeature(buff.ToArray(), 200) == (int)SetReportReturnCode.SetReportReturn_Success)
                    {
                        System.Threading.Thread.Sleep(200);

                        byte[] buffer = new byte[256];
                        // Unused tail bytes stay 0xFF. macroData longer than 256 bytes makes
                        // Array.Copy throw, which the catch reports.
                        memset<byte>(buffer, 0xFF);
                        Array.Copy(macroData, buffer, macroData.Length);


                        byte off_L = 0;
                        byte off_msb = 0;

                        for (int i = 0; i < 64; i++)
                        {

                            byte[] buff_data = new byte[] { 0x0C, 0xDC, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

                            off_L = (byte)(num & 0xFF);
                            // As in ReadMacroData, off_msb is always 0x80 here. Chunk 5 has num
                            // 20, so it goes to offset 0x14, 0x80.
                            off_msb = (byte)(((num & 0xFF00) >> 8) | 0x80);


                            buff_data[2] = off_L;
                            buff_data[3] = off_msb;
                            // Byte 4 stays 0x00, the four data bytes go in positions 5..8, and num
                            // advances by four per chunk.
                            buff_data[5] = buffer[num++];
                            buff_data[6] = buffer[num++];
                            buff_data[7] = buffer[num++];
                            buff_data[8] = buffer[num++];

                            // -- program the macro

                            if (ProfileDevice.SetFeature(buff_data.ToArray(), 200) == (int)SetReportReturnCode.SetReportReturn_Success)
                            {
                                // Waits 60 ms, then makes up to five reads with 120 ms between
                                // misses.
                                System.Threading.Thread.Sleep(60);
                                ret = false;
                                for (int j = 0; j < 5 && ret == false; j++)
                                {
                                    byte[] data = ProfileDevice.GetFeature(0xC);
                                    if (data[0] == 0xB0 && data[1] == 0xC1 && data[2] == off_L
                                        && data[3] == off_msb
                                        )
                                    {
                                        ret = true;
                                        break;
                                    }
                                    Thread.Sleep(60);
                                    System.Threading.Thread.Sleep(60);
                                }
                                // Stops at the first unacknowledged chunk; num - 4 is that chunk's
                                // starting byte.
                                if (ret == false)
                                {
                                    Debug.WriteLine("Write Macro Data Fail, after {0} byte.", num - 4);
                                    break;
                                }
                            }
                            else
                            {
                                ret = false;
                                break;
                            }
                        }
                    }
                }
            }
            catch
            {
                System.Windows.MessageBox.Show("Macro Data Set Eception.");
            }
            // Runs whether the write succeeded, failed or threw, and even without a device, since
            // ReloadData checks for one.
            ReloadData();
            return ret;
        }

        #endregion

        /// <summary>
        /// Each slot owns 14 macro numbers: mn = button + slot * 14, so slot 3 with button 1 gives
        /// 43. The byte result wraps past 255.
        /// </summary>
        public byte GteMacroNumber(byte slot, byte MacroBtnMap)
        {
            byte mn = 0;
            mn = (byte)(MacroBtnMap + slot * 14);
            return mn;
        }
        /// <summary>
        /// Selects for writing the macro of button 1 in the given slot, using the same 0x0C 0xC4
        /// 0x0B command as SetMacroDataWifi but an 8-byte packet. It waits 200 ms once the report
        /// is accepted; no acknowledgement is read.
        /// </summary>
        public bool SetMAcroNumCmd(byte slot)
        {
            bool ret = false;
            byte mn = 0;
            mn = GteMacroNumber(slot, 0x01);
            byte[] data = new byte[] { 0x0C, 0xC4, 0x0B, mn, 0x01, 0x00, 0x00, 0x00 };
            if (ProfileDevice.SetFeature(data.ToArray(), 200) == (int)SetReportReturnCode.SetReportReturn_Success)
            {
                Thread.Sleep(200);
                ret = true;
            }
            return ret;
        }

    }
}
