/*
 * Settings classes with public get and set properties and no logic. Product groups arrays by
 * device category, and only Mouse has a concrete element type. A Mouse holds arrays of button,
 * DPI, lighting, mode, macro and support records. Every leaf value is a string, so numbers and
 * flags are held as text, and no range or format is enforced here.
 */
using System;

namespace SelraTec
{
    public class Product
    {
        /// <summary>
        /// Mouse is the only category with a typed element; EarPhone, KeyBoard and MousePad accept
        /// any objects.
        /// </summary>
        public Mouse[] Mouse { get; set; }
        public object[] EarPhone { get; set; }
        public object[] KeyBoard { get; set; }
        public object[] MousePad { get; set; }
    }

    public class Mouse
    {
        /// <summary>
        /// This property is spelled lower-case name, while every other class here uses Name; any
        /// mapping that matches by property name must use that spelling.
        /// </summary>
        public string name { set; get; }
        /// <summary>
        /// Button holds Func records, each of which is a flat set of string properties.
        /// </summary>
        public Func[] Button { set; get; }
        public DPISetting[] DPI { set; get; }
        public MouseLighting[] Spect { set; get; }
        public ModeSetting[] Mode { set; get; }
        public MacroClass[] Macro { set; get; }
        public SupportClass[] Support { set; get; }
    }
    /// <summary>
    /// 按鍵設定
    /// </summary>
    public class Func
    {
        public string Btn { set; get; }
        public string LBtn { set; get; }
        public string RBtn { set; get; }
        public string ForeBtn { set; get; }
        public string BackBtn { set; get; }
        public string PrecBtn { set; get; }
        public string DPIBtn { set; get; }
        public string ProfBtn { set; get; }
        public string LBarrel { set; get; }
        public string RBarrel { set; get; }
        public string BWheel { set; get; }
        public string FWheel { set; get; }
        public string CWheel { set; get; }
        public string LWheel { set; get; }
        public string RWheel { set; get; }
        public string RBackBtn { set; get; }
        public string RForeBtn { set; get; }
        public string Macro { set; get; }
    }
    public class DPISetting
    {
        public string Name { set; get; }
        /// <summary>
        /// Five numbered stage groups follow, each with a ChkBox, xyVal, xVal and yVal property;
        /// the number of stages is fixed by these property names, not by an array.
        /// </summary>
        public string SinglStage { set; get; }
        public string StageCnt { set; get; }
        public string SelStages { set; get; }
        public string Stage1ChkBox { set; get; }
        public string Stage2ChkBox { set; get; }
        public string Stage3ChkBox { set; get; }
        public string Stage4ChkBox { set; get; }
        public string Stage5ChkBox { set; get; }
        public string Stage1xyVal { set; get; }
        public string Stage1xVal { set; get; }
        public string Stage1yVal { set; get; }
        public string Stage2xyVal { set; get; }
        public string Stage2xVal { set; get; }
        public string Stage2yVal { set; get; }
        public string Stage3xyVal { set; get; }
        public string Stage3xVal { set; get; }
        public string Stage3yVal { set; get; }
        public string Stage4xyVal { set; get; }
        public string Stage4xVal { set; get; }
        public string Stage4yVal { set; get; }
        public string Stage5xyVal { set; get; }
        public string Stage5xVal { set; get; }
        public string Stage5yVal { set; get; }
        public string EnableXY { set; get; }
        public string DPI_X { set; get; }
        public string DPI_Y { set; get; }
        public string Prec_Aim { set; get; }
        public string PollingRate { set; get; }
    }
    /// <summary>
    /// Red, Green and Blue and their Out counterparts are strings like every other field, so no
    /// colour range is enforced here.
    /// </summary>
    public class MouseLighting
    {
        public string Name { set; get; }
        public string Red { set; get; }
        public string Green { set; get; }
        public string Blue { set; get; }
        public string RedOut { set; get; }
        public string GreenOut { set; get; }
        public string BlueOut { set; get; }
        public string LightingMode { set; get; }
        public string Speed { set; get; }
        public string Bright { set; get; }
        public string SliderPicker { set; get; }
    }
    public class ModeSetting
    {
        public string Name { set; get; }
        /// <summary>
        /// Five fixed mode groups each have ProfileName, ProfilePath and Lang properties;
        /// CurrentMode and Slot are strings too, so choosing a group by them is up to the code that
        /// reads this class.
        /// </summary>
        public string CurrentMode { set; get; }
        public string Mode1ProfileName { set; get; }
        public string Mode1ProfilePath { set; get; }
        public string Mode2ProfileName { set; get; }
        public string Mode2ProfilePath { set; get; }
        public string Mode3ProfileName { set; get; }
        public string Mode3ProfilePath { set; get; }
        public string Mode4ProfileName { set; get; }
        public string Mode4ProfilePath { set; get; }
        public string Mode5ProfileName { set; get; }
        public string Mode5ProfilePath { set; get; }
        public string Slot { set; get; }
        public string Mode1Lang { set; get; }   
        public string Mode2Lang { set; get; }   
        public string Mode3Lang { set; get; }   
        public string Mode4Lang { set; get; }   
        public string Mode5Lang { set; get; }   
    }
    /// <summary>
    /// MacroClass and SupportClass each pair a Name with one or two string settings.
    /// </summary>
    public class MacroClass
    {
        public string Name { set; get; }
        public string MacroMethod { set; get; }
        public string MacroRepeat { set; get; }
    }
    public class SupportClass
    {
        public string Name { set; get; }
        public string SelectItem { get; set; }
    }
}
