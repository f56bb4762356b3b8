using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Resources;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Forms;
using System.Windows.Media.Animation;
using System.Xml.XPath;

namespace ConfigAp.handle;
/// <summary>
/// API
/// </summary>
public partial class API
{
    public delegate void Profile_DPICallBack(int[] Data);

    public delegate void ButtonTesModeCallBack(bool[] Data);

    public delegate void LaunchAPCallBack(int[] Data);

    public delegate void ButtonEnableCallBack(int[] Data);

    public delegate void Cal_SensorCallBack(int[] Data);

    public delegate void ResetDevicePercentageCallBack(int Percentage);

    public delegate void WriteDevicePercentageCallBack(int Percentage);

    public delegate void ReadDevicePercentageCallBack(int Percentage);

    public delegate void GetDeviceSettingCallBack(string[,] Data);

    public delegate void RawKeyboardInput_CallBack(string[] Data);

    public delegate void RawHIDInput_CallBack(string[] Data);

    public delegate void RawMouseInput_CallBack(string[] Data);

    public static string ProfileFolder;

    public static string MacroFolder;

    public static string MacroCacheFolder;

    public static string ProfileExt;

    public static string MacroExt;

    public const string strProfileFilter = "Profile File(*.Pf)|*.pf;*.PF";

    public const string strMacroFilter = "Macro File(*.MAC)|*.mac;*.Mac";

    public static byte EEPROM_ID_AP_DATA;

    public static bool LaunchAP_Run;

    public static bool Enable_Macro_Record;

    public static bool StandardDevice;

    public static ObservableCollection<API.Data> MacroUIData;

    public const int RenvavanCommandHighSize = 2054;

    public const int RenvavanCommandLowSize = 134;

    public const int QuasatiaCommandSize = 2053;

    public const int QuasatiaCommandSizeII = 2110;

    public const int QuasatiaCommandSizeIII = 33;

    public const int QuasatiaCommandSizeIV = 9;

    public const int GalsaFenCommandSize = 65;

    public static byte SensorID;

    // 使用中的profile編號, 全部device共用
    public static int NowProfile;

    // 使用中的DPI編號, 全部device共用
    public static int NowDPI;

    // 失敗時Return的訊息
    public static byte ErrorData;

    // 使用中的滑鼠
    public static string UseDevice;

    public static ArrayList DeviceInfo;

    /// <summary>
    /// HID 使用的封包大小
    /// </summary>
    public static uint UseReportLength;

    public static uint Is_Feature_Input_Interrupt_Report;

    public static ProfileStData ProfileData;

    public static ProfileStData ProfileDefaultData;

    // Created on first use and held as object, so the class also loads where WPF is absent.
    private static object booleanConverter;

    public static API.InverseBooleanConverter BooleanConverter
    {
        get { return (API.InverseBooleanConverter)(booleanConverter ?? (booleanConverter = new InverseBooleanConverter())); }
    }

    public static string[,] KeyFunction;

    public static string[] LED_Method;

    [DllImport("Kernel32.dll", EntryPoint = "WaitForSingleObject")]
    private static extern uint WaitForSingleObjectNative(IntPtr hHandle, uint dwMilliseconds);

    public static long WaitForSingleObject(IntPtr hHandle, long dwMilliseconds)
    {
        return WaitForSingleObjectNative(hHandle, unchecked((uint)dwMilliseconds));
    }

    /// <summary>
    /// Profile 標準格式
    /// </summary>
    public partial class ProfileStData : INotifyPropertyChanged
    {
        public bool PropertyChangedWrite;

        public byte Profilelevels;

        // 0 ~ 262 SRAM MEMORY No MACRO
        public byte[][] FullData;

#if API_003_OUTLINE
        // The 001 pieces implement these members over the profile image (FullData); this outline of them stays out of the build.
        /// <summary>
        /// 目前預設Profile
        /// </summary>
        public byte[] Data
        {
            get; set;
        }

        /// <summary>
        /// 所有profile的DPI level
        /// </summary>
        public byte[] ProfileLevels
        {
            get; set;
        }

        /// <summary>
        /// 目前Profile FW上傳的最大Profile數量
        /// </summary>
        public byte ProfileMax
        {
            get; set;
        }

        /// <summary>
        /// 目前Profile無/有Profile數量
        /// </summary>
        public byte ProfileNum
        {
            get; set;
        }

        public byte ReportRate
        {
            get; set;
        }

        public bool ReportRate125
        {
            get; set;
        }

        public bool ReportRate250
        {
            get; set;
        }

        public bool ReportRate500
        {
            get; set;
        }

        public bool ReportRate1000
        {
            get; set;
        }

        public bool ReportRate2000
        {
            get; set;
        }

        public bool ReportRate3000
        {
            get; set;
        }

        public byte SensorOnOff
        {
            get; set;
        }

        public byte LEDSleepMode
        {
            get; set;
        }

        public int SleepModeTime
        {
            get; set;
        }

        public byte AngleSnap
        {
            get; set;
        }

        public bool AngleSnapOn
        {
            get; set;
        }

        public byte ButtondebounceTime
        {
            get; set;
        }

        public byte LiftDetection
        {
            get; set;
        }

        public byte LiftCutoffTuneTimeout
        {
            get; set;
        }

        public byte LiftCutoffTuneMinLength
        {
            get; set;
        }

        public byte PixelThresholdDefault
        {
            get; set;
        }

        public byte MinSQUALRunDefault
        {
            get; set;
        }

        public byte CurrentLiftcutoff
        {
            get; set;
        }

        public byte PixelThreshold1
        {
            get; set;
        }

        public byte MinSQUALRun1
        {
            get; set;
        }

        public byte PixelThreshold2
        {
            get; set;
        }

        public byte MinSQUALRun2
        {
            get; set;
        }

        public byte PixelThreshold3
        {
            get; set;
        }

        public byte MinSQUALRun3
        {
            get; set;
        }

        /// <summary>
        /// DPI最大有幾階層
        /// </summary>
        public byte DPI_Max_Level
        {
            get; set;
        }

        /// <summary>
        /// 目前DPI階層
        /// </summary>
        public byte DPI_Level
        {
            get; set;
        }


        /// <summary>
        /// 目前使用的DPI
        /// </summary>
        public byte[] DPILevels
        {
            get; set;
        }

        /// <summary>
        /// 依DPI_Level設定綁定是否啟動DPI  最後Lock Device用來啟動Snipr DPI
        /// </summary>
        public byte DPIOnOff
        {
            get; set;
        }

        public int MousePad_Number
        {
            get; set;
        }

        public int SniperDPIRawX
        {
            get; set;
        }

        public int SniperDPIRawY
        {
            get; set;
        }

        /// <summary>
        /// 目前Sniper Mode的XY DPI
        /// </summary>
        public int SniperDPIXY
        {
            get; set;
        }

        /// <summary>
        /// 目前Sniper Mode的X DPI
        /// </summary>
        public int SniperDPIX
        {
            get; set;
        }

        public int SniperDPIX_User
        {
            get; set;
        }

        /// <summary>
        /// 目前Sniper Mode的Y DPI
        /// </summary>
        public int SniperDPIY
        {
            get; set;
        }

        public int SniperDPIY_User
        {
            get; set;
        }

        /// <summary>
        /// 目前Ch1的XY DPI
        /// </summary>
        public int DPI1XY
        {
            get; set;
        }

        public int DPI1XY_User
        {
            get; set;
        }

        /// <summary>
        /// 目前Ch1的X DPI
        /// </summary>
        public int DPI1X
        {
            get; set;
        }

        public int DPI1X_User
        {
            get; set;
        }

        /// <summary>
        /// 目前Ch1的Y DPI
        /// </summary>
        public int DPI1Y
        {
            get; set;
        }

        public int DPI1Y_User
        {
            get; set;
        }

        /// <summary>
        /// 目前Ch2的XY DPI
        /// </summary>
        public int DPI2XY
        {
            get; set;
        }

        public int DPI2XY_User
        {
            get; set;
        }

        /// <summary>
        /// 目前Ch2的X DPI
        /// </summary>
        public int DPI2X
        {
            get; set;
        }

        public int DPI2X_User
        {
            get; set;
        }

        /// <summary>
        /// 目前Ch2的Y DPI
        /// </summary>
        public int DPI2Y
        {
            get; set;
        }

        public int DPI2Y_User
        {
            get; set;
        }

        /// <summary>
        /// 目前Ch3的XY DPI
        /// </summary>
        public int DPI3XY
        {
            get; set;
        }

        public int DPI3XY_User
        {
            get; set;
        }

        /// <summary>
        /// 目前Ch3的X DPI
        /// </summary>
        public int DPI3X
        {
            get; set;
        }

        public int DPI3X_User
        {
            get; set;
        }

        /// <summary>
        /// 目前Ch3的Y DPI
        /// </summary>
        public int DPI3Y
        {
            get; set;
        }

        public int DPI3Y_User
        {
            get; set;
        }

        /// <summary>
        /// 目前Ch4的XY DPI
        /// </summary>
        public int DPI4XY
        {
            get; set;
        }

        public int DPI4XY_User
        {
            get; set;
        }

        /// <summary>
        /// 目前Ch4的X DPI
        /// </summary>
        public int DPI4X
        {
            get; set;
        }

        public int DPI4X_User
        {
            get; set;
        }

        /// <summary>
        /// 目前Ch4的Y DPI
        /// </summary>
        public int DPI4Y
        {
            get; set;
        }

        public int DPI4Y_User
        {
            get; set;
        }

        /// <summary>
        /// 目前Ch5的XY DPI
        /// </summary>
        public int DPI5XY
        {
            get; set;
        }

        public int DPI5XY_User
        {
            get; set;
        }

        /// <summary>
        /// 目前Ch5的X DPI
        /// </summary>
        public int DPI5X
        {
            get; set;
        }

        public int DPI5X_User
        {
            get; set;
        }

        /// <summary>
        /// 目前Ch5的Y DPI
        /// </summary>
        public int DPI5Y
        {
            get; set;
        }

        public int DPI5Y_User
        {
            get; set;
        }

        /// <summary>
        /// 目前Ch6的XY DPI
        /// </summary>
        public int DPI6XY
        {
            get; set;
        }

        public int DPI6XY_User
        {
            get; set;
        }

        /// <summary>
        /// 目前Ch6的X DPI
        /// </summary>
        public int DPI6X
        {
            get; set;
        }

        public int DPI6X_User
        {
            get; set;
        }

        /// <summary>
        /// 目前Ch6的Y DPI
        /// </summary>
        public int DPI6Y
        {
            get; set;
        }

        public int DPI6Y_User
        {
            get; set;
        }

        /// <summary>
        /// 目前Ch7的XY DPI
        /// </summary>
        public int DPI7XY
        {
            get; set;
        }

        public int DPI7XY_User
        {
            get; set;
        }

        /// <summary>
        /// 目前Ch7的X DPI
        /// </summary>
        public int DPI7X
        {
            get; set;
        }

        public int DPI7X_User
        {
            get; set;
        }

        /// <summary>
        /// 目前Ch7的Y DPI
        /// </summary>
        public int DPI7Y
        {
            get; set;
        }

        public int DPI7Y_User
        {
            get; set;
        }

        /// <summary>
        /// 目前Ch8的XY DPI
        /// </summary>
        public int DPI8XY
        {
            get; set;
        }

        public int DPI8XY_User
        {
            get; set;
        }

        /// <summary>
        /// 目前Ch8的X DPI
        /// </summary>
        public int DPI8X
        {
            get; set;
        }

        public int DPI8X_User
        {
            get; set;
        }

        /// <summary>
        /// 目前Ch8的Y DPI
        /// </summary>
        public int DPI8Y
        {
            get; set;
        }

        public int DPI8Y_User
        {
            get; set;
        }

        public byte[] B1 { get; set; }

        public byte[] B2 { get; set; }

        public byte[] B3 { get; set; }

        public byte[] B4 { get; set; }

        public byte[] B5 { get; set; }

        public byte[] B6 { get; set; }

        public byte[] B7 { get; set; }

        public byte[] B8 { get; set; }

        public byte[] B9 { get; set; }

        public byte[] B10 { get; set; }

        public byte[] B11 { get; set; }

        public byte[] B12 { get; set; }

        public byte[] B13 { get; set; }

        public byte[] B14 { get; set; }

        public byte[] B15 { get; set; }

        public byte[] B16 { get; set; }

        public byte[] B17 { get; set; }

        public byte[] B18 { get; set; }

        public byte[] B19 { get; set; }

        public byte[] B20 { get; set; }

        public byte[] B21 { get; set; }

        public byte[] B22 { get; set; }

        public byte[] B23 { get; set; }

        public byte[] B24 { get; set; }

        public byte[] WheelUp { get; set; }

        public byte[] WheelDown { get; set; }

        public byte LEDZONE1METHOD { get; set; }

        public int LEDZONE1TimeforStep { get; set; }

        public int LEDZONE1TimeforBreathonLEDHigh { get; set; }

        public int LEDZONE1TimeforBreathonLEDLow { get; set; }

        public byte LEDZONE1ShowLEDcount { get; set; }

        public byte LEDZONE1Brightness { get; set; }

        public byte LEDZONE2Brightness { get; set; }

        public byte LEDZONE3Brightness { get; set; }

        public byte LEDZONE4Brightness { get; set; }

        public byte LEDZONE5Brightness { get; set; }

        public byte LEDZONE6Brightness { get; set; }

        public byte LEDZONE7Brightness { get; set; }

        public byte LEDZONE8Brightness { get; set; }

        public byte LEDZONE9Brightness { get; set; }

        public byte LEDZONE10Brightness { get; set; }
        public byte[][] LEDZONE1ColorGroup { get; }
        public byte[][] LEDZONE2ColorGroup { get; }
        public byte[][] LEDZONE3ColorGroup { get; }
        public byte[][] LEDZONE4ColorGroup { get; }
        public byte[][] LEDZONE5ColorGroup { get; }
        public byte[][] LEDZONE6ColorGroup { get; }
        public byte[][] LEDZONE7ColorGroup { get; }
        public byte[][] LEDZONE8ColorGroup { get; }
        public byte[][] LEDZONE9ColorGroup { get; }
        public byte[][] LEDZONE10ColorGroup { get; }

        public byte[] LEDZONE1ColorGroup1 { get; set; }

        public byte LEDZONE1Color_1_Red { get; set; }

        public byte LEDZONE1Color_1_Green { get; set; }

        public byte LEDZONE1Color_1_Blue { get; set; }

        public byte[] LEDZONE1ColorGroup2 { get; set; }

        public byte LEDZONE1Color_2_Red { get; set; }

        public byte LEDZONE1Color_2_Green { get; set; }

        public byte LEDZONE1Color_2_Blue { get; set; }

        public byte[] LEDZONE1ColorGroup3 { get; set; }

        public byte LEDZONE1Color_3_Red { get; set; }

        public byte LEDZONE1Color_3_Green { get; set; }

        public byte LEDZONE1Color_3_Blue { get; set; }

        public byte[] LEDZONE1ColorGroup4 { get; set; }

        public byte LEDZONE1Color_4_Red { get; set; }

        public byte LEDZONE1Color_4_Green { get; set; }

        public byte LEDZONE1Color_4_Blue { get; set; }

        public byte[] LEDZONE1ColorGroup5 { get; set; }

        public byte LEDZONE1Color_5_Red { get; set; }

        public byte LEDZONE1Color_5_Green { get; set; }

        public byte LEDZONE1Color_5_Blue { get; set; }

        public byte[] LEDZONE1ColorGroup6 { get; set; }

        public byte LEDZONE1Color_6_Red { get; set; }

        public byte LEDZONE1Color_6_Green { get; set; }

        public byte LEDZONE1Color_6_Blue { get; set; }

        public byte[] LEDZONE1ColorGroup7 { get; set; }

        public byte LEDZONE1Color_7_Red { get; set; }

        public byte LEDZONE1Color_7_Green { get; set; }

        public byte LEDZONE1Color_7_Blue { get; set; }

        public byte[] LEDZONE1ColorGroup8 { get; set; }

        public byte LEDZONE1Color_8_Red { get; set; }

        public byte LEDZONE1Color_8_Green { get; set; }

        public byte LEDZONE1Color_8_Blue { get; set; }

        public byte[] LEDZONE1ColorGroup9 { get; set; }

        public byte LEDZONE1Color_9_Red { get; set; }

        public byte LEDZONE1Color_9_Green { get; set; }

        public byte LEDZONE1Color_9_Blue { get; set; }

        public byte[] LEDZONE1ColorGroup10 { get; set; }

        public byte LEDZONE1Color_10_Red { get; set; }

        public byte LEDZONE1Color_10_Green { get; set; }

        public byte LEDZONE1Color_10_Blue { get; set; }

        public byte LEDZONE2METHOD { get; set; }

        public int LEDZONE2TimeforStep { get; set; }

        public int LEDZONE2TimeforBreathonLEDHigh { get; set; }

        public int LEDZONE2TimeforBreathonLEDLow { get; set; }

        public byte LEDZONE2ShowLEDcount { get; set; }

        public byte[] LEDZONE2ColorGroup1 { get; set; }

        public byte LEDZONE2Color_1_Red { get; set; }

        public byte LEDZONE2Color_1_Green { get; set; }

        public byte LEDZONE2Color_1_Blue { get; set; }

        public byte[] LEDZONE2ColorGroup2 { get; set; }

        public byte LEDZONE2Color_2_Red { get; set; }

        public byte LEDZONE2Color_2_Green { get; set; }

