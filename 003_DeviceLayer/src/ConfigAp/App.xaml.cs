/*
 * Handles application exit. Before the exit trace is written, two counters kept through
 * RegistryService are moved from "0" to "1". StartUpOnEvt has an empty body.
 */
using System.Windows;
using Microsoft.Win32;
using Zalvazo.RATPro;
using Zalvazo.Devices;
using Zalvazo.HardwareControl;
using Zalvazo.Diagnostics;

namespace ConfigAp
{
    /// <summary>
    /// App.xaml 的互動邏輯
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// This static field is shared process-wide and starts as null.
        /// </summary>
        public static ProfiledDeviceHardwareService m_hardwareService = null;

        //----------------------------------------------------
        public void StartUpOnEvt(object sender, StartupEventArgs e)
        {
        }
        //----------------------------------------------------
        public void ExitOnEvt(object sender, System.Windows.ExitEventArgs e)
        {
            //0.0.2*.1 ---
            if (RegistryService.Instance.ReadFromRegistry("RatUtilityResetCount") == "0")
                RegistryService.Instance.WriteToRegistry("RatUtilityResetCount", "1");
            // Each counter is rewritten only when it reads exactly "0". A missing value (null) or
            // any other text leaves it as it is, so running the exit handler again has no further
            // effect.
            if (RegistryService.Instance.ReadFromRegistry("RatUtilityUacEnCount") == "0")
                RegistryService.Instance.WriteToRegistry("RatUtilityUacEnCount", "1");
            // Logged at Level1 after both registry checks, so the trace shows that exit handling
            // reached its end.
            VerbosityTrace.TraceMsg(Reporter.Verbosity.Level1, Reporter.Component.ConfigApp, "Brivetia Util Exiting");
        }
    }
    public class AutoClosingMessageBox
    {
    }
}
