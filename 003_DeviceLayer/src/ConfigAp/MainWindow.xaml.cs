/*
 * Code-behind logic for the main configuration window. Menu hover and click handlers recolour the
 * menus and show or hide the mapping, update, apply and interface grids, while popup handlers
 * close their popup, pass the chosen option to helper methods and usually set gb_SettingChange.
 * The static m_hardwareService is shared by all of this: InitDevInter wires its arrival, removal
 * and sync events and starts it, device events associate or release the first non-keyboard device,
 * and ReceiveHIDData turns a report code and DPI readings into event parameters on the current
 * profile. CurrResID, MenuFuncBtnStatus and the gMacro statics carry state between handlers, and
 * InitialSetting resets that state whenever the macro editor opens. Registry helpers read and
 * write values under a fixed HKLM key, and three value converters serve XAML bindings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using System.Windows.Shapes;
using System.Collections.ObjectModel;
using System.Windows.Data;
using System.Windows.Interop;
using System.Windows.Threading;
using System.Windows.Markup;
using System.Runtime.InteropServices;
using System.Diagnostics.Eventing.Reader;
using System.Text;

using System.Globalization;
using System.ComponentModel;

using Zalvazo.RATPro;
using Zalvazo.Devices.ManagedInterface.Data;
using Zalvazo.Devices.ManagedInterface;
using ConfigAp.Macro;
using System.Configuration;

namespace ConfigAp
{
    /// <summary>
    /// Process-wide macro state shared by every MainWindow instance. NowProcKey and mapMacro are
    /// reset together by InitialSetting, and the two ImageBrush fields start with no ImageSource.
    /// </summary>
    public static class gMacro
    {
        public static string NowProcKey = "";
        /// <summary>
        /// Macro data keyed by string. Dictionary.Add throws on a duplicate key, while indexer
        /// assignment replaces the earlier entry. The map is emptied each time the macro editor
        /// opens.
        /// </summary>
        public static Dictionary<string, GalraZo.MacroData_BAT6_Plus> mapMacro = new Dictionary<string, GalraZo.MacroData_BAT6_Plus>();
        public static ImageBrush imgStartRec = new ImageBrush();
        public static ImageBrush imgStopRec = new ImageBrush();

        /// <summary>
        /// Returns the button index that k_MacroKeyDef.nameToIndex gives for the current profile
        /// name under KeyLabel.Other. The type reported through nType is discarded, and
        /// m_hardwareService must already be assigned or the call throws NullReferenceException.
        /// </summary>
        public static int GetMacroIndexByKeyName()
        {
            int nType = 0;
            int nButtonIndex = 0;
            nButtonIndex = k_MacroKeyDef.nameToIndex(MainWindow.m_hardwareService.CurrentProfileName, k_MacroKeyDef.KeyLabel.Other, out nType);

            return nButtonIndex;
        }

    }
    /// <summary>
    /// Row model holding six display strings for a macro list entry; Index and Delay are kept as
    /// text rather than numbers.
    /// </summary>
    public class ListItemMacroContent : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public string Index { get; set; }
        public string Delay { get; set; }
        public string ImgSrc { get; set; }
        public string ImgSrcOp { get; set; }
        public string Action { get; set; }
        public string ImgAction { get; set; }
    }

    //如果bool为true,则返回Collapsed，否则返回Visible，主要用做非
    [ValueConversion(typeof(bool), typeof(Visibility))]
    public class InverseBooleanToVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Only a boxed bool true gives Collapsed. False, null and any non-bool value all give
        /// Visible, so an unset or wrongly typed binding shows the element.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var flag = false;
            if (value is bool)
            {
                flag = (bool)value;
            }
            return (flag) ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// Reverses only Visibility values: Hidden or Collapsed give true and Visible gives false.
        /// Anything that is not a Visibility also gives false.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value is Visibility && ((Visibility)value) != Visibility.Visible);
        }
    }
    public class MultiBooleanToVisibilityConverter : IMultiValueConverter
    {
        /// <summary>
        /// ANDs every incoming value: all true gives Visible and any false gives Collapsed. An
        /// empty array keeps the starting true and so is Visible. Example: {true, "False"} converts
        /// the string to false and yields Collapsed.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var flag = true;
            foreach (object obj2 in values)
            {
                object obj3 = obj2;
                if (!(obj3 is bool))
                {
                    // Convert.ToBoolean maps null to false and accepts "True" or "False" in any
                    // case. Other strings throw FormatException and unconvertible types throw
                    // InvalidCastException, so such input makes Convert throw.
                    obj3 = System.Convert.ToBoolean(obj3);
                }

                flag = flag && (bool)obj3;
            }
            return flag ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Returning null writes nothing back to the sources, so bindings using this converter only
        /// flow from source to target.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
    [ValueConversion(typeof(int), typeof(Visibility))]
    public class IntToVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Visible only for a positive boxed int. For example, 3 gives Visible, while 0, -1, null
        /// or a boxed long give Collapsed, either because the value is not above zero or because
        /// the is int test fails.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var flag = false;
            if (value is int)
            {
                flag = (int)value > 0;
            }
            return (flag) ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
    public partial class MainWindow : Window, IComponentConnector, IStyleConnector
    {
        /// <summary>
        /// Win32 ToUnicode from user32 translates a virtual-key code and scan code into UTF-16
        /// text, using the given 256-byte keyboard state. The text goes into pwszBuff; the return
        /// value is the character count, 0 for no translation, or negative for a dead key.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int ToUnicode(uint wVirtKey, uint wScanCode, byte[] lpKeyState, [Out(), MarshalAs(UnmanagedType.LPWStr)] StringBuilder pwszBuff, int cchBuff, uint wFlags);

        /// <summary>
        /// Fills the array with the up/down and toggle state of every virtual key for the calling
        /// thread; the array must hold 256 bytes.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool GetKeyboardState(byte[] lpKeyState);

        //case MAPVK_VK_TO_VSC: return key code -> scan code
        public enum MapType : uint
        {
            /// <summary>
            /// Values match the Win32 MAPVK_* constants that MapVirtualKey expects; GetCharFromKey
            /// uses only the key-code-to-scan-code mapping.
            /// </summary>
            MAPVK_VK_TO_VSC = 0x0,
            MAPVK_VSC_TO_VK = 0x1,
            MAPVK_VK_TO_CHAR = 0x2,
            MAPVK_VSC_TO_VK_EX = 0x3,
        }

        [DllImport("user32.dll")]
        public static extern uint MapVirtualKey(uint uCode, MapType uMapType);

        /// <summary>
        /// Keyed by menu name. The hover handlers assign MenuFuncBtnStatus[CurrResID] = true, which
        /// adds keys such as "menu_mouse_setting" beside the three seeded ones.
        /// button_update_PreviewMouseDown reads "KeyStroke" through the indexer, so that key must
        /// stay in the dictionary or the read throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<string, bool> MenuFuncBtnStatus = new Dictionary<string, bool>
        {
            { "Mouse", true },
            { "KeyStroke", false },
            { "MacroEditor", false }
        };

        /// <summary>
        /// Seven members in fixed order, so cast to int they run from usa = 0 to jap = 6.
        /// </summary>
        private enum LangKey
        {
            usa,
            cht,
            chs,
            kor,
            ger,
            fre,
            jap
        }

        //使用此文件的ID来生成相关默认按键
        //注意！第一个""清空为了让BtnActionMap按照顺序选择按键
        private static readonly List<string> AllBtnID = new List<string>
        {
            "",
            "button_Btn1",
            "button_Btn2",
            "button_Btn3",
            "button_Btn4",
            "button_Btn5",
            "button_Btn6",
            "button_Btn7",
            "button_Btn8",
            "button_Btn9",
            "button_Btn10",
            "button_Btn11",
            "button_Btn12",
            "button_Btn13",
            "button_Btn14",
            "button_Btn15",
            "button_Btn16",
            "button_Top_Left",
            "button_Top_Down",
            "button_Top_Right",
            "button_Top_Left2",
            "button_Top_Down2",
            "button_Top_Right2",
            "button_Bottom_Left",
            "button_Bottom_Down",
            "button_Bottom_Right",
            "button_Bottom_Left2",
            "button_Bottom_Down2",
            "button_Bottom_Right2",
            "button_Side_Left",
            "button_Side_Down",
            "button_Side_Right",
            "button_Side_Left2",
            "button_Side_Down2",
            "button_Side_Right2",
            "button_GridUp",
            "button_GridRight",
            "button_GridDown",
            "button_GridLeft",
            "button_Print_Screen",
            "button_Scroll_Lock",
            "button_Pause_Break",
            "button_Ins",
            "button_Home",
            "button_Page_Up",
            "button_Del",
            "button_End",
            "button_Page_Down",
            "button_Mouse1",
            "button_Mouse2",
            "button_Mouse3",
            "button_Mouse4",
            "button_Mouse5",
            "button_Mouse6",
            "button_Mouse7",
            "button_Mouse8",
            "button_Mouse9",
            "button_Mouse10",
            "button_Mouse11",
            "button_Mouse12",
            "button_Mouse13",
            "button_GearUp",
            "button_GearDown",
            "button_ForwardTilt",
            "button_BackwardTilt",
            "button_WheelLeft",
            "button_WheelRight",
            "button_ThumbLB",
            "button_ThumbLF",
            "button_ThumbRB",
            "button_ThumbRF",
            "button_LeftWheel",
            "button_RightWheel",
            "button_SH1",
            "button_SH2",
            "button_SH3",
            "button_Assist",
            "button_Led",
            "button_Sensitivity",
            "button_Fan",
            "button_Profile",
            "button_Win",
            "button_esc",
            "button_f1",
            "button_f2",
            "button_f3",
            "button_f4",
            "button_f5",
            "button_f6",
            "button_f7",
            "button_f8",
            "button_f9",
            "button_f10",
            "button_f11",
            "button_f12",
            "button_q1",
            "button_q2",
            "button_q3",
            "button_q4",
            "button_q5",
            "button_q6",
            "button_q7",
            "button_q8",
            "button_q9",
            "button_q10",
            "button_q11",
            "button_q12",
            "button_q13",
            "button_q14",
            "button_~",
            "button_1",
            "button_2",
            "button_3",
            "button_4",
            "button_5",
            "button_6",
            "button_7",
            "button_8",
            "button_9",
            "button_0",
            "button_-",
            "button_=",
            "button_back",
            "button_Tab",
            "button_q",
            "button_w",
            "button_e",
            "button_r",
            "button_t",
            "button_y",
            "button_u",
            "button_i",
            "button_o",
            "button_p",
            "button_[",
            "button_]",
            "button_\\",
            "button_CapsLock",
            "button_a",
            "button_s",
            "button_d",
            "button_f",
            "button_g",
            "button_h",
            "button_j",
            "button_k",
            "button_l",
            "button_;",
            "button_\'",
            "button_Enter",
            "button_Shift_left",
            "button_z",
            "button_x",
            "button_c",
            "button_v",
            "button_b",
            "button_n",
            "button_m",
            "button_,",
            "button_.",
            "button_/",
            "button_Shift_right",
            "button_Ctrl_left",
            "button_Fn",
            "button_Alt_left",
            "button_Space",
            "button_Alt_right",
            "button_Ctrl_right",
            "button_left",
            "button_up",
            "button_down",
            "button_right"
        };

        /// <summary>
        /// Per-window lookup tables, empty at construction. Btn_Item_MouseDown reads BtnActionMap
        /// with TryGetValue keyed by the clicked button's Name, and treats a missing entry like a
        /// value containing "none". It also tests MouseBtnSetting for CurrResID with its "menu_"
        /// prefix removed.
        /// </summary>
        public Dictionary<string, string> BtnActionMap = new Dictionary<string, string>();
        public Dictionary<string, string> DefBtnIDMap = new Dictionary<string, string>();
        public Dictionary<string, string> OfficeIDMap = new Dictionary<string, string>();
        public Dictionary<string, string> NetIDMap = new Dictionary<string, string>();
        public Dictionary<string, string> DocuIDMap = new Dictionary<string, string>();
        public Dictionary<string, string> MediaIDMap = new Dictionary<string, string>();
        public Dictionary<string, string> MouseIDMap = new Dictionary<string, string>();
        public Dictionary<string, string> MouseBtnSetting = new Dictionary<string, string>();

        /// <summary>
        /// Static tables keyed by menu resource IDs, every value starting as an empty string.
        /// readonly fixes only the reference, so entries can still be changed at run time.
        /// </summary>
        public static readonly Dictionary<string, string> OfficeFuncOpName = new Dictionary<string, string>
        {
            { "menu_office_add_word", "" },
            { "menu_office_add_excel", "" },
            { "menu_office_add_pp", "" },
            { "menu_office_cop_word", "" },
            { "menu_office_cop_excel", "" },
            { "menu_office_cop_pp", "" },
            { "menu_office_zoom_in", "" },
            { "menu_office_zoom_out", "" },
            { "menu_office_ctrl_s", "" },
            { "menu_office_save_as", "" },
            { "menu_office_ctrl_o", "" },
            { "menu_office_ctrl_z", "" },
            { "menu_office_ctrl_x", "" },
            { "menu_office_ctrl_v", "" },
            { "menu_office_ctrl_a", "" },
            { "menu_office_find", "" }
        };

        public static readonly Dictionary<string, string> MediaFuncOpName = new Dictionary<string, string>
        {
            { "menu_media_play_pause", "" },
            { "menu_media_stop", "" },
            { "menu_media_previous", "" },
            { "menu_media_next", "" },
            { "menu_media_volume_up", "" },
            { "menu_media_volume_down", "" },
            { "menu_media_allmute", "" },
            { "menu_media_record", "" },
            { "menu_media_repeat", "" },
            { "menu_media_volume_max", "" }
        };

        public static readonly Dictionary<string, string> DocuFuncOpName = new Dictionary<string, string>
        {
            { "menu_docu_new", "" },
            { "menu_docu_open", "" },
            { "menu_docu_save", "" },
            { "menu_docu_saveas", "" },
            { "menu_docu_close", "" },
            { "menu_docu_changefilename", "" },
            { "menu_docu_find", "" },
            { "menu_docu_undo", "" },
            { "menu_docu_redo", "" },
            { "menu_docu_cut", "" },
            { "menu_docu_copy", "" },
            { "menu_docu_paste", "" },
            { "menu_docu_selectall", "" },
            { "menu_docu_print", "" },
            { "menu_docu_insert", "" },
            { "menu_docu_delete", "" }
        };

        public static readonly Dictionary<string, string> MouseFuncOpName = new Dictionary<string, string>
        {
            { "menu_mouse_left_click", "" },
            { "menu_mouse_right_click", "" },
            { "menu_mouse_middle_click", "" },
            { "menu_mouse_forewardbackward", "" },
            { "menu_mouse_lef_doubleclick", "" },
            { "menu_mouse_winset", "" },
            { "menu_mouse_clock_dev_first", "" },
            { "menu_mouse_clock_dev_second", "" },
            { "menu_mouse_clock_dev_third", "" },
            { "menu_mouse_clock_dev_delay", "" },
            { "menu_mouse_clock_dev_repeat", "" }
        };

        public static readonly Dictionary<string, string> NetFuncOpName = new Dictionary<string, string>
        {
            { "menu_network_email", "" },
            { "menu_network_network", "" },
            { "menu_network_refresh", "" },
            { "menu_network_back", "" },
            { "menu_network_forward", "" },
            { "menu_network_zoom_in", "" },
            { "menu_network_zoom_out", "" },
            { "menu_network_home", "" },
            { "menu_network_new_tab", "" },
            { "menu_network_close_tab", "" },
            { "menu_network_search", "" },
            { "menu_network_loop_stop", "" }
        };

        public static readonly Dictionary<string, string> MouseDefOpName = new Dictionary<string, string>
        {
            { "Left_Wheel", "" },
            { "Right_Wheel", "" },
            { "Center_Wheel", "" },
            { "Gear_Up", "" },
            { "Gear_Down", "" },
            { "Top_Right", "" },
            { "Top_Middle", "" },
            { "Top_Left", "" },
            { "Top_Start", "" },
            { "Top_Front", "" },
            { "Top_End", "" },
            { "Bottom_Right", "" },
            { "Bottom_Middle", "" },
            { "Bottom_Left", "" },
            { "Bottom_Start", "" },
            { "Bottom_Front", "" },
            { "Bottom_End", "" },
            { "Side_Left", "" },
            { "Side_Down", "" },
            { "Side_Right", "" },
            { "Side_Up", "" },
            { "Thumb_Left_Front", "" },
            { "Thumb_Left_Back", "" },
            { "Thumb_Right_Front", "" },
            { "Thumb_Right_Back", "" },
            { "Mouse_Color", "" },
            { "Mouse_Light", "" },
            { "Grid_Left", "" },
            { "Grid_Down", "" },
            { "Grid_Right", "" },
            { "Grid_Up", "" },
            { "S_Shift_1", "" },
            { "S_Shift_2", "" },
            { "S_Shift_3", "" },
            { "Repeat", "" },
            { "Assist", "" },
            { "Sensitivity", "" }
        };

        public CultureInfo gCultInfo;

        /// <summary>
        /// Identifier of the menu or button being handled. Hover and click handlers overwrite it,
        /// and Btn_Item_MouseDown can set it up to three times in one click, so its value reflects
        /// whichever handler ran last.
        /// </summary>
        public string CurrResID;

        /// <summary>
        /// Each registration uses nameof on its CLR wrapper so the registered name matches the
        /// property. WPF bindings and XAML set dependency properties through SetValue directly and
        /// skip the wrapper setters below, so the logging and colour computation in those setters
        /// run only when code assigns the property.
        /// </summary>
        public static DependencyProperty colorChangedBrushProperty = DependencyProperty.Register(nameof(BrushChange), typeof(Brush), typeof(MainWindow));

        public static DependencyProperty SliderChangeProperty = DependencyProperty.Register(nameof(PosiChange), typeof(double), typeof(MainWindow));

        public static DependencyProperty RedProperty = DependencyProperty.Register(nameof(RedClrStr), typeof(string), typeof(MainWindow));

        public static DependencyProperty GreenProperty = DependencyProperty.Register(nameof(GreenClrStr), typeof(string), typeof(MainWindow));

        public static DependencyProperty BlueProperty = DependencyProperty.Register(nameof(BlueClrStr), typeof(string), typeof(MainWindow));

        public Brush BrushChange
        {
            get
            {
                return (Brush)GetValue(colorChangedBrushProperty);
            }
            set
            {
                SetValue(colorChangedBrushProperty, value);
            }
        }

        /// <summary>
        /// Stores the slider position. It then splits the 0 to 6446 range into six bands of about
        /// 1074 units each and, for the band the position falls in, computes red, green and blue
        /// with linear formulas and writes them to the debug log.
        /// </summary>
        public double PosiChange
        {
            get
            {
                return (double)GetValue(SliderChangeProperty);
            }
            set
            {
                dp("#####RGB slider's value changed####");
                double[] original = new double[3];
                SetValue(SliderChangeProperty, value);
                // First band, below 1074, which also catches negative positions: red 255, blue 1,
                // green rising with the position. Example: 500 gives 0.4961 * 500 = 248.06,
                // rounded to green 248.
                if (value < 1074.0)
                {
                    original[0] = 255.0;
                    double num = 0.4961089494163424 * (value - 0.0);
                    dp(num + "");
                    original[1] = Math.Round(num, 0);

                    dpf("G value = " + original[1]);
                    dpf("R value = " + Math.Round(original[0], 0));
                    original[2] = 1.0;
                }
                else
                {
                    // Second band, from 1074 up to but not including 2148: green 255, blue 1, and
                    // red from a falling linear expression of the position. This band and the
                    // later ones return straight after logging.
                    if (value >= 1074.0 && value < 2148.0)
                    {
                        original[0] = Math.Round(-1.2330302880378677 * value + 1581.0036236080326, 0);
                        dpf("R value = " + original[0]);
                        original[1] = 255.0;
                        dpf("G value = " + Math.Round(original[1], 0));
                        original[2] = 1.0;
                        return;
                    }
                    // Example for this band: 2200 gives 1.2348 * (2200 - 2148) = 64.2, logged as
                    // green 64, with red 0 and blue 255.
                    if (value >= 2148.0 && value < 3222.0)
                    {
                        original[0] = 0.0;
                        dpf("R value = " + Math.Round(original[0], 0));
                        original[1] = Math.Round(1.234828101644245 * (value - 2148.0), 0);
                        dpf("G value = " + Math.Round(original[1], 0));
                        original[2] = 255.0;
                        dpf("G / B value = " + Math.Round(original[2], 0));
                        return;
                    }
                    // Example: 3300 gives 2.2317 * (3300 - 3222) = 174.07, logged as blue 174
                    // while red stays 0 and green 255.
                    if (value >= 3222.0 && value < 4296.0)
                    {
                        original[0] = 0.0;
                        dpf("R value = " + Math.Round(original[0], 0));
                        original[1] = 255.0;
                        dpf("G value = " + Math.Round(original[1], 0));
                        original[2] = Math.Round(2.231676952608956 * (value - 3222.0), 0);
                        dpf("B value = " + Math.Round(original[2], 0));
                        return;
                    }
                    if (value >= 4296.0 && value < 5370.0)
                    {
                        original[0] = 0.0;
                        dpf("R value = " + Math.Round(original[0], 0));
                        original[1] = Math.Round(-1.1451186405421055 * value + 4920.644097526172, 0);
                        dpf("G value = " + Math.Round(original[1], 0));
                        original[2] = 255.0;
                        dpf("B value = " + Math.Round(original[2], 0));
                        return;
                    }
                    // The last band includes its upper end, 6446. Red is stored unrounded and
                    // rounded only in the log; for example, 5470 gives 49.61, logged as 50.
                    if (value >= 5370.0 && value <= 6446.0)
                    {
                        original[0] = 0.4961126687512466 * (value - 5370.0);
                        dpf("R value = " + Math.Round(original[0], 0));
                        original[1] = 0.0;
                        dpf("G value = " + Math.Round(original[1], 0));
                        original[2] = 255.0;
                        dpf("B value = " + Math.Round(original[2], 0));
                        return;
                    }
                    // Reached for positions above 6446 and for NaN, because every comparison with
                    // NaN is false and no band matches.
                    dpf("RGB Value = Invalid");
                }
            }
        }

        /// <summary>
        /// Like the green and blue strings, the setter logs the new value, but only when code
        /// assigns the property; a binding update bypasses it.
        /// </summary>
        public string RedClrStr
        {
            get
            {
                return (string)GetValue(RedProperty);
            }
            set
            {
                SetValue(RedProperty, value);
                dpf("### Red Color Value = " + RedClrStr);
            }
        }

        public string GreenClrStr
        {
            get
            {
                return (string)GetValue(GreenProperty);
            }
            set
            {
                SetValue(GreenProperty, value);
                dpf("### Green Color Value = " + GreenClrStr);
            }
        }

        public string BlueClrStr
        {
            get
            {
                return (string)GetValue(BlueProperty);
            }
            set
            {
                SetValue(BlueProperty, value);
                dpf("### Blue Color Value = " + BlueClrStr);
            }
        }

        /// <summary>
        /// Shared device service used by many handlers and by the static ReceiveHIDData. It starts
        /// null, so it must be assigned before InitDevInter, InitialSetting or any handler that
        /// reads CurrentState runs.
        /// </summary>
        static public Zalvazo.RATPro.ProfiledDeviceHardwareService m_hardwareService = null;

        /// <summary>
        /// Relative key path, opened under HKEY_LOCAL_MACHINE by the registry helpers below.
        /// </summary>
        public readonly string RegRootPath = "SYSTEM\\CurrentControlSet\\Services\\Configap\\ConfigAp";

        ObservableCollection<Macro_DevAct_ImgItem> m_MacroWriteDeviceAction = new ObservableCollection<Macro_DevAct_ImgItem>();
        ObservableCollection<MacroEditor_ContentData> m_MacroEditorContCollection = new ObservableCollection<MacroEditor_ContentData>();
        ObservableCollection<Macro_DevAct_SelItemData> m_SelectDeviceActionMenu = new ObservableCollection<Macro_DevAct_SelItemData>();

        /// <summary>
        /// Each of these three properties returns the same instance as its backing field, so
        /// bindings see the Clear calls in InitialSetting at once through ObservableCollection
        /// change events.
        /// </summary>
        public ObservableCollection<Macro_DevAct_ImgItem> LVMacro_DevAct_ImgItemCollts => m_MacroWriteDeviceAction;

        public ObservableCollection<MacroEditor_ContentData> LVMacroEditor_ContCollections => m_MacroEditorContCollection;

        public ObservableCollection<Macro_DevAct_SelItemData> LVMacro_DevAct_SelItemDataColls => m_SelectDeviceActionMenu;

        /// <summary>
        /// Registered with the literal name "ItemCnt", matching the wrapper property below.
        /// </summary>
        public static DependencyProperty ItemCntChangeProperty = DependencyProperty.Register("ItemCnt", typeof(int), typeof(MainWindow));

        public string macro_op
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// Macro action count. InitialSetting sets it to 0 and also writes "0" into
        /// ItemCntTextBlock by hand, so on that path the text block is kept in step explicitly.
        /// </summary>
        public int ItemCnt
        {
            get
            {
                return (int)GetValue(ItemCntChangeProperty);
            }
            set
            {
                SetValue(ItemCntChangeProperty, value);
                dpf($"### macro ActionItems ContentEditor  = {ItemCnt}");
            }
        }

        /// <summary>
        /// Converts a WPF Key into the character the current layout and modifier state would type,
        /// or '\0' when the key types nothing. Example: Key.A with Shift held sees the Shift bit
        /// from GetKeyboardState, ToUnicode returns 1 and 'A' comes back; without Shift it returns
        /// 'a'.
        /// </summary>
        public static char GetCharFromKey(Key key)
        {
            char TransChar = '\0';

            var virtualKey = KeyInterop.VirtualKeyFromKey(key);
            byte[] keyboardState = new byte[256];
            // Snapshot of the calling thread's key states, so held modifiers such as Shift affect
            // the translation.
            GetKeyboardState(keyboardState);

            uint scanCode = MapVirtualKey((uint)virtualKey, MapType.MAPVK_VK_TO_VSC);
            StringBuilder stringBuilder = new StringBuilder(8);

            // Capacity 8 bounds how many UTF-16 units ToUnicode may write. A count above 1 still
            // yields only the first unit.
            int result = ToUnicode((uint)virtualKey, scanCode, keyboardState, stringBuilder, stringBuilder.Capacity, 1);

            switch (result)
            {
                case 0:
                // 0 means the key has no translation and -1 means a dead key such as an accent;
                // both leave the result as '\0'.
                case -1:
                    break;

                default:
                    TransChar = stringBuilder[0];
                    break;
            }

            return TransChar;
        }

        /// <summary>
        /// Shared flags. IsBtnfuncSel gates the menu_*_MouseEnter handlers, which return at once
        /// while it is false.
        /// </summary>
        public static bool IsBtnfuncSel = false;
        public static bool IsDPIfuncSel = false;
        public static bool IsSpectfuncSel = false;

        static public string DefMouseProfileName1 = "";
        static public string DefMouseProfileName2 = "";
        static public string DefMouseProfileName3 = "";
        static public string DefMouseProfileName4 = "";
        static public string DefMouseProfileName5 = "";

        static public string DefaultMouseProfileName1 = "";
        static public string DefaultMouseProfileName2 = "";
        static public string DefaultMouseProfileName3 = "";
        static public string DefaultMouseProfileName4 = "";
        static public string DefaultMouseProfileName5 = "";

        /// <summary>
        /// InitDevInter sets this to true after the service's Start call returns.
        /// </summary>
        static public bool IsDevInterfaceInit = false;

        /// <summary>
        /// Resets macro editing to an empty state. It clears the gMacro map and key, stops the
        /// device service if it is running, empties the editor and device-action lists, and zeroes
        /// the item count. Afterwards only the start button is usable, and the stop button is
        /// disabled and dimmed to 30% opacity. OpenMacroEditor and the undo handler both call it.
        /// </summary>
        public void InitialSetting()
        {
            gMacro.mapMacro.Clear();
            gMacro.NowProcKey = "";

            // The IsRunning check avoids calling Stop on a service that is not running;
            // InitDevInter is the method here that calls Start.
            if (MainWindow.m_hardwareService.IsRunning)
            {
                MainWindow.m_hardwareService.Stop();
            }

            m_MacroEditorContCollection.Clear();
            m_MacroWriteDeviceAction.Clear();

            ItemCnt = 0;
            ItemCntTextBlock.Text = "0";

            BlackStartBtn.Opacity = 1.0;
            BlackStartBtn.IsEnabled = true;
            MacroStopBtn.Opacity = 0.3;
            MacroStopBtn.IsEnabled = false;
        }

        /// <summary>
        /// Static handler that turns a one-byte report code and two DPI readings into event
        /// parameters for the current profile. The code picks a k_MacroKeyDef key index, and every
        /// key name mapped to that index receives either a ReportArgs or a plain number. Each DPI
        /// value other than -1 is then scaled down and mapped to DPI keys, which receive a switched
        /// report.
        /// </summary>
        public static void ReceiveHIDData(byte a, int dpi_x, int dpi_y)
        {
            List<string> lstEquiKey = new List<string>();
            int nButtonIndex = 0;
            int nType = 0;
            Debug.WriteLine(a + "");
            // k_MacroKeyDef.indexToName returns every key name mapped to the chosen index for the
            // current profile; an empty list means no key gets parameters.
            switch (a)
            {
                case 16:
                    // Index halfway between IndexFPSMacroStart and IndexFPSMacroEnd using integer
                    // halving; for example, bounds 10 and 15 would give 10 + 5 / 2 = 12.
                    lstEquiKey = k_MacroKeyDef.indexToName((int)(k_MacroKeyDef.KeyIndex.IndexFPSMacroStart + (k_MacroKeyDef.KeyIndex.IndexFPSMacroEnd - k_MacroKeyDef.KeyIndex.IndexFPSMacroStart) / 2), out nType, MainWindow.m_hardwareService.CurrentProfileName);
                    lstEquiKey.ForEach(tmpKey =>
                    {
                        Debug.WriteLine("HardwareProfileReportEECode & DevicePluginArrival  Key:" + tmpKey);
                        // Each key gets SetEventParams followed by its own TriggerRefresh, so a
                        // code mapped to three keys refreshes three times. The five delta cases
                        // differ only in the key index and in Id, Group and SubId.
                        MainWindow.m_hardwareService.SetEventParams(tmpKey, new ReportArgs { SourceDevice = DeviceType.Mouse, Id = 1, State = 128, Group = 1, Type = ReportType.Delta, SubId = 1 });
                        MainWindow.m_hardwareService.TriggerRefresh();
                    });
                    break;

                case 32:
                    lstEquiKey = k_MacroKeyDef.indexToName(k_MacroKeyDef.KeyIndex.IndexGearUp, out nType, MainWindow.m_hardwareService.CurrentProfileName);

                    lstEquiKey.ForEach(tmpKey =>
                    {
                        Debug.WriteLine("HardwareProfileReportEECode & DevicePluginArrival  Key:" + tmpKey);
                        MainWindow.m_hardwareService.SetEventParams(tmpKey, new ReportArgs { SourceDevice = DeviceType.Mouse, Id = 26, State = 128, Group = 4, Type = ReportType.Delta, SubId = 1 });
                        MainWindow.m_hardwareService.TriggerRefresh();
                    });
                    break;

                case 48:
                    lstEquiKey = k_MacroKeyDef.indexToName(k_MacroKeyDef.KeyIndex.IndexBackwardTilt, out nType, MainWindow.m_hardwareService.CurrentProfileName);

                    lstEquiKey.ForEach(tmpKey =>
                    {
                        Debug.WriteLine("HardwareProfileReportEECode & DevicePluginArrival  Key:" + tmpKey);
                        MainWindow.m_hardwareService.SetEventParams(tmpKey, new ReportArgs { SourceDevice = DeviceType.Mouse, Id = 28, State = 128, Group = 6, Type = ReportType.Delta, SubId = 1 });
                        MainWindow.m_hardwareService.TriggerRefresh();
                    });
                    break;

                case 34:
                    lstEquiKey = k_MacroKeyDef.indexToName(k_MacroKeyDef.KeyIndex.IndexGearDown, out nType, MainWindow.m_hardwareService.CurrentProfileName);

                    lstEquiKey.ForEach(tmpKey =>
                    {
                        Debug.WriteLine("HardwareProfileReportEECode & DevicePluginArrival  Key:" + tmpKey);
                        MainWindow.m_hardwareService.SetEventParams(tmpKey, new ReportArgs { SourceDevice = DeviceType.Mouse, Id = 25, State = 128, Group = 4, Type = ReportType.Delta, SubId = 2 });
                        MainWindow.m_hardwareService.TriggerRefresh();
                    });
                    break;

                case 49:
                    lstEquiKey = k_MacroKeyDef.indexToName(k_MacroKeyDef.KeyIndex.IndexForwardTilt, out nType, MainWindow.m_hardwareService.CurrentProfileName);

                    lstEquiKey.ForEach(tmpKey =>
                    {
                        Debug.WriteLine("HardwareProfileReportEECode & DevicePluginArrival  Key:" + tmpKey);
                        MainWindow.m_hardwareService.SetEventParams(tmpKey, new ReportArgs { SourceDevice = DeviceType.Mouse, Id = 27, State = 128, Group = 6, Type = ReportType.Delta, SubId = 2 });
                        MainWindow.m_hardwareService.TriggerRefresh();
                    });
                    break;

                case 64:
                    lstEquiKey = k_MacroKeyDef.indexToName(k_MacroKeyDef.KeyIndex.IndexReport_Config, out nType, MainWindow.m_hardwareService.CurrentProfileName);

                    lstEquiKey.ForEach(tmpKey =>
                    {
                        Debug.WriteLine("HardwareProfileReportEECode & DevicePluginArrival  Key:" + tmpKey);
                        // The two codes that pass a plain number, 1u here and 2u in the next case,
                        // build no ReportArgs and call no TriggerRefresh.
                        MainWindow.m_hardwareService.SetEventParams(tmpKey, 1u);
                    });
                    break;

                case 80:
                    lstEquiKey = k_MacroKeyDef.indexToName(k_MacroKeyDef.KeyIndex.IndexReport_Delete, out nType, MainWindow.m_hardwareService.CurrentProfileName);

                    lstEquiKey.ForEach(tmpKey =>
                    {
                        Debug.WriteLine("HardwareProfileReportEECode & DevicePluginRemoval  Key:" + tmpKey);
                        MainWindow.m_hardwareService.SetEventParams(tmpKey, 2u);
                    });
                    break;

                default:
                    // An unknown code shows a message with the byte as two hex digits (5 gives
                    // "05", 171 gives "AB") and returns before the DPI readings are examined.
                    MessageBox.Show($"HID EEPROM Read Fxxx, Data = {a:X2}");
                    return;
            }

            // -1 means no reading. Multiplying by 100E-5 (0.001) and rounding turns 1600 into 2,
            // 1400 into 1 and 400 into 0 before the DPI key-map lookup.
            if (dpi_x != -1)
            {
                dpi_x = (int)Math.Round(dpi_x * 100E-5);
                Debug.WriteLine($"RecDPIx = {dpi_x}");
                lstEquiKey = k_MacroKeyDef.ZalvazoDPIKeyMap(dpi_x, MainWindow.m_hardwareService.CurrentProfileName);
                Debug.WriteLine($"lstEquiKey count ={lstEquiKey.Count}");

                lstEquiKey.ForEach(tmpKey =>
                {
                    Debug.WriteLine("DPIx Key:" + tmpKey);
                    MainWindow.m_hardwareService.SetEventParams(tmpKey, new ReportArgs { SourceDevice = DeviceType.Mouse, Id = 4, State = 1, Group = 5, Type = ReportType.Switched, SubId = 2 });
                });
            }
            // The y reading goes through the same scaling and gets an identical ReportArgs, so a
            // key mapped from both readings receives SetEventParams twice.
            if (dpi_y != -1)
            {
                dpi_y = (int)Math.Round(dpi_y * 100E-5);
                Debug.WriteLine($"RecDPIy = {dpi_y}");
                lstEquiKey = k_MacroKeyDef.ZalvazoDPIKeyMap(dpi_y, MainWindow.m_hardwareService.CurrentProfileName);
                Debug.WriteLine($"lstEquiKey count ={lstEquiKey.Count}");

                lstEquiKey.ForEach(tmpKey =>
                {
                    Debug.WriteLine("DPIy Key:" + tmpKey);

                    MainWindow.m_hardwareService.SetEventParams(tmpKey, new ReportArgs { SourceDevice = DeviceType.Mouse, Id = 4, State = 1, Group = 5, Type = ReportType.Switched, SubId = 2 });
                });
            }

            return;
        }

        /// <summary>
        /// Subscribes the three handlers before calling Start, so events raised while the service
        /// starts already reach them. A second call would add each handler again, and each would
        /// then run twice per event.
        /// </summary>
        public void InitDevInter()
        {
            m_hardwareService.DeviceArrived += new DeviceArrivalEventHandler(hardwareService_DeviceArrived);
            m_hardwareService.DataSynchronized += new DataEventHandler(hardwareService_DataSynchronized);
            m_hardwareService.DeviceRemoved += new DeviceArrivalEventHandler(hardwareService_DeviceRemoved);

            m_hardwareService.Start();
            dp("=======Zalvazo.RATPro.ProfiledDeviceHardwareService::Start()");
            IsDevInterfaceInit = true;
        }

        /// <summary>
        /// Does anything only while the service reports Ready. It associates the first non-keyboard
        /// device in the arrived list, whether or not its CustomId is already associated, and then
        /// disassociates the first non-keyboard device in the departed list. Keyboards are skipped
        /// in both lists.
        /// </summary>
        private void Arrive_Devices()
        {
            if (m_hardwareService.CurrentState == ProfiledDeviceHardwareService.State.Ready)
            {
                var arrivedDeviceInfos = m_hardwareService.GetArrivedDeviceList();

                foreach (DeviceInfo info in arrivedDeviceInfos)
                {
                    if (info.Type != DeviceType.Keyboard)
                    {
                        if (!m_hardwareService.IsAssociated(info.CustomId))
                        {
                            m_hardwareService.Associate(info);
                        }
                        else
                        {
                            m_hardwareService.Associate(info);
                        }
                        break;
                    }
                }

                // Because of the break, at most one departed device is released per call.
                var departedDeviceInfos = m_hardwareService.GetDepartedDeviceList();
                if (departedDeviceInfos != null)
                {
                    foreach (DeviceInfo info in departedDeviceInfos)
                    {
                        if (info.Type != DeviceType.Keyboard)
                        {
                            m_hardwareService.Disassociate(info);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Arrival and removal both rerun Arrive_Devices, which reads both device lists; the two
        /// handlers differ only in the bool passed to ShowDevice.
        /// </summary>
        private void hardwareService_DeviceArrived(object sender, DeviceArrivalEventArgs e)
        {
            dp("=========Device Arrived===========");
            Arrive_Devices();
            ShowDevice(true);
        }

        private void hardwareService_DeviceRemoved(object sender, DeviceArrivalEventArgs e)
        {
            dp("=========Device Removed===========");
            Arrive_Devices();
            ShowDevice(false);
        }
        private void hardwareService_DataSynchronized(object sender, DataEventArgs e)
        {
            dp("=========Device DataSynchronized===========");
        }

        #region " HID Event Handle Region "

        // 选择Mouse Setting & Btn Mapping reset
        private void menu_mouse_setting_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Clears the highlights on this menu and on the left function buttons before
            // recolouring this menu. It then shows the update grid, hides the mapping and
            // interface grids and opens PoF_Light_Sec.
            reset_mouse_setting_menu_color();    // reset
            reset_left_func_btn_color();         // reset

            menu_mouse_setting.Background = BrushTranslator.TransColor("256256256");
            menu_left_mouse.Background = new SolidColorBrush(Colors.White);
            menu_left_mouse.Foreground = new SolidColorBrush(Colors.Black);

            grid_inter.Visibility = Visibility.Collapsed;
            grid_inter_left.Visibility = Visibility.Collapsed;

            grid_mapping.Visibility = Visibility.Hidden;
            grid_mapping_left.Visibility = Visibility.Hidden;

            grid_update.Visibility = Visibility.Visible;
            grid_update_left.Visibility = Visibility.Visible;

            CurrResID = "menu_mouse_setting";
            PoF_Light_Sec.IsOpen = true;
        }

        // 选择Mouse Setting & Btn Mapping
        private void menu_mouse_setting_MouseEnter(object sender, MouseEventArgs e)
        {
            // Hover does nothing until IsBtnfuncSel is true. button_help_cancel_Click and
            // help_buttonDone call this with null arguments, which works because sender and e are
            // never read, but those calls also return early while the flag is false.
            if (IsBtnfuncSel == false)
                return;
            StopHoverAnimation();

            reset_mouse_setting_menu_color();    // reset
            reset_left_func_btn_color();         // reset

            menu_left_mouse.Background = new SolidColorBrush(Colors.White);
            menu_left_mouse.Foreground = new SolidColorBrush(Colors.Black);
            menu_mouse_setting.Background = new SolidColorBrush(Colors.White);
            menu_mouse_setting.Foreground = BrushTranslator.TransColor("0x00c393");

            // Without a Ready device, undo is disabled and the update grid is shown; with one,
            // undo is enabled and the update grid is hidden. Both paths hide the mapping grids,
            // and grid_apply is hidden after either.
            if (m_hardwareService.CurrentState != ProfiledDeviceHardwareService.State.Ready)
            {
                button_undo.IsEnabled = false;
                if (grid_apply.Visibility == Visibility.Visible)
                {
                    dp("===========>Undo is enable===========");
                    button_undo.IsEnabled = false;
                }
                grid_mapping.Visibility = Visibility.Hidden;
                grid_mapping_left.Visibility = Visibility.Hidden;
                grid_update.Visibility = Visibility.Visible;
                grid_update_left.Visibility = Visibility.Visible;
            }
            else
            {
                button_undo.IsEnabled = true;
                grid_mapping.Visibility = Visibility.Hidden;
                grid_mapping_left.Visibility = Visibility.Hidden;
                grid_update.Visibility = Visibility.Hidden;
                grid_update_left.Visibility = Visibility.Hidden;
            }
            grid_apply.Visibility = Visibility.Hidden;

            BtnMenuImg_ReColor(1, "Mouse_Setting");
            CurrResID = "menu_mouse_setting";
            MenuFuncBtnStatus[CurrResID] = true;

            // Rebuilds gn_dpi_array on every hover. When NowDevProduct contains the tested
            // substring it gets 7 entries copied from gn_other_dpi_array, otherwise 5 from
            // gn_original_dpi_array. Array.Copy throws if the source array is shorter than the new
            // one.
            if (NowDevProduct.Contains("BAT5+"))
            {
                gn_dpi_array = new int[7];
                Array.Copy(gn_other_dpi_array, gn_dpi_array, gn_dpi_array.Length);
            }
            else
            {
                gn_dpi_array = new int[5];
                Array.Copy(gn_original_dpi_array, gn_dpi_array, gn_dpi_array.Length);
            }
        }

        // EEPROM Refresh                   
        private void button_update_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // The checks run in order and only the first match reports: no device, macro panel
            // open, key-stroke editing. Only after all three pass does Btn_MouseEEPROM_update run,
            // and its true result starts the status fade.
            if (NowDevProduct == "")
            {
                Save_print.Content = Translate("Message_NoDev");
                Save_print.Foreground = BrushTranslator.TransColor("0xff0000");
            }
            else if (grid_Macro_process.Visibility == Visibility.Visible)
            {
                Save_print.Content = Translate("Macro_Operating");
                Save_print.Foreground = BrushTranslator.TransColor("0x009de9");
            }
            else if (MenuFuncBtnStatus["KeyStroke"] == true)
            {
                Save_print.Content = Translate("Message_KeyEditing");
                Save_print.Foreground = BrushTranslator.TransColor("0x009de9");
            }
            else if (Btn_MouseEEPROM_update() == true)
            {
                // The status label stays fully visible for 5 seconds (BeginTime) and then fades
                // from 1 to 0 over 6 seconds. While the animation holds the property, its value
                // overrides the local Opacity = 1 set next.
                DoubleAnimation doubleAnimation = new DoubleAnimation();
                doubleAnimation.From = (1);
                doubleAnimation.To = (0);
                doubleAnimation.Duration = new Duration(TimeSpan.FromSeconds(6));
                doubleAnimation.BeginTime = TimeSpan.FromSeconds(5);
                Save_print.BeginAnimation(OpacityProperty, doubleAnimation);
                Save_print.Opacity = 1;
            }
        }

        // About -->
        private void menu_help_MouseDown(object sender, MouseButtonEventArgs e)
        {
            reset_menu_help_color();             // reset
            reset_left_func_btn_color();         // reset

            WinProcHelpBtn();
        }

        // About -->
        // PoF_help button MouseDown Operation. (Show)
        private void menu_help_MouseEnter(object sender, MouseEventArgs e)
        {
            if (IsBtnfuncSel == false)
                return;

            reset_menu_help_color();            // reset
            reset_left_func_btn_color();        // reset

            menu_help.Background = new SolidColorBrush(Colors.White);
            menu_help.Foreground = BrushTranslator.TransColor("0x00c393");
            menu_left_help.Background = new SolidColorBrush(Colors.White);
            menu_left_help.Foreground = new SolidColorBrush(Colors.Black);

            grid_apply.Visibility = Visibility.Hidden;
            grid_mapping.Visibility = Visibility.Hidden;
            grid_update.Visibility = Visibility.Hidden;
            grid_mapping_left.Visibility = Visibility.Hidden;
            grid_update_left.Visibility = Visibility.Hidden;

            BtnMenuImg_ReColor(2, "help");
            CurrResID = "menu_help";
            MenuFuncBtnStatus[CurrResID] = true;
        }

        // PoF_help button MouseDown Operation. (Cancel)
        private void button_help_cancel_Click(object sender, RoutedEventArgs e)
        {
            // Reuses the mouse-setting hover handler to restore that menu before closing the help
            // popup.
            menu_mouse_setting_MouseEnter(null, null);
            PoF_help.StaysOpen = false;
            PoF_help.IsOpen = false;
        }

        // Help Page -- website access
        private void htlk_pelrito_user_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // UseShellExecute = true makes the shell open the link with its default handler; on
            // .NET Core and later the default is false, and Process.Start would then try to run
            // the URL as a program. Handled stops the Hyperlink from navigating as well.
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri) { UseShellExecute = true });
            e.Handled = true;
        }

        private void Drag_MouseEnter(object sender, MouseEventArgs e)
        {
            // Each swap runs only when getTag returned a non-null object; an object that is not an
            // Ellipse makes the cast throw InvalidCastException.
            object back_objmem = getTag("Min");
            object back_objclo = getTag("Close");

            if (back_objmem != null)
            {
                ((System.Windows.Shapes.Ellipse)back_objmem).Fill = new ImageBrush((ImageSource)Application.Current.MainWindow.FindResource("img_min"));
            }

            if (back_objclo != null)
            {
                ((System.Windows.Shapes.Ellipse)back_objclo).Fill = new ImageBrush((ImageSource)Application.Current.MainWindow.FindResource("img_close"));
            }
        }

        private void Drag_MouseLeave(object sender, MouseEventArgs e)
        {
            // Puts both Ellipse fills back to the flat colour, undoing the image fills set on
            // enter.
            object back_objmem = getTag("Min");
            object back_objclo = getTag("Close");

            if (back_objmem != null)
            {
                ((System.Windows.Shapes.Ellipse)back_objmem).Fill = BrushTranslator.TransColor("0xe7e7e7");
            }

            if (back_objclo != null)
            {
                ((System.Windows.Shapes.Ellipse)back_objclo).Fill = BrushTranslator.TransColor("0xe7e7e7");
            }
        }

        //選擇語言
        private void menu_language_MouseDown(object sender, MouseButtonEventArgs e)
        {
            reset_menu_lang_color();             // reset
            reset_left_func_btn_color();         // reset

            PoF_lang.IsOpen = true;
        }

        //選擇語言
        private void menu_language_MouseEnter(object sender, MouseEventArgs e)
        {
            if (IsBtnfuncSel == false)
                return;

            reset_menu_lang_color();            // reset
            reset_left_func_btn_color();        // reset

            grid_apply.Visibility = Visibility.Hidden;
            grid_mapping.Visibility = Visibility.Hidden;
            grid_mapping_left.Visibility = Visibility.Hidden;
            grid_update.Visibility = Visibility.Hidden;
            grid_update_left.Visibility = Visibility.Hidden;

            menu_language.Background = new SolidColorBrush(Colors.White);
            menu_language.Foreground = BrushTranslator.TransColor("0x00c393");
            menu_left_lang.Background = new SolidColorBrush(Colors.White);
            menu_left_lang.Foreground = new SolidColorBrush(Colors.Black);
        }

        /// <summary>
        /// Enables the three light_sec_dp options only while light_sec_on is checked. The (bool)
        /// cast throws if IsChecked is null, which a three-state box can report.
        /// </summary>
        private void LightSec_SelectChange(object sender, RoutedEventArgs e)
        {
            //判断llightsec选项的状态
            if ((bool)light_sec_on.IsChecked)
            {
                light_sec_dp1.IsEnabled = true;
                light_sec_dp2.IsEnabled = true;
                light_sec_dp3.IsEnabled = true;
            }
            else
            {
                light_sec_dp1.IsEnabled = false;
                light_sec_dp2.IsEnabled = false;
                light_sec_dp3.IsEnabled = false;
            }
        }

        private void Image_MouseDown(object sender, MouseButtonEventArgs e)
        {
            WinProcHelpBtn();
        }

        //移动游标功能(选择DPI灵敏度)
        private void Btn_MouseDPI_Change(object sender, MouseEventArgs e)
        {
            // Starts the timeout with DPIwnd_close, then sends keyUpDown code 3 with 100 and then
            // code 3 with 0, in that order.
            TimeOutDef(DPIwnd_close);
            keyUpDown(3, 100);
            keyUpDown(3, 0);
        }

        // 增加hotkey功能
        private void PoF_lightsec_SelDone(object sender, MouseButtonEventArgs e)
        {
            // Each of these popup handlers closes its popup before calling KeyStrokeSetting with
            // its own number: 2 here, 3 for the on/off popup and 4 for the speed popup.
            PoF_lightsec.IsOpen = false;
            KeyStrokeSetting(2);
        }

        // 增加hotkey功能
        private void PoF_lighton_SelDone(object sender, MouseButtonEventArgs e)
        {
            PoF_lightOnOff.IsOpen = false;
            KeyStrokeSetting(3);
        }

        //確定按钮
        private void help_buttonDone(object sender, RoutedEventArgs e)
        {
            PoF_help.IsOpen = false;
            menu_mouse_setting_MouseEnter(null, null);
        }

        //增加hotkey功能
        private void PoF_lightspeed_SelDone(object sender, MouseButtonEventArgs e)
        {
            PoF_lightspeed.IsOpen = false;
            KeyStrokeSetting(4);
        }

        private void Lang_Set_Done(object sender, MouseButtonEventArgs e)
        {
            reset_left_func_btn_color();         // reset
            PoF_lang.IsOpen = false;
        }

        //新版刷新 --> 2019/11/01 (Function -- Light Setting)
        private void menu_lightsetting_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // With no product detected, language_Click runs first, and the rest of the handler
            // runs either way.
            if (NowDevProduct == "")
            {
                language_Click(null, null);
            }

            reset_Litsetting_menu_color();       // reset
            reset_left_func_btn_color();         // reset

            menu_lightsetting.Background = new SolidColorBrush(Colors.White);
            menu_lightsetting.Foreground = BrushTranslator.TransColor("0x00c393");
            menu_left_lightsetting.Background = new SolidColorBrush(Colors.White);
            menu_left_lightsetting.Foreground = new SolidColorBrush(Colors.Black);

            grid_inter.Visibility = Visibility.Visible;
            grid_inter_left.Visibility = Visibility.Visible;

            grid_mapping.Visibility = Visibility.Hidden;
            grid_mapping_left.Visibility = Visibility.Hidden;

            grid_update.Visibility = Visibility.Hidden;
            grid_update_left.Visibility = Visibility.Hidden;

            CurrResID = "menu_lightsetting";
            // Opens PoF_Light_Start after showing the interface grids and hiding the mapping and
            // update grids.
            PoF_Light_Start.IsOpen = true;       //顯示光譜設定
        }

        //新版刷新 --> Light Setting
        private void menu_lightsetting_MouseEnter(object sender, MouseEventArgs e)
        {
            if (IsBtnfuncSel == false)
                return;

            reset_Litsetting_menu_color();                // reset
            reset_left_func_btn_color();                  // reset

            menu_lightsetting.Background = new SolidColorBrush(Colors.White);
            menu_lightsetting.Foreground = BrushTranslator.TransColor("0x00c393");
            menu_left_lightsetting.Background = new SolidColorBrush(Colors.White);
            menu_left_lightsetting.Foreground = new SolidColorBrush(Colors.Black);

            // Records whether grid_apply was visible and restores that state after hiding the
            // other grids, so a pending apply panel stays visible across the hover.
            bool flag = false;
            if (grid_apply.Visibility == Visibility.Visible)
            {
                flag = true;
            }
            else
            {
                flag = false;
            }

            grid_mapping.Visibility = Visibility.Hidden;
            grid_mapping_left.Visibility = Visibility.Hidden;
            grid_update.Visibility = Visibility.Hidden;
            grid_update_left.Visibility = Visibility.Hidden;

            if (flag)
            {
                grid_apply.Visibility = Visibility.Visible;
            }
            else
            {
                grid_apply.Visibility = Visibility.Hidden;
            }

            // Each hover handler passes its own index and name to BtnMenuImg_ReColor: 1 for mouse
            // setting, 2 for help and 3 here.
            BtnMenuImg_ReColor(3, "Light");
            CurrResID = "menu_lightsetting";
            MenuFuncBtnStatus[CurrResID] = true;

            if (NowDevProduct.Contains("BAT5+"))
            {
                gn_dpi_array = new int[7];
                Array.Copy(gn_other_dpi_array, gn_dpi_array, gn_dpi_array.Length);
            }
            else
            {
                gn_dpi_array = new int[5];
                Array.Copy(gn_original_dpi_array, gn_dpi_array, gn_dpi_array.Length);
            }
        }

        //sec and sense
        private void sec_and_sense_set_Click(object sender, RoutedEventArgs e)
        {
            // Delegates to SenSec_Done; Lightspeed_PlacementTargetChanged also calls this with
            // null arguments.
            SenSec_Done();
        }

        //20191028 add
        private void PoF_light_mouse_setmouseclick(object sender, RoutedEventArgs e)
        {
            AplySetting();
        }

        //20191028
        private void light_sec_slowest_Click(object sender, RoutedEventArgs e)
        {
            // The four speed buttons differ only in the string passed to ReLoggingMouse: SLOWEST,
            // SLOW, FAST or FASTEST.
            ReLoggingMouse("SLOWEST");
        }

        //20191028
        private void light_sec_slow_Click(object sender, RoutedEventArgs e)
        {
            ReLoggingMouse("SLOW");
        }

        //20191028
        private void light_sec_fast_Click(object sender, RoutedEventArgs e)
        {
            ReLoggingMouse("FAST");
        }

        //20191028
        private void light_sec_fastest_Click(object sender, RoutedEventArgs e)
        {
            ReLoggingMouse("FASTEST");
        }

        //20191028
        private void light_lightout_3min_Click(object sender, RoutedEventArgs e)
        {
            // The light-out handlers, including light_on_off_off_Click, each pass their resource
            // to Get_LightOutImg, set gb_SettingChange and close PoF_Light_Sec.
            Get_LightOutImg(Res_Lightout3m);
            gb_SettingChange = true;
            PoF_Light_Sec.IsOpen = false;
        }

        //20191028
        private void light_lightout_5min_Click(object sender, RoutedEventArgs e)
        {
            Get_LightOutImg(Res_Lightout5m);
            gb_SettingChange = true;
            PoF_Light_Sec.IsOpen = false;
        }

        //20191028
        private void light_lightout_10min_Click(object sender, RoutedEventArgs e)
        {
            Get_LightOutImg(Res_Lightout10m);
            gb_SettingChange = true;
            PoF_Light_Sec.IsOpen = false;
        }

        //20191108 add
        private void light_resolve_1500_Click(object sender, RoutedEventArgs e)
        {
            // The three resolution buttons differ only in the resource passed to Resol_Change.
            Resol_Change(Res1500);
        }

        //20191108 add
        private void light_resolve_2000_Click(object sender, RoutedEventArgs e)
        {
            Resol_Change(Res2000);
        }

        //20191108 add
        private void light_resolve_2500_Click(object sender, RoutedEventArgs e)
        {
            Resol_Change(Res2500);
        }

        //上下游标移动 --> 游标线渐消除 (Resoltion)
        private void Logging_StaysOpenChange(object sender, RoutedEventArgs e)
        {
            // TimeOutDef is passed null here, unlike the DPIwnd_close passed by
            // Btn_MouseDPI_Change, and only while light_sec_on is checked.
            if ((bool)light_sec_on.IsChecked)
            {
                TimeOutDef(null);
            }
        }

        //上下游标点棍动作 --> 游标，左键，右键，中键，Fn+3 (Resoltion) (PoF_Light_Sec有在使用PlacementTarget，Visibility.Visible時會出問題)
        private void Lightspeed_PlacementTargetChanged(object sender, EventArgs e)
        {
            // SenSec_Done runs, with gb_SettingChange set, only when light_sec_ccpi is placed on a
            // target other than the five listed images; PoF_Light_Sec is closed in every case.
            if ((light_sec_ccpi.PlacementTarget != slow_img) &&
                (light_sec_ccpi.PlacementTarget != left_img) &&
                (light_sec_ccpi.PlacementTarget != right_img) &&
                (light_sec_ccpi.PlacementTarget != center_img) &&
                (light_sec_ccpi.PlacementTarget != img_n_resol))
            {
                gb_SettingChange = true;
                sec_and_sense_set_Click(null, null);
            }

            PoF_Light_Sec.IsOpen = false;
        }

        private void PoF_light_color_set_Click(object sender, RoutedEventArgs e)
        {
            PoF_lightColor.IsOpen = false;
        }

        private void light_on_off_off_Click(object sender, RoutedEventArgs e)
        {
            Get_LightOutImg(Res_Lightoutoff);
            gb_SettingChange = true;
            PoF_Light_Sec.IsOpen = false;
        }

        private void PoF_light_color_normalblue_Click(object sender, RoutedEventArgs e)
        {
            // A Ready device is required. Otherwise the GalrazoMsgBox constructor shows the notice
            // modally, this handler waits until it is closed, and the colour plan is left
            // unchanged.
            if (m_hardwareService.CurrentState != ProfiledDeviceHardwareService.State.Ready)
            {
                GalrazoMsgBox MessageBox = new GalrazoMsgBox(Translate("Message_DevConnect"), 0);
                return;
            }
            // Plan "0" is sent here and "1" by the breathing handler below, which picks its
            // repaint by light_sec_ccpi visibility. Both handlers enable undo and show grid_apply.
            Galrazo_Light_lightcolor_buttonplan_Setting("0");
            gb_SettingChange = true;
            PoF_lightColor.IsOpen = false;
            colorFBBrush();

            button_undo.IsEnabled = true;
            grid_apply.Visibility = Visibility.Visible;
        }

        private void PoF_light_color_breathing_Click(object sender, RoutedEventArgs e)
        {
            if (m_hardwareService.CurrentState != ProfiledDeviceHardwareService.State.Ready)
            {
                GalrazoMsgBox MessageBox = new GalrazoMsgBox(Translate("Message_DevConnect"), 0);
                return;
            }
            Galrazo_Light_lightcolor_buttonplan_Setting("1");
            gb_SettingChange = true;
            PoF_lightColor.IsOpen = false;

            if (light_sec_ccpi.Visibility == Visibility.Visible)
            {
                colorFBBrush();
            }
            else
            {
                colorLogging1();
            }

            button_undo.IsEnabled = true;
            grid_apply.Visibility = Visibility.Visible;
        }

        private void PoF_light_mouse_undo_Click(object sender, RoutedEventArgs e)
        {
            // Resets macro state through InitialSetting, then reloads the button settings for
            // gn_LocatePlan with gb_TmpLoading false only while MouseBtnSet_Update runs, and
            // finally hides grid_apply.
            InitialSetting();
            gb_TmpLoading = false;
            MouseBtnSet_Update(gn_LocatePlan);
            gb_TmpLoading = true;
            grid_apply.Visibility = Visibility.Hidden;
        }
        #endregion

        #region " MouseButtonSetting Region "
        private void Btn_Item_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The part of the clicked button's Name before the first '_' names the Label that
            // getTag finds. That label's content decides whether the action comes from
            // BtnActionMap or from the label itself. The cast throws if getTag returns something
            // other than a Label, and a null result throws at .Content.
            Button btn = (Button)sender;
            char[] array = new char[1];
            array[0] = '_';
            string[] array2 = btn.Name.Split(array);
            string text = array2[0];
            string edgeLocate = "";
            int edgeArray = 0;
            int num = 0;
            Label label = (Label)getTag(text);
            string text2 = label.Content.ToString();
            level = 0;
            int num2 = 0;

            // The label still shows its own name, so the mapped action is taken. A missing entry,
            // or any value containing "none" in any case, becomes "None".
            if (text == text2)
            {
                BtnActionMap.TryGetValue(btn.Name, out btn_switch_text);
                if (btn_switch_text == null || btn_switch_text.ToLower().Contains("none"))
                {
                    btn_switch_text = "None";
                }
            }
            else
            {
                // Otherwise the prefix is normalised for the resource lookup: "Btn_3" gives Btn_3,
                // "Btn_20" gives Btn_Mouse, and a name whose third part is a number also gives
                // Btn_Mouse.
                if (text.Contains("Btn") && array2.Length > 1 && int.TryParse(array2[1], out num))
                {
                    if ((num >= 1) && (num <= 16))
                    {
                        text = "Btn_" + num;
                    }
                    else
                    {
                        text = "Btn_Mouse";
                    }
                }
                else if (text.Contains("Btn") && array2.Length > 2 && int.TryParse(array2[2], out num2))
                {
                    text = "Btn_Mouse";
                }

                // In this branch the label's current content becomes the action, not the map
                // entry.
                btn_switch_text = label.Content.ToString();
            }

            // Only prefixes found in gStringDictionaryResID update CurrResID and the label icon;
            // other prefixes go straight on to opening the popup.
            if (gStringDictionaryResID.ContainsKey(text))
            {
                CurrResID = gStringDictionaryResID[text];

                // Fn keys keep their text. Otherwise a MouseBtnSetting entry opens the assignment
                // info, and an empty action that KeyBindingCtrl_Switch rejects becomes "None". Any
                // other action except "None" is wrapped as a menu_item element unless it names
                // word, excel or powerpoint.
                if (gBindingListKeyDsp.indexToName(btn_switch_text, out edgeLocate, out edgeArray, NowDevProduct) == gBindingListKeyDsp.KeyName.Fn_Key)      //fn
                {
                    //Fn don't cancel
                }
                else if (MouseBtnSetting.ContainsKey(CurrResID.Replace("menu_", "")))
                {
                    ChgPoF_WriteBtnAssignInfo(btn_switch_text, 21);
                }
                else if (btn_switch_text == "" && KeyBindingCtrl_Switch(NowDevProduct, CurrResID, btn_switch_text) == false)
                {
                    btn_switch_text = "None";
                }
                else
                {
                    if (btn_switch_text != "None")
                    {
                        dp("1:" + btn_switch_text);
                        if (btn_switch_text.Contains("word") || btn_switch_text.Contains("excel") || btn_switch_text.Contains("powerpoint"))
                        {
                        }
                        else
                        {
                            // Example: "menu_media_stop" becomes <menu_item
                            // res_id="menu_media_stop"/>.
                            btn_switch_text = "<menu_item res_id=\"" + btn_switch_text + "\"/>";
                        }
                    }
                }

                KeyIcon_Switch(btn_switch_text, label);

                // Saves the label's brushes, as they stand after KeyIcon_Switch, into the bgColor
                // and fontColor fields.
                bgColor = label.Background;
                fontColor = label.Foreground;
            }

            // Names starting with "button_" become "Button_" IDs and open the popup above the
            // button with rebind shown; all other names open it to the right with rebind hidden.
            if (btn.Name.StartsWith("button_"))
            {
                CurrResID = "Button_" + btn.Name.Replace("button_", "");
                button_rebind.Visibility = Visibility.Visible;
                PoF_bind.Placement = PlacementMode.Top;
                PoF_bind.PlacementTarget = btn;
                PoF_bind.IsOpen = true;
            }
            else
            {
                // Strips known fragments in order, then prefixes "Mouse_". Example:
                // "grid_Btn_5_USB_Btn" loses "_USB_Btn", becomes "Btn_5" and ends as
                // "Mouse_Btn_5". The order matters because each Replace works on the previous
                // result.
                CurrResID = btn.Name.Replace("_USB_Btn", "")
                    .Replace("button_Btn_", "Btn_")
                    .Replace("grid_Btn_5", "Btn_5")
                    .Replace("button_", "")
                    .Replace("button_GridButton", "GridButton");
                CurrResID = "Mouse_" + CurrResID;
                // Uses the stored gn_Btn_Mouse_Dvorak rebind type when CurrResID_Btn_Mouse_Dvorak
                // is set, else Standard. btn_switch_text is then overwritten with the button's
                // Name.
                if (CurrResID_Btn_Mouse_Dvorak != null)
                {
                    ChgPoF_Btn_Mouse_Assign((Btn_Rebind_Type)gn_Btn_Mouse_Dvorak);
                }
                else
                {
                    ChgPoF_Btn_Mouse_Assign(Btn_Rebind_Type.Standard);
                }
                btn_switch_text = btn.Name;
                button_rebind.Visibility = Visibility.Hidden;
                PoF_bind.Placement = PlacementMode.Right;
                PoF_bind.PlacementTarget = btn;
                PoF_bind.IsOpen = true;
            }

            // Every click ends by enabling undo, showing grid_apply and stopping the glow
            // animation, whichever branch ran.
            button_undo.IsEnabled = true;
            grid_apply.Visibility = Visibility.Visible;
            StopGlowAnimation_No_Selected();
        }
        /// <summary>
        /// Shows the macro panels and locks the device and keyboard toggles. It then resets editor
        /// state through InitialSetting and the repeat controls, and finishes with initial_Page.
        /// </summary>
        public void OpenMacroEditor()
        {
            PreloadRepeatGridUnlock(null, null);
            grid_Macro_process.Visibility = Visibility.Visible;
            grid_Macro_process_erase.Visibility = Visibility.Visible;

            ToggleButton_Device.IsEnabled = false;
            ToggleButton_Keyboard.IsEnabled = false;

            KeyStrokeSelectImg.Visibility = Visibility.Hidden;

            // InitialSetting also stops the device service if it is running.
            InitialSetting();
            BlackStopBtn.Visibility = Visibility.Visible;
            BlackStartBtn.Visibility = Visibility.Visible;
            BlackStartRecBtn.Visibility = Visibility.Visible;

            Repeat.IsEnabled = false;
            RepeatTimes.Text = "0";
            RepeatHolding.IsEnabled = false;
            RadioButton_InfiRepeat.IsEnabled = false;
            m_DevMacro_type = "";

            MacroWriteEditContentCleanBtn.Visibility = Visibility.Hidden;
            // Both handlers are detached before the remove handler is attached again, so repeated
            // openings leave it subscribed once and leave InitialSetting_Click unsubscribed.
            MacroWriteEditContentCleanBtn.Click -= InitialSetting_Click;
            MacroWriteEditContentCleanBtn.Click -= MacroWriteRemoveEditContentBtn;
            MacroWriteEditContentCleanBtn.Click += MacroWriteRemoveEditContentBtn;

            double num;
            int num2;

            // The radio choice is made only when KeyStroke is active, infinite macro is unchecked,
            // and RepeatTimes parses as a double but not as an int. A false result from
            // MacroType_Decision_Menmber selects normal; true selects multi-burst.
            if (MenuFuncBtnStatus.TryGetValue("KeyStroke", out bool flag) && flag &&
                double.TryParse(RepeatTimes.Text, out num) && (ToggleButton_InfiMacro.IsChecked == false) && !int.TryParse(RepeatTimes.Text, out num2))
            {
                if (MacroType_Decision_Menmber(ggetDevActInfo.ProbNameOp, CurrentMacroOperating.Load) == false)
                {
                    RadioButton_NormalMacro.IsChecked = true;
                }
                else
                {
                    RadioButton_MultiBurst.IsChecked = true;
                }
            }

            initial_Page();
        }

        /// <summary>
        /// Hides the macro panels, the recording image and the back-selection grid, then calls
        /// UpdateKeyStrokeSetting.
        /// </summary>
        public void CloseMacroEditor()
        {
            grid_Macro_process.Visibility = Visibility.Hidden;
            grid_Macro_process_erase.Visibility = Visibility.Hidden;
            Record_img.Visibility = Visibility.Hidden;
            grid_Macro_process_back_sel.Visibility = Visibility.Hidden;
            UpdateKeyStrokeSetting();
        }

        /// <summary>
        /// Stores val as REG_SZ under HKEY_LOCAL_MACHINE plus RegRootPath, creating the key if
        /// needed. CreateSubKey runs before the try, so its exceptions, such as lacking rights to
        /// HKLM, reach the caller. A SetValue failure is only printed to the console, and the
        /// opened key is closed in finally.
        /// </summary>
        public void WriteToRegistry(string name, string val)
        {
            Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(RegRootPath);

            if (null == registryKey)
            {
                return;
            }
            try
            {
                registryKey.SetValue(name, val, Microsoft.Win32.RegistryValueKind.String);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            finally
            {
                registryKey.Close();
            }
        }

        /// <summary>
        /// Same as the string overload but stores a REG_DWORD, which ReadFromRegistry cannot return
        /// as text.
        /// </summary>
        public void WriteToRegistry(string name, int val)
        {
            Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(RegRootPath);

            if (null == registryKey)
            {
                return;
            }
            try
            {
                registryKey.SetValue(name, val, Microsoft.Win32.RegistryValueKind.DWord);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            finally
            {
                registryKey.Close();
            }
        }

        /// <summary>
        /// Opens the key with CreateSubKey, so a read also creates the key when it is absent, and
        /// returns the named value as a string. A missing value gives null. A DWORD value fails the
        /// string cast; the exception is caught and the method also returns null.
        /// </summary>
        public string ReadFromRegistry(string name)
        {
            Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(RegRootPath);

            try
            {
                return (string)registryKey.GetValue(name, (object)null);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return null;
        }

        /// <summary>
        /// Returns an opaque colour one step darker in each channel, with a channel already at 0
        /// staying at 0. Example: (0, 128, 255) gives (0, 127, 254). Alpha comes from FromRgb as
        /// 255 and is not copied from the input.
        /// </summary>
        private Color getOffsetColor(Color input)
        {
            Color result = Color.FromRgb(0, 0, 0);
            int num = input.R;
            int num2 = input.G;
            int num3 = input.B;
            int num4;
            result.R = (byte)((num4 = num - 1) < 0 ? 0 : ((num4 > 255) ? 255 : num4));
            result.G = (byte)((num4 = num2 - 1) < 0 ? 0 : ((num4 > 255) ? 255 : num4));
            result.B = (byte)((num4 = num3 - 1) < 0 ? 0 : ((num4 > 255) ? 255 : num4));
            return result;
        }

        /// <summary>
        /// Twenty names in fixed order, ordinals 0 to 19: current profile name, path and mode; five
        /// name/path pairs; slot; five language entries; and SupportSel.
        /// </summary>
        private enum RegKey
        {
            CurrProfName,
            CurrProfPath,
            CurrMode,
            Mode1ProfName,
            Mode1ProfPath,
            Mode2ProfName,
            Mode2ProfPath,
            Mode3ProfName,
            Mode3ProfPath,
            Mode4ProfName,
            Mode4ProfPath,
            Mode5ProfName,
            Mode5ProfPath,
            slot,
            Mode1Lang,
            Mode2Lang,
            Mode3Lang,
            Mode4Lang,
            Mode5Lang,
            SupportSel
        }
        #endregion
    }
}
