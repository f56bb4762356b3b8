/*
 * Holds the shared static state and fixed lookup tables for the mouse configuration API, and
 * exposes each profile's settings as bindable properties over raw profile bytes. The static
 * constructor runs once and fills in everything the rest of the class reads: folders and file
 * extensions, command byte arrays, background workers, the key-function table, the LED mode names
 * and the macro memory layout. ProfileStData keeps one byte array per profile in FullData and
 * selects the active one through ProfileNum, so every setting property reads or writes a fixed
 * offset in that array and raises PropertyChanged for WPF bindings. Only the ProfileMax and
 * ProfileNum setters talk to the device: they read address 0x94 and, when the packed value
 * differs, write the level, enable the setting and pause. Every other setter changes bytes in
 * memory only.
 */
using Microsoft.Win32;
using Newtonsoft.Json;
using NLog;
using OpenHardwareMonitor.Hardware;
using Zalvazo;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO.MemoryMappedFiles;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
namespace ConfigAp.handle
{
    public partial class API
    {
        /// <summary>
        /// Text constants for the macro run modes. Anything stored or compared against a macro's
        /// method should come from these getters, so the spelling stays in one place.
        /// </summary>
        public static class Macro_Method
        {
            public static string Repeat { get { return "Repeat"; } }
            public static string RUN_PRESSED { get { return "RUN_PRESSED"; } }
            public static string RUN_LOOP { get { return "RUN_LOOP"; } }
        }
        /// <summary>
        /// The getter names differ from the text they return (WithDelay returns "With_Delay").
        /// Saved or compared values must therefore use the returned strings, not the member names.
        /// </summary>
        public static class Macro_DelayMode
        {
            public static string WithDelay { get { return "With_Delay"; } }
            public static string SetDelay { get { return "Set_Delay"; } }
            public static string NoDelay { get { return "No_Delay"; } }
        }
        /// <summary>
        /// Runs once, before API is first used, and gives every static a starting value. Some lines
        /// read values assigned earlier in the same body. For example, the macro address block uses
        /// MacroSize, which is set just above it.
        /// </summary>
        static API()
        {
            // All three folders sit under the user's Documents folder and end in a backslash. The
            // extensions include their leading dot, so a path is just folder + name + ProfileExt,
            // for example "...\\Profile\\abc.pf".
            ProfileFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "\\TestAP\\Profile\\";
            MacroFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "\\TestAP\\Macro\\";
            MacroCacheFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "\\TestAP\\MacroCache\\";
            ProfileExt = ".pf";
            MacroExt = ".mac";
            EEPROM_ID_AP_DATA = 0x01;
            LaunchAP_Run = false;

            // These start as empty strings rather than null, so comparisons and concatenation on
            // them work before any device or application has been seen.
            ModelName = string.Empty;
            CurrentApp = string.Empty;
            NowApp = string.Empty;

            Enable_Macro_Record = false;
            StandardDevice = false;

            // All modifier flags start cleared, so no key is treated as held when the program
            // starts.
            keydown = false;
            Lctrl = false;
            Lshift = false;
            Lalt = false;
            Lwin = false;
            Rctrl = false;
            Rshift = false;
            Ralt = false;
            Rwin = false;
            // MacroUIData is an ObservableCollection, so lists bound to it refresh as rows are
            // added or removed. D starts as a single empty row.
            D = new Data();
            MacroUIData = new ObservableCollection<Data>();

            // The first byte of each of these three command arrays is 0x0C, the same value
            // assigned to ReportID further down.
            ButtonTestMode = new byte[] { 0x0C, LEDZONE1_Color_2_R, 0x06, 0x01, 0x00 };              // command = 0x06, Enable = 0x01/0x00 second Enable
            LEDInit = new byte[]    { 0x0C, LEDZONE1_Color_2_R, 0x03, 0x02, 0x02, 0x00 };          // command = 0x03, writebyte number = 0x02, zone = 0x02, fix = 0x00
            Leave_ButtonTestMode = new byte[] { 0x0C, LEDZONE1_Color_2_R, 0x06, 0x00, 0x00 };      // command = 0x06, Enable = 0x00

            // One flag per index up to DPI1Y_High, all false at start.
            ButtonState = new bool[DPI1Y_High];

            SensorID = 0;
            DPIStep = B10Parameter2;
            ThreadFlag = false;
            Retry = 0;
            NowProfile = 0;
            NowDPI = 0;
            ErrorData = LEDZONE2_Color_4_B;
            ReportID = 0x0C;
            UseDevice = string.Empty;
            DeviceInfo = new ArrayList();
            UseReportLength = 0x00;
            Is_Feature_Input_Interrupt_Report = 0x00;

            // Two-dimensional table with five string columns per row and LEDZONE1_Color_3_R rows,
            // all null until filled.
            GeviceInfo = new string[LEDZONE1_Color_3_R, 5];

            // Each job gets its own BackgroundWorker. RunWorkerAsync throws while that same worker
            // is busy, so separate instances let different read, write and reset jobs be started
            // independently.
            LinkProgram = new System.ComponentModel.BackgroundWorker();
            ResetAllProfiles_Thread = new System.ComponentModel.BackgroundWorker();
            Reset_Quasatia_AllProfiles_Thread = new System.ComponentModel.BackgroundWorker();
            Reset_Quasatia_MP413_AllProfiles_Thread = new System.ComponentModel.BackgroundWorker();
            Reset_Quasatia_MP445_AllProfiles_Thread = new System.ComponentModel.BackgroundWorker();
            Reset_Quasatia_MP454_AllProfiles_Thread = new System.ComponentModel.BackgroundWorker();
            ResetLowEndAllProfiles_Thread = new System.ComponentModel.BackgroundWorker();


            Write_MEM_BLOCK_Thread = new System.ComponentModel.BackgroundWorker();
            WriteProfileBlock_Thread = new System.ComponentModel.BackgroundWorker();
            WriteLowEndProfileBlock_Thread = new System.ComponentModel.BackgroundWorker();
            ReadProfileBlock_Thread = new System.ComponentModel.BackgroundWorker();
            ReadLowEndProfileBlock_Thread = new System.ComponentModel.BackgroundWorker();
            ReadOnebyteProfile_Thread = new System.ComponentModel.BackgroundWorker();
            WriteOnebyteProfile_Thread = new System.ComponentModel.BackgroundWorker();
            GetLEDZONE_Thread = new System.ComponentModel.BackgroundWorker();

            // 41 entries, each equal to its own index, from 0x00 to 0x28.
            SensorAcc = new byte[]
            {
               0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0A, 0x0B, 0x0C, 0x0D, 0x0E, 0x0F,
               0x10, 0x11, 0x12, 0x13, 0x14, 0x15, 0x16, 0x17, 0x18, 0x19, 0x1A, 0x1B, 0x1C, 0x1D, 0x1E, 0x1F,
               0x20, 0x21, 0x22, 0x23, 0x24, 0x25, 0x26, 0x27, 0x28
            };

            // Profile Set
            UseProfile = 0x01;
            ProfileData = new ProfileStData();
            ProfileDefaultData = new ProfileStData();
            ProfileDefaultData.FullData = DefaultProfiles();
            ProfileTempData = new ProfileStData();



            // Each row is a display label in column 0 followed by five two-digit hex strings, read
            // as KeyFunction[row, column]. Keyboard rows all share "02" in column 1, mouse-button
            // rows "01" and media rows "03". Modifier rows carry a single bit in column 2 (01
            // through 80), while ordinary keys put their code in column 3. DISABLE is "FF" in
            // every field. Row order is significant to any code that looks up by index.
            KeyFunction = new string[,]{
                {"A","02","00","04","00","00"},
                {"B","02","00","05","00","00"},
                {"C","02","00","06","00","00"},
                {"D","02","00","07","00","00"},
                {"E","02","00","08","00","00"},
                {"F","02","00","09","00","00"},
                {"G","02","00","0A","00","00"},
                {"H","02","00","0B","00","00"},
                {"I","02","00","0C","00","00"},
                {"J","02","00","0D","00","00"},
                {"K","02","00","0E","00","00"},
                {"L","02","00","0F","00","00"},
                {"M","02","00","10","00","00"},
                {"N","02","00","11","00","00"},
                {"O","02","00","12","00","00"},
                {"P","02","00","13","00","00"},
                {"Q","02","00","14","00","00"},
                {"R","02","00","15","00","00"},
                {"S","02","00","16","00","00"},
                {"T","02","00","17","00","00"},
                {"U","02","00","18","00","00"},
                {"V","02","00","19","00","00"},
                {"W","02","00","1A","00","00"},
                {"X","02","00","1B","00","00"},
                {"Y","02","00","1C","00","00"},
                {"Z","02","00","1D","00","00"},
                {"1","02","00","1E","00","00"},
                {"2","02","00","1F","00","00"},
                {"3","02","00","20","00","00"},
                {"4","02","00","21","00","00"},
                {"5","02","00","22","00","00"},
                {"6","02","00","23","00","00"},
                {"7","02","00","24","00","00"},
                {"8","02","00","25","00","00"},
                {"9","02","00","26","00","00"},
                {"0","02","00","27","00","00"},
                {"Enter","02","00","28","00","00"},
                {"Esc","02","00","29","00","00"},
                {"Backspace","02","00","2A","00","00"},
                {"Tab","02","00","2B","00","00"},
                {"Space","02","00","2C","00","00"},
                {"-","02","00","2D","00","00"},
                {"=","02","00","2E","00","00"},
                {"[","02","00","2F","00","00"},
                {"]","02","00","30","00","00"},
                {"\\","02","00","31","00","00"},
                {"Europe 1","02","00","32","00","00"},
                {";","02","00","33","00","00"},
                {"'","02","00","34","00","00"},
                {"`","02","00","35","00","00"},
                {",","02","00","36","00","00"},
                {".","02","00","37","00","00"},
                {"/","02","00","38","00","00"},
                {"CapsLock","02","00","39","00","00"},
                {"F1","02","00","3A","00","00"},
                {"F2","02","00","3B","00","00"},
                {"F3","02","00","3C","00","00"},
                {"F4","02","00","3D","00","00"},
                {"F5","02","00","3E","00","00"},
                {"F6","02","00","3F","00","00"},
                {"F7","02","00","40","00","00"},
                {"F8","02","00","41","00","00"},
                {"F9","02","00","42","00","00"},
                {"F10","02","00","43","00","00"},
                {"F11","02","00","44","00","00"},
                {"F12","02","00","45","00","00"},
                {"PrintScreen","02","00","46","00","00"},
                {"ScrollLock","02","00","47","00","00"},
                {"Break/Pause","02","00","48","00","00"},
                {"Insert","02","00","49","00","00"},
                {"Home","02","00","4A","00","00"},
                {"PageUp","02","00","4B","00","00"},
                {"Delete","02","00","4C","00","00"},
                {"End","02","00","4D","00","00"},
                {"PageDown","02","00","4E","00","00"},
                {"RIGHT ARROW","02","00","4F","00","00"},
                {"LEFT ARROW","02","00","50","00","00"},
                {"DOWN ARROW","02","00","51","00","00"},
                {"UP ARROW","02","00","52","00","00"},
                {"NumLock","02","00","53","00","00"},
                {"KeyPad/","02","00","54","00","00"},
                {"KeyPad*","02","00","55","00","00"},
                {"KeyPad-","02","00","56","00","00"},
                {"KeyPad+","02","00","57","00","00"},
                {"KeyPad Enter","02","00","58","00","00"},
                {"KeyPad1","02","00","59","00","00"},
                {"KeyPad2","02","00","5A","00","00"},
                {"KeyPad3","02","00","5B","00","00"},
                {"KeyPad4","02","00","5C","00","00"},
                {"KeyPad5","02","00","5D","00","00"},
                {"KeyPad6","02","00","5E","00","00"},
                {"KeyPad7","02","00","5F","00","00"},
                {"KeyPad8","02","00","60","00","00"},
                {"KeyPad9","02","00","61","00","00"},
                {"KeyPad0","02","00","62","00","00"},
                {"KeyPad.","02","00","63","00","00"},
                {"Europe 2","02","00","64","00","00"},
                {"App","02","00","65","00","00"},
                {"Keyboard Power","02","00","66","00","00"},
                {"KeyPad=","02","00","67","00","00"},
                {"L-Ctrl","02","01","00","00","00"},
                {"L-Shift","02","02","00","00","00"},
                {"L-Alt","02","04","00","00","00"},
                {"L-Win","02","08","00","00","00"},
                {"R-Ctrl","02","10","00","00","00"},
                {"R-Shift","02","20","00","00","00"},
                {"R-Alt","02","40","00","00","00"},
                {"R-Win","02","80","00","00","00"},
                {"DOUBLE CLICK","04","01","02","03","03"},
                {"LEFT CLICK","01","01","00","00","00"},
                {"RIGHT CLICK","01","02","00","00","00"},
                {"SCROLL CLICK","01","04","00","00","00"},
                {"BACKWARD","01","08","00","00","00"},
                {"FORWARD","01","10","00","00","00"},
                {"SCROLL UP","00","01","00","00","00"},
                {"SCROLL DOWN","00","00","00","00","00"},
                {"Tilt Wheel L","07","00","00","00","00"},
                {"Tilt Wheel R","08","00","00","00","00"},
                {"DPI+","09","00","00","00","00"},
                {"DPI-","0A","00","00","00","00"},
                {"DPI cycle +","0B","00","00","00","00"},
                {"DPI cycle -","0C","00","00","00","00"},
                {"Launch AP","0F","00","00","00","00"},
                {"Sniper","10","00","00","00","00"},
                {"Profile +","11","00","00","00","00"},
                {"Profile -","12","00","00","00","00"},
                {"Profile cycle +","0D","00","00","00","00"},
                {"Profile cycle -","0E","00","00","00","00"},
                {"Macro","06","00","00","00","00"},
                {"PLAY / PAUSE","03","CD","00","00","00"},
                {"Stop","03","B7","00","00","00"},
                {"PREV TRACK","03","B6","00","00","00"},
                {"NEXT TRACK","03","B5","00","00","00"},
                {"VOLUME UP","03","E9","00","00","00"},
                {"VOLUME DOWN","03","EA","00","00","00"},
                {"MEDIA PLAYER","03","83","01","00","00"},
                {"MUTE","03","E2","00","00","00"},
                {"WEB BROWSER","03","23","02","00","00"},
                {"DISABLE","FF","FF","FF","FF","FF"}
            };


            // The stopwatch is created but not started, so its elapsed time stays zero until it is
            // started.
            WatchTemp = 0;
            WatchTime = new Stopwatch();
            zz = 0;

            // Indexed by mode number, with "Reserved" entries keeping the positions aligned. For
            // example, index 2 is "Breathing", 4 is "Spectrum", 9 is "Wave", 13 is "Reactive" and
            // 15 is "Flash". There are 20 entries.
            LED_Method = new string[] { "Off", "On", "Breathing", "Reserved", "Spectrum", "Reserved", "Reserved",
                "Reserved", "Reserved", "Wave", "Reserved", "Reserved", "Reserved", "Reactive", "Reserved",     
                "Flash", "Reserved", "Reserved", "Reserved", "Reserved"};

            MacroSize = ProfileMemSize;      //一個macro大小和一個Profile相同
            UseMacro = 0x1A;                 //使用Macro數量 0x1A
            ProfileSize = ProfileMemSize + MacroSize * UseMacro;

            // The 26 macro slots (UseMacro 0x1A = 26) lie back to back after the profile area.
            // Because MacroSize equals ProfileMemSize here, macro k starts at ProfileMemSize × k.
            // For example, Macro3DataAddress = ProfileMemSize + 2 × ProfileMemSize = 3 ×
            // ProfileMemSize.
            Macro1DataAddress = ProfileMemSize + (MacroSize * 0);
            Macro2DataAddress = ProfileMemSize + (MacroSize * 1);
            Macro3DataAddress = ProfileMemSize + (MacroSize * 2);
            Macro4DataAddress = ProfileMemSize + (MacroSize * 3);
            Macro5DataAddress = ProfileMemSize + (MacroSize * 4);
            Macro6DataAddress = ProfileMemSize + (MacroSize * 5);
            Macro7DataAddress = ProfileMemSize + (MacroSize * 6);
            Macro8DataAddress = ProfileMemSize + (MacroSize * 7);
            Macro9DataAddress = ProfileMemSize + (MacroSize * 8);
            Macro10DataAddress = ProfileMemSize + (MacroSize * 9);
            Macro11DataAddress = ProfileMemSize + (MacroSize * 10);
            Macro12DataAddress = ProfileMemSize + (MacroSize * 11);
            Macro13DataAddress = ProfileMemSize + (MacroSize * 12);
            Macro14DataAddress = ProfileMemSize + (MacroSize * 13);
            Macro15DataAddress = ProfileMemSize + (MacroSize * 14);
            Macro16DataAddress = ProfileMemSize + (MacroSize * 15);
            Macro17DataAddress = ProfileMemSize + (MacroSize * 16);
            Macro18DataAddress = ProfileMemSize + (MacroSize * 17);
            Macro19DataAddress = ProfileMemSize + (MacroSize * 18);
            Macro20DataAddress = ProfileMemSize + (MacroSize * 19);
            Macro21DataAddress = ProfileMemSize + (MacroSize * 20);
            Macro22DataAddress = ProfileMemSize + (MacroSize * 21);
            Macro23DataAddress = ProfileMemSize + (MacroSize * 22);
            Macro24DataAddress = ProfileMemSize + (MacroSize * 23);
            Macro25DataAddress = ProfileMemSize + (MacroSize * 24);
            Macro26DataAddress = ProfileMemSize + (MacroSize * 25);

        }
        /// <sum>
        /// 此類別用來存取 Macro Cache 使用者介面的資料。
        /// </sum>
        public class Data
        {
            /// <summary>
            /// Every column is text except IsMouse, so values such as ms must be parsed by whatever
            /// reads them, and a non-numeric entry is only caught there.
            /// </summary>
            public String Action { get; set; }
            public String KeyOrDelay { get; set; }
            public String ms { get; set; }
            public String DownOrUp { get; set; }
            public String No { get; set; }
            public String ScanCode { get; set; }
            public bool IsMouse { get; set; }
        }
        /// <sum>
        /// 此類別用來存取 Profile 的資訊。
        /// </sum>
        public partial class ProfileStData : INotifyPropertyChanged
        {
            /// <summary>
            /// Every setting property below reads or writes FullData[ProfileNum], so changing
            /// ProfileNum makes all of them point at another profile's bytes.
            /// </summary>
            public byte[] Data
            {
                get
                {
                    // Returns the stored array itself, not a copy. Writing into the returned array
                    // changes the profile directly and raises no PropertyChanged.
                    return FullData[ProfileNum];
                }
                set
                {
                    // The setter allocates a fresh ProfileSize buffer and copies value into it, so
                    // the caller's array is not kept. A shorter input leaves the tail zeroed. A
                    // longer input throws IndexOutOfRangeException before the change notice is
                    // raised.
                    FullData[ProfileNum] = new byte[ProfileSize];
                    for (int i = 0; i < value.Length; i += 1)
                    {
                        FullData[ProfileNum][i] = value[i];
                    }
                    OnPropertyChanged("Data");
                }
            }