        public byte LEDZONE2Color_2_Blue { get; set; }

        public byte[] LEDZONE2ColorGroup3 { get; set; }

        public byte LEDZONE2Color_3_Red { get; set; }

        public byte LEDZONE2Color_3_Green { get; set; }

        public byte LEDZONE2Color_3_Blue { get; set; }

        public byte[] LEDZONE2ColorGroup4 { get; set; }

        public byte LEDZONE2Color_4_Red { get; set; }

        public byte LEDZONE2Color_4_Green { get; set; }

        public byte LEDZONE2Color_4_Blue { get; set; }

        public byte[] LEDZONE2ColorGroup5 { get; set; }

        public byte LEDZONE2Color_5_Red { get; set; }

        public byte LEDZONE2Color_5_Green { get; set; }

        public byte LEDZONE2Color_5_Blue { get; set; }

        public byte[] LEDZONE2ColorGroup6 { get; set; }

        public byte LEDZONE2Color_6_Red { get; set; }

        public byte LEDZONE2Color_6_Green { get; set; }

        public byte LEDZONE2Color_6_Blue { get; set; }

        public byte[] LEDZONE2ColorGroup7 { get; set; }

        public byte LEDZONE2Color_7_Red { get; set; }

        public byte LEDZONE2Color_7_Green { get; set; }
#endif

        public byte LEDZONE2Color_7_Blue { get => FullData[ProfileNum][LEDZONE2_Color_7_B]; set { FullData[ProfileNum][LEDZONE2_Color_7_B] = value; OnPropertyChanged(nameof(LEDZONE2Color_7_Blue)); } }

        public byte[] LEDZONE2ColorGroup8 { get => new byte[] { FullData[ProfileNum][LEDZONE2_Color_8_R], FullData[ProfileNum][LEDZONE2_Color_8_G], FullData[ProfileNum][LEDZONE2_Color_8_B] }; set { FullData[ProfileNum][LEDZONE2_Color_8_R] = value[0]; FullData[ProfileNum][LEDZONE2_Color_8_G] = value[1]; FullData[ProfileNum][LEDZONE2_Color_8_B] = value[2]; OnPropertyChanged(nameof(LEDZONE2ColorGroup8)); } }

        public byte LEDZONE2Color_8_Red { get => FullData[ProfileNum][LEDZONE2_Color_8_R]; set { FullData[ProfileNum][LEDZONE2_Color_8_R] = value; OnPropertyChanged(nameof(LEDZONE2Color_8_Red)); } }

        public byte LEDZONE2Color_8_Green { get => FullData[ProfileNum][LEDZONE2_Color_8_G]; set { FullData[ProfileNum][LEDZONE2_Color_8_G] = value; OnPropertyChanged(nameof(LEDZONE2Color_8_Green)); } }

        public byte LEDZONE2Color_8_Blue { get => FullData[ProfileNum][LEDZONE2_Color_8_B]; set { FullData[ProfileNum][LEDZONE2_Color_8_B] = value; OnPropertyChanged(nameof(LEDZONE2Color_8_Blue)); } }

        public byte[] LEDZONE2ColorGroup9 { get => new byte[] { FullData[ProfileNum][LEDZONE2_Color_9_R], FullData[ProfileNum][LEDZONE2_Color_9_G], FullData[ProfileNum][LEDZONE2_Color_9_B] }; set { FullData[ProfileNum][LEDZONE2_Color_9_R] = value[0]; FullData[ProfileNum][LEDZONE2_Color_9_G] = value[1]; FullData[ProfileNum][LEDZONE2_Color_9_B] = value[2]; OnPropertyChanged(nameof(LEDZONE2ColorGroup9)); } }

        public byte LEDZONE2Color_9_Red { get => FullData[ProfileNum][LEDZONE2_Color_9_R]; set { FullData[ProfileNum][LEDZONE2_Color_9_R] = value; OnPropertyChanged(nameof(LEDZONE2Color_9_Red)); } }

        public byte LEDZONE2Color_9_Green { get => FullData[ProfileNum][LEDZONE2_Color_9_G]; set { FullData[ProfileNum][LEDZONE2_Color_9_G] = value; OnPropertyChanged(nameof(LEDZONE2Color_9_Green)); } }

        public byte LEDZONE2Color_9_Blue { get => FullData[ProfileNum][LEDZONE2_Color_9_B]; set { FullData[ProfileNum][LEDZONE2_Color_9_B] = value; OnPropertyChanged(nameof(LEDZONE2Color_9_Blue)); } }

        public byte[] LEDZONE2ColorGroup10 { get => new byte[] { FullData[ProfileNum][LEDZONE2_Color_10_R], FullData[ProfileNum][LEDZONE2_Color_10_G], FullData[ProfileNum][LEDZONE2_Color_10_B] }; set { FullData[ProfileNum][LEDZONE2_Color_10_R] = value[0]; FullData[ProfileNum][LEDZONE2_Color_10_G] = value[1]; FullData[ProfileNum][LEDZONE2_Color_10_B] = value[2]; OnPropertyChanged(nameof(LEDZONE2ColorGroup10)); } }

        public byte LEDZONE2Color_10_Red { get => FullData[ProfileNum][LEDZONE2_Color_10_R]; set { FullData[ProfileNum][LEDZONE2_Color_10_R] = value; OnPropertyChanged(nameof(LEDZONE2Color_10_Red)); } }

        public byte LEDZONE2Color_10_Green { get => FullData[ProfileNum][LEDZONE2_Color_10_G]; set { FullData[ProfileNum][LEDZONE2_Color_10_G] = value; OnPropertyChanged(nameof(LEDZONE2Color_10_Green)); } }

        public byte LEDZONE2Color_10_Blue { get => FullData[ProfileNum][LEDZONE2_Color_10_B]; set { FullData[ProfileNum][LEDZONE2_Color_10_B] = value; OnPropertyChanged(nameof(LEDZONE2Color_10_Blue)); } }

        public byte LEDZONE3METHOD { get => FullData[ProfileNum][LEDZONE3Method]; set { FullData[ProfileNum][LEDZONE3Method] = value; OnPropertyChanged(nameof(LEDZONE3METHOD)); } }

        public int LEDZONE3TimeforStep { get => FullData[ProfileNum][LEDZONE3_Time_Step_Low] + (FullData[ProfileNum][LEDZONE3_Time_Step_High] * LEDZONE2_Color_5_Brightness); set { FullData[ProfileNum][LEDZONE3_Time_Step_Low] = (byte)(value % LEDZONE2_Color_5_Brightness); FullData[ProfileNum][LEDZONE3_Time_Step_High] = (byte)(value / LEDZONE2_Color_5_Brightness); OnPropertyChanged(nameof(LEDZONE3TimeforStep)); } }

        public int LEDZONE3TimeforBreathonLEDHigh { get => FullData[ProfileNum][LEDZONE3_Time_Breath_High_Low] + (FullData[ProfileNum][LEDZONE3_Time_Breath_High_High] * LEDZONE2_Color_5_Brightness); set { FullData[ProfileNum][LEDZONE3_Time_Breath_High_Low] = (byte)(value % LEDZONE2_Color_5_Brightness); FullData[ProfileNum][LEDZONE3_Time_Breath_High_High] = (byte)(value / LEDZONE2_Color_5_Brightness); OnPropertyChanged(nameof(LEDZONE3TimeforBreathonLEDHigh)); } }

        public int LEDZONE3TimeforBreathonLEDLow { get => FullData[ProfileNum][LEDZONE3_Time_Breath_Low_Low] + (FullData[ProfileNum][LEDZONE3_Time_Breath_Low_High] * LEDZONE2_Color_5_Brightness); set { FullData[ProfileNum][LEDZONE3_Time_Breath_Low_Low] = (byte)(value % LEDZONE2_Color_5_Brightness); FullData[ProfileNum][LEDZONE3_Time_Breath_Low_High] = (byte)(value / LEDZONE2_Color_5_Brightness); OnPropertyChanged(nameof(LEDZONE3TimeforBreathonLEDLow)); } }

        public byte LEDZONE3ShowLEDcount { get => FullData[ProfileNum][LEDZONE3_Show_LED_count]; set { FullData[ProfileNum][LEDZONE3_Show_LED_count] = value; OnPropertyChanged(nameof(LEDZONE3ShowLEDcount)); } }

        public byte[] LEDZONE3ColorGroup1 { get => new byte[] { FullData[ProfileNum][LEDZONE3_Color_1_R], FullData[ProfileNum][LEDZONE3_Color_1_G], FullData[ProfileNum][LEDZONE3_Color_1_B] }; set { FullData[ProfileNum][LEDZONE3_Color_1_R] = value[0]; FullData[ProfileNum][LEDZONE3_Color_1_G] = value[1]; FullData[ProfileNum][LEDZONE3_Color_1_B] = value[2]; OnPropertyChanged(nameof(LEDZONE3ColorGroup1)); } }

        public byte LEDZONE3Color_1_Red { get => FullData[ProfileNum][LEDZONE3_Color_1_R]; set { FullData[ProfileNum][LEDZONE3_Color_1_R] = value; OnPropertyChanged(nameof(LEDZONE3Color_1_Red)); } }

        public byte LEDZONE3Color_1_Green { get => FullData[ProfileNum][LEDZONE3_Color_1_G]; set { FullData[ProfileNum][LEDZONE3_Color_1_G] = value; OnPropertyChanged(nameof(LEDZONE3Color_1_Green)); } }

        public byte LEDZONE3Color_1_Blue { get => FullData[ProfileNum][LEDZONE3_Color_1_B]; set { FullData[ProfileNum][LEDZONE3_Color_1_B] = value; OnPropertyChanged(nameof(LEDZONE3Color_1_Blue)); } }

        public byte[] LEDZONE3ColorGroup2 { get => new byte[] { FullData[ProfileNum][LEDZONE3_Color_2_R], FullData[ProfileNum][LEDZONE3_Color_2_G], FullData[ProfileNum][LEDZONE3_Color_2_B] }; set { FullData[ProfileNum][LEDZONE3_Color_2_R] = value[0]; FullData[ProfileNum][LEDZONE3_Color_2_G] = value[1]; FullData[ProfileNum][LEDZONE3_Color_2_B] = value[2]; OnPropertyChanged(nameof(LEDZONE3ColorGroup2)); } }

        public byte LEDZONE3Color_2_Red { get => FullData[ProfileNum][LEDZONE3_Color_2_R]; set { FullData[ProfileNum][LEDZONE3_Color_2_R] = value; OnPropertyChanged(nameof(LEDZONE3Color_2_Red)); } }

        public byte LEDZONE3Color_2_Green { get => FullData[ProfileNum][LEDZONE3_Color_2_G]; set { FullData[ProfileNum][LEDZONE3_Color_2_G] = value; OnPropertyChanged(nameof(LEDZONE3Color_2_Green)); } }

        public byte LEDZONE3Color_2_Blue { get => FullData[ProfileNum][LEDZONE3_Color_2_B]; set { FullData[ProfileNum][LEDZONE3_Color_2_B] = value; OnPropertyChanged(nameof(LEDZONE3Color_2_Blue)); } }

        public byte[] LEDZONE3ColorGroup3 { get => new byte[] { FullData[ProfileNum][LEDZONE3_Color_3_R], FullData[ProfileNum][LEDZONE3_Color_3_G], FullData[ProfileNum][LEDZONE3_Color_3_B] }; set { FullData[ProfileNum][LEDZONE3_Color_3_R] = value[0]; FullData[ProfileNum][LEDZONE3_Color_3_G] = value[1]; FullData[ProfileNum][LEDZONE3_Color_3_B] = value[2]; OnPropertyChanged(nameof(LEDZONE3ColorGroup3)); } }

        public byte LEDZONE3Color_3_Red { get => FullData[ProfileNum][LEDZONE3_Color_3_R]; set { FullData[ProfileNum][LEDZONE3_Color_3_R] = value; OnPropertyChanged(nameof(LEDZONE3Color_3_Red)); } }

        public byte LEDZONE3Color_3_Green { get => FullData[ProfileNum][LEDZONE3_Color_3_G]; set { FullData[ProfileNum][LEDZONE3_Color_3_G] = value; OnPropertyChanged(nameof(LEDZONE3Color_3_Green)); } }

        public byte LEDZONE3Color_3_Blue { get => FullData[ProfileNum][LEDZONE3_Color_3_B]; set { FullData[ProfileNum][LEDZONE3_Color_3_B] = value; OnPropertyChanged(nameof(LEDZONE3Color_3_Blue)); } }

        public byte[] LEDZONE3ColorGroup4 { get => new byte[] { FullData[ProfileNum][LEDZONE3_Color_4_R], FullData[ProfileNum][LEDZONE3_Color_4_G], FullData[ProfileNum][LEDZONE3_Color_4_B] }; set { FullData[ProfileNum][LEDZONE3_Color_4_R] = value[0]; FullData[ProfileNum][LEDZONE3_Color_4_G] = value[1]; FullData[ProfileNum][LEDZONE3_Color_4_B] = value[2]; OnPropertyChanged(nameof(LEDZONE3ColorGroup4)); } }

        public byte LEDZONE3Color_4_Red { get => FullData[ProfileNum][LEDZONE3_Color_4_R]; set { FullData[ProfileNum][LEDZONE3_Color_4_R] = value; OnPropertyChanged(nameof(LEDZONE3Color_4_Red)); } }

        public byte LEDZONE3Color_4_Green { get => FullData[ProfileNum][LEDZONE3_Color_4_G]; set { FullData[ProfileNum][LEDZONE3_Color_4_G] = value; OnPropertyChanged(nameof(LEDZONE3Color_4_Green)); } }

        public byte LEDZONE3Color_4_Blue { get => FullData[ProfileNum][LEDZONE3_Color_4_B]; set { FullData[ProfileNum][LEDZONE3_Color_4_B] = value; OnPropertyChanged(nameof(LEDZONE3Color_4_Blue)); } }

        public byte[] LEDZONE3ColorGroup5 { get => new byte[] { FullData[ProfileNum][LEDZONE3_Color_5_R], FullData[ProfileNum][LEDZONE3_Color_5_G], FullData[ProfileNum][LEDZONE3_Color_5_B] }; set { FullData[ProfileNum][LEDZONE3_Color_5_R] = value[0]; FullData[ProfileNum][LEDZONE3_Color_5_G] = value[1]; FullData[ProfileNum][LEDZONE3_Color_5_B] = value[2]; OnPropertyChanged(nameof(LEDZONE3ColorGroup5)); } }

        public byte LEDZONE3Color_5_Red { get => FullData[ProfileNum][LEDZONE3_Color_5_R]; set { FullData[ProfileNum][LEDZONE3_Color_5_R] = value; OnPropertyChanged(nameof(LEDZONE3Color_5_Red)); } }

        public byte LEDZONE3Color_5_Green { get => FullData[ProfileNum][LEDZONE3_Color_5_G]; set { FullData[ProfileNum][LEDZONE3_Color_5_G] = value; OnPropertyChanged(nameof(LEDZONE3Color_5_Green)); } }

        public byte LEDZONE3Color_5_Blue { get => FullData[ProfileNum][LEDZONE3_Color_5_B]; set { FullData[ProfileNum][LEDZONE3_Color_5_B] = value; OnPropertyChanged(nameof(LEDZONE3Color_5_Blue)); } }

        public byte[] LEDZONE3ColorGroup6 { get => new byte[] { FullData[ProfileNum][LEDZONE3_Color_6_R], FullData[ProfileNum][LEDZONE3_Color_6_G], FullData[ProfileNum][LEDZONE3_Color_6_B] }; set { FullData[ProfileNum][LEDZONE3_Color_6_R] = value[0]; FullData[ProfileNum][LEDZONE3_Color_6_G] = value[1]; FullData[ProfileNum][LEDZONE3_Color_6_B] = value[2]; OnPropertyChanged(nameof(LEDZONE3ColorGroup6)); } }

        public byte LEDZONE3Color_6_Red { get => FullData[ProfileNum][LEDZONE3_Color_6_R]; set { FullData[ProfileNum][LEDZONE3_Color_6_R] = value; OnPropertyChanged(nameof(LEDZONE3Color_6_Red)); } }

        public byte LEDZONE3Color_6_Green { get => FullData[ProfileNum][LEDZONE3_Color_6_G]; set { FullData[ProfileNum][LEDZONE3_Color_6_G] = value; OnPropertyChanged(nameof(LEDZONE3Color_6_Green)); } }

        public byte LEDZONE3Color_6_Blue { get => FullData[ProfileNum][LEDZONE3_Color_6_B]; set { FullData[ProfileNum][LEDZONE3_Color_6_B] = value; OnPropertyChanged(nameof(LEDZONE3Color_6_Blue)); } }

        public byte[] LEDZONE3ColorGroup7 { get => new byte[] { FullData[ProfileNum][LEDZONE3_Color_7_R], FullData[ProfileNum][LEDZONE3_Color_7_G], FullData[ProfileNum][LEDZONE3_Color_7_B] }; set { FullData[ProfileNum][LEDZONE3_Color_7_R] = value[0]; FullData[ProfileNum][LEDZONE3_Color_7_G] = value[1]; FullData[ProfileNum][LEDZONE3_Color_7_B] = value[2]; OnPropertyChanged(nameof(LEDZONE3ColorGroup7)); } }

        public byte LEDZONE3Color_7_Red { get => FullData[ProfileNum][LEDZONE3_Color_7_R]; set { FullData[ProfileNum][LEDZONE3_Color_7_R] = value; OnPropertyChanged(nameof(LEDZONE3Color_7_Red)); } }

