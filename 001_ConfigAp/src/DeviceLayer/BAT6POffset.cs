/*
 * Holds one mouse model's memory offsets and each button's default action in a single shared
 * object. Callers are expected to use Instance, which makes the object once and then keeps
 * returning it. The constructor fills the numeric offsets first and then builds the lookup tables
 * from them. Button names tie the tables together: a name from Button is the key into BtnAddr, and
 * the same name plus "Def" is the key into BtnDefAct.
 */
namespace DeviceLayer {
    using System;
    using System.Windows;
    using system = System;
    using system_c = System.Collections;
    using system_cg = System.Collections.Generic;
    using system_io = System.IO;
    using system_l = System.Linq;
    using system_t = System.Text;

    public class BAT6POffset : IButtonAction, IMemoryAddr {
        /// <summary>
        /// Cached object that Instance hands out; it is null until Instance is first read.
        /// </summary>
        private static BAT6POffset instance;
        /// <summary>
        /// Static, so it is shared by every object; once the first constructor call sets it, later
        /// constructor calls skip all the setup.
        /// </summary>
        private static bool Init = false;
        public int MemType { get; set; }
        public int SnrReportRate { get; set; }
        public int BtnDebounceTime { get; set; }
        public int CurrentDPI { get; set; }
        public int EnableDPI { get; set; }
        public int DPI1_XLB { get; set; }
        public int DPI1_XHB { get; set; }
        public int DPI1_YLB { get; set; }
        public int DPI1_YHB { get; set; }
        public int DPI2_XLB { get; set; }
        public int DPI2_XHB { get; set; }
        public int DPI2_YLB { get; set; }
        public int DPI2_YHB { get; set; }
        public int DPI3_XLB { get; set; }
        public int DPI3_XHB { get; set; }
        public int DPI3_YLB { get; set; }
        public int DPI3_YHB { get; set; }
        public int DPI4_XLB { get; set; }
        public int DPI4_XHB { get; set; }
        public int DPI4_YLB { get; set; }
        public int DPI4_YHB { get; set; }
        public int LBtn_FuncCode { get; set; }
        public int RBtn_FuncCode { get; set; }
        public int WhBtn_FuncCode { get; set; }
        public int LBack_FuncCode { get; set; }
        public int LFore_FuncCode { get; set; }
        public int DPI_FuncCode { get; set; }
        public int RBack_FuncCode { get; set; }
        public int RFore_FuncCode { get; set; }
        public int WhDn_FuncCode { get; set; }
        public int WhUp_FuncCode { get; set; }
        public int Led_Method { get; set; }
        public int Led_TimeStepLB { get; set; }
        public int Led_TimeStepHB { get; set; }
        public int Led_TimeBreathLB_LEDHigh { get; set; }
        public int Led_TimeBreathHB_LEDHigh { get; set; }
        public int Led_TimeBreathLB_LEDLow { get; set; }
        public int Led_TimeBreathHB_LEDLow { get; set; }
        public int Led_ShowLedCnt { get; set; }
        public int Led_ColorBright { get; set; }
        public int Led_ColorRed { get; set; }
        public int Led_ColorGreen { get; set; }
        public int Led_ColorBlue { get; set; }
        public system_cg.Dictionary<string, byte[]> BtnDefAct { get; set; }
        public system_cg.List<string> Button { get; set; }
        public system_cg.Dictionary<string, int> DPIAddr { get; set; }
        public system_cg.Dictionary<string, int> BtnAddr { get; set; }
        public system_cg.Dictionary<string, int> SpectAddr { get; set; }
        /// <summary>
        /// Creates the object on the first read and returns the same object on every later read.
        /// </summary>
        public static BAT6POffset Instance {
            get {
                if (instance == null) {
                    instance = new BAT6POffset();
                }
                return instance;
            }
        }