            /// <summary>
            /// Gives a one-based label only for profiles below UseProfile. For example, ProfileNum
            /// 0 with UseProfile 1 gives "Mode 1", and ProfileNum 1 gives an empty string.
            /// </summary>
            public string ModeName => ProfileNum < UseProfile ? "Mode " + (ProfileNum + 1) : "";

            /// <summary>
            /// Computed from IsLinkProgramEnabled on every read. There is no setter and no change
            /// notice, so a bound control sees a new value only when it re-reads the property.
            /// </summary>
            public bool Profile_LinkProgram
            {
                get { return API.IsLinkProgramEnabled(ProfileNum); }
            }

            public string Profile_LinkProgram_Name
            {
              get
              {
                RegistryKey registry = openModelRegistry();
                string linkProgram = string.Empty;
                try
                {
                  // The value name is built from the profile index, for example "Profile2LinkName"
                  // for profile 2. A missing value makes GetValue return null, so ToString throws
                  // NullReferenceException. That is a SystemException and is swallowed, leaving
                  // the empty string. A null registry key ends the same way.
                  linkProgram = registry.GetValue("Profile" + ProfileNum+ "LinkName").ToString();
                }
                catch(SystemException)
                {
                }
                registry.Close();
                return linkProgram;
              }
            }
            /// <summary>
            /// One byte, Profilelevels, packs the profile count in its high nibble and the current
            /// profile in its low nibble. For example, 0x52 reads back as {5, 2}.
            /// </summary>
            public byte[] ProfileLevels
            {
                get
                {
                    return new byte[] { (byte)(((Profilelevels >> 4) & 0x0f)), (byte)(Profilelevels & 0x0f)};
                }
                set
                {
                    // value[0] goes to the high nibble and value[1] to the low one. Both must stay
                    // below 16, because value[1] is added unmasked and a larger number would carry
                    // into the count.
                    Profilelevels = (byte)(value[1] + value[0] * 16);
                    OnPropertyChanged("ProfileLevels");
                }
            }
            /// <summary>
            /// Reads from the packed byte. The setter keeps the current profile and replaces only
            /// the count, then syncs with the device if the value changed.
            /// </summary>
            public byte ProfileMax
            {
                get
                {
                    return ProfileLevels[0];
                }
                set
                {
                    byte LastData = 0;
                    // Fetches the device's copy of the packed byte from address 0x94 so the new
                    // value can be compared with what the device already holds.
                    API.ReadMemData(0x94, ref LastData, true); 
                    Profilelevels = (byte)(ProfileLevels[1] + value * 16);
                    // Writes only when the new packed byte differs from the device copy. For
                    // example, with 0x52 on the device, setting ProfileMax to 5 while the profile
                    // is 2 gives 0x52 again, so nothing is written and there is no pause.
                    if (LastData != (byte)(ProfileLevels[1] + value * 16))
                    {
                        OnPropertyChanged("ProfileNum");
                        // Passes the count and the low nibble plus one, so profile index 2 is sent
                        // as 3.
                        API.WriteProfileLEVEL(ProfileLevels[0], ProfileLevels[1] + 1);
                        API.EnableSetting();
                        // Blocks the calling thread for B10Parameter2 milliseconds. When the set
                        // comes from a WPF binding, that is the UI thread.
                        Thread.Sleep(B10Parameter2);
                    }
                }
            }
            /// <summary>
            /// The current profile is the low nibble of Profilelevels. Setting it retargets every
            /// FullData-based property, then writes to the device if the value changed.
            /// </summary>
            public byte ProfileNum
            {
                get
                {
                    return ProfileLevels[1];
                }
                set
                {
                    byte LastData = 0;
                    API.ReadMemData(0x94, ref LastData, true);
                    // Keeps the high nibble and adds value unmasked, so value must be below 16.
                    // For example, Profilelevels 0x52 and value 3 give 0x53.
                    Profilelevels = (byte)(((Profilelevels >> 4) & 0x0F) * 16 + value);
                    if (LastData != (byte)((Profilelevels >> 4 & 0x0F) * 16 + value))
                    {
                        OnPropertyChanged("ProfileNum");
                        API.WriteProfileLEVEL(ProfileLevels[0], ProfileLevels[1] + 1);
                        API.EnableSetting();
                        Thread.Sleep(B10Parameter2);
                    }
                }
            }
            /// <summary>
            /// Maps the raw rate byte at offset 0x00 to a position index: 0x08→0, 0x04→1, 0x02→2,
            /// 0x01→3, 0x00→4, 0x10→5.
            /// </summary>
            public byte ReportRate
            {
                get
                {
                    byte Rate = 0x00;
                    // A byte not in the table matches no case and leaves Rate at 0, so an unknown
                    // value reads the same as 0x08.
                    switch (FullData[ProfileNum][0x00])
                    {
                        case 0x08:
                            Rate = 0x00;
                            break;
                        case 0x04:
                            Rate = 0x01;
                            break;
                        case 0x02:
                            Rate = 0x02;
                            break;
                        case 0x01:
                            Rate = 0x03;
                            break;
                        case 0x00:
                            Rate = 0x04;
                            break;
                        case 0x10:
                            Rate = 0x05;
                            break;
                    }
                    return Rate;
                }
                set
                {
                    // The reverse of the getter's table. An index above 5 matches no case and is
                    // stored unchanged as the raw byte.
                    switch (value)
                    {
                        case 0x00:
                            value = 0x08;
                            break;
                        case 0x01:
                            value = 0x04;
                            break;
                        case 0x02:
                            value = 0x02;
                            break;
                        case 0x03:
                            value = 0x01;
                            break;
                        case 0x04:
                            value = 0x00;
                            break;
                        case 0x05:
                            value = 0x10;
                            break;
                    }
                    // Worked example: setting ReportRate to 2 stores 0x02, after which
                    // ReportRate500 reads true. All six boolean views are notified so every option
                    // bound to them refreshes.
                    FullData[ProfileNum][0x00] = value;
                    OnPropertyChanged("ReportRate");
                    OnPropertyChanged("ReportRate125");
                    OnPropertyChanged("ReportRate250");
                    OnPropertyChanged("ReportRate500");
                    OnPropertyChanged("ReportRate1000");
                    OnPropertyChanged("ReportRate2000");
                    OnPropertyChanged("ReportRate3000");
                }
            }
            /// <summary>
            /// True only when byte 0x00 is 0x08. Setting false does nothing, so in a group of these
            /// options only the one being checked writes the byte.
            /// </summary>
            public bool ReportRate125
            {
                get
                {
                    bool ret = false;
                    switch (FullData[ProfileNum][0x00])
                    {
                        case 0x08:
                            ret = true;
                            break;
                    }
                    return ret;
                }
                set
                {
                    byte data = (byte)0x01;
                    if (value == true)
                    {
                        data = 0x08;
                        FullData[ProfileNum][0x00] = data;
                        OnPropertyChanged("ReportRate");
                        OnPropertyChanged("ReportRate125");
                    }
                }
            }
            /// <summary>
            /// Same pattern as ReportRate125, tied to raw byte 0x04 (index 1).
            /// </summary>
            public bool ReportRate250
            {
                get
                {
                    bool ret = false;
                    switch (FullData[ProfileNum][0x00])
                    {
                        case 0x04:
                            ret = true;
                            break;
                    }
                    return ret;
                }
                set
                {
                    byte data = (byte)0x01;
                    if (value == true)
                    {
                        data = 0x04;
                        FullData[ProfileNum][0x00] = data;
                        OnPropertyChanged("ReportRate");
                        OnPropertyChanged("ReportRate250");
                    }
                }
            }
            /// <summary>
            /// Same pattern, tied to raw byte 0x02 (index 2).
            /// </summary>
            public bool ReportRate500
            {
                get
                {
                    bool ret = false;
                    switch (FullData[ProfileNum][0x00])
                    {
                        case 0x02:
                            ret = true;
                            break;
                    }
                    return ret;
                }
                set
                {
                    byte data = (byte)0x01;
                    if (value == true)
                    {
                        data = 0x02;
                        FullData[ProfileNum][0x00] = data;
                        OnPropertyChanged("ReportRate");
                        OnPropertyChanged("ReportRate500");
                    }
                }
            }
            /// <summary>
            /// Same pattern, tied to raw byte 0x01 (index 3).
            /// </summary>
            public bool ReportRate1000
            {
                get
                {
                    bool ret = false;
                    switch (FullData[ProfileNum][0x00])
                    {
                        case 0x01:
                            ret = true;
                            break;
                    }
                    return ret;
                }
                set
                {
                    byte data = (byte)0x01;
                    if (value == true)
                    {
                        data = 0x01;
                        FullData[ProfileNum][0x00] = data;
                        OnPropertyChanged("ReportRate");
                        OnPropertyChanged("ReportRate1000");
                    }
                }
            }
            /// <summary>
            /// Same pattern, tied to raw byte 0x00 (index 4). A freshly zeroed profile buffer
            /// therefore reads as this option, with ReportRate 4.
            /// </summary>
            public bool ReportRate2000
            {
                get
                {
                    bool ret = false;
                    switch (FullData[ProfileNum][0x00])
                    {
                        case 0x00:
                            ret = true;
                            break;
                    }
                    return ret;
                }
                set
                {
                    byte data = (byte)0x01;
                    if (value == true)
                    {
                        data = 0x00;
                        FullData[ProfileNum][0x00] = data;
                        OnPropertyChanged("ReportRate");
                        OnPropertyChanged("ReportRate2000");
                    }
                }
            }
            /// <summary>
            /// Same pattern, tied to raw byte 0x10 (index 5).
            /// </summary>
            public bool ReportRate3000
            {
                get
                {
                    bool ret = false;
                    switch (FullData[ProfileNum][0x00])
                    {
                        case 0x10:
                            ret = true;
                            break;
                    }
                    return ret;
                }
                set
                {
                    byte data = (byte)0x01;
                    if (value == true)
                    {
                        data = 0x10;
                        FullData[ProfileNum][0x00] = data;
                        OnPropertyChanged("ReportRate");
                        OnPropertyChanged("ReportRate3000");
                    }
                }
            }
            /// <summary>
            /// Raw byte at offset 0x01, stored without range checks.
            /// </summary>
            public byte SensorOnOff
            {
                get
                {
                    return FullData[ProfileNum][0x01];
                }
                set
                {
                    FullData[ProfileNum][0x01] = value;
                    OnPropertyChanged("SensorOnOff");
                }
            }
            /// <summary>
            /// Raw byte at offset 0x02, stored without range checks.
            /// </summary>
            public byte LEDSleepMode
            {
                get
                {
                    return FullData[ProfileNum][0x02];
                }
                set
                {
                    FullData[ProfileNum][0x02] = value;
                    OnPropertyChanged("LEDSleepMode");
                }
            }
            /// <summary>
            /// A two-byte value, low part at offset 0x03 and high part at 0x04, combined as low +
            /// high × LEDZONE2_Color_5_Brightness. The setter splits it with % and /, and the byte
            /// casts drop anything above what two bytes of that base can hold.
            /// </summary>
            public int SleepModeTime
            {
                get
                {
                    return FullData[ProfileNum][0x03] + FullData[ProfileNum][0x04] * LEDZONE2_Color_5_Brightness;
                }
                set
                {
                    FullData[ProfileNum][0x03] = (byte)(value % LEDZONE2_Color_5_Brightness);
                    FullData[ProfileNum][0x04] = (byte)(value / LEDZONE2_Color_5_Brightness);
                    OnPropertyChanged("SleepModeTime");
                }
            }
            /// <summary>
            /// A 0/1 view over AngleSnapOn. Any nonzero input turns it on and then reads back as 1,
            /// so writing 5 reads back 1.
            /// </summary>
            public byte AngleSnap
            {
                get
                {
                    byte ret = 0;
                    if (AngleSnapOn == true)
                        ret = 1;
                    return ret;
                }
                set
                {
                    if(value==0)
                        AngleSnapOn=false;
                    else
                        AngleSnapOn = true;

                    OnPropertyChanged("AngleSnap");
                }
            }
            public bool AngleSnapOn
            {
                get
                {
                    bool state = false;
                    // Only the top bit decides the state. Any byte from 0x80 to 0xFF counts as on.
                    if (FullData[ProfileNum][0x05] >= 0x80) // = 10000000
                    {
                        state = true;
                    }
                    return state;
                }
                set
                {
                    byte Angle = 0x00;
                    if (value == true)
                        Angle = 0x80;
                    else
                        Angle = 0x00;

                    // Overwrites the whole byte at 0x05 with 0x80 or 0x00, so any lower bits held
                    // there are cleared.
                    FullData[ProfileNum][0x05] = Angle;
                    OnPropertyChanged("AngleSnapOn");
                }
            }
            /// <summary>
            /// Raw byte at offset 0x06, stored without range checks.
            /// </summary>
            public byte ButtondebounceTime
            {
                get
                {
                    return FullData[ProfileNum][0x06];
                }
                set
                {
                    FullData[ProfileNum][0x06] = value;
                    OnPropertyChanged("ButtondebounceTime");
                }
            }
            /// <summary>
            /// Offsets 0x07 to 0x09 hold lift detection and its two tuning bytes. Each is stored
            /// raw.
            /// </summary>
            public byte LiftDetection
            {
                get
                {
                    return FullData[ProfileNum][0x07];
                }
                set
                {
                    FullData[ProfileNum][0x07] = value;
                    OnPropertyChanged("LiftDetection");
                }
            }
            public byte LiftCutoffTuneTimeout
            {
                get
                {
                    return FullData[ProfileNum][0x08];
                }
                set
                {
                    FullData[ProfileNum][0x08] = value;
                    OnPropertyChanged("LiftCutoffTuneTimeout");
                }
            }
            public byte LiftCutoffTuneMinLength
            {
                get
                {
                    return FullData[ProfileNum][0x09];
                }
                set
                {
                    FullData[ProfileNum][0x09] = value;
                    OnPropertyChanged("LiftCutoffTuneMinLength");
                }
            }
            /// <summary>
            /// Offsets 0x0a to 0x12 alternate pixel-threshold and min-SQUAL bytes: the default
            /// pair, then the current lift cutoff at 0x0c, then pairs 1, 2 and 3. All are stored
            /// raw.
            /// </summary>
            public byte PixelThresholdDefault
            {
                get
                {
                    return FullData[ProfileNum][0x0a];
                }
                set
                {
                    FullData[ProfileNum][0x0a] = value;
                    OnPropertyChanged("PixelThresholdDefault");
                }
            }
            public byte MinSQUALRunDefault
            {
                get
                {
                    return FullData[ProfileNum][0x0b];
                }
                set
                {
                    FullData[ProfileNum][0x0b] = value;
                    OnPropertyChanged("MinSQUALRunDefault");
                }
            }
            public byte CurrentLiftcutoff
            {
                get
                {
                    return FullData[ProfileNum][0x0c];
                }
                set
                {
                    FullData[ProfileNum][0x0c] = value;
                    OnPropertyChanged("CurrentLiftcutoff");
                }
            }
            public byte PixelThreshold1
            {
                get
                {
                    return FullData[ProfileNum][0x0d];
                }
                set
                {
                    FullData[ProfileNum][0x0d] = value;
                    OnPropertyChanged("PixelThreshold1");
                }
            }
            public byte MinSQUALRun1
            {
                get
                {
                    return FullData[ProfileNum][0x0e];
                }
                set
                {
                    FullData[ProfileNum][0x0e] = value;
                    OnPropertyChanged("MinSQUALRun1");
                }
            }
            public byte PixelThreshold2
            {
                get
                {
                    return FullData[ProfileNum][0x0f];
                }
                set
                {
                    FullData[ProfileNum][0x0f] = value;
                    OnPropertyChanged("PixelThreshold2");
                }
            }
            public byte MinSQUALRun2
            {
                get
                {
                    return FullData[ProfileNum][0x10];
                }
                set
                {
                    FullData[ProfileNum][0x10] = value;
                    OnPropertyChanged("MinSQUALRun2");
                }
            }
            public byte PixelThreshold3
            {
                get
                {
                    return FullData[ProfileNum][0x11];
                }
                set
                {
                    FullData[ProfileNum][0x11] = value;
                    OnPropertyChanged("PixelThreshold3");
                }
            }
            public byte MinSQUALRun3
            {
                get
                {
                    return FullData[ProfileNum][0x12];
                }
                set
                {
                    FullData[ProfileNum][0x12] = value;
                    OnPropertyChanged("MinSQUALRun3");
                }
            }
            /// <summary>
            /// The high nibble of offset 0x13, capped at 8 on read, so a stored nibble of 0x0A
            /// still reads as 8.
            /// </summary>
            public byte DPI_Max_Level
            {
                get
                {
                    byte tmp = (byte)((FullData[ProfileNum][0x13] >> 4) & 0x0F);
                    if (tmp > 0x08)
                    {
                        tmp = 0x08;
                    }
                    return tmp;
                }
                set
                {
                    byte tmp = value;
                    // Caps the requested maximum at 8 before it is packed.
                    if (tmp > 0x08)
                    {
                        tmp = 0x08;
                    }
                    if (DPI_Level >= tmp)
                    {
                        DPI_Level = tmp;
                    }
                    FullData[ProfileNum][0x13] = (byte)((DPI_Level - 1) + tmp * 16);
                    OnPropertyChanged("DPI_Max_Level");
                }
            }
            /// <summary>
            /// The low nibble of offset 0x13 is stored zero-based and exposed one-based. For
            /// example, a byte of 0x52 reads as max level 5 and current level 3.
            /// </summary>
            public byte DPI_Level
            {
                get
                {
                    return (byte)((FullData[ProfileNum][0x13] & 0x0F) + 1);
                }
                set
                {
                    // Inputs of 8 or more are clamped to 7. The value is then stored minus one in
                    // the low nibble, beside the current max in the high nibble.
                    if (value >= 0x08)
                    {
                        value = 0x07;
                    }
                    FullData[ProfileNum][0x13] = (byte)((value - 1) + DPI_Max_Level * 16);
                    OnPropertyChanged("DPI_Level");
                }
            }
            /// <summary>
            /// The setter caps value[0] at 8 by writing into the caller's array, so the passed
            /// array is changed. value[1] is stored zero-based, as in DPI_Level.
            /// </summary>
            public byte[] DPILevels
            {
                get
                {
                    return new byte[] { DPI_Max_Level, DPI_Level };
                }
                set
                {
                    if (value[0] > 0x08)
                    {
                        value[0] = 0x08;
                    }
                    FullData[ProfileNum][0x13] = (byte)((value[1] - 1) + value[0] * 16);
                    OnPropertyChanged("DPILevels");
                }
            }

