using System;
using System.Globalization;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;
using Zalvazo.Branding.Mainstream.Services.Hardware;

namespace Zalvazo.Devices
{
    /// <summary>
    /// One HID device interface, known by its link name (\\?\hid#vid_xxxx&amp;pid_xxxx&amp;mi_xx&amp;colxx#...#{guid}).
    /// </summary>
    public class Device
    {
        public Device(string linkName)
        {
            LinkName = linkName;
            ParseLinkName(linkName);
        }

        protected Device(Device device)
        {
            LinkName = device.LinkName;
            Vid = device.Vid;
            Pid = device.Pid;
            Interface = device.Interface;
            InterfaceColumn = device.InterfaceColumn;
            Version = device.Version;
            Description = device.Description;
            BusFriendlyName = device.BusFriendlyName;
            DeviceGuidNameValid = device.DeviceGuidNameValid;
            Index = device.Index;
            Usage = device.Usage;
        }

        public string LinkName { get; private set; }
        public int Vid { get; private set; }
        public int Pid { get; private set; }
        /// <summary>Interface number (MI_xx), 0 when the link name has none.</summary>
        public int Interface { get; private set; }
        /// <summary>Top-level collection number (COLxx), 0 when the link name has none.</summary>
        public int InterfaceColumn { get; private set; }
        public ushort Version { get; private set; }
        /// <summary>The product string of the device.</summary>
        public string Description { get; set; }
        public string BusFriendlyName { get; set; }
        /// <summary>The GUID a transport puts in front of the link name; Guid.Empty for plain HID.</summary>
        public Guid DeviceGuidNameValid { get; private set; }
        public int Index { get; set; }
        /// <summary>Usage page and usage of the top-level collection, as "PPPP:UUUU" in hex.</summary>
        public string Usage { get; private set; }

        /// <summary>The physical device all interfaces of one mouse share: VID_xxxx&amp;PID_xxxx.</summary>
        public string DeviceName
        {
            get { return string.Format("VID_{0:X4}&PID_{1:X4}", Vid, Pid); }
        }

        public override string ToString()
        {
            return LinkName;
        }

        /// <summary>
        /// Opens the interface without access rights and reads its attributes, product string and usage.
        /// </summary>
        internal void ReadProperties()
        {
            using (SafeFileHandle handle = Kernel32.CreateFile(LinkName, 0, Kernel32.FILE_SHARE_READ | Kernel32.FILE_SHARE_WRITE, IntPtr.Zero, Kernel32.OPEN_EXISTING, 0, IntPtr.Zero))
            {
                if (handle.IsInvalid)
                    return;
                Kernel32.HIDD_ATTRIBUTES attributes = new Kernel32.HIDD_ATTRIBUTES();
                attributes.Size = Marshal.SizeOf(typeof(Kernel32.HIDD_ATTRIBUTES));
                if (Kernel32.HidD_GetAttributes(handle, ref attributes))
                {
                    Vid = attributes.VendorID;
                    Pid = attributes.ProductID;
                    Version = attributes.VersionNumber;
                }
                byte[] name = new byte[254];
                if (HID.HidD_GetProductString(handle, name, name.Length))
                {
                    Description = System.Text.Encoding.Unicode.GetString(name).TrimEnd('\0');
                    BusFriendlyName = Description;
                }
                HID.HIDP_CAPS caps;
                if (HidDevice.GetCaps(handle, out caps))
                {
                    Usage = string.Format("{0:X4}:{1:X4}", caps.UsagePage, caps.Usage);
                }
            }
        }

        private void ParseLinkName(string linkName)
        {
            string[] segments = linkName.Split('#');
            if (segments.Length < 2)
                return;
            foreach (string item in segments[1].Split('&'))
            {
                if (item.StartsWith("VID_", StringComparison.OrdinalIgnoreCase))
                    Vid = ParseHex(item.Substring(4));
                else if (item.StartsWith("PID_", StringComparison.OrdinalIgnoreCase))
                    Pid = ParseHex(item.Substring(4));
                else if (item.StartsWith("MI_", StringComparison.OrdinalIgnoreCase))
                    Interface = ParseHex(item.Substring(3));
                else if (item.StartsWith("COL", StringComparison.OrdinalIgnoreCase))
                    InterfaceColumn = ParseHex(item.Substring(3));
            }
            string first = segments[1].Split('_', '&')[0];
            Guid transport;
            if (first.Length >= 36 && Guid.TryParse(first, out transport))
                DeviceGuidNameValid = transport;
        }

        private static int ParseHex(string text)
        {
            int value;
            int.TryParse(text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value);
            return value;
        }
    }

    public class DeviceChangeEventArgs : EventArgs
    {
        public DeviceChangeEventArgs(Device device)
        {
            Device = device;
        }

        public Device Device { get; private set; }
    }

    public class HidDataEventArgs : EventArgs
    {
        public HidDataEventArgs(byte[] data)
        {
            Data = data;
        }

        /// <summary>The input report, report ID in byte 0.</summary>
        public byte[] Data { get; private set; }

        /// <summary>The same input report.</summary>
        public byte[] Buffer
        {
            get { return Data; }
        }
    }
}