        /// <summary>
        /// Only the first object ever constructed gets values. Any later `new BAT6POffset()` keeps
        /// zero offsets and null lists and dictionaries, because Init is already true.
        /// </summary>
        public BAT6POffset() {
            if (Init == false) {
                System.Diagnostics.Debug.WriteLine("++ BAT 6+ Memory offset Init.");
                this.MemType = 0;
                this.SnrReportRate = 0;
                this.BtnDebounceTime = 6;
                this.CurrentDPI = 19;
                this.EnableDPI = 20;
                // Each DPI stage takes four consecutive bytes in X-low, X-high, Y-low, Y-high
                // order. For example, DPI2 is 25, 26, 27, 28, and stage n starts at 21 + 4·(n−1).
                this.DPI1_XLB = 21;
                this.DPI1_XHB = 22;
                this.DPI1_YLB = 23;
                this.DPI1_YHB = 24;
                this.DPI2_XLB = 25;
                this.DPI2_XHB = 26;
                this.DPI2_YLB = 27;
                this.DPI2_YHB = 28;
                this.DPI3_XLB = 29;
                this.DPI3_XHB = 30;
                this.DPI3_YLB = 31;
                this.DPI3_YHB = 32;
                this.DPI4_XLB = 33;
                this.DPI4_XHB = 34;
                this.DPI4_YLB = 35;
                this.DPI4_YHB = 36;
                // Button function offsets are 5 apart: LBtn 53, RBtn 58, and so on up to RFore 88.
                this.LBtn_FuncCode = 53;
                this.RBtn_FuncCode = 58;
                this.WhBtn_FuncCode = 63;
                this.LBack_FuncCode = 68;
                this.LFore_FuncCode = 73;
                this.DPI_FuncCode = 78;
                this.RBack_FuncCode = 83;
                this.RFore_FuncCode = 88;
                // The wheel-down and wheel-up offsets, 45 and 50, fill the two 5-byte steps just
                // before LBtn at 53.
                this.WhDn_FuncCode = 45;
                this.WhUp_FuncCode = 50;
                this.Led_Method = 55;
                this.Led_TimeStepLB = 56;
                this.Led_TimeStepHB = 57;
                this.Led_TimeBreathLB_LEDHigh = 58;
                this.Led_TimeBreathHB_LEDHigh = 59;
                this.Led_TimeBreathLB_LEDLow = 60;
                this.Led_TimeBreathHB_LEDLow = 61;
                this.Led_ShowLedCnt = 62;
                this.Led_ColorBright = 63;
                this.Led_ColorRed = 64;
                this.Led_ColorGreen = 65;
                this.Led_ColorBlue = 66;
                // Lists the button names in the order they are enumerated. This order differs from
                // the insertion order of BtnAddr, so look entries up by name rather than by
                // position.
                this.Button = new system_cg.List<string>{
                    "LBtn",
                    "RBtn",
                    "ForeBtn",
                    "BackBtn",
                    "DPIBtn",
                    "FWheel",
                    "BWheel",
                    "CWheel",
                    "RBackBtn",
                    "RForeBtn",
                };
                // Maps each name in Button to its function-code offset. FWheel takes the wheel-up
                // offset (50) and BWheel takes the wheel-down offset (45). The initializer throws
                // if a key is repeated.
                this.BtnAddr = new system_cg.Dictionary<string,int>{
                    {"LBtn", this.LBtn_FuncCode},
                    {"RBtn", this.RBtn_FuncCode},
                    {"CWheel", this.WhBtn_FuncCode},

                    {"BackBtn", this.LBack_FuncCode},
                    {"ForeBtn", this.LFore_FuncCode},
                    {"DPIBtn", this.DPI_FuncCode},

                    {"RBackBtn", this.RBack_FuncCode},
                    {"RForeBtn", this.RFore_FuncCode},

                    {"FWheel", this.WhUp_FuncCode},
                    {"BWheel", this.WhDn_FuncCode},
                };
                // For each DPI stage, only the X low byte offset is stored, so DPI3 maps to 29.
                // PollingRate is the literal 0, the same value as SnrReportRate.
                this.DPIAddr = new system_cg.Dictionary<string,int>{
                    {"PollingRate", 0},
                    {"SelStages", this.CurrentDPI},
                    {"DPI1", this.DPI1_XLB},
                    {"DPI2", this.DPI2_XLB},
                    {"DPI3", this.DPI3_XLB},
                    {"DPI4", this.DPI4_XLB},
                };
                // Holds only the lighting mode offset (55). The other LED fields are reachable
                // only through their properties.
                this.SpectAddr = new system_cg.Dictionary<string,int>{
                    {"LightingMode", this.Led_Method},
                };
                // Each default action is 6 bytes: a function code, then a parameter byte, then
                // zero padding. Keys are the Button name plus "Def", so for example "DPIBtn" maps
                // to "DPIBtnDef".
                var action = new system_cg.Dictionary<string,byte[]>();
                action.Add("LBtnDef", new byte[]{ KeyBtnDef.FUNC_MOUSEBTN_REMAP, KeyBtnDef.BTNREMAP_LBTN, 0x00, 0x00, 0x00, 0x00 });
                action.Add("RBtnDef", new byte[]{ KeyBtnDef.FUNC_MOUSEBTN_REMAP, KeyBtnDef.BTNREMAP_RBTN, 0x00, 0x00, 0x00, 0x00 });
                action.Add("ForeBtnDef", new byte[]{ KeyBtnDef.FUNC_MOUSEBTN_REMAP, KeyBtnDef.BTNREMAP_B5BTN, 0x00, 0x00, 0x00, 0x00 });
                action.Add("BackBtnDef", new byte[]{ KeyBtnDef.FUNC_MOUSEBTN_REMAP, KeyBtnDef.BTNREMAP_B4BTN, 0x00, 0x00, 0x00, 0x00 });
                action.Add("DPIBtnDef", new byte[]{ KeyBtnDef.FUNC_CYCLICDPIPLUS, 0x00, 0x00, 0x00, 0x00, 0x00 });
                action.Add("FWheelDef", new byte[]{ KeyBtnDef.FUNC_WHEEL, 0x00, 0x00, 0x00, 0x00, 0x00 });
                // Both wheel defaults use FUNC_WHEEL. Only the second byte tells them apart: 0x00
                // for FWheel and 0x01 for BWheel.
                action.Add("BWheelDef", new byte[]{ KeyBtnDef.FUNC_WHEEL, 0x01, 0x00, 0x00, 0x00, 0x00 });
                action.Add("CWheelDef", new byte[]{ KeyBtnDef.FUNC_MOUSEBTN_REMAP, KeyBtnDef.BTNREMAP_MBTN, 0x00, 0x00, 0x00, 0x00 });
                // The right-side forward and back buttons default to the same B5 and B4 remaps as
                // the left-side ForeBtn and BackBtn.
                action.Add("RForeBtnDef", new byte[]{ KeyBtnDef.FUNC_MOUSEBTN_REMAP, KeyBtnDef.BTNREMAP_B5BTN, 0x00, 0x00, 0x00, 0x00 });
                action.Add("RBackBtnDef", new byte[]{ KeyBtnDef.FUNC_MOUSEBTN_REMAP, KeyBtnDef.BTNREMAP_B4BTN, 0x00, 0x00, 0x00, 0x00 });
                this.BtnDefAct = action;

                // Set last, so the guard above only closes after every property and table has been
                // filled.
                Init = true;
            }
        }
    }   // BAT6POffset
}
