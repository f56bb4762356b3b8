/*
 * Runs the desktop tool's startup and shutdown: it allows a single running copy through a named
 * mutex, refuses screens that are too small, lists HID device interfaces through SetupAPI, parses
 * VID, PID, MI and COL out of each link name, and matches them against the ProdClass tables. The
 * matched product key and firmware version are written under HKCU\galrazo. StartUpOnEvt must fill
 * ProdClass.PlugInProd and ProdClass.ActiveDev first, because _App_Activated builds the profile
 * path from ActiveDev and ExitOnEvt walks PlugInProd. The static m_hardwareService is shared by
 * the init methods, _App_Activated and ExitOnEvt. AutoClosingMessageBox shows the warnings with a
 * timeout in milliseconds.
 */
using Newtonsoft.Json;
using NLog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using DeviceLayer;
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;
using Zalvazo.Branding.Mainstream.Services.Hardware;
using Zalvazo.Diagnostics;
using System.Threading;
using System.Runtime.InteropServices;

namespace ConfigAp
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        // lg=0 trace, 1=Debug, 2=Info, 3=Warn, 4=Error,5=Fatal
        private static readonly Logger lg = LogManager.GetCurrentClassLogger();
        const int SW_SHOWNORMAL = 1;
        /// <summary>
        /// Created with initial ownership under a fixed name that every copy shares; a second
        /// process cannot own it, which is how the constructor detects an earlier copy.
        /// </summary>
        private readonly Mutex _mutex = new Mutex(true, MUTEXNAME);
        private const string MUTEXNAME = "c1d3cdb1-51ad-4c3a-bdb2-686f7dd10155";
        /// <summary>
        /// Static, so whichever init path ran last owns it; ExitOnEvt uninitializes and disposes it
        /// only when it is non-null.
        /// </summary>
        public static Zalvazo.RATPro.ProfiledDeviceHardwareService m_hardwareService;
        /// <summary>
        /// Set to true only inside _App_Activated, so its one-time setup block runs once per
        /// process; App_Activated only reads it for logging.
        /// </summary>
        bool IsActived = false;
        /// <summary>
        /// Time of the previous slot sync; _App_Activated measures the 40-second gap from here and
        /// moves it forward on every call.
        /// </summary>
        DateTime oldTime = DateTime.Now;
        /// <summary>
        /// Forces the first slot read in _App_Activated to happen regardless of the elapsed time.
        /// </summary>
        bool bfirstTime = true;
        /// <summary>
        /// Maps ProdClass product keys to their start routines; the keys must match the strings
        /// that StartUpOnEvt adds to ProdClass.PlugInProd.
        /// </summary>
        Dictionary<string, System.Action> Initialze = new Dictionary<string, System.Action>
        {
            { "DWS", DWSInit },
            { "BAT6PLUS", BAT6PLUSInit }
        };
        /// <summary>
        /// Maps product keys to shutdown routines; ExitOnEvt invokes only the BAT6PLUS entry.
        /// </summary>
        Dictionary<string, System.Action> Stop = new Dictionary<string, System.Action>
        {
            { "DWS", DWSStop },
            { "BAT6PLUS", BAT6PLUSStop }
        };

        public App()
        {
            // WaitOne with a zero timeout returns at once: true when this process owns the mutex,
            // false when another running copy holds it.
            if (!_mutex.WaitOne(TimeSpan.Zero))
            {
                ShowExistingWindow();
                Current.Shutdown();
            }
        }
        private bool WasRunning { get; set; }

        /// <summary>
        /// Brings the main window of the copy that owns the mutex forward, as LaunchAPAndLeave
        /// does from outside.
        /// </summary>
        private void ShowExistingWindow()
        {
            WasRunning = true;
            Process current = Process.GetCurrentProcess();
            foreach (Process process in Process.GetProcessesByName(current.ProcessName))
            {
                if (process.Id != current.Id && process.MainWindowHandle != IntPtr.Zero)
                {
                    ShowWindow(process.MainWindowHandle, SW_SHOWNORMAL);
                    SetForegroundWindow(process.MainWindowHandle);
                    break;
                }
            }
        }

        #region Win32 API
        // Import the SetForegroundWindow function from User32.DLL
        [System.Runtime.InteropServices.DllImport("User32.dll")]
        private static extern Boolean SetForegroundWindow(IntPtr hWnd);

        // Import the ShowWindow function from User32.DLL
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        #endregion

        #region StartUp
        /// <summary>
        /// Determine whether the handle is null, closed, or invalid
        /// </summary>
        public static bool IsHandleOpen(System.Runtime.InteropServices.SafeHandle handle)
        {
            // A null handle counts as not open, so callers can pass a CreateFile result without
            // checking it first.
            if (handle == null)
                return false;
            else
                return !handle.IsClosed && !handle.IsInvalid;
        }

        public void StartUpOnEvt(object sender, StartupEventArgs e)
        {
            lg.Debug("StartUp+++ 1");
            List<string> DevList = new List<string>();
            // WPF reports these sizes in device-independent units, so scaling shrinks them; a
            // 1920x1080 screen at 150% scaling reads as 1280x720 and fails the height test (720 <
            // 800).
            int iResX = (int)System.Windows.SystemParameters.PrimaryScreenWidth;
            int iResY = (int)System.Windows.SystemParameters.PrimaryScreenHeight;
            if (iResX < 1152 || iResY < 800)
            {
                lg.Debug("Display Warning");
                AutoClosingMessageBox.Show("Please set screen resolution Width >= 1600 and Height >= 900.\n Your resolution Widht: " + iResX.ToString() + "  Height: " + iResY.ToString() + "\n Also check your scale value is 100%.", "Warning", 10000);
                // Shutdown only queues the exit, so the rest of this method still runs afterwards.
                Current.Shutdown(1);
            }
            DevList.AddRange(GetPlugInDevLinkName());
            Guid transportGuid;
            ushort vid, pid, col, mi;
            ushort rev;
            foreach (string info in DevList)
            {
                // Every link name is tested against every product, so one device can add its key
                // once for each matching interface.
                LinkName.PartialParseLinkName(info, out transportGuid, out vid, out pid, out col, out mi, out rev);
                foreach (var prod in ProdClass.Product)
                {
                    lg.Debug("Product: " + prod.ToString());
                    // A name without an MI_ token leaves mi at 0xFFFF, so it matches only a
                    // product whose InterfaceMi entry is 0xFFFF.
                    if (vid == ProdClass.Vid[prod.Key] && pid == ProdClass.Pid[prod.Key] && mi == ProdClass.InterfaceMi[prod.Key])
                    {
                        // A Col entry of 0 accepts any collection, including names with no COL
                        // token (col stays 0xFFFF); any other entry must equal the parsed
                        // collection number.
                        if (ProdClass.Col[prod.Key] == 0 || col == ProdClass.Col[prod.Key]) // Collection
                        {
                            lg.Debug("PlugInProd: " + prod.Key);
                            ProdClass.PlugInProd.Add(prod.Key);
                            // Only a product whose Product value is 0 becomes ActiveDev and is
                            // stored as CurrentMouse; the profile folder path in _App_Activated is
                            // built from it.
                            if (ProdClass.Product[prod.Key] == 0)
                            {
                                ProdClass.ActiveDev = prod.Key;
                                RegistryKey GameMouseKey = Registry.CurrentUser.CreateSubKey("galrazo");
                                GameMouseKey.SetValue("CurrentMouse", prod.Key);
                                GameMouseKey.Close();
                            }
                            SafeFileHandle hFile;
                            // The handle is opened only to read the HID attributes below and is
                            // released before the next product is checked.
                            hFile = Kernel32.CreateFile(info, (-1073741824), 3, IntPtr.Zero, 3, 128, IntPtr.Zero);
                            if (IsHandleOpen(hFile))
                            {
                                Kernel32.HIDD_ATTRIBUTES DeviceAttributes = new Kernel32.HIDD_ATTRIBUTES();
                                DeviceAttributes.Size = Marshal.SizeOf(typeof(Kernel32.HIDD_ATTRIBUTES));
                                if (Kernel32.HidD_GetAttributes(hFile, ref DeviceAttributes) == true)
                                {
                                    // A version number of 0 is not written, so FirmVer keeps
                                    // whatever value an earlier run stored.
                                    if (DeviceAttributes.VersionNumber > 0)
                                    {
                                        lg.Debug("++++++ version number: " + DeviceAttributes.VersionNumber);
                                        RegistryKey GameMouseKey = Registry.CurrentUser.CreateSubKey("galrazo");
                                        GameMouseKey.SetValue("FirmVer", DeviceAttributes.VersionNumber.ToString());
                                        GameMouseKey.Close();
                                    }
                                }
                                hFile.Close();
                                hFile.SetHandleAsInvalid();
                                hFile.Dispose();
                            }
                        } // dev is plusin.
                    }
                }
            }
            // An empty PlugInProd means no link name matched any product; the box blocks for up to
            // 3 s before the shutdown is requested.
            if (ProdClass.PlugInProd.Count == 0)
            {
                AutoClosingMessageBox.Show("Can not find device, leave program.", "Warning", 3000);
                Application.Current.Shutdown();
            }
            else lg.Debug("StartUp-");
            // Start the device layer of each product found (a product with several matching
            // interfaces is listed more than once).
            foreach (var prod in ProdClass.PlugInProd.Distinct())
            {
                if (Initialze.ContainsKey(prod)) Initialze[prod].Invoke();
            }
        }

        public void ExitOnEvt(object sender, ExitEventArgs e)
        {
            // Null when no init routine ran, for example after the early shutdown paths.
            if (m_hardwareService != null)
            {
                m_hardwareService.Uninitialize();
                m_hardwareService.Dispose();
            }
            foreach (var prod in ProdClass.PlugInProd)
            {
                // Only BAT6PLUS has its Stop routine called here; any other plugged product is
                // handled only through m_hardwareService above.
                if (prod == "BAT6PLUS") Stop[prod].Invoke();
            }
            //0.0.2*.1 ---
            if (RegistryService.Instance.ReadFromRegistry("RatUtilityResetCount") == "0")
                RegistryService.Instance.WriteToRegistry("RatUtilityResetCount", "1");
            if (RegistryService.Instance.ReadFromRegistry("RatUtilityUacEnCount") == "0")
                RegistryService.Instance.WriteToRegistry("RatUtilityUacEnCount", "1");
            VerbosityTrace.TraceMsg(Reporter.Verbosity.Level1, Reporter.Component.ConfigApp, "Brivetia Util Exiting");
        }

        /// <summary>
        /// Logs, then runs _App_Activated, which changes IsActived and does the activation work.
        /// </summary>
        private void App_Activated(object sender, EventArgs e)
        {
            if (!IsActived)
            {
                lg.Debug("App_Activated++");
            }
            else
            {
                lg.Debug("App_Activated false");
            }
            lg.Debug("App_Activated--");
            _App_Activated(sender, e);
        }

        /// <summary>
        /// The first call starts the device interface, creates the hardware service and, when no
        /// profile name is stored in the registry, installs userdefault1.pr1 as the current
        /// profile. Every call then applies the profile matching the device slot.
        /// </summary>
        private void _App_Activated(object sender, EventArgs e)
        {
            if (!IsActived)
            {
                oldTime = DateTime.Now;
                DWSInterface.Instance.Start();
                m_hardwareService = new DWSProfiledDeviceHardwareService
                {
                    Pid = 3314,
                    Vid = 4815,
                };
                m_hardwareService.Initialize();
                IsActived = true;

                string filename = "";
                const string mouse = "mouse", defaultfilename = "userdefault1.pr1";
                // Check if profile file exist, if not, create it.
                RegistryKey gpmsKey = Registry.CurrentUser.CreateSubKey("galrazo");
                // A null or empty CurrentProFileName is what triggers creation of the default
                // profile; an existing name skips the whole block.
                filename = (string)gpmsKey.GetValue("CurrentProFileName");
                if (String.IsNullOrEmpty(filename))
                {
                    var documentPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                    // The path becomes Documents\galrazo\mouse\<ActiveDev>\, so ActiveDev must
                    // already be set by StartUpOnEvt.
                    var savedpath = "\\galrazo\\" + mouse + "\\" + ProdClass.ActiveDev + "\\";
                    var Combinedpath = documentPath + savedpath;
                    // Create a default profile file 
                    if (System.IO.File.Exists("default.pr1"))
                    {
                        // Copies default.pr1 from the working directory and overwrites any
                        // existing userdefault1.pr1; File.Copy does not create the target folder,
                        // which must already exist.
                        File.Copy(".\\default.pr1", Combinedpath + defaultfilename, true);
                    }
                    // Combine the user profile file name.
                    if (System.IO.File.Exists(Combinedpath + defaultfilename))
                    {
                        filename = Combinedpath + defaultfilename;
                        string toname = Path.GetFileName(filename);
                        // Stores the name without its extension ("userdefault1.pr1" gives
                        // "userdefault1") and the folder path with a trailing backslash, so the
                        // two values join back into a path by plain concatenation.
                        gpmsKey.SetValue("CurrentProFileName", toname.Split('.')[0]);
                        gpmsKey.SetValue("CurrentProFilePath", Path.GetDirectoryName(filename) + "\\");
                        // Needs a MainWindow that holds an element named PersonalMouse of type
                        // Label; the cast throws if the element is of another type.
                        var cc = (Label)Current.MainWindow.FindName("PersonalMouse");
                        cc.Content = defaultfilename.Split('.')[0];
                    }
                    DWSInterface.Instance.ChangeCurentModeFile(1);
                    DWSInterface.Instance.RestoreBtnColor(1);
                    // Profile file 1 is paired with device profile number 0, the same offset of
                    // one that is used below for bProfileId.
                    DWSInterface.Instance.SetProfileNumber(0);
                    // Gives the device time after the profile change before the data is read back.
                    Thread.Sleep(100);
                    DWSInterface.Instance.ReloadData();
                } // create default profile file.
                gpmsKey.Close();
                DWSInterface.Instance.EnableFirmwareApMode();
            } // if !IsActived
            byte bslot = 0;
            int bProfileId = 0;
            DateTime now = DateTime.Now;
            // Whole seconds, truncated: a gap of 40.9 s gives 40, which is not above 40, so no
            // slot read happens.
            int diff = (int)((now = DateTime.Now) - oldTime).TotalSeconds;
            Debug.WriteLine("Diff: " + diff);
            if (diff > 40 || bfirstTime == true)
            {
                bfirstTime = false;
                Debug.WriteLine("Fire Timer.");
                int retry = 0;
                // With a bound of 1 the slot is read a single time; a value above 4 only ends the
                // loop.
                for (retry = 0; retry < 1; retry++)
                {
                    bslot = DWSInterface.Instance.GetCurrentSlot();
                    Debug.WriteLine("bSlot: " + bslot);
                    if (bslot > 4) continue;
                    break;
                } // retry
                if (bslot > 4)
                {
                    AutoClosingMessageBox.Show("Can not find device, so leave program.", "Warning", 3000);
                    Current.Shutdown();
                    return;
                }
                // The device slot is zero-based and profile files are one-based, so slot 2 selects
                // profile 3. When no read happened, no profile is applied.
                bProfileId = bslot + 1;
                DWSInterface.Instance.ChangeCurentModeFile(bProfileId);
                DWSInterface.Instance.RestoreBtnColor(bProfileId);
            }
            // Moving oldTime on every call means the 40-second gap is measured from the previous
            // activation, not from the last slot read.
            oldTime = now;
        }
        private static void DWSInit()
        {
            lg.Debug("DWSInit+");
            DWSInterface.Instance.Start();
            // Unlike _App_Activated, this path sets no Pid or Vid on the service.
            m_hardwareService = new DWSProfiledDeviceHardwareService();
            m_hardwareService.Initialize();
            lg.Debug("DWSInit-");
        }

        private static void BAT6PLUSInit()
        {
            lg.Debug("BAT6PLUSInit+");
            BAT6PLUSInterface.Instance.Start();
            m_hardwareService = new BAT6PLUSProfiledDeviceHardwareService
            {
                Pid = 3089,
                Vid = 1848,
            };
            m_hardwareService.Initialize();
            lg.Debug("BAT6PLUSInit -");
        }

        /// <summary>
        /// CreateSubKey opens the key or creates it, so a missing key gives 0. The cast needs a
        /// DWORD value; a value of another type, such as a string, throws InvalidCastException.
        /// </summary>
        static int ReadFromRegistry(string name)
        {
            int ver = 0;
            RegistryKey key = Registry.CurrentUser.CreateSubKey("galrazo");
            if (key.GetValue(name) != null)
            {
                ver = (int)key.GetValue(name);
            }
            key.Close();
            return ver;
        }

        static void DWSStop()
        {
            DWSInterface.Instance.Stop();
            DWSInterface.Instance.Dispose();
        }
        static void BAT6PLUSStop()
        {
            // The BAT6PLUS interface is stopped and disposed only when DeviceInitial reads exactly
            // 1.
            if (ReadFromRegistry("DeviceInitial") == 1)
            {
                BAT6PLUSInterface.Instance.Stop();
                BAT6PLUSInterface.Instance.Dispose();
            }
        }
        #endregion

        #region Enum Dev
        /// <summary>
        /// Enumerates every present HID device interface and returns one link name per interface,
        /// built from the instance ID rather than from the interface detail path.
        /// </summary>
        public unsafe List<string> GetPlugInDevLinkName()
        {
            Guid HidGuid;
            HID.HidD_GetHidGuid(out HidGuid);
            IntPtr deviceInfoSet = SetupAPI.SetupDiGetClassDevs(ref HidGuid, IntPtr.Zero, IntPtr.Zero, 26u);
            if (deviceInfoSet == IntPtr.Zero)
            {
                Debug.WriteLine("EnumerateExistingDevices: failed deviceInfoSet = 0");
                return null;
            }
            // The index that SetupDiEnumDeviceInterfaces walks; it grows by one per interface
            // until the call reports no more items.
            uint memberIndex = 0;
            List<string> lstDev = new List<string>();
            try
            {
                while (true)
                {
                    SetupAPI.SP_DEVICE_INTERFACE_DATA deviceInterfaceData = new SetupAPI.SP_DEVICE_INTERFACE_DATA();
                    deviceInterfaceData.Size = (uint)Marshal.SizeOf(typeof(SetupAPI.SP_DEVICE_INTERFACE_DATA));
                    if (SetupAPI.SetupDiEnumDeviceInterfaces(deviceInfoSet, IntPtr.Zero, ref HidGuid, memberIndex, ref deviceInterfaceData) == 0)
                    {
                        var err = Marshal.GetLastWin32Error();
                        // The code that the log line calls "No more items" ends the enumeration
                        // normally; any other failure throws Win32Exception.
                        if (err != 259)
                        {
                            Debug.WriteLine("EnumerateExistingDevices: SetupDiEnumDeviceInterfaces failed Error code: " + err);
                            throw new System.ComponentModel.Win32Exception(err);
                        }
                        Debug.WriteLine("EnumerateExistingDevices: SetupDiEnumDeviceInterfaces: No more items");
                        break;
                    }

                    // Determine the device interface path
                    uint requiredSize;
                    SetupAPI.SP_DEVINFO_DATA deviceInfoData = new SetupAPI.SP_DEVINFO_DATA();
                    deviceInfoData.Size = (uint)Marshal.SizeOf(typeof(SetupAPI.SP_DEVINFO_DATA));
                    // Called with no buffer only to fill deviceInfoData for the instance ID call; the
                    // failure that the log calls insufficient data is expected, and requiredSize is
                    // not used.
                    if (SetupAPI.SetupDiGetDeviceInterfaceDetail(deviceInfoSet, ref deviceInterfaceData, IntPtr.Zero, 0, out requiredSize, ref deviceInfoData) == 0)
                    {
                        var err = Marshal.GetLastWin32Error();
                        if (err != 122)
                        {
                            Debug.WriteLine("EnumerateExistingDevices: SetupDiGetDeviceInterfaceDetail failed Error code: " + err);
                            throw new System.ComponentModel.Win32Exception(err);
                        }
                        Debug.WriteLine("EnumerateExistingDevices: SetupDiGetDeviceInterfaceDetail: Insufficent data");
                    }

                    // Get the InstanceId
                    uint reqSize = 260;
                    // A 260-character buffer; an instance ID that does not fit makes the call fail and
                    // throw.
                    StringBuilder instanceId = new StringBuilder(260);
                    if (SetupAPI.SetupDiGetDeviceInstanceId(deviceInfoSet, ref deviceInfoData, instanceId, reqSize, ref reqSize) == 0)
                    {
                        var err = Marshal.GetLastWin32Error();
                        Debug.WriteLine("EnumerateExistingDevices: SetupDiGetDeviceInstanceId failed Error code: " + err);
                        throw new System.ComponentModel.Win32Exception(err);
                    }

                    // Builds \\?\ plus the instance ID with backslashes changed to '#' plus #{guid}.
                    // For example, HID\VID_1234&PID_ABCD&MI_01&COL02\7&1A2B&0&0001 becomes
                    // \\?\HID#VID_1234&PID_ABCD&MI_01&COL02#7&1A2B&0&0001#{guid}.
                    string strDev = "\\\\?\\" + instanceId.ToString().Replace('\\', '#') + "#{" + HidGuid.ToString() + "}";
                    lstDev.Add(strDev);
                    memberIndex++;
                }
                return lstDev;
            }
            finally
            {
                SetupAPI.SetupDiDestroyDeviceInfoList(deviceInfoSet);
            }
        }
        #endregion
    }

    /// <summary>
    /// Reads the transport GUID, VID, PID, collection, interface and revision out of a HID link
    /// name (moved out of App, which only calls it).
    /// </summary>
    public static class LinkName
    {
        #region Parse
        public static void PartialParseLinkName(string linkName, out Guid transportGuid, out ushort vid, out ushort pid, out ushort col, out ushort mi, out ushort rev)
        {
            ParseLinkName(linkName, out transportGuid, out vid, out pid, out col, out mi, out rev);
        }

        private static void ParseLinkName(string linkName, out Guid transportGuid, out ushort vid, out ushort pid, out ushort col, out ushort mi, out ushort rev)
        {
            transportGuid = GetTransportGuid(linkName);

            vid = 0;
            pid = 0;
            rev = 0;
            // 0xFFFF marks a missing COL or MI token; the product match in StartUpOnEvt compares
            // against these sentinels.
            col = 0xFFFF;
            mi = 0xFFFF;
            // Both parsers always run; Type2 runs second, so any field it writes overrides Type1.
            // A failed TryParse writes 0 into its out value, so a failed parse in Type2 overwrites
            // a good Type1 value.
            ParseLinkNameType1(linkName, ref vid, ref pid, ref col, ref mi, ref rev);
            ParseLinkNameType2(linkName, ref vid, ref pid, ref col, ref mi, ref rev);
        }

        private static void ParseLinkNameType2(string linkName, ref ushort vid, ref ushort pid, ref ushort col, ref ushort mi, ref ushort rev)
        {
            // Splits the second '#' segment on '_' and then on '&'. With
            // VID_1234&PID_ABCD&MI_01&COL02 the pieces are VID, 1234&PID, ABCD&MI and 01&COL02,
            // and only COL02 gives a value (col = 2).
            string[] segments = linkName.Split('#');
            if (segments.Length > 2)
            {
                string[] split = segments[1].Split('_');
                if (split.Length != 0)
                {
                    foreach (string item in split)
                    {
                        string[] split2 = item.Split('&');
                        if (split2.Length >= 2)
                        {
                            if (split2[0].StartsWith("VID", StringComparison.OrdinalIgnoreCase))
                            {
                                if (!uint.TryParse(split2[1].Substring(2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out uint value))
                                    Debug.WriteLine("Device: ", "Failed to Parse: " + split2[1].Substring(2) + " in to a hex number (VID)");
                                // The value is assigned even when the parse failed, in which case
                                // TryParse left it at 0.
                                vid = (ushort)value;
                            }
                            if (split2[0].StartsWith("PID", StringComparison.OrdinalIgnoreCase))
                            {
                                if (!ushort.TryParse(split2[1], System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out pid))
                                    Debug.WriteLine("Device: ", "Failed to Parse: " + split2[1] + " in to a hex number (PID)");
                            }
                            if (split2[1].StartsWith("MI_", StringComparison.OrdinalIgnoreCase))
                            {
                                if (!ushort.TryParse(split2[1].Substring(3), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out mi))
                                    Debug.WriteLine("Device: ", "Failed to Parse: " + split2[1].Substring(3) + " in to a hex number (MI)");
                            }
                            foreach (string token in split2)
                            {
                                // Every '&' part is scanned, so a COL token in either position
                                // sets col.
                                if (token.StartsWith("COL", StringComparison.OrdinalIgnoreCase))
                                    if (!ushort.TryParse(token.Substring(3), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out col))
                                        Debug.WriteLine("Device: ", "Failed to Parse: " + token.Substring(3) + " in to a hex number (COL)");
                            }
                            if (split2[0].StartsWith("REV", StringComparison.OrdinalIgnoreCase))
                            {
                                if (!ushort.TryParse(split2[1], System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out rev))
                                    Debug.WriteLine("Device: ", "Failed to Parse: " + split2[1] + " in to a hex number (REV)");
                            }
                        }
                    }
                }
            }
        }

        private static void ParseLinkNameType1(string linkName, ref ushort vid, ref ushort pid, ref ushort col, ref ushort mi, ref ushort rev)
        {
            string[] segments = linkName.Split('#');
            if (segments.Length > 2)
            {
                // For VID_1234&PID_ABCD&MI_01&COL02 this yields vid 0x1234, pid 0xABCD, mi 1 and
                // col 2; all numbers are read as hex with the invariant culture.
                string[] split = segments[1].Split('&');
                if (split.Length != 0)
                {
                    foreach (string item in split)
                    {
                        if (item.StartsWith("VID_", StringComparison.OrdinalIgnoreCase))
                        {
                            if (!ushort.TryParse(item.Substring(4), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out vid))
                                Debug.WriteLine("Device: ", "Failed to Parse: " + item.Substring(4) + " in to a hex number (VID)");
                        }
                        if (item.StartsWith("PID_", StringComparison.OrdinalIgnoreCase))
                        {
                            if (!ushort.TryParse(item.Substring(4), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out pid))
                                Debug.WriteLine("Device: ", "Failed to Parse: " + item.Substring(4) + " in to a hex number (PID)");
                        }
                        if (item.StartsWith("MI_", StringComparison.OrdinalIgnoreCase))
                        {
                            if (!ushort.TryParse(item.Substring(3), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out mi))
                                Debug.WriteLine("Device: ", "Failed to Parse: " + item.Substring(3) + " in to a hex number (MI)");
                        }
                        if (item.StartsWith("COL", StringComparison.OrdinalIgnoreCase))
                        {
                            if (!ushort.TryParse(item.Substring(3), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out col))
                                Debug.WriteLine("Device: ", "Failed to Parse: " + item.Substring(3) + " in to a hex number (COL)");
                        }
                        if (item.StartsWith("REV", StringComparison.OrdinalIgnoreCase))
                        {
                            if (!ushort.TryParse(item.Substring(3), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out rev))
                                Debug.WriteLine("Device: ", "Failed to Parse: " + item.Substring(3) + " in to a hex number (REV)");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns Guid.Empty unless the first '_' or '&amp;' token of the second '#' segment is at
        /// least as long as a formatted GUID and parses as one. For HID#VID_1234... the first token
        /// is "VID", so the result is Guid.Empty.
        /// </summary>
        private static Guid GetTransportGuid(string linkName)
        {
            Guid transportGuid = Guid.Empty;
            string[] segments = linkName.Split('#');

            if (segments.Length < 2)
                return transportGuid;

            segments = segments[1].Split(new[] { '_', '&' });
            try
            {
                // Guid.NewGuid().ToString() is always 36 characters in the default format, so this
                // is only a length gate before parsing.
                if (segments[0].Length >= Guid.NewGuid().ToString().Length)
                {
                    transportGuid = new Guid(segments[0]);  // This Guid is supplied by the transport
                }
            }
            catch
            {
                // ignored
            }
            return transportGuid;
        }
        #endregion
    }

    public partial class AutoClosingMessageBox
    {
        System.Threading.Timer _timeoutTimer;
        string _caption;
        const int WM_CLOSE = 0x0010;

        [DllImport("user32.dll", SetLastError = true)]
        static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// The timer is one-shot: it is due after timeout milliseconds and has an infinite period.
        /// MessageBox.Show blocks until the box closes, and the using block then disposes the
        /// timer, which stops further callbacks when the user closes the box first.
        /// </summary>
        AutoClosingMessageBox(string text, string caption, int timeout)
        {
            _caption = caption;
            _timeoutTimer = new System.Threading.Timer(OnTimerElapsed,
                null, timeout, System.Threading.Timeout.Infinite);
            using (_timeoutTimer)
                MessageBox.Show(text, caption);
        }
        /// <summary>
        /// Blocks the caller until the box is closed, for example up to 10 s for the resolution
        /// warning and 3 s for the device warnings.
        /// </summary>
        public static void Show(string text, string caption, int timeout)
        {
            new AutoClosingMessageBox(text, caption, timeout);
        }
        /// <summary>
        /// Closes the box (the dialog window class #32770 with this caption) once the timeout is
        /// over.
        /// </summary>
        void OnTimerElapsed(object state)
        {
            IntPtr mbWnd = FindWindow("#32770", _caption);
            if (mbWnd != IntPtr.Zero)
                SendMessage(mbWnd, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
            _timeoutTimer.Dispose();
        }
    }
}