        public byte LEDZONE3Color_7_Green { get => FullData[ProfileNum][LEDZONE3_Color_7_G]; set { FullData[ProfileNum][LEDZONE3_Color_7_G] = value; OnPropertyChanged(nameof(LEDZONE3Color_7_Green)); } }

        public byte LEDZONE3Color_7_Blue { get => FullData[ProfileNum][LEDZONE3_Color_7_B]; set { FullData[ProfileNum][LEDZONE3_Color_7_B] = value; OnPropertyChanged(nameof(LEDZONE3Color_7_Blue)); } }

        public byte[] LEDZONE3ColorGroup8 { get => new byte[] { FullData[ProfileNum][LEDZONE3_Color_8_R], FullData[ProfileNum][LEDZONE3_Color_8_G], FullData[ProfileNum][LEDZONE3_Color_8_B] }; set { FullData[ProfileNum][LEDZONE3_Color_8_R] = value[0]; FullData[ProfileNum][LEDZONE3_Color_8_G] = value[1]; FullData[ProfileNum][LEDZONE3_Color_8_B] = value[2]; OnPropertyChanged(nameof(LEDZONE3ColorGroup8)); } }

        public byte LEDZONE3Color_8_Red { get => FullData[ProfileNum][LEDZONE3_Color_8_R]; set { FullData[ProfileNum][LEDZONE3_Color_8_R] = value; OnPropertyChanged(nameof(LEDZONE3Color_8_Red)); } }

        public byte LEDZONE3Color_8_Green { get => FullData[ProfileNum][LEDZONE3_Color_8_G]; set { FullData[ProfileNum][LEDZONE3_Color_8_G] = value; OnPropertyChanged(nameof(LEDZONE3Color_8_Green)); } }

        public byte LEDZONE3Color_8_Blue { get => FullData[ProfileNum][LEDZONE3_Color_8_B]; set { FullData[ProfileNum][LEDZONE3_Color_8_B] = value; OnPropertyChanged(nameof(LEDZONE3Color_8_Blue)); } }

        public byte[] LEDZONE3ColorGroup9 { get => new byte[] { FullData[ProfileNum][LEDZONE3_Color_9_R], FullData[ProfileNum][LEDZONE3_Color_9_G], FullData[ProfileNum][LEDZONE3_Color_9_B] }; set { FullData[ProfileNum][LEDZONE3_Color_9_R] = value[0]; FullData[ProfileNum][LEDZONE3_Color_9_G] = value[1]; FullData[ProfileNum][LEDZONE3_Color_9_B] = value[2]; OnPropertyChanged(nameof(LEDZONE3ColorGroup9)); } }

        public byte LEDZONE3Color_9_Red { get => FullData[ProfileNum][LEDZONE3_Color_9_R]; set { FullData[ProfileNum][LEDZONE3_Color_9_R] = value; OnPropertyChanged(nameof(LEDZONE3Color_9_Red)); } }

        public byte LEDZONE3Color_9_Green { get => FullData[ProfileNum][LEDZONE3_Color_9_G]; set { FullData[ProfileNum][LEDZONE3_Color_9_G] = value; OnPropertyChanged(nameof(LEDZONE3Color_9_Green)); } }

        public byte LEDZONE3Color_9_Blue { get => FullData[ProfileNum][LEDZONE3_Color_9_B]; set { FullData[ProfileNum][LEDZONE3_Color_9_B] = value; OnPropertyChanged(nameof(LEDZONE3Color_9_Blue)); } }

        public byte[] LEDZONE3ColorGroup10 { get => new byte[] { FullData[ProfileNum][LEDZONE3_Color_10_R], FullData[ProfileNum][LEDZONE3_Color_10_G], FullData[ProfileNum][LEDZONE3_Color_10_B] }; set { FullData[ProfileNum][LEDZONE3_Color_10_R] = value[0]; FullData[ProfileNum][LEDZONE3_Color_10_G] = value[1]; FullData[ProfileNum][LEDZONE3_Color_10_B] = value[2]; OnPropertyChanged(nameof(LEDZONE3ColorGroup10)); } }

        public byte LEDZONE3Color_10_Red { get => FullData[ProfileNum][LEDZONE3_Color_10_R]; set { FullData[ProfileNum][LEDZONE3_Color_10_R] = value; OnPropertyChanged(nameof(LEDZONE3Color_10_Red)); } }

        public byte LEDZONE3Color_10_Green { get => FullData[ProfileNum][LEDZONE3_Color_10_G]; set { FullData[ProfileNum][LEDZONE3_Color_10_G] = value; OnPropertyChanged(nameof(LEDZONE3Color_10_Green)); } }

        public byte LEDZONE3Color_10_Blue { get => FullData[ProfileNum][LEDZONE3_Color_10_B]; set { FullData[ProfileNum][LEDZONE3_Color_10_B] = value; OnPropertyChanged(nameof(LEDZONE3Color_10_Blue)); } }

        public byte LEDZONE4METHOD { get => FullData[ProfileNum][LEDZONE4Method]; set { FullData[ProfileNum][LEDZONE4Method] = value; OnPropertyChanged(nameof(LEDZONE4METHOD)); } }

        public int LEDZONE4TimeforStep { get => FullData[ProfileNum][LEDZONE4_Time_Step_Low] + (FullData[ProfileNum][LEDZONE4_Time_Step_High] * LEDZONE2_Color_5_Brightness); set { FullData[ProfileNum][LEDZONE4_Time_Step_Low] = (byte)(value % LEDZONE2_Color_5_Brightness); FullData[ProfileNum][LEDZONE4_Time_Step_High] = (byte)(value / LEDZONE2_Color_5_Brightness); OnPropertyChanged(nameof(LEDZONE4TimeforStep)); } }

        public int LEDZONE4TimeforBreathonLEDHigh { get => FullData[ProfileNum][LEDZONE4_Time_Breath_High_Low] + (FullData[ProfileNum][LEDZONE4_Time_Breath_High_High] * LEDZONE2_Color_5_Brightness); set { FullData[ProfileNum][LEDZONE4_Time_Breath_High_Low] = (byte)(value % LEDZONE2_Color_5_Brightness); FullData[ProfileNum][LEDZONE4_Time_Breath_High_High] = (byte)(value / LEDZONE2_Color_5_Brightness); OnPropertyChanged(nameof(LEDZONE4TimeforBreathonLEDHigh)); } }

        public int LEDZONE4TimeforBreathonLEDLow { get => FullData[ProfileNum][LEDZONE4_Time_Breath_Low_Low] + (FullData[ProfileNum][LEDZONE4_Time_Breath_Low_High] * LEDZONE2_Color_5_Brightness); set { FullData[ProfileNum][LEDZONE4_Time_Breath_Low_Low] = (byte)(value % LEDZONE2_Color_5_Brightness); FullData[ProfileNum][LEDZONE4_Time_Breath_Low_High] = (byte)(value / LEDZONE2_Color_5_Brightness); OnPropertyChanged(nameof(LEDZONE4TimeforBreathonLEDLow)); } }

        public byte LEDZONE4ShowLEDcount { get => FullData[ProfileNum][LEDZONE4_Show_LED_count]; set { FullData[ProfileNum][LEDZONE4_Show_LED_count] = value; OnPropertyChanged(nameof(LEDZONE4ShowLEDcount)); } }

        public byte[] LEDZONE4ColorGroup1 { get => new byte[] { FullData[ProfileNum][LEDZONE4_Color_1_R], FullData[ProfileNum][LEDZONE4_Color_1_G], FullData[ProfileNum][LEDZONE4_Color_1_B] }; set { FullData[ProfileNum][LEDZONE4_Color_1_R] = value[0]; FullData[ProfileNum][LEDZONE4_Color_1_G] = value[1]; FullData[ProfileNum][LEDZONE4_Color_1_B] = value[2]; OnPropertyChanged(nameof(LEDZONE4ColorGroup1)); } }

        public byte LEDZONE4Color_1_Red { get => FullData[ProfileNum][LEDZONE4_Color_1_R]; set { FullData[ProfileNum][LEDZONE4_Color_1_R] = value; OnPropertyChanged(nameof(LEDZONE4Color_1_Red)); } }

        public byte LEDZONE4Color_1_Green { get => FullData[ProfileNum][LEDZONE4_Color_1_G]; set { FullData[ProfileNum][LEDZONE4_Color_1_G] = value; OnPropertyChanged(nameof(LEDZONE4Color_1_Green)); } }

        public byte LEDZONE4Color_1_Blue { get => FullData[ProfileNum][LEDZONE4_Color_1_B]; set { FullData[ProfileNum][LEDZONE4_Color_1_B] = value; OnPropertyChanged(nameof(LEDZONE4Color_1_Blue)); } }

        public byte[] LEDZONE4ColorGroup2 { get => new byte[] { FullData[ProfileNum][LEDZONE4_Color_2_R], FullData[ProfileNum][LEDZONE4_Color_2_G], FullData[ProfileNum][LEDZONE4_Color_2_B] }; set { FullData[ProfileNum][LEDZONE4_Color_2_R] = value[0]; FullData[ProfileNum][LEDZONE4_Color_2_G] = value[1]; FullData[ProfileNum][LEDZONE4_Color_2_B] = value[2]; OnPropertyChanged(nameof(LEDZONE4ColorGroup2)); } }

        public byte LEDZONE4Color_2_Red { get => FullData[ProfileNum][LEDZONE4_Color_2_R]; set { FullData[ProfileNum][LEDZONE4_Color_2_R] = value; OnPropertyChanged(nameof(LEDZONE4Color_2_Red)); } }

        public byte LEDZONE4Color_2_Green { get => FullData[ProfileNum][LEDZONE4_Color_2_G]; set { FullData[ProfileNum][LEDZONE4_Color_2_G] = value; OnPropertyChanged(nameof(LEDZONE4Color_2_Green)); } }

        public byte LEDZONE4Color_2_Blue { get => FullData[ProfileNum][LEDZONE4_Color_2_B]; set { FullData[ProfileNum][LEDZONE4_Color_2_B] = value; OnPropertyChanged(nameof(LEDZONE4Color_2_Blue)); } }

        public byte[] LEDZONE4ColorGroup3 { get => new byte[] { FullData[ProfileNum][LEDZONE4_Color_3_R], FullData[ProfileNum][LEDZONE4_Color_3_G], FullData[ProfileNum][LEDZONE4_Color_3_B] }; set { FullData[ProfileNum][LEDZONE4_Color_3_R] = value[0]; FullData[ProfileNum][LEDZONE4_Color_3_G] = value[1]; FullData[ProfileNum][LEDZONE4_Color_3_B] = value[2]; OnPropertyChanged(nameof(LEDZONE4ColorGroup3)); } }

        public byte LEDZONE4Color_3_Red { get => FullData[ProfileNum][LEDZONE4_Color_3_R]; set { FullData[ProfileNum][LEDZONE4_Color_3_R] = value; OnPropertyChanged(nameof(LEDZONE4Color_3_Red)); } }

        public byte LEDZONE4Color_3_Green { get => FullData[ProfileNum][LEDZONE4_Color_3_G]; set { FullData[ProfileNum][LEDZONE4_Color_3_G] = value; OnPropertyChanged(nameof(LEDZONE4Color_3_Green)); } }

        public byte LEDZONE4Color_3_Blue { get => FullData[ProfileNum][LEDZONE4_Color_3_B]; set { FullData[ProfileNum][LEDZONE4_Color_3_B] = value; OnPropertyChanged(nameof(LEDZONE4Color_3_Blue)); } }

        public byte[] LEDZONE4ColorGroup4 { get => new byte[] { FullData[ProfileNum][LEDZONE4_Color_4_R], FullData[ProfileNum][LEDZONE4_Color_4_G], FullData[ProfileNum][LEDZONE4_Color_4_B] }; set { FullData[ProfileNum][LEDZONE4_Color_4_R] = value[0]; FullData[ProfileNum][LEDZONE4_Color_4_G] = value[1]; FullData[ProfileNum][LEDZONE4_Color_4_B] = value[2]; OnPropertyChanged(nameof(LEDZONE4ColorGroup4)); } }

        public byte LEDZONE4Color_4_Red { get => FullData[ProfileNum][LEDZONE4_Color_4_R]; set { FullData[ProfileNum][LEDZONE4_Color_4_R] = value; OnPropertyChanged(nameof(LEDZONE4Color_4_Red)); } }

        public byte LEDZONE4Color_4_Green { get => FullData[ProfileNum][LEDZONE4_Color_4_G]; set { FullData[ProfileNum][LEDZONE4_Color_4_G] = value; OnPropertyChanged(nameof(LEDZONE4Color_4_Green)); } }

        public byte LEDZONE4Color_4_Blue { get => FullData[ProfileNum][LEDZONE4_Color_4_B]; set { FullData[ProfileNum][LEDZONE4_Color_4_B] = value; OnPropertyChanged(nameof(LEDZONE4Color_4_Blue)); } }

        public byte[] LEDZONE4ColorGroup5 { get => new byte[] { FullData[ProfileNum][LEDZONE4_Color_5_R], FullData[ProfileNum][LEDZONE4_Color_5_G], FullData[ProfileNum][LEDZONE4_Color_5_B] }; set { FullData[ProfileNum][LEDZONE4_Color_5_R] = value[0]; FullData[ProfileNum][LEDZONE4_Color_5_G] = value[1]; FullData[ProfileNum][LEDZONE4_Color_5_B] = value[2]; OnPropertyChanged(nameof(LEDZONE4ColorGroup5)); } }

        public byte LEDZONE4Color_5_Red { get => FullData[ProfileNum][LEDZONE4_Color_5_R]; set { FullData[ProfileNum][LEDZONE4_Color_5_R] = value; OnPropertyChanged(nameof(LEDZONE4Color_5_Red)); } }

        public byte LEDZONE4Color_5_Green { get => FullData[ProfileNum][LEDZONE4_Color_5_G]; set { FullData[ProfileNum][LEDZONE4_Color_5_G] = value; OnPropertyChanged(nameof(LEDZONE4Color_5_Green)); } }

        public byte LEDZONE4Color_5_Blue { get => FullData[ProfileNum][LEDZONE4_Color_5_B]; set { FullData[ProfileNum][LEDZONE4_Color_5_B] = value; OnPropertyChanged(nameof(LEDZONE4Color_5_Blue)); } }

        public byte[] LEDZONE4ColorGroup6 { get => new byte[] { FullData[ProfileNum][LEDZONE4_Color_6_R], FullData[ProfileNum][LEDZONE4_Color_6_G], FullData[ProfileNum][LEDZONE4_Color_6_B] }; set { FullData[ProfileNum][LEDZONE4_Color_6_R] = value[0]; FullData[ProfileNum][LEDZONE4_Color_6_G] = value[1]; FullData[ProfileNum][LEDZONE4_Color_6_B] = value[2]; OnPropertyChanged(nameof(LEDZONE4ColorGroup6)); } }

        public byte LEDZONE4Color_6_Red { get => FullData[ProfileNum][LEDZONE4_Color_6_R]; set { FullData[ProfileNum][LEDZONE4_Color_6_R] = value; OnPropertyChanged(nameof(LEDZONE4Color_6_Red)); } }

        public byte LEDZONE4Color_6_Green { get => FullData[ProfileNum][LEDZONE4_Color_6_G]; set { FullData[ProfileNum][LEDZONE4_Color_6_G] = value; OnPropertyChanged(nameof(LEDZONE4Color_6_Green)); } }

        public byte LEDZONE4Color_6_Blue { get => FullData[ProfileNum][LEDZONE4_Color_6_B]; set { FullData[ProfileNum][LEDZONE4_Color_6_B] = value; OnPropertyChanged(nameof(LEDZONE4Color_6_Blue)); } }

        public byte[] LEDZONE4ColorGroup7 { get => new byte[] { FullData[ProfileNum][LEDZONE4_Color_7_R], FullData[ProfileNum][LEDZONE4_Color_7_G], FullData[ProfileNum][LEDZONE4_Color_7_B] }; set { FullData[ProfileNum][LEDZONE4_Color_7_R] = value[0]; FullData[ProfileNum][LEDZONE4_Color_7_G] = value[1]; FullData[ProfileNum][LEDZONE4_Color_7_B] = value[2]; OnPropertyChanged(nameof(LEDZONE4ColorGroup7)); } }

        public byte LEDZONE4Color_7_Red { get => FullData[ProfileNum][LEDZONE4_Color_7_R]; set { FullData[ProfileNum][LEDZONE4_Color_7_R] = value; OnPropertyChanged(nameof(LEDZONE4Color_7_Red)); } }

        public byte LEDZONE4Color_7_Green { get => FullData[ProfileNum][LEDZONE4_Color_7_G]; set { FullData[ProfileNum][LEDZONE4_Color_7_G] = value; OnPropertyChanged(nameof(LEDZONE4Color_7_Green)); } }

        public byte LEDZONE4Color_7_Blue { get => FullData[ProfileNum][LEDZONE4_Color_7_B]; set { FullData[ProfileNum][LEDZONE4_Color_7_B] = value; OnPropertyChanged(nameof(LEDZONE4Color_7_Blue)); } }

        public byte[] LEDZONE4ColorGroup8 { get => new byte[] { FullData[ProfileNum][LEDZONE4_Color_8_R], FullData[ProfileNum][LEDZONE4_Color_8_G], FullData[ProfileNum][LEDZONE4_Color_8_B] }; set { FullData[ProfileNum][LEDZONE4_Color_8_R] = value[0]; FullData[ProfileNum][LEDZONE4_Color_8_G] = value[1]; FullData[ProfileNum][LEDZONE4_Color_8_B] = value[2]; OnPropertyChanged(nameof(LEDZONE4ColorGroup8)); } }