            /// <summary>
            /// DPI1On through DPI8On each read one bit of the mask at offset 0x14: DPIn uses bit
            /// n−1. For example, a mask of 0x05 makes DPI1On and DPI3On true and the rest false.
            /// </summary>
            public bool DPI1On
            {
                get
                {
                    if ((FullData[ProfileNum][0x14] & 0x01) == 0x01)
                    {
                        return true;
                    }
                    return false;
                }
            }
            public bool DPI2On
            {
                get
                {
                    if (((FullData[ProfileNum][0x14] >> 1) & 0x01) == 0x01)
                    {
                        return true;
                    }
                    return false;
                }
            }
            public bool DPI3On
            {
                get
                {
                    if (((FullData[ProfileNum][0x14] >> 2) & 0x01) == 0x01)
                    {
                        return true;
                    }
                    return false;
                }
            }
            public bool DPI4On
            {
                get
                {
                    if (((FullData[ProfileNum][0x14] >> 3) & 0x01) == 0x01)
                    {
                        return true;
                    }
                    return false;
                }
            }
            public bool DPI5On
            {
                get
                {
                    if (((FullData[ProfileNum][0x14] >> 4) & 0x01) == 0x01)
                    {
                        return true;
                    }
                    return false;
                }
            }
            public bool DPI6On
            {
                get
                {
                    if (((FullData[ProfileNum][0x14] >> 5) & 0x01) == 0x01)
                    {
                        return true;
                    }
                    return false;
                }
            }
            public bool DPI7On
            {
                get
                {
                    if (((FullData[ProfileNum][0x14] >> 6) & 0x01) == 0x01)
                    {
                        return true;
                    }
                    return false;
                }
            }
            public bool DPI8On
            {
                get
                {
                    if (((FullData[ProfileNum][0x14] >> 7) & 0x01) == 0x01)
                    {
                        return true;
                    }
                    return false;
                }
            }
            /// <summary>
            /// The whole enable mask at offset 0x14. Setting it notifies only "DPIOnOff", not the
            /// eight DPInOn views.
            /// </summary>
            public byte DPIOnOff
            {
                get
                {
                    return FullData[ProfileNum][0x14];
                }
                set
                {
                    FullData[ProfileNum][0x14] = value;
                    OnPropertyChanged("DPIOnOff");
                }
            }
            /// <summary>
            /// The byte at offset Mouse_Pad_Number. The setter truncates to a byte (300 becomes 44)
            /// and raises no change notice.
            /// </summary>
            public int MousePad_Number
            {
                get
                {
                    return FullData[ProfileNum][Mouse_Pad_Number];
                }
                set
                {
                    FullData[ProfileNum][Mouse_Pad_Number] = (byte)value;
                }
            }
            /// <summary>
            /// Combines two bytes at SniperX_Low and SniperX_High with the same low + high ×
            /// LEDZONE2_Color_5_Brightness split as SleepModeTime. No change notice is raised.
            /// </summary>
            public int SniperDPIRawX
            {
                get
                {
                  return FullData[ProfileNum][SniperX_Low] + FullData[ProfileNum][SniperX_High] * LEDZONE2_Color_5_Brightness;
                }
                set
                {
                    FullData[ProfileNum][SniperX_Low] = (byte)(value % LEDZONE2_Color_5_Brightness);
                    FullData[ProfileNum][SniperX_High] = (byte)(value / LEDZONE2_Color_5_Brightness);
                }
            }
            /// <summary>
            /// The Y counterpart of SniperDPIRawX, using SniperY_Low and SniperY_High with the same
            /// split and no change notice.
            /// </summary>
            public int SniperDPIRawY
            {
                get
                {
                    return FullData[ProfileNum][SniperY_Low] + FullData[ProfileNum][SniperY_High] * LEDZONE2_Color_5_Brightness;
                }
                set
                {
                    FullData[ProfileNum][SniperY_Low] = (byte)(value % LEDZONE2_Color_5_Brightness);
                    FullData[ProfileNum][SniperY_High] = (byte)(value / LEDZONE2_Color_5_Brightness);
                }
            }
        }
    }
}
