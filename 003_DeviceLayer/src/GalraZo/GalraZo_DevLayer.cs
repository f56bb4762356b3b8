/*
 * Device classes for two mouse models, matched by the device description. MouseBAT6_Plus and its
 * hardware service accept descriptions containing "GalraZo", and SURF_RGB and its service accept
 * those containing "SURF". Both interfaces pass sensor settings and reset packets to
 * RatProInterface and report the Bat6_Plus sensor. MouseBAT6_Plus adds memory-address helpers on
 * DojoWrite and DojoRead for single bytes and for macros stored as 120-byte records from address
 * 0x314, moved in 15 blocks of 8 bytes. Read replies come in a 15-byte report whose data starts at
 * byte 7.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using System.Linq;
using System.Text;
using System.Text.Json;
using Zalvazo.Devices;
using Zalvazo.RATPro;

namespace GalraZo
{
    //
    public class MouseBAT6_Plus : RatProInterface
    {
        // Alias id
        public const string DEVICE_NAME = "GalraZo_SURF";
        public const int PROGRAMMABLE_SECTION_COUNT = 5;
        public const int NUMBER_OF_PROFILE_SLOTS = 5;
        public static readonly Guid BAT6PLUS_BALIAS = new Guid("902984E4-EC9C-428C-8A2A-D25E0501A566");
        public static readonly Guid BAT6PLUS_ALIAS = new Guid("E8B6C32C-AD2C-40F0-8235-1AE96355DE24");

        public static MouseBAT6_Plus Instance;

        public override bool IsDeviceValid(Device value)
        {
            return value.Description.Contains("GalraZo");
        }
        protected override List<byte[]> BuildSettingResetPackets(RatProInterface.SupportedSensors resetSensor)
        {
            return base.BuildSettingResetPackets(resetSensor);
        }
        public override ISensorSettings GetSensorSettings(RatProInterface.SupportedSensors sensor)
        {
            return base.GetSensorSettings(sensor);
        }
        protected override RatProInterface.SupportedSensors GetInstalledSensor(ProfileDevice device)
        {
            return RatProInterface.SupportedSensors.Bat6_Plus;
        }

        public void RebootDev()
        {
            byte temp_data = 0;
            // Issues a one-byte read of address 0x00A1; the value is discarded and the read result
            // is not checked.
            this.ReadByte(0x00A1, ref temp_data);
        }
        public void ReloadDev()
        {
            this.ReloadData();
        }

        public void SetCurrentProfile(int profileIndex)
        {
            // Writes the low byte of profileIndex to 0x7f30, so 256, for example, would be written
            // as 0.
            this.WriteByte(0x7f30, (byte)(profileIndex));
        }

        public void SetMacroToBtnFunc(int macroIndex)
        {
            // Same single-byte write, to address 0x7f31.
            this.WriteByte(0x7f31, (byte)macroIndex);
        }

        //
        //
        public void WriteByte(ushort memAddr, byte data)
        {
            // Wraps the byte in a one-element array for a length-1 DojoWrite.
            this.DojoWrite(memAddr, 1, new byte[1] { data });
        }
        public bool ReadByte(ushort memAddr, ref byte result)
        {
            // The requested byte comes back at data[7]; result is left unchanged when the read
            // fails.
            byte[] data = new byte[15];

            if (this.DojoRead(memAddr, 1, ref data) == true)
            {
                result = data[7];
                return true;
            }
            else
                return false;
        }

        //
        public void WriteMacroData(int macroIndex, MacroData_BAT6_Plus macroData)
        {
            // Example: macroIndex 2 starts at 0x314 + 240 = 0x404, and block i goes to 0x404 +
            // 8*i, so the blocks cover 0x404–0x47B.
            ushort addrStart = (ushort)(0x314 + (macroIndex * 120));
            byte[] macroRawData = macroData.GetRawData();
            byte[] buff = new byte[8];


            // GetRawData must supply at least 120 bytes (15 × 8) or Array.Copy throws. Each
            // block's write result is not checked, and the 10 ms pause comes once, after all 15
            // blocks.
            for (int i = 0; i < 15; i++)
            {
                Array.Copy(macroRawData, 8 * i, buff, 0, 8);

                this.DojoWrite((ushort)(addrStart + (8 * i)), 8, buff);
            }

            Thread.Sleep(10);

        }
        public void WriteMacroBlockData(int macroIndex, int blockIndex, byte[] blockData)
        {
            // Example: macroIndex 1 and blockIndex 3 give 0x314 + 120 + 24 = 0x3A4; only the first
            // 8 bytes of blockData are written.
            ushort addrStart = (ushort)(0x314 + (120 * macroIndex) + (blockIndex * 8));
            byte[] wBuff = new byte[8];

            Array.Copy(blockData, 0, wBuff, 0, 8);
            this.DojoWrite(addrStart, (byte)wBuff.Length, wBuff);

            Thread.Sleep(10);
        }
        public bool ReadMacroData(int macroIndex, ref byte[] macroData)
        {
            byte[] rBuff = new byte[15];

            ushort addrStart = (ushort)(0x314 + (macroIndex * 120));

            if (this.DojoRead(addrStart, 8, ref rBuff))
            {
                // A zero first data byte in block 0 counts as an empty macro: false is returned
                // and macroData is left untouched.
                if (rBuff[7] != 0)
                {
                    // macroData must hold at least 120 bytes; if a later block fails, false is
                    // returned with the earlier blocks already copied in.
                    Array.Copy(rBuff, 7, macroData, 0, 8);

                    for (int i = 1; i < 15; i++)
                    {
                        if (!this.DojoRead((ushort)(addrStart + (8 * i)), 8, ref rBuff))
                            return false;

                        Array.Copy(rBuff, 7, macroData, 8 * i, 8);
                    }

                    return true;
                }
                else
                    return false;
            }
            else
                return false;
        }
        public bool ReadMacroBlockData(int macroIndex, int blockIndex, ref byte[] blockData)
        {
            // hid reports are 15 bytes in length
            byte[] rBuff = new byte[15];

            ushort addrStart = (ushort)(0x314 + (120 * macroIndex) + (blockIndex * 8));

            if (this.DojoRead(addrStart, 8, ref rBuff) == true)
            {
                // Copies the 8 data bytes starting at rBuff[7]; blockData must hold at least 8
                // bytes.
                Array.Copy(rBuff, 7, blockData, 0, 8);

                return true;
            }
            else
                return false;

        }

    }
    //
    public class ProfiledDeviceHardwareServiceBAT6 : ProfiledDeviceHardwareService
    {
        public override bool IsDeviceValid(Device device)
        {
            return device.Description.Contains("GalraZo");
        }
    }



    //
    public class SURF_RGB : RatProInterface
    {
        // Alias id
        public const int PROGRAMMABLE_SECTION_COUNT = 5;
        public const int NUMBER_OF_PROFILE_SLOTS = 5;
        /// <summary>
        /// SURF_RGB carries the same two Guid values as MouseBAT6_Plus.
        /// </summary>
        public static readonly Guid BAT6PLUS_BALIAS = new Guid("902984E4-EC9C-428C-8A2A-D25E0501A566");
        public static readonly Guid BAT6PLUS_ALIAS = new Guid("E8B6C32C-AD2C-40F0-8235-1AE96355DE24");
        public const string DEVICE_NAME = "SURF_RGB";

        public static SURF_RGB Instance;

        public override bool IsDeviceValid(Device value)
        {
            return value.Description.Contains("SURF");
        }
        protected override List<byte[]> BuildSettingResetPackets(RatProInterface.SupportedSensors resetSensor)
        {
            return base.BuildSettingResetPackets(resetSensor);
        }
        public override ISensorSettings GetSensorSettings(RatProInterface.SupportedSensors sensor)
        {
            return base.GetSensorSettings(sensor);
        }
        protected override RatProInterface.SupportedSensors GetInstalledSensor(ProfileDevice device)
        {
            return RatProInterface.SupportedSensors.Bat6_Plus;
        }

    }

    public class ProfiledDeviceHardwareServiceSURF : ProfiledDeviceHardwareService
    {
        public override bool IsDeviceValid(Device device)
        {
            return device.Description.Contains("SURF");
        }
    }
}
