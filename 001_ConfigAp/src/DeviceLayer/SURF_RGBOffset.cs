/*
 * Holds the memory addresses and button tables that the mouse's profile code reads. Each int
 * property names a location for one stored setting: sensor rate and debounce, four DPI levels with
 * four addresses each, one function code per physical button and wheel direction, and the LED
 * effect timings and colour. Nothing here gives them values, so every address is 0 and every
 * collection null until outside code assigns them. Callers use the one shared instance from
 * Instance.
 */
using Zalvazo.Devices;
using Zalvazo.RATPro;
using System.Collections.Generic;

namespace DeviceLayer
{
    public class SURF_RGBOffset : IButtonAction, IMemoryAddr
    {
        private static SURF_RGBOffset instance;

        #region memory data address
        /// <summary>
        /// These int properties start at 0, so an address that is never set points at offset 0.
        /// </summary>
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
        public int Led_ColorGreen{ get; set; }
        public int Led_ColorBlue { get; set; }
        #endregion

        /// <summary>
        /// The five collections start as null, so readers must check them or see them filled first.
        /// </summary>
        public Dictionary<string, byte[]> BtnDefAct { get; set; }
        public List<string> Button { get; set; }
        public Dictionary<string, int> DPIAddr { get; set; }
        public Dictionary<string, int> BtnAddr { get; set; }
        public Dictionary<string, int> SpectAddr { get; set; }
        static public SURF_RGBOffset Instance
        {
            get
            {
                // The first read creates the instance and later reads return that same object, so
                // addresses assigned through it are seen by every caller.
                if (instance == null)
                {
                    instance = new SURF_RGBOffset();
                }
                return instance;
            }

        }
    }
}
