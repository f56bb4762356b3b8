/*
 * Holds the Win32 WM_DEVICECHANGE message number, its arrival and remove-complete event codes, and
 * sequential layouts of the broadcast header and two records that extend it.
 */
using System;
using System.Runtime.InteropServices;

namespace ConfigAp
{
    static class UsbNotification
    {
        public const int DbtDevicearrival = 0x8000; // system detected a new device        
        public const int DbtDeviceremovecomplete = 0x8004; // device is gone      
        public const int WmDevicechange = 0x0219; // device change event 

        /// <summary>
        /// Mirrors DEV_BROADCAST_DEVICEINTERFACE. Name holds only the first UTF-16 unit of a name
        /// that continues past the struct.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct DEV_BROADCAST_DEVICEINTERFACE
        {
            internal int Size;
            internal int DeviceType;
            internal int Reserved;
            internal Guid ClassGuid;
            internal short Name;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct DEV_BROADCAST_HANDLE   // for Unregister device notification
        {
            internal int Size;
            internal int DeviceType;
            internal int Reserved;
            internal IntPtr Handle;
            internal IntPtr DevNotify;
            internal Guid EventGuid;
            internal long NameOffset;
            internal byte Data;
        }

        /// <summary>
        /// Common header of every broadcast; DeviceType tells which longer record follows.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct DEV_BROADCAST_HDR
        {
            internal int Size;
            internal int DeviceType;
            internal int Reserved;
        }

        public static void RegisterUsbDeviceNotification(IntPtr windowHandle)
        {
        }

        public static void UnregisterUsbDeviceNotification()
        {
        }
    }
}
