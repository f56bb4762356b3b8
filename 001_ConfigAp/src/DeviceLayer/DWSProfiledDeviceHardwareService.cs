/*
 * Answers whether a connected device belongs to this hardware family by handing the check to the
 * DWSInterface singleton.
 */
using Zalvazo.Devices;

namespace DeviceLayer
{
    /// <summary>
    /// This class manages the Zalvazo Devices Devws.dll instance for the Zalvazo RAT 7.
    /// </summary>
    class DWSProfiledDeviceHardwareService : Zalvazo.RATPro.ProfiledDeviceHardwareService
    {
        #region DWSProfiledDeviceHardwareService Members
        public override bool IsDeviceValid(Device device)
        {            
            // This method adds no checks of its own, and the singleton's answer is returned
            // unchanged.
            return DWSInterface.Instance.IsDeviceValid(device);
        }
        #endregion
    }
}
