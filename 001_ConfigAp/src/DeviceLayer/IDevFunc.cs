/*
 * What every product's device interface and memory map offer, so that DevFuncFactory and
 * MemoryMapFactory can hand them out by product name.
 */
using System.Collections.Generic;

namespace DeviceLayer
{
    /// <summary>
    /// The device functions of one product; profile numbers are the device's slots. Setting values
    /// are hex byte strings ("01 02 00 00 00 00"); shortcuts are keyed by button name, DPI and
    /// lighting by their offset in the profile (IButtonAction's DPIAddr and SpectAddr values).
    /// </summary>
    public interface IDevFunc
    {
        void GetDevConfigData(byte ProfileNum);
        void WriteShortcutsToDevice(Dictionary<string, string> BtnSetting, List<string> Button, Dictionary<string, int> BtnAddr, byte CurrentProNum);
        void WriteSpectrumToDevice(Dictionary<string, string> Lighting, byte CurrentProNum);
        void WriteDPIToDevice(Dictionary<string, string> Lighting, byte CurrentProNum);
        void SwitchProfile(byte DestProfileNum);
        void SetProfileDef(byte ProNum);
        void WriteAllConfigDataToDevice(byte CurrentProNum);
        void FixColor(byte Brightness, byte r1, byte g1, byte b1, byte r2, byte g2, byte b2);
        void ChangeCurentModeFile(int mode);
        void RestoreBtnColor(int mode);
    }

    /// <summary>
    /// The buttons of one product: their names, default actions and where the button, DPI and
    /// lighting settings sit in a profile.
    /// </summary>
    public interface IButtonAction
    {
        Dictionary<string, byte[]> BtnDefAct { get; set; }
        List<string> Button { get; set; }
        Dictionary<string, int> BtnAddr { get; set; }
        Dictionary<string, int> DPIAddr { get; set; }
        Dictionary<string, int> SpectAddr { get; set; }
    }

    /// <summary>
    /// The offset of each setting in a profile of one product.
    /// </summary>
    public interface IMemoryAddr
    {
        int MemType { get; set; }
        int SnrReportRate { get; set; }
        int BtnDebounceTime { get; set; }
        int CurrentDPI { get; set; }
        int EnableDPI { get; set; }
        int DPI1_XLB { get; set; }
        int DPI1_XHB { get; set; }
        int DPI1_YLB { get; set; }
        int DPI1_YHB { get; set; }
        int DPI2_XLB { get; set; }
        int DPI2_XHB { get; set; }
        int DPI2_YLB { get; set; }
        int DPI2_YHB { get; set; }
        int DPI3_XLB { get; set; }
        int DPI3_XHB { get; set; }
        int DPI3_YLB { get; set; }
        int DPI3_YHB { get; set; }
        int DPI4_XLB { get; set; }
        int DPI4_XHB { get; set; }
        int DPI4_YLB { get; set; }
        int DPI4_YHB { get; set; }
        int LBtn_FuncCode { get; set; }
        int RBtn_FuncCode { get; set; }
        int WhBtn_FuncCode { get; set; }
        int LBack_FuncCode { get; set; }
        int LFore_FuncCode { get; set; }
        int DPI_FuncCode { get; set; }
        int RBack_FuncCode { get; set; }
        int RFore_FuncCode { get; set; }
        int WhDn_FuncCode { get; set; }
        int WhUp_FuncCode { get; set; }
        int Led_Method { get; set; }
        int Led_TimeStepLB { get; set; }
        int Led_TimeStepHB { get; set; }
        int Led_TimeBreathLB_LEDHigh { get; set; }
        int Led_TimeBreathHB_LEDHigh { get; set; }
        int Led_TimeBreathLB_LEDLow { get; set; }
        int Led_TimeBreathHB_LEDLow { get; set; }
        int Led_ShowLedCnt { get; set; }
        int Led_ColorBright { get; set; }
        int Led_ColorRed { get; set; }
        int Led_ColorGreen { get; set; }
        int Led_ColorBlue { get; set; }
    }
}