        public byte LEDZONE4Color_8_Red { get => FullData[ProfileNum][LEDZONE4_Color_8_R]; set { FullData[ProfileNum][LEDZONE4_Color_8_R] = value; OnPropertyChanged(nameof(LEDZONE4Color_8_Red)); } }

        public byte LEDZONE4Color_8_Green { get => FullData[ProfileNum][LEDZONE4_Color_8_G]; set { FullData[ProfileNum][LEDZONE4_Color_8_G] = value; OnPropertyChanged(nameof(LEDZONE4Color_8_Green)); } }

        public byte LEDZONE4Color_8_Blue { get => FullData[ProfileNum][LEDZONE4_Color_8_B]; set { FullData[ProfileNum][LEDZONE4_Color_8_B] = value; OnPropertyChanged(nameof(LEDZONE4Color_8_Blue)); } }

        public byte[] LEDZONE4ColorGroup9 { get => new byte[] { FullData[ProfileNum][LEDZONE4_Color_9_R], FullData[ProfileNum][LEDZONE4_Color_9_G], FullData[ProfileNum][LEDZONE4_Color_9_B] }; set { FullData[ProfileNum][LEDZONE4_Color_9_R] = value[0]; FullData[ProfileNum][LEDZONE4_Color_9_G] = value[1]; FullData[ProfileNum][LEDZONE4_Color_9_B] = value[2]; OnPropertyChanged(nameof(LEDZONE4ColorGroup9)); } }

        public byte LEDZONE4Color_9_Red { get => FullData[ProfileNum][LEDZONE4_Color_9_R]; set { FullData[ProfileNum][LEDZONE4_Color_9_R] = value; OnPropertyChanged(nameof(LEDZONE4Color_9_Red)); } }

        public byte LEDZONE4Color_9_Green { get => FullData[ProfileNum][LEDZONE4_Color_9_G]; set { FullData[ProfileNum][LEDZONE4_Color_9_G] = value; OnPropertyChanged(nameof(LEDZONE4Color_9_Green)); } }

        public byte LEDZONE4Color_9_Blue { get => FullData[ProfileNum][LEDZONE4_Color_9_B]; set { FullData[ProfileNum][LEDZONE4_Color_9_B] = value; OnPropertyChanged(nameof(LEDZONE4Color_9_Blue)); } }

        public byte[] LEDZONE4ColorGroup10 { get => new byte[] { FullData[ProfileNum][LEDZONE4_Color_10_R], FullData[ProfileNum][LEDZONE4_Color_10_G], FullData[ProfileNum][LEDZONE4_Color_10_B] }; set { FullData[ProfileNum][LEDZONE4_Color_10_R] = value[0]; FullData[ProfileNum][LEDZONE4_Color_10_G] = value[1]; FullData[ProfileNum][LEDZONE4_Color_10_B] = value[2]; OnPropertyChanged(nameof(LEDZONE4ColorGroup10)); } }

        public byte LEDZONE4Color_10_Red { get => FullData[ProfileNum][LEDZONE4_Color_10_R]; set { FullData[ProfileNum][LEDZONE4_Color_10_R] = value; OnPropertyChanged(nameof(LEDZONE4Color_10_Red)); } }

        public byte LEDZONE4Color_10_Green { get => FullData[ProfileNum][LEDZONE4_Color_10_G]; set { FullData[ProfileNum][LEDZONE4_Color_10_G] = value; OnPropertyChanged(nameof(LEDZONE4Color_10_Green)); } }

        public byte LEDZONE4Color_10_Blue { get => FullData[ProfileNum][LEDZONE4_Color_10_B]; set { FullData[ProfileNum][LEDZONE4_Color_10_B] = value; OnPropertyChanged(nameof(LEDZONE4Color_10_Blue)); } }

        public byte LEDZONE5METHOD { get => FullData[ProfileNum][LEDZONE5Method]; set { FullData[ProfileNum][LEDZONE5Method] = value; OnPropertyChanged(nameof(LEDZONE5METHOD)); } }

        public int LEDZONE5TimeforStep { get => FullData[ProfileNum][LEDZONE5_Time_Step_Low] + (FullData[ProfileNum][LEDZONE5_Time_Step_High] * LEDZONE2_Color_5_Brightness); set { FullData[ProfileNum][LEDZONE5_Time_Step_Low] = (byte)(value % LEDZONE2_Color_5_Brightness); FullData[ProfileNum][LEDZONE5_Time_Step_High] = (byte)(value / LEDZONE2_Color_5_Brightness); OnPropertyChanged(nameof(LEDZONE5TimeforStep)); } }

        public int LEDZONE5TimeforBreathonLEDHigh { get => FullData[ProfileNum][LEDZONE5_Time_Breath_High_Low] + (FullData[ProfileNum][LEDZONE5_Time_Breath_High_High] * LEDZONE2_Color_5_Brightness); set { FullData[ProfileNum][LEDZONE5_Time_Breath_High_Low] = (byte)(value % LEDZONE2_Color_5_Brightness); FullData[ProfileNum][LEDZONE5_Time_Breath_High_High] = (byte)(value / LEDZONE2_Color_5_Brightness); OnPropertyChanged(nameof(LEDZONE5TimeforBreathonLEDHigh)); } }

        public int LEDZONE5TimeforBreathonLEDLow { get => FullData[ProfileNum][LEDZONE5_Time_Breath_Low_Low] + (FullData[ProfileNum][LEDZONE5_Time_Breath_Low_High] * LEDZONE2_Color_5_Brightness); set { FullData[ProfileNum][LEDZONE5_Time_Breath_Low_Low] = (byte)(value % LEDZONE2_Color_5_Brightness); FullData[ProfileNum][LEDZONE5_Time_Breath_Low_High] = (byte)(value / LEDZONE2_Color_5_Brightness); OnPropertyChanged(nameof(LEDZONE5TimeforBreathonLEDLow)); } }

        public byte LEDZONE5ShowLEDcount { get => FullData[ProfileNum][LEDZONE5_Show_LED_count]; set { FullData[ProfileNum][LEDZONE5_Show_LED_count] = value; OnPropertyChanged(nameof(LEDZONE5ShowLEDcount)); } }

        public byte[] LEDZONE5ColorGroup1 { get => new byte[] { FullData[ProfileNum][LEDZONE5_Color_1_R], FullData[ProfileNum][LEDZONE5_Color_1_G], FullData[ProfileNum][LEDZONE5_Color_1_B] }; set { FullData[ProfileNum][LEDZONE5_Color_1_R] = value[0]; FullData[ProfileNum][LEDZONE5_Color_1_G] = value[1]; FullData[ProfileNum][LEDZONE5_Color_1_B] = value[2]; OnPropertyChanged(nameof(LEDZONE5ColorGroup1)); } }

        public byte LEDZONE5Color_1_Red { get => FullData[ProfileNum][LEDZONE5_Color_1_R]; set { FullData[ProfileNum][LEDZONE5_Color_1_R] = value; OnPropertyChanged(nameof(LEDZONE5Color_1_Red)); } }

        public byte LEDZONE5Color_1_Green { get => FullData[ProfileNum][LEDZONE5_Color_1_G]; set { FullData[ProfileNum][LEDZONE5_Color_1_G] = value; OnPropertyChanged(nameof(LEDZONE5Color_1_Green)); } }

        public byte LEDZONE5Color_1_Blue { get => FullData[ProfileNum][LEDZONE5_Color_1_B]; set { FullData[ProfileNum][LEDZONE5_Color_1_B] = value; OnPropertyChanged(nameof(LEDZONE5Color_1_Blue)); } }

        public byte[] LEDZONE5ColorGroup2 { get => new byte[] { FullData[ProfileNum][LEDZONE5_Color_2_R], FullData[ProfileNum][LEDZONE5_Color_2_G], FullData[ProfileNum][LEDZONE5_Color_2_B] }; set { FullData[ProfileNum][LEDZONE5_Color_2_R] = value[0]; FullData[ProfileNum][LEDZONE5_Color_2_G] = value[1]; FullData[ProfileNum][LEDZONE5_Color_2_B] = value[2]; OnPropertyChanged(nameof(LEDZONE5ColorGroup2)); } }

        public byte LEDZONE5Color_2_Red { get => FullData[ProfileNum][LEDZONE5_Color_2_R]; set { FullData[ProfileNum][LEDZONE5_Color_2_R] = value; OnPropertyChanged(nameof(LEDZONE5Color_2_Red)); } }

        public byte LEDZONE5Color_2_Green { get => FullData[ProfileNum][LEDZONE5_Color_2_G]; set { FullData[ProfileNum][LEDZONE5_Color_2_G] = value; OnPropertyChanged(nameof(LEDZONE5Color_2_Green)); } }

        public byte LEDZONE5Color_2_Blue { get => FullData[ProfileNum][LEDZONE5_Color_2_B]; set { FullData[ProfileNum][LEDZONE5_Color_2_B] = value; OnPropertyChanged(nameof(LEDZONE5Color_2_Blue)); } }

        public byte[] LEDZONE5ColorGroup3 { get => new byte[] { FullData[ProfileNum][LEDZONE5_Color_3_R], FullData[ProfileNum][LEDZONE5_Color_3_G], FullData[ProfileNum][LEDZONE5_Color_3_B] }; set { FullData[ProfileNum][LEDZONE5_Color_3_R] = value[0]; FullData[ProfileNum][LEDZONE5_Color_3_G] = value[1]; FullData[ProfileNum][LEDZONE5_Color_3_B] = value[2]; OnPropertyChanged(nameof(LEDZONE5ColorGroup3)); } }

        public byte LEDZONE5Color_3_Red { get => FullData[ProfileNum][LEDZONE5_Color_3_R]; set { FullData[ProfileNum][LEDZONE5_Color_3_R] = value; OnPropertyChanged(nameof(LEDZONE5Color_3_Red)); } }

        public byte LEDZONE5Color_3_Green { get => FullData[ProfileNum][LEDZONE5_Color_3_G]; set { FullData[ProfileNum][LEDZONE5_Color_3_G] = value; OnPropertyChanged(nameof(LEDZONE5Color_3_Green)); } }

        public byte LEDZONE5Color_3_Blue { get => FullData[ProfileNum][LEDZONE5_Color_3_B]; set { FullData[ProfileNum][LEDZONE5_Color_3_B] = value; OnPropertyChanged(nameof(LEDZONE5Color_3_Blue)); } }

        public byte[] LEDZONE5ColorGroup4 { get => new byte[] { FullData[ProfileNum][LEDZONE5_Color_4_R], FullData[ProfileNum][LEDZONE5_Color_4_G], FullData[ProfileNum][LEDZONE5_Color_4_B] }; set { FullData[ProfileNum][LEDZONE5_Color_4_R] = value[0]; FullData[ProfileNum][LEDZONE5_Color_4_G] = value[1]; FullData[ProfileNum][LEDZONE5_Color_4_B] = value[2]; OnPropertyChanged(nameof(LEDZONE5ColorGroup4)); } }

        public byte LEDZONE5Color_4_Red { get => FullData[ProfileNum][LEDZONE5_Color_4_R]; set { FullData[ProfileNum][LEDZONE5_Color_4_R] = value; OnPropertyChanged(nameof(LEDZONE5Color_4_Red)); } }

        public byte LEDZONE5Color_4_Green { get => FullData[ProfileNum][LEDZONE5_Color_4_G]; set { FullData[ProfileNum][LEDZONE5_Color_4_G] = value; OnPropertyChanged(nameof(LEDZONE5Color_4_Green)); } }

        public byte LEDZONE5Color_4_Blue { get => FullData[ProfileNum][LEDZONE5_Color_4_B]; set { FullData[ProfileNum][LEDZONE5_Color_4_B] = value; OnPropertyChanged(nameof(LEDZONE5Color_4_Blue)); } }

        public byte[] LEDZONE5ColorGroup5 { get => new byte[] { FullData[ProfileNum][LEDZONE5_Color_5_R], FullData[ProfileNum][LEDZONE5_Color_5_G], FullData[ProfileNum][LEDZONE5_Color_5_B] }; set { FullData[ProfileNum][LEDZONE5_Color_5_R] = value[0]; FullData[ProfileNum][LEDZONE5_Color_5_G] = value[1]; FullData[ProfileNum][LEDZONE5_Color_5_B] = value[2]; OnPropertyChanged(nameof(LEDZONE5ColorGroup5)); } }

        public byte LEDZONE5Color_5_Red { get => FullData[ProfileNum][LEDZONE5_Color_5_R]; set { FullData[ProfileNum][LEDZONE5_Color_5_R] = value; OnPropertyChanged(nameof(LEDZONE5Color_5_Red)); } }

        public byte LEDZONE5Color_5_Green { get => FullData[ProfileNum][LEDZONE5_Color_5_G]; set { FullData[ProfileNum][LEDZONE5_Color_5_G] = value; OnPropertyChanged(nameof(LEDZONE5Color_5_Green)); } }

        public byte LEDZONE5Color_5_Blue { get => FullData[ProfileNum][LEDZONE5_Color_5_B]; set { FullData[ProfileNum][LEDZONE5_Color_5_B] = value; OnPropertyChanged(nameof(LEDZONE5Color_5_Blue)); } }

        public byte[] LEDZONE5ColorGroup6 { get => new byte[] { FullData[ProfileNum][LEDZONE5_Color_6_R], FullData[ProfileNum][LEDZONE5_Color_6_G], FullData[ProfileNum][LEDZONE5_Color_6_B] }; set { FullData[ProfileNum][LEDZONE5_Color_6_R] = value[0]; FullData[ProfileNum][LEDZONE5_Color_6_G] = value[1]; FullData[ProfileNum][LEDZONE5_Color_6_B] = value[2]; OnPropertyChanged(nameof(LEDZONE5ColorGroup6)); } }

        public byte LEDZONE5Color_6_Red { get => FullData[ProfileNum][LEDZONE5_Color_6_R]; set { FullData[ProfileNum][LEDZONE5_Color_6_R] = value; OnPropertyChanged(nameof(LEDZONE5Color_6_Red)); } }

        public byte LEDZONE5Color_6_Green { get => FullData[ProfileNum][LEDZONE5_Color_6_G]; set { FullData[ProfileNum][LEDZONE5_Color_6_G] = value; OnPropertyChanged(nameof(LEDZONE5Color_6_Green)); } }

        public byte LEDZONE5Color_6_Blue { get => FullData[ProfileNum][LEDZONE5_Color_6_B]; set { FullData[ProfileNum][LEDZONE5_Color_6_B] = value; OnPropertyChanged(nameof(LEDZONE5Color_6_Blue)); } }

        public byte[] LEDZONE5ColorGroup7 { get => new byte[] { FullData[ProfileNum][LEDZONE5_Color_7_R], FullData[ProfileNum][LEDZONE5_Color_7_G], FullData[ProfileNum][LEDZONE5_Color_7_B] }; set { FullData[ProfileNum][LEDZONE5_Color_7_R] = value[0]; FullData[ProfileNum][LEDZONE5_Color_7_G] = value[1]; FullData[ProfileNum][LEDZONE5_Color_7_B] = value[2]; OnPropertyChanged(nameof(LEDZONE5ColorGroup7)); } }

        public byte LEDZONE5Color_7_Red { get => FullData[ProfileNum][LEDZONE5_Color_7_R]; set { FullData[ProfileNum][LEDZONE5_Color_7_R] = value; OnPropertyChanged(nameof(LEDZONE5Color_7_Red)); } }

        public byte LEDZONE5Color_7_Green { get => FullData[ProfileNum][LEDZONE5_Color_7_G]; set { FullData[ProfileNum][LEDZONE5_Color_7_G] = value; OnPropertyChanged(nameof(LEDZONE5Color_7_Green)); } }

        public byte LEDZONE5Color_7_Blue { get => FullData[ProfileNum][LEDZONE5_Color_7_B]; set { FullData[ProfileNum][LEDZONE5_Color_7_B] = value; OnPropertyChanged(nameof(LEDZONE5Color_7_Blue)); } }

        public byte[] LEDZONE5ColorGroup8 { get => new byte[] { FullData[ProfileNum][LEDZONE5_Color_8_R], FullData[ProfileNum][LEDZONE5_Color_8_G], FullData[ProfileNum][LEDZONE5_Color_8_B] }; set { FullData[ProfileNum][LEDZONE5_Color_8_R] = value[0]; FullData[ProfileNum][LEDZONE5_Color_8_G] = value[1]; FullData[ProfileNum][LEDZONE5_Color_8_B] = value[2]; OnPropertyChanged(nameof(LEDZONE5ColorGroup8)); } }

        public byte LEDZONE5Color_8_Red { get => FullData[ProfileNum][LEDZONE5_Color_8_R]; set { FullData[ProfileNum][LEDZONE5_Color_8_R] = value; OnPropertyChanged(nameof(LEDZONE5Color_8_Red)); } }

        public byte LEDZONE5Color_8_Green { get => FullData[ProfileNum][LEDZONE5_Color_8_G]; set { FullData[ProfileNum][LEDZONE5_Color_8_G] = value; OnPropertyChanged(nameof(LEDZONE5Color_8_Green)); } }

