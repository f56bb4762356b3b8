/*
 * A bag of settable properties for the SURF_RGB device's memory layout, with one shared instance
 * reached through Instance. It has 41 integer properties for DPI groups, button function codes and
 * LED values. It also has a button name list and maps from names to default action bytes and to
 * DPI, button and spectrum addresses. The class only stores what callers put in; it computes
 * nothing.
 */
using System.Collections.Generic;

namespace DeviceLayer
{
    public class SURF_RGBOffset : IButtonAction, IMemoryAddr
    {
        /// <summary>
        /// Backing field for Instance. It is created lazily, without locking.
        /// </summary>
        private static SURF_RGBOffset m_instance;

        /// <summary>
        /// No initialisers are shown, so every int property starts at 0 until a caller sets it.
        /// </summary>
        public int MemType { get; set; }
        public int SnrReportRate { get; set; }
        public int BtnDebounceTime { get; set; }
        public int CurrentDPI { get; set; }
        public int EnableDPI { get; set; }
        /// <summary>
        /// DPI1 to DPI4 each have four properties, sixteen in total.
        /// </summary>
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
        /// <summary>
        /// One function-code property for each of ten named buttons and wheel directions.
        /// </summary>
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
        /// <summary>
        /// Twelve Led_* properties cover method, step and breath timing, LED count, brightness and
        /// the three colour channels.
        /// </summary>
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
        /// <summary>
        /// The maps and the list start as null until assigned.
        /// </summary>
        public Dictionary<string, byte[]> BtnDefAct { get; set; }
        /// <summary>
        /// Has the same type as the Button argument that SURF_RGBInterface.WriteShortcutsToDevice
        /// takes.
        /// </summary>
        public List<string> Button { get; set; }
        public Dictionary<string, int> DPIAddr { get; set; }
        /// <summary>
        /// Has the same type as the BtnAddr argument of WriteShortcutsToDevice.
        /// </summary>
        public Dictionary<string, int> BtnAddr { get; set; }
        public Dictionary<string, int> SpectAddr { get; set; }

        public static SURF_RGBOffset Instance
        {
            get
            {
                // Created on first read. Later reads return the same object with whatever values
                // have been set on it.
                if (m_instance == null)
                    m_instance = new SURF_RGBOffset();
                return m_instance;
            }
        }
    }
}
