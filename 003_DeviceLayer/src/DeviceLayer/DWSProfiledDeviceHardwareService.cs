/*
 * Validates a device for the DWS profile service. DWSInterface.Instance must accept the device,
 * and then its profiles must load without throwing. Success is traced at Level5. A load failure is
 * logged to debug and trace output and turns the result into false.
 */
using System;
using System.Diagnostics;
using Zalvazo.Devices;
using Zalvazo.RATPro;
using Zalvazo.HardwareControl;
using Zalvazo.Diagnostics;


namespace DeviceLayer
{
    class DWSProfiledDeviceHardwareService : ProfiledDeviceHardwareService
    {
        #region Public Interface Functions

        /// <summary>
        /// IsDeviceValid - Is this interface device valid.
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public override bool IsDeviceValid(Device device)
        {
            // A rejection here returns false without loading any profiles.
            bool isValid = DWSInterface.Instance.IsDeviceValid(device);

            if (isValid)
            {
                try
                {
                    // If profile loading throws, the device counts as invalid even though the
                    // interface accepted it.
                    this.LoadDeviceProfiles(device);
                    VerbosityTrace.TraceMsg(Reporter.Verbosity.Level5, Reporter.Component.ConfigApp, "DWSProfiledDeviceHardwareService.IsDeviceValid OK");
                }
                catch (Exception e)
                {
                    // Any exception type lands here.
                    isValid = false;
                    Debug.WriteLine("DWSProfiledDeviceHardwareService.IsDeviceValid : [" + e.Message + "]");
                    VerbosityTrace.TraceMsg(Reporter.Verbosity.Level5, Reporter.Component.ConfigApp, "BAT6PLUSProfiledDeviceHardwareService.IsDeviceValidNG : [" + e.Message + "]");
                    VerbosityTrace.TraceMsg(Reporter.Verbosity.Level5, Reporter.Component.ConfigApp, "-----------------------------------------------------");
                    VerbosityTrace.TraceMsg(Reporter.Verbosity.Level5, Reporter.Component.ConfigApp, "-----DWSProfiledDeviceHardwareService.IsDeviceValid NG-----");
                    VerbosityTrace.TraceMsg(Reporter.Verbosity.Level5, Reporter.Component.ConfigApp, "-----------------------------------------------------");
                    // Same value as the final return, because isValid was just cleared.
                    return (isValid);
                }
            }

            return (isValid);
        }

        #endregion // Public Interface Functions
    }
}
