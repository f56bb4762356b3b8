/*
 * Plain property classes give the shape of the loaded device settings. A Product holds one array
 * per device kind, and each Mouse groups arrays of button, sensitivity, lighting, mode, macro and
 * support records. Every setting is a string, so whoever reads one must parse numbers and flags
 * and cope with null or non-numeric text. There are no constructors or defaults, so every array
 * and string stays null unless the loaded data sets it.
 */
using System;

namespace SelraTec
{
    /// <summary>
    /// Only mouse entries have a typed shape; earphone, keyboard and mouse-pad entries stay as
    /// untyped object arrays.
    /// </summary>
    public class Product
    {
        public Mouse[] Mouse { get; set; }
        public object[] EarPhone { get; set; }
        public object[] KeyBoard { get; set; }
        public object[] MousePad { get; set; }
    }

    public class Mouse
    {          
        /// <summary>
        /// Lower-case name, unlike the Name property on each nested record.
        /// </summary>
        public string name { get; set; }
        public Func[] Button { get; set; }
        public DPISetting[] DPI { get; set; }
        public MouseLighting[] Spect { get; set; }
        public ModeSetting[] Mode { get; set; }
        public MacroClass[] Macro { get; set; }
        public SupportClass[] Support { get; set; }
    }

    /// <summary>
    /// One string per button or wheel direction, plus a Macro string; the format of the values is
    /// left to the code that reads them.
    /// </summary>
    public class Func
    {
        public string Btn { get; set; }
        public string LBtn { get; set; }
        public string RBtn { get; set; }
        public string ForeBtn { get; set; }
        public string BackBtn { get; set; }
        public string PrecBtn { get; set; }
        public string DPIBtn { get; set; }
        public string ProfBtn { get; set; }
        public string LBarrel { get; set; }
        public string RBarrel { get; set; }
        public string BWheel { get; set; }
        public string FWheel { get; set; }
        public string CWheel { get; set; }
        public string LWheel { get; set; }
        public string RWheel { get; set; }
        public string RBackBtn { get; set; }
        public string RForeBtn { get; set; }
        public string Macro { get; set; }
    }

    /// <summary>
    /// Five stages each carry a checkbox flag, a combined xy value and separate x and y values. The
    /// active stage count and selection are kept in StageCnt and SelStages, all as text.
    /// </summary>
    public class DPISetting
    {
        public string Name { get; set; }
        public string SinglStage { get; set; }
        public string StageCnt { get; set; }
        public string SelStages { get; set; }
        public string Stage1ChkBox { get; set; }
        public string Stage2ChkBox { get; set; }
        public string Stage3ChkBox { get; set; }
        public string Stage4ChkBox { get; set; }
        public string Stage5ChkBox { get; set; }
        public string Stage1xyVal { get; set; }
        public string Stage1xVal { get; set; }
        public string Stage1yVal { get; set; }
        public string Stage2xyVal { get; set; }
        public string Stage2xVal { get; set; }
        public string Stage2yVal { get; set; }
        public string Stage3xyVal { get; set; }
        public string Stage3xVal { get; set; }
        public string Stage3yVal { get; set; }
        public string Stage4xyVal { get; set; }
        public string Stage4xVal { get; set; }
        public string Stage4yVal { get; set; }
        public string Stage5xyVal { get; set; }
        public string Stage5xVal { get; set; }
        public string Stage5yVal { get; set; }
        /// <summary>
        /// EnableXY, DPI_X and DPI_Y hold a separate axis setting beside the staged values, with
        /// Prec_Aim and PollingRate stored next to them.
        /// </summary>
        public string EnableXY { get; set; }
        public string DPI_X { get; set; }
        public string DPI_Y { get; set; }
        public string Prec_Aim { get; set; }
        public string PollingRate { get; set; }      
    }

    /// <summary>
    /// Holds two colour triples as text, Red/Green/Blue and RedOut/GreenOut/BlueOut, plus lighting
    /// mode, speed, brightness and SliderPicker strings.
    /// </summary>
    public class MouseLighting
    {
        public string Name { get; set; }
        public string Red { get; set; }
        public string Green { get; set; }
        public string Blue { get; set; }
        public string RedOut { get; set; }
        public string GreenOut { get; set; }
        public string BlueOut { get; set; }
        public string LightingMode { get; set; }
        public string Speed { get; set; }
        public string Bright { get; set; }
        public string SliderPicker { get; set; }
    }

    /// <summary>
    /// Five numbered modes each carry a profile name, a profile path and a language string.
    /// CurrentMode and Slot are plain text alongside them, so nothing ties them to a valid mode
    /// number.
    /// </summary>
    public class ModeSetting
    {
        public string Name { get; set; }
        public string CurrentMode { get; set; }
        public string Mode1ProfileName { get; set; }
        public string Mode1ProfilePath { get; set; }
        public string Mode2ProfileName { get; set; } 
        public string Mode2ProfilePath { get; set; }
        public string Mode3ProfileName { get; set; }
        public string Mode3ProfilePath { get; set; }
        public string Mode4ProfileName { get; set; }
        public string Mode4ProfilePath { get; set; }
        public string Mode5ProfileName { get; set; }
        public string Mode5ProfilePath { get; set; }
        public string Slot { get; set; }
        public string Mode1Lang { get; set; }
        public string Mode2Lang { get; set; }
        public string Mode3Lang { get; set; }
        public string Mode4Lang { get; set; }
        public string Mode5Lang { get; set; }
    }

    /// <summary>
    /// A named macro entry with its method and repeat setting, both kept as text.
    /// </summary>
    public class MacroClass
    {
        public string Name { get; set; }
        public string MacroMethod { get; set; }
        public string MacroRepeat { get; set; }
    }

    /// <summary>
    /// A named support entry with the item selected for it.
    /// </summary>
    public class SupportClass
    {
        public string Name { get; set; }
        public string SelectItem { get; set; }       
    }
}
