using System;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;
using Xunit;

namespace Tests.NativeStandIn
{
    /// <summary>The native stand-in for hid.dll/setupapi.dll/kernel32.dll, called as the device code calls Windows.</summary>
    public class NativeStandInTests
    {
        [StructLayout(LayoutKind.Sequential)]
        struct SP_DEVICE_INTERFACE_DATA { public int cbSize; public Guid InterfaceClassGuid; public int Flags; public IntPtr Reserved; }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        struct SP_DEVICE_INTERFACE_DETAIL_DATA { public int cbSize; [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] public string DevicePath; }

        [StructLayout(LayoutKind.Sequential)]
        struct HIDD_ATTRIBUTES { public int Size; public ushort VendorID; public ushort ProductID; public ushort VersionNumber; }

        [DllImport("hid.dll")] static extern int StandIn_Plug(string keys);
        [DllImport("hid.dll")] static extern void HidD_GetHidGuid(out Guid guid);
        [DllImport("hid.dll")] static extern bool HidD_GetAttributes(SafeFileHandle h, ref HIDD_ATTRIBUTES a);
        [DllImport("hid.dll")] static extern bool HidD_SetFeature(SafeFileHandle h, byte[] buf, int len);
        [DllImport("hid.dll")] static extern bool HidD_GetFeature(SafeFileHandle h, byte[] buf, int len);
        [DllImport("setupapi.dll", CharSet = CharSet.Auto)] static extern IntPtr SetupDiGetClassDevs(ref Guid guid, IntPtr enumerator, IntPtr parent, int flags);
        [DllImport("setupapi.dll", SetLastError = true)] static extern bool SetupDiEnumDeviceInterfaces(IntPtr set, IntPtr info, ref Guid guid, int index, ref SP_DEVICE_INTERFACE_DATA data);
        [DllImport("setupapi.dll", CharSet = CharSet.Auto)] static extern bool SetupDiGetDeviceInterfaceDetail(IntPtr set, ref SP_DEVICE_INTERFACE_DATA data, ref SP_DEVICE_INTERFACE_DETAIL_DATA detail, int size, IntPtr required, IntPtr info);
        [DllImport("setupapi.dll")] static extern bool SetupDiDestroyDeviceInfoList(IntPtr set);
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)] static extern SafeFileHandle CreateFile(string name, uint access, int share, IntPtr security, int creation, int flags, IntPtr template);
        [DllImport("kernel32.dll")] static extern bool CloseHandle(IntPtr h);

        [Fact]
        public void PluggedMouseEnumeratesOpensAndKeepsWhatFeatureReportsWrite()
        {
            Assert.Equal(1, StandIn_Plug("DWS"));
            HidD_GetHidGuid(out Guid hid);
            IntPtr set = SetupDiGetClassDevs(ref hid, IntPtr.Zero, IntPtr.Zero, 0x12);
            var data = new SP_DEVICE_INTERFACE_DATA { cbSize = Marshal.SizeOf(typeof(SP_DEVICE_INTERFACE_DATA)) };
            Assert.True(SetupDiEnumDeviceInterfaces(set, IntPtr.Zero, ref hid, 0, ref data));
            var detail = new SP_DEVICE_INTERFACE_DETAIL_DATA { cbSize = 8 };
            Assert.True(SetupDiGetDeviceInterfaceDetail(set, ref data, ref detail, 260, IntPtr.Zero, IntPtr.Zero));
            Assert.False(SetupDiEnumDeviceInterfaces(set, IntPtr.Zero, ref hid, 1, ref data));
            Assert.Equal(259, Marshal.GetLastWin32Error());
            SetupDiDestroyDeviceInfoList(set);
            Assert.Contains("vid_0738&pid_0c09&mi_01&col03", detail.DevicePath);

            SafeFileHandle h = CreateFile(detail.DevicePath.ToUpperInvariant(), 0xC0000000, 3, IntPtr.Zero, 3, 0, IntPtr.Zero);
            Assert.False(h.IsInvalid);
            var attr = new HIDD_ATTRIBUTES { Size = Marshal.SizeOf(typeof(HIDD_ATTRIBUTES)) };
            Assert.True(HidD_GetAttributes(h, ref attr));
            Assert.Equal(0x0738, attr.VendorID);
            Assert.Equal(0x0C09, attr.ProductID);

            // current slot: write 0C DE 10 00 (slot|0x40), read 0C DD 10 00 -> B0 C0 10 00 slot
            var report = new byte[549];
            new byte[] { 0x0C, 0xDE, 0x10, 0x00, 0x42 }.CopyTo(report, 0);
            Assert.True(HidD_SetFeature(h, report, report.Length));
            report = new byte[549];
            new byte[] { 0x0C, 0xDD, 0x10, 0x00 }.CopyTo(report, 0);
            Assert.True(HidD_SetFeature(h, report, report.Length));
            report = new byte[549];
            report[0] = 0x0C;
            Assert.True(HidD_GetFeature(h, report, report.Length));
            Assert.Equal(new byte[] { 0xB0, 0xC0, 0x10, 0x00, 0x42 }, new[] { report[0], report[1], report[2], report[3], report[4] });

            CloseHandle(h.DangerousGetHandle());
            h.SetHandleAsInvalid();
            StandIn_Plug("");
            Assert.True(CreateFile(detail.DevicePath, 0, 3, IntPtr.Zero, 3, 0, IntPtr.Zero).IsInvalid);
        }
    }
}
