/*
 * Drives one mouse over HID feature reports. A shared singleton recognises the mouse by its
 * vendor, product and interface numbers. Each method builds a short buffer that starts with 0x0C
 * and sends it with SetFeature through the inherited ProfileDevice, and it returns early when no
 * device is attached. Reads send a request first, then fetch the reply with GetFeature, and accept
 * it only when the reply's second byte is 0xB0. Profile switching and button-to-macro mapping are
 * built on single-byte writes, while macro data moves as two 129-byte blocks sent in order with a
 * pause between them.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using DeviceLayer;
using Zalvazo.Devices;
using Zalvazo.RATPro;

namespace GalraZo
{
    public class MouseBAT6_Plus : RatProInterface
    {
        private const int PID = 0x0c11;
        private const int VID = 0x0738;

        /// <summary>
        /// IsDeviceValid accepts two interface and column pairs: interface 3 with column 1, or
        /// interface 0 with column 1.
        /// </summary>
        private const int InterfaceMi = 0x03;
        private const int Col = 1;

        private const int HIDInterfaceMi = 0;
        private const int HIDInterfaceCol = 0xffff;

        public const string DEVICE_NAME = "GalraZo_SURF";

        public const int PROGRAMMABLE_SECTION_COUNT = 5;
        public const int NUMBER_OF_PROFILE_SLOTS = 5;

        public static readonly Guid BAT6PLUS_BALIAS = new Guid("19070F78-0C9F-4F1B-ACF5-59430B3B306D");
        public static readonly Guid BAT6PLUS_ALIAS = new Guid("83707F8B-5673-4604-A6AD-764FB3A2725E");
        /// <summary>
        /// This shared instance is created when the type is first used, and
        /// ProfiledDeviceHardwareServiceBAT6 matches devices through it.
        /// </summary>
        public static MouseBAT6_Plus Instance = new MouseBAT6_Plus();

        public MouseBAT6_Plus()
            : base(NUMBER_OF_PROFILE_SLOTS, PROGRAMMABLE_SECTION_COUNT, BAT6PLUS_ALIAS, BAT6PLUS_BALIAS)
        {
            Sensor = SupportedSensors.ALL_SENSORS;

            AddSupportedSensor(Sensor);
        }

        public override bool IsDeviceValid(Device value)
        {
            foreach (KeyValuePair<string, int> product in DeviceLayer.ProdClass.Product)
            {
                // The test does not use the loop variable, so it gives the same answer on every
                // pass; if ProdClass.Product is empty, the body never runs and the method returns
                // false.
                if (value.Vid == VID & value.Pid == PID & ((value.Interface == InterfaceMi & value.InterfaceColumn == Col) || (value.Interface == HIDInterfaceMi & value.InterfaceColumn == Col)))
                {
                    return true;
                } 
            }
            return false;
        }

        protected override List<byte[]> BuildSettingResetPackets(RatProInterface.SupportedSensors resetSensor)
        {
            return null;
        }


        public override ISensorSettings GetSensorSettings(RatProInterface.SupportedSensors sensor)
        {
            return null;
        }

        protected override RatProInterface.SupportedSensors GetInstalledSensor(ProfileDevice device)
        {
            return SupportedSensors.ALL_SENSORS;
        }

        /// <summary>
        /// Sends 0x0C 0xC4 0x01 padded with zeros to nine bytes; ReloadDev sends the same bytes but
        /// leaves the third byte at zero.
        /// </summary>
        public void RebootDev()
        {
            if (ProfileDevice == null)
                return;
            int cIdx = 0;
            byte[] buffer = new byte[9];

            buffer[cIdx++] = 0x0C;
            buffer[cIdx++] = 0xC4;
            buffer[cIdx++] = 0x01;

            ((HidDevice)ProfileDevice).SetFeature(buffer, 200);
        }

        public void ReloadDev()
        {
            if (ProfileDevice == null)
                return;
            int cIdx = 0;
            byte[] buffer = new byte[9];

            buffer[cIdx++] = 0x0C;
            buffer[cIdx++] = 0xC4;
            ((HidDevice)ProfileDevice).SetFeature(buffer, 200);
        }

        /// <summary>
        /// Writes 0x50 plus the index to address 0x0094, so index 2 gives 0x52; the cast keeps only
        /// the low eight bits.
        /// </summary>
        public void SetCurrentProfile(int profileIndex)
        {
            WriteByte(0x0094, (byte)(0x50 + profileIndex));
        }

        /// <summary>
        /// Two writes in a fixed order: 0x06 goes to 0x0244, then the macro index goes to 0x0245.
        /// </summary>
        public void SetMacroToBtnFunc(int macroIndex)
        {
            WriteByte(0x0244, 0x06);
            WriteByte(0x0245, (byte)macroIndex);
        }

        /// <summary>
        /// Packet layout is 0x0C, 0xDE, the address low byte, the address high byte, a zero byte,
        /// the data, then three zero bytes; for example, address 0x0244 with data 0x06 gives 0C DE
        /// 44 02 00 06 00 00 00.
        /// </summary>
        public void WriteByte(ushort memAddr, byte data)
        {
            if (ProfileDevice == null)
                return;
            int cIdx = 0;
            byte[] buffer = new byte[9];

            buffer[cIdx++] = 0x0C;
            buffer[cIdx++] = 0xDE;

            buffer[cIdx++] = (byte)((memAddr >> 0) & 0xFF);
            buffer[cIdx++] = (byte)((memAddr >> 8) & 0xFF);
            buffer[cIdx++] = (byte)((0 >> 0) & 0xFF);

            buffer[cIdx++] = data;

            ((HidDevice)ProfileDevice).SetFeature(buffer, 30);
        }

        /// <summary>
        /// Sends the WriteByte layout with 0xDF and no data byte, then reads report 0x0C back;
        /// result is set only on success, so a false return leaves the caller's value unchanged.
        /// </summary>
        public bool ReadByte(ushort memAddr, ref byte result)
        {
            if (ProfileDevice == null)
                return false;
            int cIdx = 0;
            byte[] buffer = new byte[9];

            buffer[cIdx++] = 0x0C;
            buffer[cIdx++] = 0xDF;

            buffer[cIdx++] = (byte)((memAddr >> 0) & 0xFF);
            buffer[cIdx++] = (byte)((memAddr >> 8) & 0xFF);
            buffer[cIdx++] = (byte)((0 >> 0) & 0xFF);

            ((HidDevice)ProfileDevice).SetFeature(buffer, 30);

            byte[] retBuffer = ((HidDevice)ProfileDevice).GetFeature((byte)0x0C);

            if (retBuffer[1] != 0xB0)
            {
                return false;
            }
            else
            {
                result = retBuffer[5];
                return true;
            }
        }

        /// <summary>
        /// Bytes 0 to 128 of GetRawData become block 0 and bytes 129 to 257 become block 1 (zeros
        /// where the raw data is shorter), sent with a 150 ms pause between them.
        /// </summary>
        public void WriteMacroData(int macroIndex, MacroData_BAT6_Plus macroData)
        {
            byte[] tmpBuffer = macroData.GetRawData();

            byte[] blockData = new byte[129];
            byte[] blockData2 = new byte[129];

            Array.Copy(tmpBuffer, 0, blockData, 0, Math.Min(tmpBuffer.Length, blockData.Length));
            if (tmpBuffer.Length > blockData.Length)
                Array.Copy(tmpBuffer, blockData.Length, blockData2, 0, Math.Min(tmpBuffer.Length - blockData.Length, blockData2.Length));

            WriteMacroBlockData(macroIndex, 0, blockData);

            Thread.Sleep(150);
            WriteMacroBlockData(macroIndex, 1, blockData2);
        }

        public void WriteMacroBlockData(int macroIndex, int blockIndex, byte[] blockData)
        {
            if (ProfileDevice == null)
                return;
            int cIdx = 0;
            // Five header bytes plus 129 payload bytes, so blockData must hold at least 129 bytes;
            // the third byte is 0x01 here and 0x00 in ReadMacroBlockData, and both indexes are
            // truncated to one byte.
            byte[] buffer = new byte[1 + 1 + 1 + 1 + 1 + (129 * 1)];

            buffer[cIdx++] = 0x0C;
            buffer[cIdx++] = 0xC6;
            buffer[cIdx++] = 0x01;

            buffer[cIdx++] = (byte)macroIndex;
            buffer[cIdx++] = (byte)blockIndex;

            Array.Copy(blockData, 0, buffer, cIdx, buffer.Length - cIdx);

            ((HidDevice)ProfileDevice).SetFeature(buffer, 100);
        }

        /// <summary>
        /// macroData needs room for 258 bytes and is zeroed first; if block 1 fails, the bytes from
        /// block 0 stay in the first 129 positions even though false is returned.
        /// </summary>
        public bool ReadMacroData(int macroIndex, ref byte[] macroData)
        {
            Array.Clear(macroData, 0, macroData.Length);

            int cIdx = 0;
            byte[] receivedBuffer = new byte[129];

            if (!ReadMacroBlockData(macroIndex, 0, ref receivedBuffer))
            {
                return false;
            }

            Array.Copy(receivedBuffer, 0, macroData, cIdx, receivedBuffer.Length);
            cIdx += receivedBuffer.Length;

            byte[] receivedBuffer2 = new byte[129];

            if (!ReadMacroBlockData(macroIndex, 1, ref receivedBuffer2))
            {
                return false;
            }

            Array.Copy(receivedBuffer2, 0, macroData, cIdx, receivedBuffer2.Length);
            cIdx += receivedBuffer2.Length;

            return true;
        }

        public bool ReadMacroBlockData(int macroIndex, int blockIndex, ref byte[] blockData)
        {
            // Cleared before the null check, so every false return leaves blockData all zeros.
            Array.Clear(blockData, 0, blockData.Length);
            if (ProfileDevice == null)
                return false;
            int cIdx = 0;
            byte[] buffer;
            byte[] receivedBuffer;

            buffer = new byte[9];

            buffer[cIdx++] = 0x0C;
            buffer[cIdx++] = 0xC6;
            buffer[cIdx++] = 0x00;
            buffer[cIdx++] = (byte)macroIndex;
            buffer[cIdx++] = (byte)blockIndex;

            ((HidDevice)ProfileDevice).SetFeature(buffer, 60);
            // The 150 ms wait separates the request from fetching the reply.
            Thread.Sleep(150);
            receivedBuffer = ((HidDevice)ProfileDevice).GetFeature((byte)0x0C);
            if (receivedBuffer[1] != 0xB0)
            {
                return false;
            }
            // Copies everything after the five-byte reply header, so blockData must hold at least
            // the reply length minus five bytes or Array.Copy throws.
            Array.Copy(receivedBuffer, 5, blockData, 0, receivedBuffer.Length - 5);

            return true;
        }
    }

    /// <summary>
    /// Hardware-service device matching, handed to MouseBAT6_Plus.Instance.
    /// </summary>
    public class ProfiledDeviceHardwareServiceBAT6 : ProfiledDeviceHardwareService
    {
        public override bool IsDeviceValid(Device device)
        {
            return MouseBAT6_Plus.Instance.IsDeviceValid(device);
        }
    }
}
