using Microsoft.Win32;

namespace Zalvazo.HardwareControl
{
    /// <summary>What of the machine's USB hardware can get in the way of a plugged-in mouse.</summary>
    public class PlugInInterferent
    {
        /// <summary>True when the USB 3 (xHCI) host controller driver is installed.</summary>
        public bool IsXhciDefferent()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\USBXHCI"))
            {
                return key != null;
            }
        }
    }
}
