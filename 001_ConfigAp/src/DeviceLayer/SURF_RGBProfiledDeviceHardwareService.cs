/*
 * Gives the base hardware service a family-membership test that the SURF_RGBInterface singleton
 * answers.
 */
using Zalvazo.Devices;

namespace DeviceLayer
{
    /// <summary>
    /// This class manages the Zalvazo Devices Devsurfrgb.dll instance for the Zalvazo RAT 9.
    /// </summary>
    class SURF_RGBProfiledDeviceHardwareService : Zalvazo.RATPro.ProfiledDeviceHardwareService
    {
        #region SURF_RGBProfiledDeviceHardwareService Members
        public override bool IsDeviceValid(Device device)
        {
            // The device is passed on unchecked, so null handling rests with the singleton.
            return SURF_RGBInterface.Instance.IsDeviceValid(device);
        }
        #endregion
    }
}