        public byte LEDZONE5Color_8_Blue { get => FullData[ProfileNum][LEDZONE5_Color_8_B]; set { FullData[ProfileNum][LEDZONE5_Color_8_B] = value; OnPropertyChanged(nameof(LEDZONE5Color_8_Blue)); } }

        public byte[] LEDZONE5ColorGroup9 { get => new byte[] { FullData[ProfileNum][LEDZONE5_Color_9_R], FullData[ProfileNum][LEDZONE5_Color_9_G], FullData[ProfileNum][LEDZONE5_Color_9_B] }; set { FullData[ProfileNum][LEDZONE5_Color_9_R] = value[0]; FullData[ProfileNum][LEDZONE5_Color_9_G] = value[1]; FullData[ProfileNum][LEDZONE5_Color_9_B] = value[2]; OnPropertyChanged(nameof(LEDZONE5ColorGroup9)); } }

        public byte LEDZONE5Color_9_Red { get => FullData[ProfileNum][LEDZONE5_Color_9_R]; set { FullData[ProfileNum][LEDZONE5_Color_9_R] = value; OnPropertyChanged(nameof(LEDZONE5Color_9_Red)); } }

        public byte LEDZONE5Color_9_Green { get => FullData[ProfileNum][LEDZONE5_Color_9_G]; set { FullData[ProfileNum][LEDZONE5_Color_9_G] = value; OnPropertyChanged(nameof(LEDZONE5Color_9_Green)); } }

        public byte LEDZONE5Color_9_Blue { get => FullData[ProfileNum][LEDZONE5_Color_9_B]; set { FullData[ProfileNum][LEDZONE5_Color_9_B] = value; OnPropertyChanged(nameof(LEDZONE5Color_9_Blue)); } }

        public byte[] LEDZONE5ColorGroup10 { get => new byte[] { FullData[ProfileNum][LEDZONE5_Color_10_R], FullData[ProfileNum][LEDZONE5_Color_10_G], FullData[ProfileNum][LEDZONE5_Color_10_B] }; set { FullData[ProfileNum][LEDZONE5_Color_10_R] = value[0]; FullData[ProfileNum][LEDZONE5_Color_10_G] = value[1]; FullData[ProfileNum][LEDZONE5_Color_10_B] = value[2]; OnPropertyChanged(nameof(LEDZONE5ColorGroup10)); } }

        public byte LEDZONE5Color_10_Red { get => FullData[ProfileNum][LEDZONE5_Color_10_R]; set { FullData[ProfileNum][LEDZONE5_Color_10_R] = value; OnPropertyChanged(nameof(LEDZONE5Color_10_Red)); } }

        public byte LEDZONE5Color_10_Green { get => FullData[ProfileNum][LEDZONE5_Color_10_G]; set { FullData[ProfileNum][LEDZONE5_Color_10_G] = value; OnPropertyChanged(nameof(LEDZONE5Color_10_Green)); } }

        public byte LEDZONE5Color_10_Blue { get => FullData[ProfileNum][LEDZONE5_Color_10_B]; set { FullData[ProfileNum][LEDZONE5_Color_10_B] = value; OnPropertyChanged(nameof(LEDZONE5Color_10_Blue)); } }

        public byte LEDZONE6METHOD { get => FullData[ProfileNum][LEDZONE6Method]; set { FullData[ProfileNum][LEDZONE6Method] = value; OnPropertyChanged(nameof(LEDZONE6METHOD)); } }

        public int LEDZONE6TimeforStep { get => FullData[ProfileNum][LEDZONE6_Time_Step_Low] + (FullData[ProfileNum][LEDZONE6_Time_Step_High] * LEDZONE2_Color_5_Brightness); set { FullData[ProfileNum][LEDZONE6_Time_Step_Low] = (byte)(value % LEDZONE2_Color_5_Brightness); FullData[ProfileNum][LEDZONE6_Time_Step_High] = (byte)(value / LEDZONE2_Color_5_Brightness); OnPropertyChanged(nameof(LEDZONE6TimeforStep)); } }

        public int LEDZONE6TimeforBreathonLEDHigh { get => FullData[ProfileNum][LEDZONE6_Time_Breath_High_Low] + (FullData[ProfileNum][LEDZONE6_Time_Breath_High_High] * LEDZONE2_Color_5_Brightness); set { FullData[ProfileNum][LEDZONE6_Time_Breath_High_Low] = (byte)(value % LEDZONE2_Color_5_Brightness); FullData[ProfileNum][LEDZONE6_Time_Breath_High_High] = (byte)(value / LEDZONE2_Color_5_Brightness); OnPropertyChanged(nameof(LEDZONE6TimeforBreathonLEDHigh)); } }

        public int LEDZONE6TimeforBreathonLEDLow { get => FullData[ProfileNum][LEDZONE6_Time_Breath_Low_Low] + (FullData[ProfileNum][LEDZONE6_Time_Breath_Low_High] * LEDZONE2_Color_5_Brightness); set { FullData[ProfileNum][LEDZONE6_Time_Breath_Low_Low] = (byte)(value % LEDZONE2_Color_5_Brightness); FullData[ProfileNum][LEDZONE6_Time_Breath_Low_High] = (byte)(value / LEDZONE2_Color_5_Brightness); OnPropertyChanged(nameof(LEDZONE6TimeforBreathonLEDLow)); } }

        public byte LEDZONE6ShowLEDcount { get => FullData[ProfileNum][LEDZONE6_Show_LED_count]; set { FullData[ProfileNum][LEDZONE6_Show_LED_count] = value; OnPropertyChanged(nameof(LEDZONE6ShowLEDcount)); } }

        public byte[] LEDZONE6ColorGroup1 { get => new byte[] { FullData[ProfileNum][LEDZONE6_Color_1_R], FullData[ProfileNum][LEDZONE6_Color_1_G], FullData[ProfileNum][LEDZONE6_Color_1_B] }; set { FullData[ProfileNum][LEDZONE6_Color_1_R] = value[0]; FullData[ProfileNum][LEDZONE6_Color_1_G] = value[1]; FullData[ProfileNum][LEDZONE6_Color_1_B] = value[2]; OnPropertyChanged(nameof(LEDZONE6ColorGroup1)); } }

        public byte LEDZONE6Color_1_Red { get => FullData[ProfileNum][LEDZONE6_Color_1_R]; set { FullData[ProfileNum][LEDZONE6_Color_1_R] = value; OnPropertyChanged(nameof(LEDZONE6Color_1_Red)); } }

        public byte LEDZONE6Color_1_Green { get => FullData[ProfileNum][LEDZONE6_Color_1_G]; set { FullData[ProfileNum][LEDZONE6_Color_1_G] = value; OnPropertyChanged(nameof(LEDZONE6Color_1_Green)); } }

        public byte LEDZONE6Color_1_Blue { get => FullData[ProfileNum][LEDZONE6_Color_1_B]; set { FullData[ProfileNum][LEDZONE6_Color_1_B] = value; OnPropertyChanged(nameof(LEDZONE6Color_1_Blue)); } }

        public byte[] LEDZONE6ColorGroup2 { get => new byte[] { FullData[ProfileNum][LEDZONE6_Color_2_R], FullData[ProfileNum][LEDZONE6_Color_2_G], FullData[ProfileNum][LEDZONE6_Color_2_B] }; set { FullData[ProfileNum][LEDZONE6_Color_2_R] = value[0]; FullData[ProfileNum][LEDZONE6_Color_2_G] = value[1]; FullData[ProfileNum][LEDZONE6_Color_2_B] = value[2]; OnPropertyChanged(nameof(LEDZONE6ColorGroup2)); } }

        public byte LEDZONE6Color_2_Red { get => FullData[ProfileNum][LEDZONE6_Color_2_R]; set { FullData[ProfileNum][LEDZONE6_Color_2_R] = value; OnPropertyChanged(nameof(LEDZONE6Color_2_Red)); } }

        public byte LEDZONE6Color_2_Green { get => FullData[ProfileNum][LEDZONE6_Color_2_G]; set { FullData[ProfileNum][LEDZONE6_Color_2_G] = value; OnPropertyChanged(nameof(LEDZONE6Color_2_Green)); } }

        public byte LEDZONE6Color_2_Blue { get => FullData[ProfileNum][LEDZONE6_Color_2_B]; set { FullData[ProfileNum][LEDZONE6_Color_2_B] = value; OnPropertyChanged(nameof(LEDZONE6Color_2_Blue)); } }

        public byte[] LEDZONE6ColorGroup3 { get => new byte[] { FullData[ProfileNum][LEDZONE6_Color_3_R], FullData[ProfileNum][LEDZONE6_Color_3_G], FullData[ProfileNum][LEDZONE6_Color_3_B] }; set { FullData[ProfileNum][LEDZONE6_Color_3_R] = value[0]; FullData[ProfileNum][LEDZONE6_Color_3_G] = value[1]; FullData[ProfileNum][LEDZONE6_Color_3_B] = value[2]; OnPropertyChanged(nameof(LEDZONE6ColorGroup3)); } }

        public byte LEDZONE6Color_3_Red { get => FullData[ProfileNum][LEDZONE6_Color_3_R]; set { FullData[ProfileNum][LEDZONE6_Color_3_R] = value; OnPropertyChanged(nameof(LEDZONE6Color_3_Red)); } }

        public byte LEDZONE6Color_3_Green { get => FullData[ProfileNum][LEDZONE6_Color_3_G]; set { FullData[ProfileNum][LEDZONE6_Color_3_G] = value; OnPropertyChanged(nameof(LEDZONE6Color_3_Green)); } }

        public byte LEDZONE6Color_3_Blue { get => FullData[ProfileNum][LEDZONE6_Color_3_B]; set { FullData[ProfileNum][LEDZONE6_Color_3_B] = value; OnPropertyChanged(nameof(LEDZONE6Color_3_Blue)); } }

        public byte[] LEDZONE6ColorGroup4 { get => new byte[] { FullData[ProfileNum][LEDZONE6_Color_4_R], FullData[ProfileNum][LEDZONE6_Color_4_G], FullData[ProfileNum][LEDZONE6_Color_4_B] }; set { FullData[ProfileNum][LEDZONE6_Color_4_R] = value[0]; FullData[ProfileNum][LEDZONE6_Color_4_G] = value[1]; FullData[ProfileNum][LEDZONE6_Color_4_B] = value[2]; OnPropertyChanged(nameof(LEDZONE6ColorGroup4)); } }

        public byte LEDZONE6Color_4_Red { get => FullData[ProfileNum][LEDZONE6_Color_4_R]; set { FullData[ProfileNum][LEDZONE6_Color_4_R] = value; OnPropertyChanged(nameof(LEDZONE6Color_4_Red)); } }

        public byte LEDZONE6Color_4_Green { get => FullData[ProfileNum][LEDZONE6_Color_4_G]; set { FullData[ProfileNum][LEDZONE6_Color_4_G] = value; OnPropertyChanged(nameof(LEDZONE6Color_4_Green)); } }

        public byte LEDZONE6Color_4_Blue { get => FullData[ProfileNum][LEDZONE6_Color_4_B]; set { FullData[ProfileNum][LEDZONE6_Color_4_B] = value; OnPropertyChanged(nameof(LEDZONE6Color_4_Blue)); } }

        public byte[] LEDZONE6ColorGroup5 { get => new byte[] { FullData[ProfileNum][LEDZONE6_Color_5_R], FullData[ProfileNum][LEDZONE6_Color_5_G], FullData[ProfileNum][LEDZONE6_Color_5_B] }; set { FullData[ProfileNum][LEDZONE6_Color_5_R] = value[0]; FullData[ProfileNum][LEDZONE6_Color_5_G] = value[1]; FullData[ProfileNum][LEDZONE6_Color_5_B] = value[2]; OnPropertyChanged(nameof(LEDZONE6ColorGroup5)); } }

        public byte LEDZONE6Color_5_Red { get => FullData[ProfileNum][LEDZONE6_Color_5_R]; set { FullData[ProfileNum][LEDZONE6_Color_5_R] = value; OnPropertyChanged(nameof(LEDZONE6Color_5_Red)); } }

        public byte LEDZONE6Color_5_Green { get => FullData[ProfileNum][LEDZONE6_Color_5_G]; set { FullData[ProfileNum][LEDZONE6_Color_5_G] = value; OnPropertyChanged(nameof(LEDZONE6Color_5_Green)); } }

        public byte LEDZONE6Color_5_Blue { get => FullData[ProfileNum][LEDZONE6_Color_5_B]; set { FullData[ProfileNum][LEDZONE6_Color_5_B] = value; OnPropertyChanged(nameof(LEDZONE6Color_5_Blue)); } }

        public byte[] LEDZONE6ColorGroup6 { get => new byte[] { FullData[ProfileNum][LEDZONE6_Color_6_R], FullData[ProfileNum][LEDZONE6_Color_6_G], FullData[ProfileNum][LEDZONE6_Color_6_B] }; set { FullData[ProfileNum][LEDZONE6_Color_6_R] = value[0]; FullData[ProfileNum][LEDZONE6_Color_6_G] = value[1]; FullData[ProfileNum][LEDZONE6_Color_6_B] = value[2]; OnPropertyChanged(nameof(LEDZONE6ColorGroup6)); } }

        public byte LEDZONE6Color_6_Red { get => FullData[ProfileNum][LEDZONE6_Color_6_R]; set { FullData[ProfileNum][LEDZONE6_Color_6_R] = value; OnPropertyChanged(nameof(LEDZONE6Color_6_Red)); } }

        public byte LEDZONE6Color_6_Green { get => FullData[ProfileNum][LEDZONE6_Color_6_G]; set { FullData[ProfileNum][LEDZONE6_Color_6_G] = value; OnPropertyChanged(nameof(LEDZONE6Color_6_Green)); } }

        public byte LEDZONE6Color_6_Blue { get => FullData[ProfileNum][LEDZONE6_Color_6_B]; set { FullData[ProfileNum][LEDZONE6_Color_6_B] = value; OnPropertyChanged(nameof(LEDZONE6Color_6_Blue)); } }

        public byte[] LEDZONE6ColorGroup7 { get => new byte[] { FullData[ProfileNum][LEDZONE6_Color_7_R], FullData[ProfileNum][LEDZONE6_Color_7_G], FullData[ProfileNum][LEDZONE6_Color_7_B] }; set { FullData[ProfileNum][LEDZONE6_Color_7_R] = value[0]; FullData[ProfileNum][LEDZONE6_Color_7_G] = value[1]; FullData[ProfileNum][LEDZONE6_Color_7_B] = value[2]; OnPropertyChanged(nameof(LEDZONE6ColorGroup7)); } }

        public byte LEDZONE6Color_7_Red { get => FullData[ProfileNum][LEDZONE6_Color_7_R]; set { FullData[ProfileNum][LEDZONE6_Color_7_R] = value; OnPropertyChanged(nameof(LEDZONE6Color_7_Red)); } }

        public byte LEDZONE6Color_7_Green { get => FullData[ProfileNum][LEDZONE6_Color_7_G]; set { FullData[ProfileNum][LEDZONE6_Color_7_G] = value; OnPropertyChanged(nameof(LEDZONE6Color_7_Green)); } }

        public byte LEDZONE6Color_7_Blue { get => FullData[ProfileNum][LEDZONE6_Color_7_B]; set { FullData[ProfileNum][LEDZONE6_Color_7_B] = value; OnPropertyChanged(nameof(LEDZONE6Color_7_Blue)); } }

        public byte[] LEDZONE6ColorGroup8 { get => new byte[] { FullData[ProfileNum][LEDZONE6_Color_8_R], FullData[ProfileNum][LEDZONE6_Color_8_G], FullData[ProfileNum][LEDZONE6_Color_8_B] }; set { FullData[ProfileNum][LEDZONE6_Color_8_R] = value[0]; FullData[ProfileNum][LEDZONE6_Color_8_G] = value[1]; FullData[ProfileNum][LEDZONE6_Color_8_B] = value[2]; OnPropertyChanged(nameof(LEDZONE6ColorGroup8)); } }

        public byte LEDZONE6Color_8_Red { get => FullData[ProfileNum][LEDZONE6_Color_8_R]; set { FullData[ProfileNum][LEDZONE6_Color_8_R] = value; OnPropertyChanged(nameof(LEDZONE6Color_8_Red)); } }

        public byte LEDZONE6Color_8_Green { get => FullData[ProfileNum][LEDZONE6_Color_8_G]; set { FullData[ProfileNum][LEDZONE6_Color_8_G] = value; OnPropertyChanged(nameof(LEDZONE6Color_8_Green)); } }

        public byte LEDZONE6Color_8_Blue { get => FullData[ProfileNum][LEDZONE6_Color_8_B]; set { FullData[ProfileNum][LEDZONE6_Color_8_B] = value; OnPropertyChanged(nameof(LEDZONE6Color_8_Blue)); } }

        public byte[] LEDZONE6ColorGroup9 { get => new byte[] { FullData[ProfileNum][LEDZONE6_Color_9_R], FullData[ProfileNum][LEDZONE6_Color_9_G], FullData[ProfileNum][LEDZONE6_Color_9_B] }; set { FullData[ProfileNum][LEDZONE6_Color_9_R] = value[0]; FullData[ProfileNum][LEDZONE6_Color_9_G] = value[1]; FullData[ProfileNum][LEDZONE6_Color_9_B] = value[2]; OnPropertyChanged(nameof(LEDZONE6ColorGroup9)); } }

        public byte LEDZONE6Color_9_Red { get => FullData[ProfileNum][LEDZONE6_Color_9_R]; set { FullData[ProfileNum][LEDZONE6_Color_9_R] = value; OnPropertyChanged(nameof(LEDZONE6Color_9_Red)); } }

