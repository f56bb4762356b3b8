using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Zalvazo.Devices;

namespace Zalvazo.RATPro
{
    /// <summary>
    /// Reads and writes the profiles of an attached mouse. A profile is a block of PROFILE_LENGTH bytes
    /// per slot: feature report 0x0C "0C C4 0C slot" asks for it and report 5 "05 B0 slot checksum data"
    /// answers; report 5 "05 00 slot checksum data" writes it whole, "0C DC offset slot d0..d5"
    /// writes the six bytes at an offset (acknowledged by "B0 C1 offset slot" in report 0x0C), and
    /// "0C DD offset slot" reads them ("B0 C0 offset slot d0..d5").
    /// Setting values are hex byte strings ("01 02 00"); DPI and spectrum keys are offsets in the block.
    /// A mouse may answer report 0x0C with its report ID before the B0.
    /// </summary>
    public class ProfileMode
    {
        public const int PROFILE_LENGTH = 542;
        private const int RETRIES = 5;
        private const int DELAY = 80;
        private const int WINDOW = 6;

        private readonly HidDevice m_device;
        private readonly Dictionary<byte, byte[]> m_profiles = new Dictionary<byte, byte[]>();

        public ProfileMode(HidDevice device)
        {
            m_device = device;
        }

        /// <summary>The block of each slot as last read from or written to the mouse.</summary>
        public byte[] GetProfile(byte profile)
        {
            byte[] data;
            m_profiles.TryGetValue(profile, out data);
            return data;
        }

        /// <summary>Reads the whole block of <paramref name="profile"/> from the mouse.</summary>
        public bool GetAllSettingsToDev(byte profile, HidDevice hid)
        {
            if (hid.SetFeature(new byte[] { 0x0C, 0xC4, 0x0C, profile }, DELAY) != (int)SetReportReturnCode.SetReportReturn_Success)
                return false;
            for (int i = 0; i < RETRIES; i++)
            {
                // read at the block's length, as it is written, whatever the device's own report length
                byte[] report = new byte[PROFILE_LENGTH + 4];
                report[0] = 0x05;
                if (hid.ReadFeatureReport(report) && report[0] == 0x05 && report[1] == 0xB0 && report[2] == profile && report[3] == CheckSum(report, 4, PROFILE_LENGTH))
                {
                    byte[] data = new byte[PROFILE_LENGTH];
                    Array.Copy(report, 4, data, 0, PROFILE_LENGTH);
                    m_profiles[profile] = data;
                    return true;
                }
                Thread.Sleep(DELAY);
            }
            return false;
        }

        public bool WriteShortcutsSttToDev(Dictionary<string, string> btnSetting, List<string> button, Dictionary<string, int> btnAddr, byte profile, HidDevice hid)
        {
            bool ret = true;
            foreach (string name in button)
            {
                string value;
                int offset;
                if (btnSetting.TryGetValue(name, out value) && btnAddr.TryGetValue(name, out offset))
                    ret &= WriteOffset(profile, offset, ParseBytes(value), hid);
            }
            return ret;
        }

        public bool WriteDpiToDevice(Dictionary<string, string> dpiData, byte profile, HidDevice hid)
        {
            return WriteOffsets(dpiData, profile, hid);
        }

        public bool WriteSpectrumToDevice(Dictionary<string, string> lighting, byte profile, HidDevice hid)
        {
            return WriteOffsets(lighting, profile, hid);
        }

        /// <summary>Writes the block kept for <paramref name="profile"/> back whole, reading it first when none is kept.</summary>
        public bool WriteAllCfgDataToDevice(byte profile, HidDevice hid)
        {
            if (GetProfile(profile) == null && !GetAllSettingsToDev(profile, hid))
                return false;
            byte[] data = GetProfile(profile);
            byte[] report = new byte[PROFILE_LENGTH + 4];
            report[0] = 0x05;
            report[2] = profile;
            report[3] = CheckSum(data, 0, PROFILE_LENGTH);
            Array.Copy(data, 0, report, 4, PROFILE_LENGTH);
            if (hid.SetFeature(report, DELAY * 4) != (int)SetReportReturnCode.SetReportReturn_Success)
                return false;
            return WaitAck(0x05, profile, hid);
        }

        /// <summary>Makes <paramref name="profile"/> the mouse's current slot.</summary>
        public bool SndProfileSwitchToDev(byte profile)
        {
            return m_device.SetFeature(new byte[] { 0x0C, 0xDE, 0x10, 0x00, (byte)(profile | 0x40) }) == (int)SetReportReturnCode.SetReportReturn_Success;
        }

