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

    [DllImport("Kernel32.dll")]
    public static extern long WaitForSingleObject(IntPtr hHandle, long dwMilliseconds);

    /// <summary>
    /// Profile 標準格式
    /// </summary>
    public partial class ProfileStData : INotifyPropertyChanged
    {
        public bool PropertyChangedWrite;

        public byte Profilelevels;

        // 0 ~ 262 SRAM MEMORY No MACRO
        public byte[][] FullData;


        public byte LEDZONE2Color_7_Blue { get; set; }

        public byte[] LEDZONE2ColorGroup8 { get; set; }

        public byte LEDZONE2Color_8_Red { get; set; }

        public byte LEDZONE2Color_8_Green { get; set; }

        public byte LEDZONE2Color_8_Blue { get; set; }

        public byte[] LEDZONE2ColorGroup9 { get; set; }

        public byte LEDZONE2Color_9_Red { get; set; }

        public byte LEDZONE2Color_9_Green { get; set; }

        public byte LEDZONE2Color_9_Blue { get; set; }

        public byte[] LEDZONE2ColorGroup10 { get; set; }

        public byte LEDZONE2Color_10_Red { get; set; }

        public byte LEDZONE2Color_10_Green { get; set; }

        public byte LEDZONE2Color_10_Blue { get; set; }

        public byte LEDZONE3METHOD { get; set; }

        public int LEDZONE3TimeforStep { get; set; }

        public int LEDZONE3TimeforBreathonLEDHigh { get; set; }

        public int LEDZONE3TimeforBreathonLEDLow { get; set; }

        public byte LEDZONE3ShowLEDcount { get; set; }

        public byte[] LEDZONE3ColorGroup1 { get; set; }

        public byte LEDZONE3Color_1_Red { get; set; }

        public byte LEDZONE3Color_1_Green { get; set; }

        public byte LEDZONE3Color_1_Blue { get; set; }

        public byte[] LEDZONE3ColorGroup2 { get; set; }

        public byte LEDZONE3Color_2_Red { get; set; }

        public byte LEDZONE3Color_2_Green { get; set; }

        public byte LEDZONE3Color_2_Blue { get; set; }

        public byte[] LEDZONE3ColorGroup3 { get; set; }

        public byte LEDZONE3Color_3_Red { get; set; }

        public byte LEDZONE3Color_3_Green { get; set; }

        public byte LEDZONE3Color_3_Blue { get; set; }

        public byte[] LEDZONE3ColorGroup4 { get; set; }

        public byte LEDZONE3Color_4_Red { get; set; }

        public byte LEDZONE3Color_4_Green { get; set; }

        public byte LEDZONE3Color_4_Blue { get; set; }

        public byte[] LEDZONE3ColorGroup5 { get; set; }

        public byte LEDZONE3Color_5_Red { get; set; }

        public byte LEDZONE3Color_5_Green { get; set; }

        public byte LEDZONE3Color_5_Blue { get; set; }

        public byte[] LEDZONE3ColorGroup6 { get; set; }

        public byte LEDZONE3Color_6_Red { get; set; }

        public byte LEDZONE3Color_6_Green { get; set; }

        public byte LEDZONE3Color_6_Blue { get; set; }

        public byte[] LEDZONE3ColorGroup7 { get; set; }

        public byte LEDZONE3Color_7_Red { get; set; }

        public byte LEDZONE3Color_7_Green { get; set; }

        public byte LEDZONE3Color_7_Blue { get; set; }

        public byte[] LEDZONE3ColorGroup8 { get; set; }

        public byte LEDZONE3Color_8_Red { get; set; }

        public byte LEDZONE3Color_8_Green { get; set; }

        public byte LEDZONE3Color_8_Blue { get; set; }

        public byte[] LEDZONE3ColorGroup9 { get; set; }

        public byte LEDZONE3Color_9_Red { get; set; }

        public byte LEDZONE3Color_9_Green { get; set; }

        public byte LEDZONE3Color_9_Blue { get; set; }

        public byte[] LEDZONE3ColorGroup10 { get; set; }

        public byte LEDZONE3Color_10_Red { get; set; }

        public byte LEDZONE3Color_10_Green { get; set; }

        public byte LEDZONE3Color_10_Blue { get; set; }

        public byte LEDZONE4METHOD { get; set; }

        public int LEDZONE4TimeforStep { get; set; }

        public int LEDZONE4TimeforBreathonLEDHigh { get; set; }

        public int LEDZONE4TimeforBreathonLEDLow { get; set; }

        public byte LEDZONE4ShowLEDcount { get; set; }

        public byte[] LEDZONE4ColorGroup1 { get; set; }

        public byte LEDZONE4Color_1_Red { get; set; }

        public byte LEDZONE4Color_1_Green { get; set; }

        public byte LEDZONE4Color_1_Blue { get; set; }

        public byte[] LEDZONE4ColorGroup2 { get; set; }

        public byte LEDZONE4Color_2_Red { get; set; }

        public byte LEDZONE4Color_2_Green { get; set; }

        public byte LEDZONE4Color_2_Blue { get; set; }

        public byte[] LEDZONE4ColorGroup3 { get; set; }

        public byte LEDZONE4Color_3_Red { get; set; }

        public byte LEDZONE4Color_3_Green { get; set; }

        public byte LEDZONE4Color_3_Blue { get; set; }

        public byte[] LEDZONE4ColorGroup4 { get; set; }

        public byte LEDZONE4Color_4_Red { get; set; }

        public byte LEDZONE4Color_4_Green { get; set; }

        public byte LEDZONE4Color_4_Blue { get; set; }

        public byte[] LEDZONE4ColorGroup5 { get; set; }

        public byte LEDZONE4Color_5_Red { get; set; }

        public byte LEDZONE4Color_5_Green { get; set; }

        public byte LEDZONE4Color_5_Blue { get; set; }

        public byte[] LEDZONE4ColorGroup6 { get; set; }

        public byte LEDZONE4Color_6_Red { get; set; }

        public byte LEDZONE4Color_6_Green { get; set; }

        public byte LEDZONE4Color_6_Blue { get; set; }

        public byte[] LEDZONE4ColorGroup7 { get; set; }

        public byte LEDZONE4Color_7_Red { get; set; }

        public byte LEDZONE4Color_7_Green { get; set; }

        public byte LEDZONE4Color_7_Blue { get; set; }

        public byte[] LEDZONE4ColorGroup8 { get; set; }

        public byte LEDZONE4Color_8_Red { get; set; }

        public byte LEDZONE4Color_8_Green { get; set; }

        public byte LEDZONE4Color_8_Blue { get; set; }

        public byte[] LEDZONE4ColorGroup9 { get; set; }

        public byte LEDZONE4Color_9_Red { get; set; }

        public byte LEDZONE4Color_9_Green { get; set; }

        public byte LEDZONE4Color_9_Blue { get; set; }

        public byte[] LEDZONE4ColorGroup10 { get; set; }

        public byte LEDZONE4Color_10_Red { get; set; }

        public byte LEDZONE4Color_10_Green { get; set; }

        public byte LEDZONE4Color_10_Blue { get; set; }

        public byte LEDZONE5METHOD { get; set; }

        public int LEDZONE5TimeforStep { get; set; }

        public int LEDZONE5TimeforBreathonLEDHigh { get; set; }

        public int LEDZONE5TimeforBreathonLEDLow { get; set; }

        public byte LEDZONE5ShowLEDcount { get; set; }

        public byte[] LEDZONE5ColorGroup1 { get; set; }

        public byte LEDZONE5Color_1_Red { get; set; }

        public byte LEDZONE5Color_1_Green { get; set; }

        public byte LEDZONE5Color_1_Blue { get; set; }

        public byte[] LEDZONE5ColorGroup2 { get; set; }

        public byte LEDZONE5Color_2_Red { get; set; }

        public byte LEDZONE5Color_2_Green { get; set; }

        public byte LEDZONE5Color_2_Blue { get; set; }

        public byte[] LEDZONE5ColorGroup3 { get; set; }

        public byte LEDZONE5Color_3_Red { get; set; }

        public byte LEDZONE5Color_3_Green { get; set; }

        public byte LEDZONE5Color_3_Blue { get; set; }

        public byte[] LEDZONE5ColorGroup4 { get; set; }

        public byte LEDZONE5Color_4_Red { get; set; }

        public byte LEDZONE5Color_4_Green { get; set; }

        public byte LEDZONE5Color_4_Blue { get; set; }

        public byte[] LEDZONE5ColorGroup5 { get; set; }

        public byte LEDZONE5Color_5_Red { get; set; }

        public byte LEDZONE5Color_5_Green { get; set; }

        public byte LEDZONE5Color_5_Blue { get; set; }

        public byte[] LEDZONE5ColorGroup6 { get; set; }

        public byte LEDZONE5Color_6_Red { get; set; }

        public byte LEDZONE5Color_6_Green { get; set; }

        public byte LEDZONE5Color_6_Blue { get; set; }

        public byte[] LEDZONE5ColorGroup7 { get; set; }

        public byte LEDZONE5Color_7_Red { get; set; }

        public byte LEDZONE5Color_7_Green { get; set; }

        public byte LEDZONE5Color_7_Blue { get; set; }

        public byte[] LEDZONE5ColorGroup8 { get; set; }

        public byte LEDZONE5Color_8_Red { get; set; }

        public byte LEDZONE5Color_8_Green { get; set; }

        public byte LEDZONE5Color_8_Blue { get; set; }

        public byte[] LEDZONE5ColorGroup9 { get; set; }

        public byte LEDZONE5Color_9_Red { get; set; }

        public byte LEDZONE5Color_9_Green { get; set; }

        public byte LEDZONE5Color_9_Blue { get; set; }

        public byte[] LEDZONE5ColorGroup10 { get; set; }

        public byte LEDZONE5Color_10_Red { get; set; }

        public byte LEDZONE5Color_10_Green { get; set; }

        public byte LEDZONE5Color_10_Blue { get; set; }

        public byte LEDZONE6METHOD { get; set; }

        public int LEDZONE6TimeforStep { get; set; }

        public int LEDZONE6TimeforBreathonLEDHigh { get; set; }

        public int LEDZONE6TimeforBreathonLEDLow { get; set; }

        public byte LEDZONE6ShowLEDcount { get; set; }

        public byte[] LEDZONE6ColorGroup1 { get; set; }

        public byte LEDZONE6Color_1_Red { get; set; }

        public byte LEDZONE6Color_1_Green { get; set; }

        public byte LEDZONE6Color_1_Blue { get; set; }

        public byte[] LEDZONE6ColorGroup2 { get; set; }

        public byte LEDZONE6Color_2_Red { get; set; }

        public byte LEDZONE6Color_2_Green { get; set; }

        public byte LEDZONE6Color_2_Blue { get; set; }

        public byte[] LEDZONE6ColorGroup3 { get; set; }

        public byte LEDZONE6Color_3_Red { get; set; }

        public byte LEDZONE6Color_3_Green { get; set; }

        public byte LEDZONE6Color_3_Blue { get; set; }

        public byte[] LEDZONE6ColorGroup4 { get; set; }

        public byte LEDZONE6Color_4_Red { get; set; }

        public byte LEDZONE6Color_4_Green { get; set; }

        public byte LEDZONE6Color_4_Blue { get; set; }

        public byte[] LEDZONE6ColorGroup5 { get; set; }

        public byte LEDZONE6Color_5_Red { get; set; }

        public byte LEDZONE6Color_5_Green { get; set; }

        public byte LEDZONE6Color_5_Blue { get; set; }

        public byte[] LEDZONE6ColorGroup6 { get; set; }

        public byte LEDZONE6Color_6_Red { get; set; }

        public byte LEDZONE6Color_6_Green { get; set; }

        public byte LEDZONE6Color_6_Blue { get; set; }

        public byte[] LEDZONE6ColorGroup7 { get; set; }

        public byte LEDZONE6Color_7_Red { get; set; }

        public byte LEDZONE6Color_7_Green { get; set; }

        public byte LEDZONE6Color_7_Blue { get; set; }

        public byte[] LEDZONE6ColorGroup8 { get; set; }

        public byte LEDZONE6Color_8_Red { get; set; }

        public byte LEDZONE6Color_8_Green { get; set; }

        public byte LEDZONE6Color_8_Blue { get; set; }

        public byte[] LEDZONE6ColorGroup9 { get; set; }

        public byte LEDZONE6Color_9_Red { get; set; }

        public byte LEDZONE6Color_9_Green { get; set; }

        public byte LEDZONE6Color_9_Blue { get; set; }

        public byte[] LEDZONE6ColorGroup10 { get; set; }

        public byte LEDZONE6Color_10_Red { get; set; }

        public byte LEDZONE6Color_10_Green { get; set; }

        public byte LEDZONE6Color_10_Blue { get; set; }

        public byte LEDZONE7METHOD { get; set; }

        public int LEDZONE7TimeforStep { get; set; }

        public int LEDZONE7TimeforBreathonLEDHigh { get; set; }

        public int LEDZONE7TimeforBreathonLEDLow { get; set; }

        public byte LEDZONE7ShowLEDcount { get; set; }

        public byte[] LEDZONE7ColorGroup1 { get; set; }

        public byte LEDZONE7Color_1_Red { get; set; }

        public byte LEDZONE7Color_1_Green { get; set; }

        public byte LEDZONE7Color_1_Blue { get; set; }

        public byte[] LEDZONE7ColorGroup2 { get; set; }

        public byte LEDZONE7Color_2_Red { get; set; }

        public byte LEDZONE7Color_2_Green { get; set; }

        public byte LEDZONE7Color_2_Blue { get; set; }

        public byte[] LEDZONE7ColorGroup3 { get; set; }

        public byte LEDZONE7Color_3_Red { get; set; }

        public byte LEDZONE7Color_3_Green { get; set; }

        public byte LEDZONE7Color_3_Blue { get; set; }

        public byte[] LEDZONE7ColorGroup4 { get; set; }

        public byte LEDZONE7Color_4_Red { get; set; }

        public byte LEDZONE7Color_4_Green { get; set; }

        public byte LEDZONE7Color_4_Blue { get; set; }

        public byte[] LEDZONE7ColorGroup5 { get; set; }

        public byte LEDZONE7Color_5_Red { get; set; }

        public byte LEDZONE7Color_5_Green { get; set; }

        public byte LEDZONE7Color_5_Blue { get; set; }

        public byte[] LEDZONE7ColorGroup6 { get; set; }

        public byte LEDZONE7Color_6_Red { get; set; }

        public byte LEDZONE7Color_6_Green { get; set; }

        public byte LEDZONE7Color_6_Blue { get; set; }

        public byte[] LEDZONE7ColorGroup7 { get; set; }

        public byte LEDZONE7Color_7_Red { get; set; }

        public byte LEDZONE7Color_7_Green { get; set; }

        public byte LEDZONE7Color_7_Blue { get; set; }

        public byte[] LEDZONE7ColorGroup8 { get; set; }

        public byte LEDZONE7Color_8_Red { get; set; }

        public byte LEDZONE7Color_8_Green { get; set; }

        public byte LEDZONE7Color_8_Blue { get; set; }

        public byte[] LEDZONE7ColorGroup9 { get; set; }

        public byte LEDZONE7Color_9_Red { get; set; }

        public byte LEDZONE7Color_9_Green { get; set; }

        public byte LEDZONE7Color_9_Blue { get; set; }

        public byte[] LEDZONE7ColorGroup10 { get; set; }

        public byte LEDZONE7Color_10_Red { get; set; }

        public byte LEDZONE7Color_10_Green { get; set; }

        public byte LEDZONE7Color_10_Blue { get; set; }

        public byte LEDZONE8METHOD { get; set; }

        public int LEDZONE8TimeforStep { get; set; }

        public int LEDZONE8TimeforBreathonLEDHigh { get; set; }

        public int LEDZONE8TimeforBreathonLEDLow { get; set; }

        public byte LEDZONE8ShowLEDcount { get; set; }

        public byte[] LEDZONE8ColorGroup1 { get; set; }

        public byte LEDZONE8Color_1_Red { get; set; }

        public byte LEDZONE8Color_1_Green { get; set; }

        public byte LEDZONE8Color_1_Blue { get; set; }

        public byte[] LEDZONE8ColorGroup2 { get; set; }

        public byte LEDZONE8Color_2_Red { get; set; }

        public byte LEDZONE8Color_2_Green { get; set; }

        public byte LEDZONE8Color_2_Blue { get; set; }

        public byte[] LEDZONE8ColorGroup3 { get; set; }

        public byte LEDZONE8Color_3_Red { get; set; }

        public byte LEDZONE8Color_3_Green { get; set; }

        public byte LEDZONE8Color_3_Blue { get; set; }

        public byte[] LEDZONE8ColorGroup4 { get; set; }

        public byte LEDZONE8Color_4_Red { get; set; }

        public byte LEDZONE8Color_4_Green { get; set; }

        public byte LEDZONE8Color_4_Blue { get; set; }

        public byte[] LEDZONE8ColorGroup5 { get; set; }

        public byte LEDZONE8Color_5_Red { get; set; }

        public byte LEDZONE8Color_5_Green { get; set; }

        public byte LEDZONE8Color_5_Blue { get; set; }

        public byte[] LEDZONE8ColorGroup6 { get; set; }

        public byte LEDZONE8Color_6_Red { get; set; }

        public byte LEDZONE8Color_6_Green { get; set; }

        public byte LEDZONE8Color_6_Blue { get; set; }

        public byte[] LEDZONE8ColorGroup7 { get; set; }

        public byte LEDZONE8Color_7_Red { get; set; }

        public byte LEDZONE8Color_7_Green { get; set; }

        public byte LEDZONE8Color_7_Blue { get; set; }

        public byte[] LEDZONE8ColorGroup8 { get; set; }

        public byte LEDZONE8Color_8_Red { get; set; }

        public byte LEDZONE8Color_8_Green { get; set; }

        public byte LEDZONE8Color_8_Blue { get; set; }

        public byte[] LEDZONE8ColorGroup9 { get; set; }

        public byte LEDZONE8Color_9_Red { get; set; }

        public byte LEDZONE8Color_9_Green { get; set; }

        public byte LEDZONE8Color_9_Blue { get; set; }

        public byte[] LEDZONE8ColorGroup10 { get; set; }

        public byte LEDZONE8Color_10_Red { get; set; }

        public byte LEDZONE8Color_10_Green { get; set; }

        public byte LEDZONE8Color_10_Blue { get; set; }

        public byte LEDZONE9METHOD { get; set; }

        public int LEDZONE9TimeforStep { get; set; }

        public int LEDZONE9TimeforBreathonLEDHigh { get; set; }

        public int LEDZONE9TimeforBreathonLEDLow { get; set; }

        public byte LEDZONE9ShowLEDcount { get; set; }

        public byte[] LEDZONE9ColorGroup1 { get; set; }

        public byte LEDZONE9Color_1_Red { get; set; }

        public byte LEDZONE9Color_1_Green { get; set; }

        public byte LEDZONE9Color_1_Blue { get; set; }

        public byte[] LEDZONE9ColorGroup2 { get; set; }

        public byte LEDZONE9Color_2_Red { get; set; }

        public byte LEDZONE9Color_2_Green { get; set; }

        public byte LEDZONE9Color_2_Blue { get; set; }

        public byte[] LEDZONE9ColorGroup3 { get; set; }

        public byte LEDZONE9Color_3_Red { get; set; }

        public byte LEDZONE9Color_3_Green { get; set; }

        public byte LEDZONE9Color_3_Blue { get; set; }

        public byte[] LEDZONE9ColorGroup4 { get; set; }

        public byte LEDZONE9Color_4_Red { get; set; }

        public byte LEDZONE9Color_4_Green { get; set; }

        public byte LEDZONE9Color_4_Blue { get; set; }

        public byte[] LEDZONE9ColorGroup5 { get; set; }

        public byte LEDZONE9Color_5_Red { get; set; }

        public byte LEDZONE9Color_5_Green { get; set; }

        public byte LEDZONE9Color_5_Blue { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
    }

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