        public byte LEDZONE6Color_9_Green { get => FullData[ProfileNum][LEDZONE6_Color_9_G]; set { FullData[ProfileNum][LEDZONE6_Color_9_G] = value; OnPropertyChanged(nameof(LEDZONE6Color_9_Green)); } }

        public byte LEDZONE6Color_9_Blue { get => FullData[ProfileNum][LEDZONE6_Color_9_B]; set { FullData[ProfileNum][LEDZONE6_Color_9_B] = value; OnPropertyChanged(nameof(LEDZONE6Color_9_Blue)); } }

        public byte[] LEDZONE6ColorGroup10 { get => new byte[] { FullData[ProfileNum][LEDZONE6_Color_10_R], FullData[ProfileNum][LEDZONE6_Color_10_G], FullData[ProfileNum][LEDZONE6_Color_10_B] }; set { FullData[ProfileNum][LEDZONE6_Color_10_R] = value[0]; FullData[ProfileNum][LEDZONE6_Color_10_G] = value[1]; FullData[ProfileNum][LEDZONE6_Color_10_B] = value[2]; OnPropertyChanged(nameof(LEDZONE6ColorGroup10)); } }

        public byte LEDZONE6Color_10_Red { get => FullData[ProfileNum][LEDZONE6_Color_10_R]; set { FullData[ProfileNum][LEDZONE6_Color_10_R] = value; OnPropertyChanged(nameof(LEDZONE6Color_10_Red)); } }

        public byte LEDZONE6Color_10_Green { get => FullData[ProfileNum][LEDZONE6_Color_10_G]; set { FullData[ProfileNum][LEDZONE6_Color_10_G] = value; OnPropertyChanged(nameof(LEDZONE6Color_10_Green)); } }

        public byte LEDZONE6Color_10_Blue { get => FullData[ProfileNum][LEDZONE6_Color_10_B]; set { FullData[ProfileNum][LEDZONE6_Color_10_B] = value; OnPropertyChanged(nameof(LEDZONE6Color_10_Blue)); } }

        public byte LEDZONE7METHOD { get => FullData[ProfileNum][LEDZONE7Method]; set { FullData[ProfileNum][LEDZONE7Method] = value; OnPropertyChanged(nameof(LEDZONE7METHOD)); } }

        public int LEDZONE7TimeforStep { get => FullData[ProfileNum][LEDZONE7_Time_Step_Low] + (FullData[ProfileNum][LEDZONE7_Time_Step_High] * LEDZONE2_Color_5_Brightness); set { FullData[ProfileNum][LEDZONE7_Time_Step_Low] = (byte)(value % LEDZONE2_Color_5_Brightness); FullData[ProfileNum][LEDZONE7_Time_Step_High] = (byte)(value / LEDZONE2_Color_5_Brightness); OnPropertyChanged(nameof(LEDZONE7TimeforStep)); } }

        public int LEDZONE7TimeforBreathonLEDHigh { get => FullData[ProfileNum][LEDZONE7_Time_Breath_High_Low] + (FullData[ProfileNum][LEDZONE7_Time_Breath_High_High] * LEDZONE2_Color_5_Brightness); set { FullData[ProfileNum][LEDZONE7_Time_Breath_High_Low] = (byte)(value % LEDZONE2_Color_5_Brightness); FullData[ProfileNum][LEDZONE7_Time_Breath_High_High] = (byte)(value / LEDZONE2_Color_5_Brightness); OnPropertyChanged(nameof(LEDZONE7TimeforBreathonLEDHigh)); } }

        public int LEDZONE7TimeforBreathonLEDLow { get => FullData[ProfileNum][LEDZONE7_Time_Breath_Low_Low] + (FullData[ProfileNum][LEDZONE7_Time_Breath_Low_High] * LEDZONE2_Color_5_Brightness); set { FullData[ProfileNum][LEDZONE7_Time_Breath_Low_Low] = (byte)(value % LEDZONE2_Color_5_Brightness); FullData[ProfileNum][LEDZONE7_Time_Breath_Low_High] = (byte)(value / LEDZONE2_Color_5_Brightness); OnPropertyChanged(nameof(LEDZONE7TimeforBreathonLEDLow)); } }

        public byte LEDZONE7ShowLEDcount { get => FullData[ProfileNum][LEDZONE7_Show_LED_count]; set { FullData[ProfileNum][LEDZONE7_Show_LED_count] = value; OnPropertyChanged(nameof(LEDZONE7ShowLEDcount)); } }

        public byte[] LEDZONE7ColorGroup1 { get => new byte[] { FullData[ProfileNum][LEDZONE7_Color_1_R], FullData[ProfileNum][LEDZONE7_Color_1_G], FullData[ProfileNum][LEDZONE7_Color_1_B] }; set { FullData[ProfileNum][LEDZONE7_Color_1_R] = value[0]; FullData[ProfileNum][LEDZONE7_Color_1_G] = value[1]; FullData[ProfileNum][LEDZONE7_Color_1_B] = value[2]; OnPropertyChanged(nameof(LEDZONE7ColorGroup1)); } }

        public byte LEDZONE7Color_1_Red { get => FullData[ProfileNum][LEDZONE7_Color_1_R]; set { FullData[ProfileNum][LEDZONE7_Color_1_R] = value; OnPropertyChanged(nameof(LEDZONE7Color_1_Red)); } }

        public byte LEDZONE7Color_1_Green { get => FullData[ProfileNum][LEDZONE7_Color_1_G]; set { FullData[ProfileNum][LEDZONE7_Color_1_G] = value; OnPropertyChanged(nameof(LEDZONE7Color_1_Green)); } }

        public byte LEDZONE7Color_1_Blue { get => FullData[ProfileNum][LEDZONE7_Color_1_B]; set { FullData[ProfileNum][LEDZONE7_Color_1_B] = value; OnPropertyChanged(nameof(LEDZONE7Color_1_Blue)); } }

        public byte[] LEDZONE7ColorGroup2 { get => new byte[] { FullData[ProfileNum][LEDZONE7_Color_2_R], FullData[ProfileNum][LEDZONE7_Color_2_G], FullData[ProfileNum][LEDZONE7_Color_2_B] }; set { FullData[ProfileNum][LEDZONE7_Color_2_R] = value[0]; FullData[ProfileNum][LEDZONE7_Color_2_G] = value[1]; FullData[ProfileNum][LEDZONE7_Color_2_B] = value[2]; OnPropertyChanged(nameof(LEDZONE7ColorGroup2)); } }

        public byte LEDZONE7Color_2_Red { get => FullData[ProfileNum][LEDZONE7_Color_2_R]; set { FullData[ProfileNum][LEDZONE7_Color_2_R] = value; OnPropertyChanged(nameof(LEDZONE7Color_2_Red)); } }

        public byte LEDZONE7Color_2_Green { get => FullData[ProfileNum][LEDZONE7_Color_2_G]; set { FullData[ProfileNum][LEDZONE7_Color_2_G] = value; OnPropertyChanged(nameof(LEDZONE7Color_2_Green)); } }

        public byte LEDZONE7Color_2_Blue { get => FullData[ProfileNum][LEDZONE7_Color_2_B]; set { FullData[ProfileNum][LEDZONE7_Color_2_B] = value; OnPropertyChanged(nameof(LEDZONE7Color_2_Blue)); } }

        public byte[] LEDZONE7ColorGroup3 { get => new byte[] { FullData[ProfileNum][LEDZONE7_Color_3_R], FullData[ProfileNum][LEDZONE7_Color_3_G], FullData[ProfileNum][LEDZONE7_Color_3_B] }; set { FullData[ProfileNum][LEDZONE7_Color_3_R] = value[0]; FullData[ProfileNum][LEDZONE7_Color_3_G] = value[1]; FullData[ProfileNum][LEDZONE7_Color_3_B] = value[2]; OnPropertyChanged(nameof(LEDZONE7ColorGroup3)); } }

        public byte LEDZONE7Color_3_Red { get => FullData[ProfileNum][LEDZONE7_Color_3_R]; set { FullData[ProfileNum][LEDZONE7_Color_3_R] = value; OnPropertyChanged(nameof(LEDZONE7Color_3_Red)); } }

        public byte LEDZONE7Color_3_Green { get => FullData[ProfileNum][LEDZONE7_Color_3_G]; set { FullData[ProfileNum][LEDZONE7_Color_3_G] = value; OnPropertyChanged(nameof(LEDZONE7Color_3_Green)); } }

        public byte LEDZONE7Color_3_Blue { get => FullData[ProfileNum][LEDZONE7_Color_3_B]; set { FullData[ProfileNum][LEDZONE7_Color_3_B] = value; OnPropertyChanged(nameof(LEDZONE7Color_3_Blue)); } }

        public byte[] LEDZONE7ColorGroup4 { get => new byte[] { FullData[ProfileNum][LEDZONE7_Color_4_R], FullData[ProfileNum][LEDZONE7_Color_4_G], FullData[ProfileNum][LEDZONE7_Color_4_B] }; set { FullData[ProfileNum][LEDZONE7_Color_4_R] = value[0]; FullData[ProfileNum][LEDZONE7_Color_4_G] = value[1]; FullData[ProfileNum][LEDZONE7_Color_4_B] = value[2]; OnPropertyChanged(nameof(LEDZONE7ColorGroup4)); } }

        public byte LEDZONE7Color_4_Red { get => FullData[ProfileNum][LEDZONE7_Color_4_R]; set { FullData[ProfileNum][LEDZONE7_Color_4_R] = value; OnPropertyChanged(nameof(LEDZONE7Color_4_Red)); } }

        public byte LEDZONE7Color_4_Green { get => FullData[ProfileNum][LEDZONE7_Color_4_G]; set { FullData[ProfileNum][LEDZONE7_Color_4_G] = value; OnPropertyChanged(nameof(LEDZONE7Color_4_Green)); } }

        public byte LEDZONE7Color_4_Blue { get => FullData[ProfileNum][LEDZONE7_Color_4_B]; set { FullData[ProfileNum][LEDZONE7_Color_4_B] = value; OnPropertyChanged(nameof(LEDZONE7Color_4_Blue)); } }

        public byte[] LEDZONE7ColorGroup5 { get => new byte[] { FullData[ProfileNum][LEDZONE7_Color_5_R], FullData[ProfileNum][LEDZONE7_Color_5_G], FullData[ProfileNum][LEDZONE7_Color_5_B] }; set { FullData[ProfileNum][LEDZONE7_Color_5_R] = value[0]; FullData[ProfileNum][LEDZONE7_Color_5_G] = value[1]; FullData[ProfileNum][LEDZONE7_Color_5_B] = value[2]; OnPropertyChanged(nameof(LEDZONE7ColorGroup5)); } }

        public byte LEDZONE7Color_5_Red { get => FullData[ProfileNum][LEDZONE7_Color_5_R]; set { FullData[ProfileNum][LEDZONE7_Color_5_R] = value; OnPropertyChanged(nameof(LEDZONE7Color_5_Red)); } }

        public byte LEDZONE7Color_5_Green { get => FullData[ProfileNum][LEDZONE7_Color_5_G]; set { FullData[ProfileNum][LEDZONE7_Color_5_G] = value; OnPropertyChanged(nameof(LEDZONE7Color_5_Green)); } }

        public byte LEDZONE7Color_5_Blue { get => FullData[ProfileNum][LEDZONE7_Color_5_B]; set { FullData[ProfileNum][LEDZONE7_Color_5_B] = value; OnPropertyChanged(nameof(LEDZONE7Color_5_Blue)); } }

        public byte[] LEDZONE7ColorGroup6 { get => new byte[] { FullData[ProfileNum][LEDZONE7_Color_6_R], FullData[ProfileNum][LEDZONE7_Color_6_G], FullData[ProfileNum][LEDZONE7_Color_6_B] }; set { FullData[ProfileNum][LEDZONE7_Color_6_R] = value[0]; FullData[ProfileNum][LEDZONE7_Color_6_G] = value[1]; FullData[ProfileNum][LEDZONE7_Color_6_B] = value[2]; OnPropertyChanged(nameof(LEDZONE7ColorGroup6)); } }

        public byte LEDZONE7Color_6_Red { get => FullData[ProfileNum][LEDZONE7_Color_6_R]; set { FullData[ProfileNum][LEDZONE7_Color_6_R] = value; OnPropertyChanged(nameof(LEDZONE7Color_6_Red)); } }

        public byte LEDZONE7Color_6_Green { get => FullData[ProfileNum][LEDZONE7_Color_6_G]; set { FullData[ProfileNum][LEDZONE7_Color_6_G] = value; OnPropertyChanged(nameof(LEDZONE7Color_6_Green)); } }

        public byte LEDZONE7Color_6_Blue { get => FullData[ProfileNum][LEDZONE7_Color_6_B]; set { FullData[ProfileNum][LEDZONE7_Color_6_B] = value; OnPropertyChanged(nameof(LEDZONE7Color_6_Blue)); } }

        public byte[] LEDZONE7ColorGroup7 { get => new byte[] { FullData[ProfileNum][LEDZONE7_Color_7_R], FullData[ProfileNum][LEDZONE7_Color_7_G], FullData[ProfileNum][LEDZONE7_Color_7_B] }; set { FullData[ProfileNum][LEDZONE7_Color_7_R] = value[0]; FullData[ProfileNum][LEDZONE7_Color_7_G] = value[1]; FullData[ProfileNum][LEDZONE7_Color_7_B] = value[2]; OnPropertyChanged(nameof(LEDZONE7ColorGroup7)); } }

        public byte LEDZONE7Color_7_Red { get => FullData[ProfileNum][LEDZONE7_Color_7_R]; set { FullData[ProfileNum][LEDZONE7_Color_7_R] = value; OnPropertyChanged(nameof(LEDZONE7Color_7_Red)); } }

        public byte LEDZONE7Color_7_Green { get => FullData[ProfileNum][LEDZONE7_Color_7_G]; set { FullData[ProfileNum][LEDZONE7_Color_7_G] = value; OnPropertyChanged(nameof(LEDZONE7Color_7_Green)); } }

        public byte LEDZONE7Color_7_Blue { get => FullData[ProfileNum][LEDZONE7_Color_7_B]; set { FullData[ProfileNum][LEDZONE7_Color_7_B] = value; OnPropertyChanged(nameof(LEDZONE7Color_7_Blue)); } }

        public byte[] LEDZONE7ColorGroup8 { get => new byte[] { FullData[ProfileNum][LEDZONE7_Color_8_R], FullData[ProfileNum][LEDZONE7_Color_8_G], FullData[ProfileNum][LEDZONE7_Color_8_B] }; set { FullData[ProfileNum][LEDZONE7_Color_8_R] = value[0]; FullData[ProfileNum][LEDZONE7_Color_8_G] = value[1]; FullData[ProfileNum][LEDZONE7_Color_8_B] = value[2]; OnPropertyChanged(nameof(LEDZONE7ColorGroup8)); } }

        public byte LEDZONE7Color_8_Red { get => FullData[ProfileNum][LEDZONE7_Color_8_R]; set { FullData[ProfileNum][LEDZONE7_Color_8_R] = value; OnPropertyChanged(nameof(LEDZONE7Color_8_Red)); } }

        public byte LEDZONE7Color_8_Green { get => FullData[ProfileNum][LEDZONE7_Color_8_G]; set { FullData[ProfileNum][LEDZONE7_Color_8_G] = value; OnPropertyChanged(nameof(LEDZONE7Color_8_Green)); } }

        public byte LEDZONE7Color_8_Blue { get => FullData[ProfileNum][LEDZONE7_Color_8_B]; set { FullData[ProfileNum][LEDZONE7_Color_8_B] = value; OnPropertyChanged(nameof(LEDZONE7Color_8_Blue)); } }

        public byte[] LEDZONE7ColorGroup9 { get => new byte[] { FullData[ProfileNum][LEDZONE7_Color_9_R], FullData[ProfileNum][LEDZONE7_Color_9_G], FullData[ProfileNum][LEDZONE7_Color_9_B] }; set { FullData[ProfileNum][LEDZONE7_Color_9_R] = value[0]; FullData[ProfileNum][LEDZONE7_Color_9_G] = value[1]; FullData[ProfileNum][LEDZONE7_Color_9_B] = value[2]; OnPropertyChanged(nameof(LEDZONE7ColorGroup9)); } }

        public byte LEDZONE7Color_9_Red { get => FullData[ProfileNum][LEDZONE7_Color_9_R]; set { FullData[ProfileNum][LEDZONE7_Color_9_R] = value; OnPropertyChanged(nameof(LEDZONE7Color_9_Red)); } }

        public byte LEDZONE7Color_9_Green { get => FullData[ProfileNum][LEDZONE7_Color_9_G]; set { FullData[ProfileNum][LEDZONE7_Color_9_G] = value; OnPropertyChanged(nameof(LEDZONE7Color_9_Green)); } }

        public byte LEDZONE7Color_9_Blue { get => FullData[ProfileNum][LEDZONE7_Color_9_B]; set { FullData[ProfileNum][LEDZONE7_Color_9_B] = value; OnPropertyChanged(nameof(LEDZONE7Color_9_Blue)); } }

        public byte[] LEDZONE7ColorGroup10 { get => new byte[] { FullData[ProfileNum][LEDZONE7_Color_10_R], FullData[ProfileNum][LEDZONE7_Color_10_G], FullData[ProfileNum][LEDZONE7_Color_10_B] }; set { FullData[ProfileNum][LEDZONE7_Color_10_R] = value[0]; FullData[ProfileNum][LEDZONE7_Color_10_G] = value[1]; FullData[ProfileNum][LEDZONE7_Color_10_B] = value[2]; OnPropertyChanged(nameof(LEDZONE7ColorGroup10)); } }