        /// <summary>Resets <paramref name="profile"/> to the mouse's defaults.</summary>
        public bool SndDefProfileSetting(byte profile)
        {
            m_profiles.Remove(profile);
            return m_device.SetFeature(new byte[] { 0x0C, 0xC4, 0x0A, profile }, DELAY) == (int)SetReportReturnCode.SetReportReturn_Success;
        }

        /// <summary>Mode n (1-based) is slot n-1: makes it current.</summary>
        public bool ChangeCurentModeFile(int mode)
        {
            return SndProfileSwitchToDev((byte)(mode - 1));
        }

        /// <summary>Sends the kept block of mode n (1-based) again, restoring its buttons and colours.</summary>
        public bool RestoreBtnColor(int mode)
        {
            return WriteAllCfgDataToDevice((byte)(mode - 1), m_device);
        }

        private bool WriteOffsets(Dictionary<string, string> data, byte profile, HidDevice hid)
        {
            bool ret = true;
            foreach (KeyValuePair<string, string> item in data)
                ret &= WriteOffset(profile, int.Parse(item.Key, CultureInfo.InvariantCulture), ParseBytes(item.Value), hid);
            return ret;
        }

        /// <summary>
        /// Writes <paramref name="bytes"/> six at a time; the mouse always takes six, so the rest of each
        /// six is first read back from it and written unchanged.
        /// </summary>
        private bool WriteOffset(byte profile, int offset, byte[] bytes, HidDevice hid)
        {
            for (int at = 0; at < bytes.Length; at += WINDOW)
            {
                byte[] window = Command(hid, new byte[] { 0x0C, 0xDD, (byte)(offset + at), profile }, 0xC0, (byte)(offset + at), profile);
                if (window == null)
                    return false;
                Array.Copy(bytes, at, window, 4, Math.Min(WINDOW, bytes.Length - at));
                List<byte> report = new List<byte> { 0x0C, 0xDC, (byte)(offset + at), profile };
                report.AddRange(window.Skip(4).Take(WINDOW));
                if (Command(hid, report.ToArray(), 0xC1, (byte)(offset + at), profile) == null)
                    return false;
            }
            byte[] data = GetProfile(profile);
            if (data != null)
                Array.Copy(bytes, 0, data, offset, Math.Min(bytes.Length, PROFILE_LENGTH - offset));
            return true;
        }

        /// <summary>Sends a command and returns its answer "B0 reply offset slot ...", null when none comes.</summary>
        private static byte[] Command(HidDevice hid, byte[] command, byte reply, byte offset, byte profile)
        {
            if (hid.SetFeature(command, DELAY) != (int)SetReportReturnCode.SetReportReturn_Success)
                return null;
            for (int i = 0; i < RETRIES; i++)
            {
                Thread.Sleep(DELAY);
                byte[] ack = Answer(hid);
                if (ack[0] == 0xB0 && ack[1] == reply && ack[2] == offset && ack[3] == profile)
                    return ack;
            }
            return null;
        }

        private static bool WaitAck(byte report, byte profile, HidDevice hid)
        {
            for (int i = 0; i < RETRIES; i++)
            {
                byte[] ack = Answer(hid);
                if (ack[0] == 0xB0 && ack[1] == report && ack[2] == profile)
                    return true;
                Thread.Sleep(DELAY);
            }
            return false;
        }

        /// <summary>The answer to the last command, from its B0 on.</summary>
        private static byte[] Answer(HidDevice hid)
        {
            byte[] answer = hid.GetFeature(0x0C);
            if (answer[0] == 0x0C)
                Array.Copy(answer, 1, answer, 0, answer.Length - 1);
            return answer;
        }

        private static byte[] ParseBytes(string value)
        {
            List<byte> bytes = new List<byte>();
            foreach (string token in value.Split(new[] { ' ', ',', '-' }, StringSplitOptions.RemoveEmptyEntries))
                bytes.Add(byte.Parse(token.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? token.Substring(2) : token, NumberStyles.HexNumber, CultureInfo.InvariantCulture));
            return bytes.ToArray();
        }

        private static byte CheckSum(byte[] data, int index, int length)
        {
            byte sum = 0;
            for (int k = index; k < index + length; k++)
                sum += data[k];
            return (byte)(0x100 - sum);
        }
    }
}
