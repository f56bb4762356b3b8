/*
 * Gives the base hardware service a family-membership test that the BAT6PLUSInterface singleton
 * answers, and inherits everything else.
 */
using Zalvazo.Devices;
using Zalvazo.Devices.Sensors;
using NLog;
namespace DeviceLayer
{
    /// <summary>
    /// This class manages the Zalvazo Devices Devbat6plus.dll instance for the Zalvazo BAT 6.
    /// </summary>
    class BAT6PLUSProfiledDeviceHardwareService : Zalvazo.RATPro.ProfiledDeviceHardwareService
    {
        #region BAT6PLUSProfiledDeviceHardwareService Members
        public override bool IsDeviceValid(Device device)
        {           
            // The device is passed on unchecked, so null handling rests with the singleton.
            return BAT6PLUSInterface.Instance.IsDeviceValid(device);
        }
        #endregion
    }
}