        public byte LEDZONE7Color_10_Red { get => FullData[ProfileNum][LEDZONE7_Color_10_R]; set { FullData[ProfileNum][LEDZONE7_Color_10_R] = value; OnPropertyChanged(nameof(LEDZONE7Color_10_Red)); } }

        public byte LEDZONE7Color_10_Green { get => FullData[ProfileNum][LEDZONE7_Color_10_G]; set { FullData[ProfileNum][LEDZONE7_Color_10_G] = value; OnPropertyChanged(nameof(LEDZONE7Color_10_Green)); } }

        public byte LEDZONE7Color_10_Blue { get => FullData[ProfileNum][LEDZONE7_Color_10_B]; set { FullData[ProfileNum][LEDZONE7_Color_10_B] = value; OnPropertyChanged(nameof(LEDZONE7Color_10_Blue)); } }

        public byte LEDZONE8METHOD { get => FullData[ProfileNum][LEDZONE8Method]; set { FullData[ProfileNum][LEDZONE8Method] = value; OnPropertyChanged(nameof(LEDZONE8METHOD)); } }

        public int LEDZONE8TimeforStep { get => FullData[ProfileNum][LEDZONE8_Time_Step_Low] + (FullData[ProfileNum][LEDZONE8_Time_Step_High] * LEDZONE2_Color_5_Brightness); set { FullData[ProfileNum][LEDZONE8_Time_Step_Low] = (byte)(value % LEDZONE2_Color_5_Brightness); FullData[ProfileNum][LEDZONE8_Time_Step_High] = (byte)(value / LEDZONE2_Color_5_Brightness); OnPropertyChanged(nameof(LEDZONE8TimeforStep)); } }

        public int LEDZONE8TimeforBreathonLEDHigh { get => FullData[ProfileNum][LEDZONE8_Time_Breath_High_Low] + (FullData[ProfileNum][LEDZONE8_Time_Breath_High_High] * LEDZONE2_Color_5_Brightness); set { FullData[ProfileNum][LEDZONE8_Time_Breath_High_Low] = (byte)(value % LEDZONE2_Color_5_Brightness); FullData[ProfileNum][LEDZONE8_Time_Breath_High_High] = (byte)(value / LEDZONE2_Color_5_Brightness); OnPropertyChanged(nameof(LEDZONE8TimeforBreathonLEDHigh)); } }

        public int LEDZONE8TimeforBreathonLEDLow { get => FullData[ProfileNum][LEDZONE8_Time_Breath_Low_Low] + (FullData[ProfileNum][LEDZONE8_Time_Breath_Low_High] * LEDZONE2_Color_5_Brightness); set { FullData[ProfileNum][LEDZONE8_Time_Breath_Low_Low] = (byte)(value % LEDZONE2_Color_5_Brightness); FullData[ProfileNum][LEDZONE8_Time_Breath_Low_High] = (byte)(value / LEDZONE2_Color_5_Brightness); OnPropertyChanged(nameof(LEDZONE8TimeforBreathonLEDLow)); } }

        public byte LEDZONE8ShowLEDcount { get => FullData[ProfileNum][LEDZONE8_Show_LED_count]; set { FullData[ProfileNum][LEDZONE8_Show_LED_count] = value; OnPropertyChanged(nameof(LEDZONE8ShowLEDcount)); } }

        public byte[] LEDZONE8ColorGroup1 { get => new byte[] { FullData[ProfileNum][LEDZONE8_Color_1_R], FullData[ProfileNum][LEDZONE8_Color_1_G], FullData[ProfileNum][LEDZONE8_Color_1_B] }; set { FullData[ProfileNum][LEDZONE8_Color_1_R] = value[0]; FullData[ProfileNum][LEDZONE8_Color_1_G] = value[1]; FullData[ProfileNum][LEDZONE8_Color_1_B] = value[2]; OnPropertyChanged(nameof(LEDZONE8ColorGroup1)); } }

        public byte LEDZONE8Color_1_Red { get => FullData[ProfileNum][LEDZONE8_Color_1_R]; set { FullData[ProfileNum][LEDZONE8_Color_1_R] = value; OnPropertyChanged(nameof(LEDZONE8Color_1_Red)); } }

        public byte LEDZONE8Color_1_Green { get => FullData[ProfileNum][LEDZONE8_Color_1_G]; set { FullData[ProfileNum][LEDZONE8_Color_1_G] = value; OnPropertyChanged(nameof(LEDZONE8Color_1_Green)); } }

        public byte LEDZONE8Color_1_Blue { get => FullData[ProfileNum][LEDZONE8_Color_1_B]; set { FullData[ProfileNum][LEDZONE8_Color_1_B] = value; OnPropertyChanged(nameof(LEDZONE8Color_1_Blue)); } }

        public byte[] LEDZONE8ColorGroup2 { get => new byte[] { FullData[ProfileNum][LEDZONE8_Color_2_R], FullData[ProfileNum][LEDZONE8_Color_2_G], FullData[ProfileNum][LEDZONE8_Color_2_B] }; set { FullData[ProfileNum][LEDZONE8_Color_2_R] = value[0]; FullData[ProfileNum][LEDZONE8_Color_2_G] = value[1]; FullData[ProfileNum][LEDZONE8_Color_2_B] = value[2]; OnPropertyChanged(nameof(LEDZONE8ColorGroup2)); } }

        public byte LEDZONE8Color_2_Red { get => FullData[ProfileNum][LEDZONE8_Color_2_R]; set { FullData[ProfileNum][LEDZONE8_Color_2_R] = value; OnPropertyChanged(nameof(LEDZONE8Color_2_Red)); } }

        public byte LEDZONE8Color_2_Green { get => FullData[ProfileNum][LEDZONE8_Color_2_G]; set { FullData[ProfileNum][LEDZONE8_Color_2_G] = value; OnPropertyChanged(nameof(LEDZONE8Color_2_Green)); } }

        public byte LEDZONE8Color_2_Blue { get => FullData[ProfileNum][LEDZONE8_Color_2_B]; set { FullData[ProfileNum][LEDZONE8_Color_2_B] = value; OnPropertyChanged(nameof(LEDZONE8Color_2_Blue)); } }

        public byte[] LEDZONE8ColorGroup3 { get => new byte[] { FullData[ProfileNum][LEDZONE8_Color_3_R], FullData[ProfileNum][LEDZONE8_Color_3_G], FullData[ProfileNum][LEDZONE8_Color_3_B] }; set { FullData[ProfileNum][LEDZONE8_Color_3_R] = value[0]; FullData[ProfileNum][LEDZONE8_Color_3_G] = value[1]; FullData[ProfileNum][LEDZONE8_Color_3_B] = value[2]; OnPropertyChanged(nameof(LEDZONE8ColorGroup3)); } }

        public byte LEDZONE8Color_3_Red { get => FullData[ProfileNum][LEDZONE8_Color_3_R]; set { FullData[ProfileNum][LEDZONE8_Color_3_R] = value; OnPropertyChanged(nameof(LEDZONE8Color_3_Red)); } }

        public byte LEDZONE8Color_3_Green { get => FullData[ProfileNum][LEDZONE8_Color_3_G]; set { FullData[ProfileNum][LEDZONE8_Color_3_G] = value; OnPropertyChanged(nameof(LEDZONE8Color_3_Green)); } }

        public byte LEDZONE8Color_3_Blue { get => FullData[ProfileNum][LEDZONE8_Color_3_B]; set { FullData[ProfileNum][LEDZONE8_Color_3_B] = value; OnPropertyChanged(nameof(LEDZONE8Color_3_Blue)); } }

        public byte[] LEDZONE8ColorGroup4 { get => new byte[] { FullData[ProfileNum][LEDZONE8_Color_4_R], FullData[ProfileNum][LEDZONE8_Color_4_G], FullData[ProfileNum][LEDZONE8_Color_4_B] }; set { FullData[ProfileNum][LEDZONE8_Color_4_R] = value[0]; FullData[ProfileNum][LEDZONE8_Color_4_G] = value[1]; FullData[ProfileNum][LEDZONE8_Color_4_B] = value[2]; OnPropertyChanged(nameof(LEDZONE8ColorGroup4)); } }

        public byte LEDZONE8Color_4_Red { get => FullData[ProfileNum][LEDZONE8_Color_4_R]; set { FullData[ProfileNum][LEDZONE8_Color_4_R] = value; OnPropertyChanged(nameof(LEDZONE8Color_4_Red)); } }

        public byte LEDZONE8Color_4_Green { get => FullData[ProfileNum][LEDZONE8_Color_4_G]; set { FullData[ProfileNum][LEDZONE8_Color_4_G] = value; OnPropertyChanged(nameof(LEDZONE8Color_4_Green)); } }

        public byte LEDZONE8Color_4_Blue { get => FullData[ProfileNum][LEDZONE8_Color_4_B]; set { FullData[ProfileNum][LEDZONE8_Color_4_B] = value; OnPropertyChanged(nameof(LEDZONE8Color_4_Blue)); } }

        public byte[] LEDZONE8ColorGroup5 { get => new byte[] { FullData[ProfileNum][LEDZONE8_Color_5_R], FullData[ProfileNum][LEDZONE8_Color_5_G], FullData[ProfileNum][LEDZONE8_Color_5_B] }; set { FullData[ProfileNum][LEDZONE8_Color_5_R] = value[0]; FullData[ProfileNum][LEDZONE8_Color_5_G] = value[1]; FullData[ProfileNum][LEDZONE8_Color_5_B] = value[2]; OnPropertyChanged(nameof(LEDZONE8ColorGroup5)); } }

        public byte LEDZONE8Color_5_Red { get => FullData[ProfileNum][LEDZONE8_Color_5_R]; set { FullData[ProfileNum][LEDZONE8_Color_5_R] = value; OnPropertyChanged(nameof(LEDZONE8Color_5_Red)); } }

        public byte LEDZONE8Color_5_Green { get => FullData[ProfileNum][LEDZONE8_Color_5_G]; set { FullData[ProfileNum][LEDZONE8_Color_5_G] = value; OnPropertyChanged(nameof(LEDZONE8Color_5_Green)); } }

        public byte LEDZONE8Color_5_Blue { get => FullData[ProfileNum][LEDZONE8_Color_5_B]; set { FullData[ProfileNum][LEDZONE8_Color_5_B] = value; OnPropertyChanged(nameof(LEDZONE8Color_5_Blue)); } }

        public byte[] LEDZONE8ColorGroup6 { get => new byte[] { FullData[ProfileNum][LEDZONE8_Color_6_R], FullData[ProfileNum][LEDZONE8_Color_6_G], FullData[ProfileNum][LEDZONE8_Color_6_B] }; set { FullData[ProfileNum][LEDZONE8_Color_6_R] = value[0]; FullData[ProfileNum][LEDZONE8_Color_6_G] = value[1]; FullData[ProfileNum][LEDZONE8_Color_6_B] = value[2]; OnPropertyChanged(nameof(LEDZONE8ColorGroup6)); } }

        public byte LEDZONE8Color_6_Red { get => FullData[ProfileNum][LEDZONE8_Color_6_R]; set { FullData[ProfileNum][LEDZONE8_Color_6_R] = value; OnPropertyChanged(nameof(LEDZONE8Color_6_Red)); } }

        public byte LEDZONE8Color_6_Green { get => FullData[ProfileNum][LEDZONE8_Color_6_G]; set { FullData[ProfileNum][LEDZONE8_Color_6_G] = value; OnPropertyChanged(nameof(LEDZONE8Color_6_Green)); } }

        public byte LEDZONE8Color_6_Blue { get => FullData[ProfileNum][LEDZONE8_Color_6_B]; set { FullData[ProfileNum][LEDZONE8_Color_6_B] = value; OnPropertyChanged(nameof(LEDZONE8Color_6_Blue)); } }

        public byte[] LEDZONE8ColorGroup7 { get => new byte[] { FullData[ProfileNum][LEDZONE8_Color_7_R], FullData[ProfileNum][LEDZONE8_Color_7_G], FullData[ProfileNum][LEDZONE8_Color_7_B] }; set { FullData[ProfileNum][LEDZONE8_Color_7_R] = value[0]; FullData[ProfileNum][LEDZONE8_Color_7_G] = value[1]; FullData[ProfileNum][LEDZONE8_Color_7_B] = value[2]; OnPropertyChanged(nameof(LEDZONE8ColorGroup7)); } }

        public byte LEDZONE8Color_7_Red { get => FullData[ProfileNum][LEDZONE8_Color_7_R]; set { FullData[ProfileNum][LEDZONE8_Color_7_R] = value; OnPropertyChanged(nameof(LEDZONE8Color_7_Red)); } }

        public byte LEDZONE8Color_7_Green { get => FullData[ProfileNum][LEDZONE8_Color_7_G]; set { FullData[ProfileNum][LEDZONE8_Color_7_G] = value; OnPropertyChanged(nameof(LEDZONE8Color_7_Green)); } }

        public byte LEDZONE8Color_7_Blue { get => FullData[ProfileNum][LEDZONE8_Color_7_B]; set { FullData[ProfileNum][LEDZONE8_Color_7_B] = value; OnPropertyChanged(nameof(LEDZONE8Color_7_Blue)); } }

        public byte[] LEDZONE8ColorGroup8 { get => new byte[] { FullData[ProfileNum][LEDZONE8_Color_8_R], FullData[ProfileNum][LEDZONE8_Color_8_G], FullData[ProfileNum][LEDZONE8_Color_8_B] }; set { FullData[ProfileNum][LEDZONE8_Color_8_R] = value[0]; FullData[ProfileNum][LEDZONE8_Color_8_G] = value[1]; FullData[ProfileNum][LEDZONE8_Color_8_B] = value[2]; OnPropertyChanged(nameof(LEDZONE8ColorGroup8)); } }

        public byte LEDZONE8Color_8_Red { get => FullData[ProfileNum][LEDZONE8_Color_8_R]; set { FullData[ProfileNum][LEDZONE8_Color_8_R] = value; OnPropertyChanged(nameof(LEDZONE8Color_8_Red)); } }

        public byte LEDZONE8Color_8_Green { get => FullData[ProfileNum][LEDZONE8_Color_8_G]; set { FullData[ProfileNum][LEDZONE8_Color_8_G] = value; OnPropertyChanged(nameof(LEDZONE8Color_8_Green)); } }

        public byte LEDZONE8Color_8_Blue { get => FullData[ProfileNum][LEDZONE8_Color_8_B]; set { FullData[ProfileNum][LEDZONE8_Color_8_B] = value; OnPropertyChanged(nameof(LEDZONE8Color_8_Blue)); } }

        public byte[] LEDZONE8ColorGroup9 { get => new byte[] { FullData[ProfileNum][LEDZONE8_Color_9_R], FullData[ProfileNum][LEDZONE8_Color_9_G], FullData[ProfileNum][LEDZONE8_Color_9_B] }; set { FullData[ProfileNum][LEDZONE8_Color_9_R] = value[0]; FullData[ProfileNum][LEDZONE8_Color_9_G] = value[1]; FullData[ProfileNum][LEDZONE8_Color_9_B] = value[2]; OnPropertyChanged(nameof(LEDZONE8ColorGroup9)); } }

        public byte LEDZONE8Color_9_Red { get => FullData[ProfileNum][LEDZONE8_Color_9_R]; set { FullData[ProfileNum][LEDZONE8_Color_9_R] = value; OnPropertyChanged(nameof(LEDZONE8Color_9_Red)); } }

        public byte LEDZONE8Color_9_Green { get => FullData[ProfileNum][LEDZONE8_Color_9_G]; set { FullData[ProfileNum][LEDZONE8_Color_9_G] = value; OnPropertyChanged(nameof(LEDZONE8Color_9_Green)); } }

        public byte LEDZONE8Color_9_Blue { get => FullData[ProfileNum][LEDZONE8_Color_9_B]; set { FullData[ProfileNum][LEDZONE8_Color_9_B] = value; OnPropertyChanged(nameof(LEDZONE8Color_9_Blue)); } }

        public byte[] LEDZONE8ColorGroup10 { get => new byte[] { FullData[ProfileNum][LEDZONE8_Color_10_R], FullData[ProfileNum][LEDZONE8_Color_10_G], FullData[ProfileNum][LEDZONE8_Color_10_B] }; set { FullData[ProfileNum][LEDZONE8_Color_10_R] = value[0]; FullData[ProfileNum][LEDZONE8_Color_10_G] = value[1]; FullData[ProfileNum][LEDZONE8_Color_10_B] = value[2]; OnPropertyChanged(nameof(LEDZONE8ColorGroup10)); } }

        public byte LEDZONE8Color_10_Red { get => FullData[ProfileNum][LEDZONE8_Color_10_R]; set { FullData[ProfileNum][LEDZONE8_Color_10_R] = value; OnPropertyChanged(nameof(LEDZONE8Color_10_Red)); } }

        public byte LEDZONE8Color_10_Green { get => FullData[ProfileNum][LEDZONE8_Color_10_G]; set { FullData[ProfileNum][LEDZONE8_Color_10_G] = value; OnPropertyChanged(nameof(LEDZONE8Color_10_Green)); } }

