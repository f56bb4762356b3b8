/*
 * Stand-in for the ISP (in-system programming) firmware library that HIDFunction.GetDeviceInfo
 * calls while it names a device's chip; that library is outside code and not in this repository.
 * It holds only what the callers use: the internal firmware image slot that GetDeviceInfo clears
 * for every classified device.
 */
internal static class ISPLibrary
{
    /// <summary>
    /// Firmware image last loaded for an update; null when none is loaded.
    /// </summary>
    internal static byte[] internalFW;
}
