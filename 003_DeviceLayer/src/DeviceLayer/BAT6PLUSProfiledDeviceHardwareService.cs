/*
 * Validates a device for the BAT6PLUS profile service in two stages. First the BAT6PLUSInterface
 * singleton must accept the device, which creates that singleton on first use. Then the device's
 * profiles must load without an exception. A plug-in check on the main window's hardware object
 * follows, and a positive result from it is only logged. Any exception from these steps makes the
 * device invalid.
 */
using System;
using System.Diagnostics;
using System.Windows;
using Zalvazo.Devices;
using Zalvazo.RATPro;
using Zalvazo.HardwareControl;
using Zalvazo.Diagnostics;
using ConfigAp;

namespace DeviceLayer
{
    class BAT6PLUSProfiledDeviceHardwareService : ProfiledDeviceHardwareService
    {
        #region Public Interface Functions

        /// <summary>
        /// IsDeviceValid - Is this interface device valid.
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public override bool IsDeviceValid(Device device)
        {
            // A rejection here skips profile loading entirely.
            bool isValid = BAT6PLUSInterface.Instance.IsDeviceValid(device);

            if (isValid)
            {
                try
                {
                    //0.0.2*.4
                    this.LoadDeviceProfiles(device);
                    // if either one not valid 
                    if (((Zalvazo.HardwareControl.PlugInInterferent)MainWindow.SR.InterHardware).IsXhciDefferent())
                    {
                        // A true result from IsXhciDefferent is only traced, and isValid stays
                        // true.
                        VerbosityTrace.TraceMsg(Reporter.Verbosity.Level1, Reporter.Component.ConfigApp, "ProfileHardwareService.IsDeviceValid : DLL Account NG  !!");
                    }
                }
                catch (Exception e)
                {
                    // Exceptions from LoadDeviceProfiles, the PlugInInterferent cast
                    // (InvalidCastException) or a null MainWindow.SR.InterHardware all end here
                    // and turn the result into false.
                    isValid = false;
                    Debug.WriteLine("ProfileHardwareService.IsDeviceValid : [" + e.Message + "]");
                    VerbosityTrace.TraceMsg(Reporter.Verbosity.Level5, Reporter.Component.ConfigApp, "ProfileHardwareService.IsDeviceValid : [" + e.Message + "]");
                    VerbosityTrace.TraceMsg(Reporter.Verbosity.Level5, Reporter.Component.ConfigApp, "-------------------------------");
                    VerbosityTrace.TraceMsg(Reporter.Verbosity.Level5, Reporter.Component.ConfigApp, "-----BAT6PLUSProfiledDeviceHardwareService.IsDeviceValid --FAIL------");
                    VerbosityTrace.TraceMsg(Reporter.Verbosity.Level5, Reporter.Component.ConfigApp, "-------------------------------");                    
                    // Returning here gives the same value as the final return, because isValid was
                    // just set to false.
                    return (isValid);
                }
            }

            return (isValid);
        }

        #endregion // Public Interface Functions
    }
}