        public byte LEDZONE8Color_10_Blue { get => FullData[ProfileNum][LEDZONE8_Color_10_B]; set { FullData[ProfileNum][LEDZONE8_Color_10_B] = value; OnPropertyChanged(nameof(LEDZONE8Color_10_Blue)); } }

        public byte LEDZONE9METHOD { get => FullData[ProfileNum][LEDZONE9Method]; set { FullData[ProfileNum][LEDZONE9Method] = value; OnPropertyChanged(nameof(LEDZONE9METHOD)); } }

        public int LEDZONE9TimeforStep { get => FullData[ProfileNum][LEDZONE9_Time_Step_Low] + (FullData[ProfileNum][LEDZONE9_Time_Step_High] * LEDZONE2_Color_5_Brightness); set { FullData[ProfileNum][LEDZONE9_Time_Step_Low] = (byte)(value % LEDZONE2_Color_5_Brightness); FullData[ProfileNum][LEDZONE9_Time_Step_High] = (byte)(value / LEDZONE2_Color_5_Brightness); OnPropertyChanged(nameof(LEDZONE9TimeforStep)); } }

        public int LEDZONE9TimeforBreathonLEDHigh { get => FullData[ProfileNum][LEDZONE9_Time_Breath_High_Low] + (FullData[ProfileNum][LEDZONE9_Time_Breath_High_High] * LEDZONE2_Color_5_Brightness); set { FullData[ProfileNum][LEDZONE9_Time_Breath_High_Low] = (byte)(value % LEDZONE2_Color_5_Brightness); FullData[ProfileNum][LEDZONE9_Time_Breath_High_High] = (byte)(value / LEDZONE2_Color_5_Brightness); OnPropertyChanged(nameof(LEDZONE9TimeforBreathonLEDHigh)); } }

        public int LEDZONE9TimeforBreathonLEDLow { get => FullData[ProfileNum][LEDZONE9_Time_Breath_Low_Low] + (FullData[ProfileNum][LEDZONE9_Time_Breath_Low_High] * LEDZONE2_Color_5_Brightness); set { FullData[ProfileNum][LEDZONE9_Time_Breath_Low_Low] = (byte)(value % LEDZONE2_Color_5_Brightness); FullData[ProfileNum][LEDZONE9_Time_Breath_Low_High] = (byte)(value / LEDZONE2_Color_5_Brightness); OnPropertyChanged(nameof(LEDZONE9TimeforBreathonLEDLow)); } }

        public byte LEDZONE9ShowLEDcount { get => FullData[ProfileNum][LEDZONE9_Show_LED_count]; set { FullData[ProfileNum][LEDZONE9_Show_LED_count] = value; OnPropertyChanged(nameof(LEDZONE9ShowLEDcount)); } }

        public byte[] LEDZONE9ColorGroup1 { get => new byte[] { FullData[ProfileNum][LEDZONE9_Color_1_R], FullData[ProfileNum][LEDZONE9_Color_1_G], FullData[ProfileNum][LEDZONE9_Color_1_B] }; set { FullData[ProfileNum][LEDZONE9_Color_1_R] = value[0]; FullData[ProfileNum][LEDZONE9_Color_1_G] = value[1]; FullData[ProfileNum][LEDZONE9_Color_1_B] = value[2]; OnPropertyChanged(nameof(LEDZONE9ColorGroup1)); } }

        public byte LEDZONE9Color_1_Red { get => FullData[ProfileNum][LEDZONE9_Color_1_R]; set { FullData[ProfileNum][LEDZONE9_Color_1_R] = value; OnPropertyChanged(nameof(LEDZONE9Color_1_Red)); } }

        public byte LEDZONE9Color_1_Green { get => FullData[ProfileNum][LEDZONE9_Color_1_G]; set { FullData[ProfileNum][LEDZONE9_Color_1_G] = value; OnPropertyChanged(nameof(LEDZONE9Color_1_Green)); } }

        public byte LEDZONE9Color_1_Blue { get => FullData[ProfileNum][LEDZONE9_Color_1_B]; set { FullData[ProfileNum][LEDZONE9_Color_1_B] = value; OnPropertyChanged(nameof(LEDZONE9Color_1_Blue)); } }

        public byte[] LEDZONE9ColorGroup2 { get => new byte[] { FullData[ProfileNum][LEDZONE9_Color_2_R], FullData[ProfileNum][LEDZONE9_Color_2_G], FullData[ProfileNum][LEDZONE9_Color_2_B] }; set { FullData[ProfileNum][LEDZONE9_Color_2_R] = value[0]; FullData[ProfileNum][LEDZONE9_Color_2_G] = value[1]; FullData[ProfileNum][LEDZONE9_Color_2_B] = value[2]; OnPropertyChanged(nameof(LEDZONE9ColorGroup2)); } }

        public byte LEDZONE9Color_2_Red { get => FullData[ProfileNum][LEDZONE9_Color_2_R]; set { FullData[ProfileNum][LEDZONE9_Color_2_R] = value; OnPropertyChanged(nameof(LEDZONE9Color_2_Red)); } }

        public byte LEDZONE9Color_2_Green { get => FullData[ProfileNum][LEDZONE9_Color_2_G]; set { FullData[ProfileNum][LEDZONE9_Color_2_G] = value; OnPropertyChanged(nameof(LEDZONE9Color_2_Green)); } }

        public byte LEDZONE9Color_2_Blue { get => FullData[ProfileNum][LEDZONE9_Color_2_B]; set { FullData[ProfileNum][LEDZONE9_Color_2_B] = value; OnPropertyChanged(nameof(LEDZONE9Color_2_Blue)); } }

        public byte[] LEDZONE9ColorGroup3 { get => new byte[] { FullData[ProfileNum][LEDZONE9_Color_3_R], FullData[ProfileNum][LEDZONE9_Color_3_G], FullData[ProfileNum][LEDZONE9_Color_3_B] }; set { FullData[ProfileNum][LEDZONE9_Color_3_R] = value[0]; FullData[ProfileNum][LEDZONE9_Color_3_G] = value[1]; FullData[ProfileNum][LEDZONE9_Color_3_B] = value[2]; OnPropertyChanged(nameof(LEDZONE9ColorGroup3)); } }

        public byte LEDZONE9Color_3_Red { get => FullData[ProfileNum][LEDZONE9_Color_3_R]; set { FullData[ProfileNum][LEDZONE9_Color_3_R] = value; OnPropertyChanged(nameof(LEDZONE9Color_3_Red)); } }

        public byte LEDZONE9Color_3_Green { get => FullData[ProfileNum][LEDZONE9_Color_3_G]; set { FullData[ProfileNum][LEDZONE9_Color_3_G] = value; OnPropertyChanged(nameof(LEDZONE9Color_3_Green)); } }

        public byte LEDZONE9Color_3_Blue { get => FullData[ProfileNum][LEDZONE9_Color_3_B]; set { FullData[ProfileNum][LEDZONE9_Color_3_B] = value; OnPropertyChanged(nameof(LEDZONE9Color_3_Blue)); } }

        public byte[] LEDZONE9ColorGroup4 { get => new byte[] { FullData[ProfileNum][LEDZONE9_Color_4_R], FullData[ProfileNum][LEDZONE9_Color_4_G], FullData[ProfileNum][LEDZONE9_Color_4_B] }; set { FullData[ProfileNum][LEDZONE9_Color_4_R] = value[0]; FullData[ProfileNum][LEDZONE9_Color_4_G] = value[1]; FullData[ProfileNum][LEDZONE9_Color_4_B] = value[2]; OnPropertyChanged(nameof(LEDZONE9ColorGroup4)); } }

        public byte LEDZONE9Color_4_Red { get => FullData[ProfileNum][LEDZONE9_Color_4_R]; set { FullData[ProfileNum][LEDZONE9_Color_4_R] = value; OnPropertyChanged(nameof(LEDZONE9Color_4_Red)); } }

        public byte LEDZONE9Color_4_Green { get => FullData[ProfileNum][LEDZONE9_Color_4_G]; set { FullData[ProfileNum][LEDZONE9_Color_4_G] = value; OnPropertyChanged(nameof(LEDZONE9Color_4_Green)); } }

        public byte LEDZONE9Color_4_Blue { get => FullData[ProfileNum][LEDZONE9_Color_4_B]; set { FullData[ProfileNum][LEDZONE9_Color_4_B] = value; OnPropertyChanged(nameof(LEDZONE9Color_4_Blue)); } }

        public byte[] LEDZONE9ColorGroup5 { get => new byte[] { FullData[ProfileNum][LEDZONE9_Color_5_R], FullData[ProfileNum][LEDZONE9_Color_5_G], FullData[ProfileNum][LEDZONE9_Color_5_B] }; set { FullData[ProfileNum][LEDZONE9_Color_5_R] = value[0]; FullData[ProfileNum][LEDZONE9_Color_5_G] = value[1]; FullData[ProfileNum][LEDZONE9_Color_5_B] = value[2]; OnPropertyChanged(nameof(LEDZONE9ColorGroup5)); } }

        public byte LEDZONE9Color_5_Red { get => FullData[ProfileNum][LEDZONE9_Color_5_R]; set { FullData[ProfileNum][LEDZONE9_Color_5_R] = value; OnPropertyChanged(nameof(LEDZONE9Color_5_Red)); } }

        public byte LEDZONE9Color_5_Green { get => FullData[ProfileNum][LEDZONE9_Color_5_G]; set { FullData[ProfileNum][LEDZONE9_Color_5_G] = value; OnPropertyChanged(nameof(LEDZONE9Color_5_Green)); } }

        public byte LEDZONE9Color_5_Blue { get => FullData[ProfileNum][LEDZONE9_Color_5_B]; set { FullData[ProfileNum][LEDZONE9_Color_5_B] = value; OnPropertyChanged(nameof(LEDZONE9Color_5_Blue)); } }

#if API_003_OUTLINE
        // The 001 pieces implement these members over the profile image (FullData); this outline of them stays out of the build.
        public byte[] LEDZONE9ColorGroup6 { get; set; }

        public byte LEDZONE9Color_6_Red { get; set; }

        public byte LEDZONE9Color_6_Green { get; set; }

        public byte LEDZONE9Color_6_Blue { get; set; }

        public byte[] LEDZONE9ColorGroup7 { get; set; }

        public byte LEDZONE9Color_7_Red { get; set; }

        public byte LEDZONE9Color_7_Green { get; set; }

        public byte LEDZONE9Color_7_Blue { get; set; }

        public byte[] LEDZONE9ColorGroup8 { get; set; }

        public byte LEDZONE9Color_8_Red { get; set; }

        public byte LEDZONE9Color_8_Green { get; set; }

        public byte LEDZONE9Color_8_Blue { get; set; }

        public byte[] LEDZONE9ColorGroup9 { get; set; }

        public byte LEDZONE9Color_9_Red { get; set; }

        public byte LEDZONE9Color_9_Green { get; set; }

        public byte LEDZONE9Color_9_Blue { get; set; }

        public byte[] LEDZONE9ColorGroup10 { get; set; }

        public byte LEDZONE9Color_10_Red { get; set; }

        public byte LEDZONE9Color_10_Green { get; set; }

        public byte LEDZONE9Color_10_Blue { get; set; }

        public byte LEDZONE10METHOD { get; set; }

        public int LEDZONE10TimeforStep { get; set; }

        public int LEDZONE10TimeforBreathonLEDHigh { get; set; }

        public int LEDZONE10TimeforBreathonLEDLow { get; set; }

        public byte LEDZONE10ShowLEDcount { get; set; }

        public byte[] LEDZONE10ColorGroup1 { get; set; }

        public byte LEDZONE10Color_1_Red { get; set; }

        public byte LEDZONE10Color_1_Green { get; set; }

        public byte LEDZONE10Color_1_Blue { get; set; }

        public byte[] LEDZONE10ColorGroup2 { get; set; }

        public byte LEDZONE10Color_2_Red { get; set; }

        public byte LEDZONE10Color_2_Green { get; set; }

        public byte LEDZONE10Color_2_Blue { get; set; }

        public byte[] LEDZONE10ColorGroup3 { get; set; }

        public byte LEDZONE10Color_3_Red { get; set; }

        public byte LEDZONE10Color_3_Green { get; set; }

        public byte LEDZONE10Color_3_Blue { get; set; }

        public byte[] LEDZONE10ColorGroup4 { get; set; }

        public byte LEDZONE10Color_4_Red { get; set; }

        public byte LEDZONE10Color_4_Green { get; set; }

        public byte LEDZONE10Color_4_Blue { get; set; }

        public byte[] LEDZONE10ColorGroup5 { get; set; }

        public byte LEDZONE10Color_5_Red { get; set; }

        public byte LEDZONE10Color_5_Green { get; set; }

        public byte LEDZONE10Color_5_Blue { get; set; }

        public byte[] LEDZONE10ColorGroup6 { get; set; }

        public byte LEDZONE10Color_6_Red { get; set; }

        public byte LEDZONE10Color_6_Green { get; set; }

        public byte LEDZONE10Color_6_Blue { get; set; }

        public byte[] LEDZONE10ColorGroup7 { get; set; }

        public byte LEDZONE10Color_7_Red { get; set; }

        public byte LEDZONE10Color_7_Green { get; set; }

        public byte LEDZONE10Color_7_Blue { get; set; }

        public byte[] LEDZONE10ColorGroup8 { get; set; }

        public byte LEDZONE10Color_8_Red { get; set; }

        public byte LEDZONE10Color_8_Green { get; set; }

        public byte LEDZONE10Color_8_Blue { get; set; }

        public byte[] LEDZONE10ColorGroup9 { get; set; }

        public byte LEDZONE10Color_9_Red { get; set; }

        public byte LEDZONE10Color_9_Green { get; set; }

        public byte LEDZONE10Color_9_Blue { get; set; }

        public byte[] LEDZONE10ColorGroup10 { get; set; }

        public byte LEDZONE10Color_10_Red { get; set; }

        public byte LEDZONE10Color_10_Green { get; set; }

        public byte LEDZONE10Color_10_Blue { get; set; }

        /// <summary>
        /// 目前Profile名字
        /// </summary>
        public string ProfileName
        {
            get; set;
        }

        public string Macro1Name { get; set; }

        public byte[] Macro1Data { get; set; }

        public string Macro2Name { get; set; }

        public byte[] Macro2Data { get; set; }

        public string Macro3Name { get; set; }

        public byte[] Macro3Data { get; set; }

        public string Macro4Name { get; set; }

        public byte[] Macro4Data { get; set; }

        public string Macro5Name { get; set; }

        public byte[] Macro5Data { get; set; }

        public string Macro6Name { get; set; }

        public byte[] Macro6Data { get; set; }

        public string Macro7Name { get; set; }

        public byte[] Macro7Data { get; set; }

        public string Macro8Name { get; set; }

        public byte[] Macro8Data { get; set; }

        public string Macro9Name { get; set; }

        public byte[] Macro9Data { get; set; }

        public string Macro10Name { get; set; }

        public byte[] Macro10Data { get; set; }

        public string Macro11Name { get; set; }

        public byte[] Macro11Data { get; set; }

        public string Macro12Name { get; set; }

        public byte[] Macro12Data { get; set; }

        public string Macro13Name { get; set; }

        public byte[] Macro13Data { get; set; }

        public string Macro14Name { get; set; }

        public byte[] Macro14Data { get; set; }

        public string Macro15Name { get; set; }

        public byte[] Macro15Data { get; set; }

        public string Macro16Name { get; set; }

        public byte[] Macro16Data { get; set; }

        public string Macro17Name { get; set; }

        public byte[] Macro17Data { get; set; }

        public string Macro18Name { get; set; }

        public byte[] Macro18Data { get; set; }

        public string Macro19Name { get; set; }

        public byte[] Macro19Data { get; set; }

        public string Macro20Name { get; set; }

        public byte[] Macro20Data { get; set; }

        public string Macro21Name { get; set; }

        public byte[] Macro21Data { get; set; }

        public string Macro22Name { get; set; }

        public byte[] Macro22Data { get; set; }

        public string Macro23Name { get; set; }

        public byte[] Macro23Data { get; set; }

        public string Macro24Name { get; set; }

        public byte[] Macro24Data { get; set; }

        public string Macro25Name { get; set; }

        public byte[] Macro25Data { get; set; }

        public string Macro26Name { get; set; }

        public byte[] Macro26Data { get; set; }

#endif
        public event PropertyChangedEventHandler PropertyChanged;
    }

#if API_003_OUTLINE
    // Data, Macro_Method and Macro_DelayMode stand in ConfigAp/API.StateAndTables.cs.
    /// <summary>
    /// Macro Type
    /// </summary>
    public class Data
    {
        public string Action { get; set; }

        /// <summary>
        /// 延遲時間
        /// </summary>
        public string KeyOrDelay { get; set; }

        public string ms { get; set; }

        public string DownOrUp { get; set; }

        public string No { get; set; }

        /// <summary>
        /// 掃描碼
        /// </summary>
        public string ScanCode { get; set; }

        /// <summary>
        /// 假如是滑鼠為True
        /// </summary>
        public bool IsMouse { get; set; }
    }

    public static class Macro_Method
    {
    }

    public static class Macro_DelayMode
    {
    }
#endif

    [StructLayout(LayoutKind.Sequential)]
    public struct OVERLAPPED
    {
        public IntPtr Internal;

        public IntPtr InternalHigh;

        public int Offset;

        public int OffsetHigh;

        public IntPtr hEvent;
    }

    [ValueConversion(typeof(bool), typeof(bool))]
    public partial class InverseBooleanConverter : IValueConverter
    {
    }
}
