/*
 * Keeps the settings picked in the window's menus and popups (DPI stages, lighting mode, speed and
 * colour, button bindings and macros) and writes them to the mouse. Edits only change fields such
 * as gn_dpi_array, level, gLightMode and MouseBtnSetting, and most of them set gb_SettingChange.
 * AplySetting, SenSec_Done and KeyStrokeSetting then build dictionaries from profile offset to hex
 * text using the memory map from MemoryMapFactory, and send them through the IDevFunc from
 * DevFuncFactory, both chosen by NowDevProduct. Macro recording adds one step per key event to the
 * gMacro entry under NowProcKey, and UpdateKeyStrokeSetting sends that macro to the mouse.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using ConfigAp.Macro;
using DeviceLayer;
using GalraZo;
using LanguageOperation;

namespace ConfigAp
{
    /// <summary>
    /// ChgPoF_Btn_Mouse_Assign stores this as an int in gn_Btn_Mouse_Dvorak: Standard is 0 and
    /// Dvorak is 1.
    /// </summary>
    public enum Btn_Rebind_Type
    {
        Standard,
        Dvorak
    }

    /// <summary>
    /// Of these values, only Load lets MacroType_Decision_Menmber report a burst macro.
    /// </summary>
    public enum CurrentMacroOperating
    {
        Load,
        Record,
        Edit
    }

    /// <summary>
    /// The device action name the window checks for a burst macro ("MultiBurst"); nothing sets it yet.
    /// </summary>
    public static class ggetDevActInfo
    {
        public static string ProbNameOp = "";
    }

    /// <summary>
    /// Gives the colours of the status text in Btn_MouseEEPROM_update and ShowDevice.
    /// </summary>
    public static class BrushTranslator
    {
        /// <summary>
        /// "0xRRGGBB" as hex, or nine digits "RRRGGGBBB" as three decimal channels (256 reads as
        /// 255).
        /// </summary>
        public static Brush TransColor(string color)
        {
            byte r, g, b;
            // Hex branch example: "0x009de9" gives rgb 0x009DE9, so r is 0x00, g is 0x9D and b is
            // 0xE9; the byte casts keep only the low eight bits of each shift, so any digits above
            // the sixth are dropped.
            if (color.StartsWith("0x"))
            {
                int rgb = int.Parse(color.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                r = (byte)(rgb >> 16);
                g = (byte)(rgb >> 8);
                b = (byte)rgb;
            }
            else
            {
                // Needs at least nine characters, or Substring throws; each three-digit group is
                // capped at 255, so "256000128" gives 255, 0, 128.
                r = (byte)Math.Min(255, int.Parse(color.Substring(0, 3), CultureInfo.InvariantCulture));
                g = (byte)Math.Min(255, int.Parse(color.Substring(3, 3), CultureInfo.InvariantCulture));
                b = (byte)Math.Min(255, int.Parse(color.Substring(6, 3), CultureInfo.InvariantCulture));
            }
            return new SolidColorBrush(Color.FromRgb(r, g, b));
        }
    }

    public partial class MainWindow
    {
        public string NowDevProduct = "";
        /// <summary>
        /// The five DPI stages. The constructor fills them, Resol_Change overwrites the stage at
        /// level, and DPIData writes all of them.
        /// </summary>
        public int[] gn_dpi_array = new int[5];
        public int[] gn_other_dpi_array = { 1000, 1250, 1500, 1750, 2000, 2500, 3000 };
        public int[] gn_original_dpi_array = { 1000, 1500, 2000, 2500, 3000 };
        public bool gb_SettingChange = false;
        public bool gb_TmpLoading = true;
        // the profile slot the settings go to, and the DPI stage chosen
        public int gn_LocatePlan = 0;
        public int level = 0;
        public string btn_switch_text;
        /// <summary>
        /// Turns a button name taken from CurrResID into its menu resource ID. PoF_bind_Item_Click
        /// strips "menu_" from the result to get the MouseBtnSetting key and the default-action
        /// name.
        /// </summary>
        public Dictionary<string, string> gStringDictionaryResID = new Dictionary<string, string>
        {
            { "Btn_1", "menu_LBtn" },
            { "Btn_2", "menu_RBtn" },
            { "Btn_3", "menu_ForeBtn" },
            { "Btn_4", "menu_BackBtn" },
            { "Btn_5", "menu_DPIBtn" }
        };
        public Brush bgColor;
        public Brush fontColor;
        public string CurrResID_Btn_Mouse_Dvorak = null;
        public int gn_Btn_Mouse_Dvorak = 0;
        public string m_DevMacro_type = "";
        public Popup DPIwnd_close;
        public readonly string Res_Lightout3m = "3";
        public readonly string Res_Lightout5m = "5";
        public readonly string Res_Lightout10m = "10";
        public readonly string Res_Lightoutoff = "0";
        public readonly int Res1500 = 1500;
        public readonly int Res2000 = 2000;
        public readonly int Res2500 = 2500;

        // lighting chosen in the popups: mode "0" steady / "1" breathing, speed, light-off minutes
        private string gLightMode = "0";
        /// <summary>
        /// LightData turns this into a time step: SLOWEST 40, SLOW 30, FAST 20, and 10 for any
        /// other value.
        /// </summary>
        private string gLightSpeed = "SLOW";
        private string gLightOut = "0";
        // the button settings last written, for undo
        private Dictionary<string, string> m_AppliedBtnSetting = new Dictionary<string, string>();
        /// <summary>
        /// Only while this is true does Macro_KeyRecord turn key events into macro steps.
        /// </summary>
        private bool m_Recording = false;
        /// <summary>
        /// The time of the previous recorded key event, or of the start of recording; each step's
        /// delay is measured from it.
        /// </summary>
        private DateTime m_LastKeyTime;
        /// <summary>
        /// One timer is shared by all TimeOutDef calls, so a new call cancels the close that an
        /// earlier call had pending.
        /// </summary>
        private DispatcherTimer m_TimeOut;

        public MainWindow()
        {
            InitializeComponent();
            DPIwnd_close = light_sec_ccpi;
            // The defaults are copied rather than shared, so edits to gn_dpi_array leave
            // gn_original_dpi_array unchanged.
            Array.Copy(gn_original_dpi_array, gn_dpi_array, gn_dpi_array.Length);
            NowDevProduct = ProdClass.ActiveDev ?? "";
            NotifyIconObject.Create(this, System.Drawing.Icon.ExtractAssociatedIcon(System.Reflection.Assembly.GetEntryAssembly().Location));
            m_hardwareService = App.m_hardwareService;
            // Without a hardware service from App, no device interface is set up, and the later
            // Start calls are skipped.
            if (m_hardwareService != null)
            {
                InitDevInter();
            }
        }

        public static void dp(string msg)
        {
            Debug.WriteLine(msg);
        }

        public static void dpf(string msg)
        {
            Debug.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + msg);
        }

        public string Translate(string key)
        {
            // When a key has no translation, the key itself is shown.
            return TranslationSource.Instance[key] ?? key;
        }

        /// <summary>The element of this window whose Tag is <paramref name="tag"/>, or null.</summary>
        public object getTag(string tag)
        {
            return FindTag(this, tag);
        }

        /// <summary>
        /// Searches the logical tree depth first and returns the first match in child order. It
        /// skips children that are not FrameworkElements, together with everything below them, and
        /// a Tag that is not a string never matches.
        /// </summary>
        private static object FindTag(DependencyObject parent, string tag)
        {
            foreach (object child in LogicalTreeHelper.GetChildren(parent))
            {
                FrameworkElement element = child as FrameworkElement;
                if (element == null)
                    continue;
                if (tag.Equals(element.Tag as string))
                    return element;
                object found = FindTag(element, tag);
                if (found != null)
                    return found;
            }
            return null;
        }

        // the menu labels back to their plain colours
        private void reset_menu(Label menu, Label left)
        {
            menu.Background = new SolidColorBrush(Colors.Transparent);
            menu.Foreground = new SolidColorBrush(Colors.Black);
            left.Background = new SolidColorBrush(Colors.Transparent);
            left.Foreground = new SolidColorBrush(Colors.Black);
        }

        private void reset_mouse_setting_menu_color()
        {
            reset_menu(menu_mouse_setting, menu_left_mouse);
        }

        private void reset_menu_help_color()
        {
            reset_menu(menu_help, menu_left_help);
        }

        private void reset_menu_lang_color()
        {
            reset_menu(menu_language, menu_left_lang);
        }

        private void reset_Litsetting_menu_color()
        {
            reset_menu(menu_lightsetting, menu_left_lightsetting);
        }

        // every menu back to unmarked
        private void reset_left_func_btn_color()
        {
            reset_mouse_setting_menu_color();
            reset_menu_help_color();
            reset_menu_lang_color();
            reset_Litsetting_menu_color();
            // Also clears the menu flags, so afterwards no menu counts as selected.
            foreach (string key in new[] { "menu_mouse_setting", "menu_help", "menu_language", "menu_lightsetting" })
                MenuFuncBtnStatus[key] = false;
        }

        private void StopHoverAnimation()
        {
            Save_print.BeginAnimation(OpacityProperty, null);
        }

        /// <summary>Logs menu <paramref name="index"/> (named <paramref name="name"/>) as chosen and lets the menus react to the mouse again.</summary>
        private void BtnMenuImg_ReColor(int index, string name)
        {
            dp("Menu " + index + ": " + name);
            IsBtnfuncSel = true;
        }

        private void StopGlowAnimation_No_Selected()
        {
            StopHoverAnimation();
        }

        private void WinProcHelpBtn()
        {
            PoF_help.StaysOpen = true;
            PoF_help.IsOpen = true;
        }

        // the popups of the light setting
        private void PoF_Light_Start_Sel(object sender, RoutedEventArgs e)
        {
            // The clicked element's Tag must be the name of a Popup in this window; otherwise
            // FindName's null or the cast throws.
            PoF_Light_Start.IsOpen = false;
            ((Popup)FindName((string)((FrameworkElement)sender).Tag)).IsOpen = true;
        }

        private void language_Click(object sender, RoutedEventArgs e)
        {
            // A sender without a string Tag falls back to usa, and so to en-US; a Tag that is not
            // a LangKey name makes Enum.Parse throw.
            string name = (sender as FrameworkElement)?.Tag as string ?? LangKey.usa.ToString();
            switch ((LangKey)Enum.Parse(typeof(LangKey), name))
            {
                case LangKey.cht: gCultInfo = new CultureInfo("zh-TW"); break;
                case LangKey.chs: gCultInfo = new CultureInfo("zh-CN"); break;
                case LangKey.kor: gCultInfo = new CultureInfo("ko-KR"); break;
                case LangKey.ger: gCultInfo = new CultureInfo("de-DE"); break;
                case LangKey.fre: gCultInfo = new CultureInfo("fr-FR"); break;
                case LangKey.jap: gCultInfo = new CultureInfo("ja-JP"); break;
                default: gCultInfo = new CultureInfo("en-US"); break;
            }
            TranslationSource.Instance.CurrentCulture = gCultInfo;
        }

        #region device
        /// <summary>
        /// Callers treat a null result as no usable device.
        /// </summary>
        private IDevFunc DevFunc()
        {
            return DevFuncFactory.CreateProduct(NowDevProduct);
        }

        // a product whose memory map has no tables yet takes no settings
        private IButtonAction MemoryMap()
        {
            IButtonAction map = MemoryMapFactory.CreateProduct(NowDevProduct);
            return map != null && map.Button != null ? map : null;
        }

        /// <summary>
        /// Writes the low byte first: 1500 is 0x05DC, which gives "DC 05".
        /// </summary>
        private static string HexWord(int value)
        {
            return string.Format("{0:X2} {1:X2}", value & 0xFF, (value >> 8) & 0xFF);
        }

        // DPI stages and the chosen stage, by offset in the profile
        private Dictionary<string, string> DPIData(IButtonAction map)
        {
            // Builds one entry per stage that has a "DPI1" to "DPI5" address, with the word
            // written twice (1500 gives "DC 05 DC 05"); stages without an address are left out.
            // Keys are offsets written as decimal text.
            Dictionary<string, string> data = new Dictionary<string, string>();
            for (int i = 0; i < gn_dpi_array.Length; i++)
            {
                int offset;
                if (map.DPIAddr.TryGetValue("DPI" + (i + 1), out offset))
                    data[offset.ToString()] = HexWord(gn_dpi_array[i]) + " " + HexWord(gn_dpi_array[i]);
            }
            // The map must have "SelStages", or the indexer throws. The chosen stage is written as
            // two hex digits: level 2 gives "02".
            data[map.DPIAddr["SelStages"].ToString()] = level.ToString("X2");
            return data;
        }

        // lighting mode, speed and colour, by offset in the profile
        private Dictionary<string, string> LightData(IButtonAction map)
        {
            Dictionary<string, string> data = new Dictionary<string, string>();
            // The mode is padded to one byte: "1" gives "01".
            data[map.SpectAddr["LightingMode"].ToString()] = "0" + gLightMode;
            // Speed and colour are only written when the map also implements IMemoryAddr;
            // otherwise only the mode goes out.
            IMemoryAddr addr = map as IMemoryAddr;
            if (addr != null)
            {
                // Example: "FAST" gives 20, which is written as "14 00".
                int step = gLightSpeed == "SLOWEST" ? 40 : gLightSpeed == "SLOW" ? 30 : gLightSpeed == "FAST" ? 20 : 10;
                data[addr.Led_TimeStepLB.ToString()] = HexWord(step);
                // A brush that is not a SolidColorBrush, or none at all, falls back to blue.
                Color color = (BrushChange as SolidColorBrush)?.Color ?? Colors.Blue;
                data[addr.Led_ColorRed.ToString()] = color.R.ToString("X2");
                data[addr.Led_ColorGreen.ToString()] = color.G.ToString("X2");
                data[addr.Led_ColorBlue.ToString()] = color.B.ToString("X2");
            }
            return data;
        }

        /// <summary>Writes the buttons, DPI and lighting to the profile slot of the mouse.</summary>
        private void AplySetting()
        {
            // With no device or no map it only shows the message, and gb_SettingChange and the
            // apply grid stay as they were. Otherwise it writes buttons, then DPI, then lighting,
            // all to the same slot.
            IDevFunc dev = DevFunc();
            IButtonAction map = MemoryMap();
            if (dev == null || map == null)
            {
                Save_print.Content = Translate("Message_NoDev");
                return;
            }
            dev.WriteShortcutsToDevice(MouseBtnSetting, map.Button, map.BtnAddr, (byte)gn_LocatePlan);
            dev.WriteDPIToDevice(DPIData(map), (byte)gn_LocatePlan);
            dev.WriteSpectrumToDevice(LightData(map), (byte)gn_LocatePlan);
            // A copy, so later edits to MouseBtnSetting do not change the undo point.
            m_AppliedBtnSetting = new Dictionary<string, string>(MouseBtnSetting);
            gb_SettingChange = false;
            grid_apply.Visibility = Visibility.Hidden;
        }

        /// <summary>Back to the button settings last written; the device events start again.</summary>
        private void MouseBtnSet_Update(int plan)
        {
            // Reads the slot's configuration back, restores the buttons from the last snapshot,
            // and restarts the hardware service if it had stopped.
            IDevFunc dev = DevFunc();
            if (dev != null)
                dev.GetDevConfigData((byte)plan);
            MouseBtnSetting = new Dictionary<string, string>(m_AppliedBtnSetting);
            gb_SettingChange = false;
            if (m_hardwareService != null && !m_hardwareService.IsRunning)
                m_hardwareService.Start();
        }

        /// <summary>Writes the slot's whole profile block to the mouse.</summary>
        private bool Btn_MouseEEPROM_update()
        {
            // Returns false and shows nothing when no device exists for NowDevProduct.
            IDevFunc dev = DevFunc();
            if (dev == null)
                return false;
            dev.WriteAllConfigDataToDevice((byte)gn_LocatePlan);
            Save_print.Content = Translate("Message_Saved");
            Save_print.Foreground = BrushTranslator.TransColor("0x009de9");
            return true;
        }

        private void SenSec_Done()
        {
            // The popup closes in every case, but DPI is written only when something changed. The
            // flag is not cleared here, so every later call writes again until AplySetting clears
            // it.
            PoF_Light_Sec.IsOpen = false;
            IDevFunc dev = DevFunc();
            IButtonAction map = MemoryMap();
            if (dev != null && map != null && gb_SettingChange)
                dev.WriteDPIToDevice(DPIData(map), (byte)gn_LocatePlan);
        }

        private void Resol_Change(int dpi)
        {
            // level is kept in range by keyUpDown, so the write lands on one of the five stages.
            gn_dpi_array[level] = dpi;
            gb_SettingChange = true;
            button_undo.IsEnabled = true;
            grid_apply.Visibility = Visibility.Visible;
        }

        /// <summary>Shows the DPI mark and closes <paramref name="popup"/> (the mark when null) after two seconds.</summary>
        private void TimeOutDef(Popup popup)
        {
            // Closes after two seconds. If a second call comes within those two seconds, the first
            // timer is stopped, so the first popup stays open and only the second one closes.
            Popup target = popup ?? light_sec_ccpi;
            target.IsOpen = true;
            if (m_TimeOut != null)
                m_TimeOut.Stop();
            m_TimeOut = new DispatcherTimer { Interval = TimeSpan.FromSeconds(2) };
            m_TimeOut.Tick += (s, e) =>
            {
                m_TimeOut.Stop();
                target.IsOpen = false;
            };
            m_TimeOut.Start();
        }

        /// <summary>Key <paramref name="key"/> (3: the DPI key) pressed (non-zero) and released (0): the release moves to the next DPI stage.</summary>
        private void keyUpDown(int key, int state)
        {
            // Only a release of key 3 counts. level wraps around, so with five stages 4 goes back
            // to 0, and the new stage is written at once through SenSec_Done.
            if (key != 3 || state != 0)
                return;
            level = (level + 1) % gn_dpi_array.Length;
            gb_SettingChange = true;
            SenSec_Done();
        }

        /// <summary>After the light-off (2), on/off (3) or speed (4) popup: mode, speed and colour go to the mouse (the light-off minutes are only kept).</summary>
        private void KeyStrokeSetting(int item)
        {
            // item is only logged; every item writes the same lighting data, and only when
            // gb_SettingChange is set.
            dp("KeyStrokeSetting " + item);
            IDevFunc dev = DevFunc();
            IButtonAction map = MemoryMap();
            if (dev != null && map != null && gb_SettingChange)
                dev.WriteSpectrumToDevice(LightData(map), (byte)gn_LocatePlan);
        }

        private void ReLoggingMouse(string speed)
        {
            // Marks a change so that KeyStrokeSetting writes. Get_LightOutImg and the mode setter
            // below do not set the flag, so on their own they cause no write.
            gLightSpeed = speed;
            gb_SettingChange = true;
        }

        private void Get_LightOutImg(string minutes)
        {
            gLightOut = minutes;
        }

        private void Galrazo_Light_lightcolor_buttonplan_Setting(string mode)
        {
            gLightMode = mode;
        }

        // the colour the lighting writes: blue until one is chosen
        private void colorFBBrush()
        {
            // A colour that has already been chosen is kept.
            if (BrushChange == null)
                BrushChange = new SolidColorBrush(Colors.Blue);
        }

        // breathing: the colour, then its speed
        private void colorLogging1()
        {
            colorFBBrush();
            PoF_lightspeed.IsOpen = true;
        }
        #endregion

        #region button binding
        private void ChgPoF_WriteBtnAssignInfo(string text, int fontSize)
        {
            // An element tagged "Btn" must be a Label; otherwise the cast throws.
            Label label = (Label)getTag("Btn");
            label.Content = text;
            label.FontSize = fontSize;
        }

        /// <summary>Whether <paramref name="product"/> can take a binding for <paramref name="resID"/>.</summary>
        private bool KeyBindingCtrl_Switch(string product, string resID, string text)
        {
            // True only when the factory gives a device for product and text is not empty.
            return DevFuncFactory.CreateProduct(product) != null && text != "";
        }

        private void KeyIcon_Switch(string text, Label label)
        {
            label.Content = text;
        }

        private void ChgPoF_Btn_Mouse_Assign(Btn_Rebind_Type type)
        {
            gn_Btn_Mouse_Dvorak = (int)type;
        }

        // a function picked for the button chosen last: its bytes are written on Apply
        private void PoF_bind_Item_Click(object sender, RoutedEventArgs e)
        {
            IButtonAction map = MemoryMap();
            // Example: CurrResID "menu_Btn_2" gives "Btn_2", the dictionary turns that into
            // "menu_RBtn", and the result is "RBtn". Without a Tag, the action looked up is
            // "RBtnDef". Action bytes {0x01, 0x00} are stored as "01 00". A null CurrResID throws
            // here.
            string name = CurrResID.Replace("menu_", "").Replace("Mouse_", "");
            if (gStringDictionaryResID.TryGetValue(name, out string resID))
                name = resID.Replace("menu_", "");
            string def = ((FrameworkElement)sender).Tag as string ?? name + "Def";
            byte[] action;
            // Without a map or a matching action, nothing changes, but the popup still closes.
            if (map != null && map.BtnDefAct.TryGetValue(def, out action))
            {
                MouseBtnSetting[name] = string.Join(" ", action.Select(b => b.ToString("X2")));
                KeyIcon_Switch(((ContentControl)sender).Content.ToString(), (Label)getTag("Btn"));
                gb_SettingChange = true;
            }
            PoF_bind.IsOpen = false;
        }
        #endregion

        #region macro editor
        private void MacroEditor_Click(object sender, RoutedEventArgs e)
        {
            MenuFuncBtnStatus["MacroEditor"] = true;
            OpenMacroEditor();
            // Whatever macro was stored under this key is replaced with an empty one.
            gMacro.NowProcKey = CurrResID ?? "Macro1";
            gMacro.mapMacro[gMacro.NowProcKey] = new MacroData_BAT6_Plus();
        }

        private void PreloadRepeatGridUnlock(object sender, RoutedEventArgs e)
        {
            // An indeterminate check box (null) counts as unchecked.
            bool repeat = Repeat.IsChecked == true;
            RepeatTimes.IsEnabled = repeat;
            RepeatHolding.IsEnabled = repeat;
            RadioButton_InfiRepeat.IsEnabled = repeat;
        }

        private void InitialSetting_Click(object sender, RoutedEventArgs e)
        {
            InitialSetting();
        }

        // clears the recorded steps of the macro being edited
        private void MacroWriteRemoveEditContentBtn(object sender, RoutedEventArgs e)
        {
            // Clears both the rows shown and the steps held in the macro, so the count starts
            // again from 0.
            m_MacroEditorContCollection.Clear();
            if (gMacro.mapMacro.TryGetValue(gMacro.NowProcKey, out MacroData_BAT6_Plus macro))
                macro.ClearMacro();
            ItemCnt = 0;
            ItemCntTextBlock.Text = "0";
        }

        /// <summary>Whether the macro is a burst macro.</summary>
        private bool MacroType_Decision_Menmber(string actionName, CurrentMacroOperating op)
        {
            return op == CurrentMacroOperating.Load && actionName == "MultiBurst";
        }

        private void initial_Page()
        {
            MacroWriteEditContentCleanBtn.Visibility = Visibility.Visible;
            grid_Macro_process_back_sel.Visibility = Visibility.Visible;
        }

        private void MacroRecord_Click(object sender, RoutedEventArgs e)
        {
            m_Recording = true;
            // Resets the clock, so the first step's delay counts from the start of recording.
            m_LastKeyTime = DateTime.Now;
            Record_img.Visibility = Visibility.Visible;
            BlackStartBtn.Opacity = 0.3;
            BlackStartBtn.IsEnabled = false;
            MacroStopBtn.Opacity = 1.0;
            MacroStopBtn.IsEnabled = true;
        }

        private void MacroStop_Click(object sender, RoutedEventArgs e)
        {
            m_Recording = false;
            Record_img.Visibility = Visibility.Hidden;
            BlackStartBtn.Opacity = 1.0;
            BlackStartBtn.IsEnabled = true;
            MacroStopBtn.Opacity = 0.3;
            MacroStopBtn.IsEnabled = false;
        }

        private void MacroClose_Click(object sender, RoutedEventArgs e)
        {
            // Stops recording first, so no key reaches the macro after the editor closes.
            MacroStop_Click(sender, e);
            CloseMacroEditor();
        }

        // while recording, each key going down or up is one step of the macro
        private void Macro_KeyRecord(object sender, KeyEventArgs e)
        {
            // Needs a macro under NowProcKey, such as the one MacroEditor_Click puts there.
            if (!m_Recording || !gMacro.mapMacro.TryGetValue(gMacro.NowProcKey, out MacroData_BAT6_Plus macro))
                return;
            DateTime now = DateTime.Now;
            MacroData_BAT6_Plus.MacroContent_T content = new MacroData_BAT6_Plus.MacroContent_T();
            content.ContentType = MacroData_BAT6_Plus.MacroContent_T.ContentType_T.Content;
            content.CodeType = MacroData_BAT6_Plus.MacroContent_T.CodeType_T.Keyboard;
            // A key going down is stored as its make code, and a key going up as its break code.
            content.Code = e.IsDown ? MacroData_BAT6_Plus.MacroContent_T.GetKDB_MakeCode(e.Key) : MacroData_BAT6_Plus.MacroContent_T.GetKDB_BreakCode(e.Key);
            // The delay is in milliseconds since the previous event, truncated and capped: 12.7 ms
            // gives 12, and a 70,000 ms gap gives 65535.
            content.DelayTime = (ushort)Math.Min(ushort.MaxValue, (now - m_LastKeyTime).TotalMilliseconds);
            m_LastKeyTime = now;
            macro.AddMarcoContent(content);
            // Row numbers start at 1.
            m_MacroEditorContCollection.Add(new MacroEditor_ContentData { Index = m_MacroEditorContCollection.Count + 1, defTime = content.DelayTime, defUnit = "ms", Action_Desp = e.Key + (e.IsDown ? " down" : " up") });
            ItemCnt = m_MacroEditorContCollection.Count;
            ItemCntTextBlock.Text = ItemCnt.ToString();
            // Marks the key handled so the window does not act on it too.
            e.Handled = true;
        }

        /// <summary>Writes the macro edited to its slot of the mouse and starts the device events again.</summary>
        private void UpdateKeyStrokeSetting()
        {
            MenuFuncBtnStatus["MacroEditor"] = false;
            // The macro's slot is the position of its key among gMacro.mapMacro's keys. A key that
            // is not found, or a product other than "BAT6PLUS", writes nothing, but the hardware
            // service is still restarted.
            int index = gMacro.mapMacro.Keys.ToList().IndexOf(gMacro.NowProcKey);
            if (index >= 0 && NowDevProduct == "BAT6PLUS")
            {
                // The mouse is started before the macro is written, and the macro is written
                // before it is assigned to the button.
                MouseBAT6_Plus.Instance.Start();
                MouseBAT6_Plus.Instance.WriteMacroData(index, gMacro.mapMacro[gMacro.NowProcKey]);
                MouseBAT6_Plus.Instance.SetMacroToBtnFunc(index);
            }
            if (m_hardwareService != null && !m_hardwareService.IsRunning)
                m_hardwareService.Start();
        }
        #endregion

        // arrival and removal of the mouse, shown in the window
        private void ShowDevice(bool arrived)
        {
            // BeginInvoke queues the update on the window's thread, so this can be called from
            // device event threads. On removal, NowDevProduct keeps the last product.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                IsBtnfuncSel = arrived;
                if (arrived && NowDevProduct == "")
                    NowDevProduct = ProdClass.ActiveDev ?? "";
                Save_print.Content = arrived ? NowDevProduct : Translate("Message_NoDev");
                Save_print.Foreground = BrushTranslator.TransColor(arrived ? "0x00c393" : "0xff0000");
            }));
        }
    }
}
