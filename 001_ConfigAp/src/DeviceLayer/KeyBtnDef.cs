/*
 * Holds, as static data, the bytes the tool passes to the mouse: single-byte codes for button
 * offsets, modifier bits, function types and remap bits, fixed command arrays, and name-keyed
 * dictionaries that turn a chosen action or key into a short entry whose first byte is a FUNC_
 * code. Nothing here sends or parses anything; callers read fields or look names up and pass the
 * bytes on. Every member is static and built once when the class is first used, and later fields
 * are built from earlier ones, so declaration order matters.
 */
using System.Collections.Generic;

namespace DeviceLayer
{
    /// <summary>
    /// Static field initializers run top to bottom, and the arrays and dictionaries below copy the
    /// current values of the FUNC_, KBMODIFIER_ and BTNREMAP_ fields as they are built. Moving one
    /// of them above a field it reads would store 0x00 in its place, with no error. A duplicate key
    /// in any dictionary initializer throws ArgumentException during type initialization, and every
    /// later access to the class then fails with TypeInitializationException.
    /// </summary>
    public class KeyBtnDef
    {
        public static readonly bool IsWifi = true;
        public static readonly bool IsBT = true;
        /* button basic define */ 
        public static readonly byte MOUSE_L = ((byte)BtnMacroDef.LMouseBtn * 6) + 28;
        /// <summary>
        /// Like MOUSE_L above, each button offset is 28 plus six times its BtnMacroDef value:
        /// MOUSE_L 28, MOUSE_R 34, MOUSE_M 40, MOUSE_BACKWARD 46, MOUSE_FORWARD 52, MOUSE_PRECISION
        /// 58, MOUSE_DPI 64 and MOUSE_PROFILE 70. The stride of six equals the length of the
        /// six-byte button definitions below. The expression is constant, so a result above 255
        /// would fail to compile rather than wrap.
        /// </summary>
        public static readonly byte MOUSE_R = ((byte)BtnMacroDef.RMouseBtn * 6) + 28;
        public static readonly byte MOUSE_M = ((byte)BtnMacroDef.MMouseBtn * 6) + 28;
        public static readonly byte MOUSE_BACKWARD = ((byte)BtnMacroDef.B4 * 6) + 28;
        public static readonly byte MOUSE_FORWARD = ((byte)BtnMacroDef.B5 * 6) + 28;
        public static readonly byte MOUSE_PRECISION = ((byte)BtnMacroDef.PrecisionBtn * 6) + 28;
        public static readonly byte MOUSE_DPI = ((byte)BtnMacroDef.DPIBtn * 6) + 28;
        public static readonly byte MOUSE_PROFILE = ((byte)BtnMacroDef.ProfileBtn * 6) + 28;
        /// <summary>
        /// The thumb offsets are literals that continue the same stride: 100 = 28 + 12 * 6 and 106
        /// = 28 + 13 * 6. They are not derived from BtnMacroDef, so renumbering the enum leaves
        /// them unchanged.
        /// </summary>
        public static readonly byte MOUSE_THUMB_L = 100;
        public static readonly byte MOUSE_THUMB_R = 106;
        /// <summary>
        /// The wheel offsets also fall on the stride, in the order left, right, up, down: 76 = 28 +
        /// 8 * 6, 82 = 28 + 9 * 6, 88 = 28 + 10 * 6 and 94 = 28 + 11 * 6. They fill the range
        /// between MOUSE_PROFILE at 70 and MOUSE_THUMB_L at 100.
        /// </summary>
        public static readonly byte MOUSE_WHEEL_UP = 88;
        public static readonly byte MOUSE_WHEEL_DOWN = 94;
        public static readonly byte MOUSE_WHEEL_R = 82;
        public static readonly byte MOUSE_WHEEL_L = 76;

        /// <summary>
        /// Each modifier is a single bit, with left-hand keys in the low nibble and right-hand keys
        /// in the high nibble, so several can be OR-ed into one byte: LCTRL | LSHIFT gives 0x03.
        /// CharacterSet's LWin through RightAlt entries place exactly these bits in byte 1, with
        /// 0x00 as the key code.
        /// </summary>
        public static readonly byte KBMODIFIER_NONE = 0x00;
        public static readonly byte KBMODIFIER_LCTRL = 0x01;
        public static readonly byte KBMODIFIER_LSHIFT = 0x02;
        public static readonly byte KBMODIFIER_LALT = 0x04;
        public static readonly byte KBMODIFIER_LGUI = 0x08;
        public static readonly byte KBMODIFIER_RCTRL = 0x10;
        public static readonly byte KBMODIFIER_RSHIFT = 0x20;
        public static readonly byte KBMODIFIER_RALT = 0x40;
        public static readonly byte KBMODIFIER_RGUI = 0x80;


        /// <summary>
        /// These values go in byte 0 of every definition below and decide how the remaining bytes
        /// are read. Values such as 0x04, 0x05, 0x09 and 0x0A are not assigned in this class.
        /// </summary>
        public static readonly byte FUNC_WHEEL = 0x00;
        public static readonly byte FUNC_MOUSEBTN_REMAP = 0x01;
        public static readonly byte FUNC_KEYBOARD_EMU = 0x02;
        public static readonly byte FUNC_CONSUMER_DEV = 0x03;
        
        public static readonly byte FUNC_MACRO = 0x06;

        public static readonly byte FUNC_LTHUMB = 0x07;
        public static readonly byte FUNC_RTHUMB = 0x08;
        public static readonly byte FUNC_CYCLICDPIPLUS = 0x0B;
        
        public static readonly byte FUNC_PRECISION = 0x10;

        public static readonly byte FUNC_PROFILE = 0x18;

        /// <summary>
        /// Each remap target is a single bit equal to 1 shifted left by the matching BtnMacroDef
        /// value: LMouseBtn 0 gives 0x01, RMouseBtn 1 gives 0x02, MMouseBtn 2 gives 0x04, B4 3
        /// gives 0x08 and B5 4 gives 0x10. They occupy byte 1 of a FUNC_MOUSEBTN_REMAP entry.
        /// </summary>
        public static readonly byte BTNREMAP_LBTN = 0x01;
        public static readonly byte BTNREMAP_RBTN = 0x02;
        public static readonly byte BTNREMAP_MBTN = 0x04;
        public static readonly byte BTNREMAP_B4BTN = 0x08;
        public static readonly byte BTNREMAP_B5BTN = 0x10;

        /// <summary>
        /// These are distinct mode codes rather than bit flags, with 0x02 and 0x06 left unassigned,
        /// so compare them for equality.
        /// </summary>
        public static readonly byte RELEASE_LOOP = 0x00;
        public static readonly byte RELEASE_ONESHOT = 0x01;
        public static readonly byte TWO_PHASE = 0x03;
        public static readonly byte PRESS_LOOP = 0x04;
        public static readonly byte PRESS_ONESHOT = 0x05;
        public static readonly byte HOLD_LOOP = 0x07;


        /* MacroDef: control */
        public static readonly byte GetReportCmd = 0x0C;
        /// <summary>
        /// Every request array starts with 0x0C, the value of GetReportCmd, and all except
        /// GetProfileNumCmd follow it with 0xC4. The mouse and dongle version requests differ only
        /// in their last byte, 0x02 against 0x00.
        /// </summary>
        public static readonly byte[] GetMouseFirmwareVerCmd = new byte[] { 0x0C, 0xC4, 0x08, 0x02 };
        /// <summary>
        /// The two RetCont arrays hold the same three bytes with the last two swapped (0xAA, 0x55
        /// against 0x55, 0xAA). A comparison against them must check byte order, not only content.
        /// </summary>
        public static readonly byte[] GetMouseFirmwareRetContCmd = new byte[] { 0xB0, 0xAA, 0x55 };
        public static readonly byte[] GetDongleFirmwareVerCmd = new byte[] { 0x0C, 0xC4, 0x08, 0x00 };
        public static readonly byte[] GetDongleFirmwareRetContCmd = new byte[] { 0xB0, 0x55, 0xAA };
        /// <summary>
        /// GetProfileNumCmd and ResetProfileDefCmd are five bytes long, while the other requests
        /// are four. Code that copies them into a buffer must use each array's own Length.
        /// </summary>
        public static readonly byte[] GetProfileNumCmd = new byte[] { 0x0C, 0xDD, 0x10, 0x00, 0x00 };
        public static readonly byte[] ResetProfileDefCmd = new byte[] { 0x0C, 0xC4, 0x0A, 0x00, 0x00 };
        public static readonly byte[] firmwareAPmode = new byte[] { 0x0C, 0xC4, 0x06, 0x02 };


        /// <summary>
        /// Button definitions are six bytes: a FUNC_ code, its argument bytes, then zero padding.
        /// Because these are static readonly arrays, only the reference is fixed. The bytes stay
        /// writable and are shared by every user of the field, so editing a definition in place
        /// changes it for the rest of the process.
        /// </summary>
        public static readonly byte[] LBtnDef = new byte[] { FUNC_MOUSEBTN_REMAP, BTNREMAP_LBTN, 0x00, 0x00, 0x00, 0x00 };
        public static readonly byte[] RBtnDef = new byte[] { FUNC_MOUSEBTN_REMAP, BTNREMAP_RBTN, 0x00, 0x00, 0x00, 0x00 };
        public static readonly byte[] B4BtnDef = new byte[] { FUNC_MOUSEBTN_REMAP, BTNREMAP_B4BTN, 0x00, 0x00, 0x00, 0x00 };
        public static readonly byte[] B5BtnDef = new byte[] { FUNC_MOUSEBTN_REMAP, BTNREMAP_B5BTN, 0x00, 0x00, 0x00, 0x00 };
        public static readonly byte[] PrecBtnDef = new byte[] { FUNC_PRECISION, 0x00, 0x00, 0x00, 0x00, 0x00 };
        public static readonly byte[] DPIDef = new byte[] { FUNC_CYCLICDPIPLUS, 0x04, 0x04, 0x00, 0x00, 0x00 };
        public static readonly byte[] ProfileBtnDef = new byte[] { FUNC_PROFILE, 0x00, 0x00, 0x00, 0x00, 0x00 };
        public static readonly byte[] ThumbLBtnDef = new byte[] { FUNC_LTHUMB, 0x00, 0x00, 0x00, 0x00, 0x00 };
        public static readonly byte[] ThumbRBtnDef = new byte[] { FUNC_RTHUMB, 0x00, 0x00, 0x00, 0x00, 0x00 };
        /// <summary>
        /// The four wheel definitions use the four combinations of bytes 1 and 2: up 0,0, down 1,0,
        /// left 0,1 and right 1,1. MouseDefSetting and MouseFuncSetting repeat these patterns under
        /// their own names.
        /// </summary>
        public static readonly byte[] WheelUpBtnDef = new byte[] { FUNC_WHEEL, 0x00, 0x00, 0x00, 0x00, 0x00 };
        public static readonly byte[] WheelDnBtnDef = new byte[] { FUNC_WHEEL, 0x01, 0x00, 0x00, 0x00, 0x00 };
        public static readonly byte[] WheelLBtnDef = new byte[] { FUNC_WHEEL, 0x00, 0x01, 0x00, 0x00, 0x00 };
        public static readonly byte[] WheelRBtnDef = new byte[] { FUNC_WHEEL, 0x01, 0x01, 0x00, 0x00, 0x00 };

        /* LiveLauchSetting: */
        public static readonly byte[] LA_FileExplorer = new byte[] { FUNC_KEYBOARD_EMU, KBMODIFIER_LGUI, 0x08, 0x00, 0x00 };
        /// <summary>
        /// FUNC_CONSUMER_DEV entries put a two-byte value in bytes 1 and 2 instead of a modifier
        /// and a key. The pair 0x92, 0x01 appears again in OfficeFuncCalcu and at the start of
        /// MacroLauchCalculator.
        /// </summary>
        public static readonly byte[] LA_Calculator = new byte[] { FUNC_CONSUMER_DEV, 0x92, 0x01, 0x00, 0x00 };
        public static readonly byte[] LA_SettingPage = new byte[] { FUNC_KEYBOARD_EMU, KBMODIFIER_LGUI, 0x0C, 0x00, 0x00 };

        /* NetFuncSetting: */
        public static readonly byte[] Net_Prev = new byte[] { FUNC_KEYBOARD_EMU, KBMODIFIER_LALT, 0x50, 0x00, 0x00 };
        /// <summary>
        /// FUNC_KEYBOARD_EMU entries are five bytes: function code, a modifier byte built from the
        /// KBMODIFIER_ bits, a key code, then two zero bytes. Key codes follow CharacterSet's
        /// numbering, so Net_Next is Left Alt with 0x4F, the code CharacterSet gives "Right".
        /// </summary>
        public static readonly byte[] Net_Next = new byte[] { FUNC_KEYBOARD_EMU, KBMODIFIER_LALT, 0x4F, 0x00, 0x00 };
        public static readonly byte[] Net_Stop = new byte[] { FUNC_KEYBOARD_EMU, KBMODIFIER_NONE, 0x29, 0x00, 0x00 };
        public static readonly byte[] Net_Refresh = new byte[] { FUNC_KEYBOARD_EMU, KBMODIFIER_LCTRL, 0x3E, 0x00, 0x00 };
        public static readonly byte[] Net_Search = new byte[] { FUNC_KEYBOARD_EMU, KBMODIFIER_LCTRL, 0x15, 0x00, 0x00 };
        public static readonly byte[] Net_Favorite = new byte[] { FUNC_KEYBOARD_EMU, KBMODIFIER_LCTRL, 0x07, 0x00, 0x00 };
        public static readonly byte[] Net_Browser = new byte[] { FUNC_KEYBOARD_EMU, KBMODIFIER_LCTRL, 0x17, 0x00, 0x00 };
        public static readonly byte[] Net_Email = new byte[] { FUNC_CONSUMER_DEV, 0x8A, 0x01, 0x00, 0x00 };

        /* AudioFuncSetting */
        public static readonly byte[] Media_Prev = new byte[] { FUNC_KEYBOARD_EMU, KBMODIFIER_LCTRL, 0x05, 0x00, 0x00 };
        public static readonly byte[] Media_Next = new byte[] { FUNC_KEYBOARD_EMU, KBMODIFIER_LCTRL, 0x09, 0x00, 0x00 };
        public static readonly byte[] Media_Stop = new byte[] { FUNC_KEYBOARD_EMU, KBMODIFIER_LCTRL, 0x16, 0x00, 0x00 };
        public static readonly byte[] Media_PlayorPause = new byte[] { FUNC_KEYBOARD_EMU, KBMODIFIER_LCTRL, 0x13, 0x00, 0x00 };
        public static readonly byte[] Media_VolUp = new byte[] { FUNC_KEYBOARD_EMU, KBMODIFIER_NONE, 0x41, 0x00, 0x00 };
        public static readonly byte[] Media_VolDn = new byte[] { FUNC_KEYBOARD_EMU, KBMODIFIER_NONE, 0x42, 0x00, 0x00 };
        public static readonly byte[] Media_MicSilent = new byte[] { FUNC_KEYBOARD_EMU, 0x40, 0x00, 0x00, 0x00 };
        public static readonly byte[] Media_MicUp = new byte[] { FUNC_KEYBOARD_EMU, 0x40, 0x00, 0x00, 0x00 };
        public static readonly byte[] Media_MicDn = new byte[] { FUNC_KEYBOARD_EMU, 0x40, 0x00, 0x00, 0x00 };

        /// <summary>
        /// This array is five bytes long. BTNREMAP_LBTN supplies the value 0x01 in byte 1, so its
        /// bytes match the first five of WheelDnBtnDef.
        /// </summary>
        public static readonly byte[] WheelDownDefCode = new byte[] { FUNC_WHEEL, BTNREMAP_LBTN, 0x00, 0x00, 0x00 };
        /// <summary>
        /// These are the same bytes as the "LBtn" entry of mapMacroAddrByBtn: FUNC_MACRO followed
        /// by slot 0.
        /// </summary>
        public static readonly byte[] BtnMacroCode = new byte[] { FUNC_MACRO, 0x00, 0x00, 0x00, 0x00, };

        /// <summary>
        /// The array is eight bytes long, and its first three bytes equal those of LA_Calculator
        /// (0x03 is the value of FUNC_CONSUMER_DEV). They are written as literals, so a change to
        /// FUNC_CONSUMER_DEV would not reach this array.
        /// </summary>
        public static readonly byte[] MacroLauchCalculator = new byte[] { 0x03, 0x92, 0x01, 0x00, 0x03, 0x00, 0x00, 0x00 };

        /// <summary>
        /// Maps each button name to a FUNC_MACRO entry whose byte 1 is a slot from 0 to 9 in
        /// listing order; for example, "DPIBtn" maps to slot 5. Lookups are case-sensitive with the
        /// default comparer. The indexer throws KeyNotFoundException for a name not listed, such as
        /// the "LBtnDef" form used by MouseDefSetting; TryGetValue avoids the exception.
        /// </summary>
        public static readonly Dictionary<string, byte[]> mapMacroAddrByBtn = new Dictionary<string, byte[]>
        {
            { "LBtn", new byte[]{ FUNC_MACRO, 0x00, 0x00, 0x00, 0x00 } },
            { "RBtn", new byte[]{ FUNC_MACRO, 0x01, 0x00, 0x00, 0x00 } },
            { "CWheel", new byte[]{ FUNC_MACRO, 0x02, 0x00, 0x00, 0x00 } },
            { "BackBtn", new byte[]{ FUNC_MACRO, 0x03, 0x00, 0x00, 0x00 } },
            { "ForeBtn", new byte[]{ FUNC_MACRO, 0x04, 0x00, 0x00, 0x00 } },
            { "DPIBtn", new byte[]{ FUNC_MACRO, 0x05, 0x00, 0x00, 0x00 } },
            { "RBackBtn", new byte[]{ FUNC_MACRO, 0x06, 0x00, 0x00, 0x00 } },
            { "RForeBtn", new byte[]{ FUNC_MACRO, 0x07, 0x00, 0x00, 0x00 } },
            { "BWheel", new byte[]{ FUNC_MACRO, 0x08, 0x00, 0x00, 0x00 } },
            { "FWheel", new byte[]{ FUNC_MACRO, 0x09, 0x00, 0x00, 0x00 } }
        };

        /// <summary>
        /// Default action per physical control, keyed with a Def suffix; every value is six bytes.
        /// Most entries repeat the bytes of the stand-alone definitions above, but as separate
        /// array instances, so editing one leaves the other unchanged. "RForeBtnDef" and
        /// "RBackBtnDef" carry the same bytes as "ForeBtnDef" and "BackBtnDef", and "CWheelDef" is
        /// the middle-button remap.
        /// </summary>
        public static readonly Dictionary<string, byte[]> MouseDefSetting = new Dictionary<string, byte[]>
        {
            { "LBtnDef", new byte[]{ FUNC_MOUSEBTN_REMAP, BTNREMAP_LBTN, 0x00, 0x00, 0x00, 0x00 } },
            { "RBtnDef", new byte[]{ FUNC_MOUSEBTN_REMAP, BTNREMAP_RBTN, 0x00, 0x00, 0x00, 0x00 } },
            { "ForeBtnDef", new byte[]{ FUNC_MOUSEBTN_REMAP, BTNREMAP_B5BTN, 0x00, 0x00, 0x00, 0x00 } },
            { "BackBtnDef", new byte[]{ FUNC_MOUSEBTN_REMAP, BTNREMAP_B4BTN, 0x00, 0x00, 0x00, 0x00 } },
            { "PrecBtnDef", new byte[]{ FUNC_PRECISION, 0x00, 0x00, 0x00, 0x00 , 0x00 } },
            { "DPIBtnDef", new byte[]{ FUNC_CYCLICDPIPLUS, 0x00, 0x00, 0x00, 0x00, 0x00 } },
            { "ProfBtnDef", new byte[]{ FUNC_PROFILE, 0x00, 0x00, 0x00, 0x00, 0x00 } },
            { "LBarrelDef", new byte[]{ FUNC_LTHUMB, 0x00, 0x00, 0x00, 0x00, 0x00 } },
            { "RBarrelDef", new byte[]{ FUNC_RTHUMB, 0x00, 0x00, 0x00, 0x00, 0x00 } },
            { "FWheelDef", new byte[]{ FUNC_WHEEL, 0x01, 0x00, 0x00, 0x00, 0x00 } },
            { "BWheelDef", new byte[]{ FUNC_WHEEL, 0x00, 0x00, 0x00, 0x00, 0x00 } },
            { "CWheelDef", new byte[]{ FUNC_MOUSEBTN_REMAP, BTNREMAP_MBTN, 0x00, 0x00, 0x00, 0x00 } },
            { "LWheelDef", new byte[]{ FUNC_WHEEL, 0x00, 0x01, 0x00, 0x00, 0x00 } },
            { "RWheelDef", new byte[]{ FUNC_WHEEL, 0x01, 0x01, 0x00, 0x00, 0x00 } },
            { "RForeBtnDef", new byte[]{ FUNC_MOUSEBTN_REMAP, BTNREMAP_B5BTN, 0x00, 0x00, 0x00, 0x00 } },
            { "RBackBtnDef", new byte[]{ FUNC_MOUSEBTN_REMAP, BTNREMAP_B4BTN, 0x00, 0x00, 0x00, 0x00 } },
        };
        /// <summary>
        /// Values here are five bytes, unlike the six-byte MouseDefSetting values. Code that
        /// handles entries from both tables must not assume a fixed length.
        /// </summary>
        public static readonly Dictionary<string, byte[]> NetFuncSetting = new Dictionary<string, byte[]>
        {
            { "NetFuncPrev", new byte[]{ FUNC_KEYBOARD_EMU, KBMODIFIER_LALT, 0x50, 0x00, 0x00 } },
            { "NetFuncNext", new byte[]{ FUNC_KEYBOARD_EMU, KBMODIFIER_LALT, 0x4F, 0x00, 0x00 } },
            { "NetFuncStop", new byte[]{ FUNC_KEYBOARD_EMU, KBMODIFIER_NONE, 0x29, 0x00, 0x00 } },
            { "NetFuncRefresh", new byte[]{ FUNC_KEYBOARD_EMU, KBMODIFIER_LCTRL, 0x3E, 0x00, 0x00 } },
            { "NetFuncSearch", new byte[]{ FUNC_KEYBOARD_EMU, KBMODIFIER_LCTRL, 0x15, 0x00, 0x00 } },
            { "NetFuncFavorite", new byte[]{ FUNC_KEYBOARD_EMU, KBMODIFIER_LCTRL, 0x07, 0x00, 0x00 } },
            { "NetFuncBrow", new byte[]{ FUNC_KEYBOARD_EMU, KBMODIFIER_LCTRL, 0x17, 0x00, 0x00 } },
            { "NetFuncEmail", new byte[]{ FUNC_CONSUMER_DEV, 0x8A, 0x01, 0x00, 0x00} }
        };
        /// <summary>
        /// Entries mix types and lengths: "OfficeFuncDoubleClk" is a six-byte remap, while the
        /// others are five bytes. "OfficeFuncMin" is the only entry here with a nonzero fourth byte
        /// (0x11). "OfficeFuncAllMin" writes its modifier as the literal 0x08, the value of
        /// KBMODIFIER_LGUI.
        /// </summary>
        public static readonly Dictionary<string, byte[]> OfficeFuncSetting = new Dictionary<string, byte[]>
        {
             { "OfficeFuncOpenfile", new byte[]{ FUNC_KEYBOARD_EMU, KBMODIFIER_LGUI, 0x08, 0x00, 0x00 } },
             { "OfficeFuncZoomIn", new byte[]{ FUNC_KEYBOARD_EMU, KBMODIFIER_LGUI, 0x57, 0x00, 0x00 } },
             { "OfficeFuncZoomOut", new byte[]{ FUNC_KEYBOARD_EMU, KBMODIFIER_LGUI, 0x56, 0x00, 0x00 } },
             { "OfficeFuncPaste", new byte[]{ FUNC_KEYBOARD_EMU, KBMODIFIER_LCTRL, 0x19, 0x00, 0x00 } },
             { "OfficeFuncDoubleClk", new byte[]{ FUNC_MOUSEBTN_REMAP, BTNREMAP_LBTN, 0x00, 0x00, 0x00, 0x00 } },
             { "OfficeFuncMax", new byte[]{ FUNC_KEYBOARD_EMU, KBMODIFIER_LGUI, 0x52, 0x00, 0x00 } },
             { "OfficeFuncMin", new byte[]{ FUNC_KEYBOARD_EMU, KBMODIFIER_LALT, 0x2C, 0x11, 0x00 } },
             { "OfficeFuncAllMin", new byte[]{ FUNC_KEYBOARD_EMU, 0x08, 0x07, 0x00, 0x00 } },
             { "OfficeFuncCalcu", new byte[]{ FUNC_CONSUMER_DEV, 0x92, 0x01, 0x00, 0x00 } },
             { "OfficeFuncMyComp", new byte[]{ FUNC_CONSUMER_DEV, 0x94, 0x01, 0x00, 0x00, } },
             { "OfficeFuncStandBy", new byte[]{ FUNC_KEYBOARD_EMU, KBMODIFIER_LALT, 0x3D, 0x00, 0x00 } },
             { "OfficeFuncShutDown", new byte[]{ FUNC_KEYBOARD_EMU, KBMODIFIER_LALT, 0x3D, 0x00, 0x00 } },
    };
        /// <summary>
        /// Holds the same six-byte patterns as the mouse definitions above, keyed for selection by
        /// action name.
        /// </summary>
        public static readonly Dictionary<string, byte[]> MouseFuncSetting = new Dictionary<string, byte[]>
        {
            { "MouseFuncLeft", new byte[]{ FUNC_MOUSEBTN_REMAP, BTNREMAP_LBTN, 0x00, 0x00, 0x00, 0x00 } },
            { "MouseFuncRight", new byte[]{ FUNC_MOUSEBTN_REMAP, BTNREMAP_RBTN, 0x00, 0x00, 0x00, 0x00 } },
            { "MouseFuncMiddle", new byte[]{ FUNC_MOUSEBTN_REMAP, BTNREMAP_MBTN, 0x00, 0x00, 0x00, 0x00} },
            { "MouseFuncForward", new byte[]{ FUNC_MOUSEBTN_REMAP, BTNREMAP_B5BTN, 0x00, 0x00, 0x00, 0x00 } },
            { "MouseFuncBackward", new byte[]{ FUNC_MOUSEBTN_REMAP, BTNREMAP_B4BTN, 0x00, 0x00, 0x00, 0x00 } },
            { "MouseFuncScrUp", new byte[]{ FUNC_WHEEL, 0x01, 0x00, 0x00, 0x00, 0x00 } },
            { "MouseFuncScrDn", new byte[]{ FUNC_WHEEL, 0x00, 0x00, 0x00, 0x00, 0x00 } },
            { "MouseFuncLScr", new byte[]{ FUNC_WHEEL, 0x00, 0x01, 0x00, 0x00, 0x00 } },
            { "MouseFuncRScr", new byte[]{ FUNC_WHEEL, 0x01, 0x01, 0x00, 0x00, 0x00 } },
            { "MouseFuncPrec", new byte[]{ FUNC_PRECISION, 0x00, 0x00, 0x00, 0x00, 0x00 } },
            { "MouseFuncDPI", new byte[]{ FUNC_CYCLICDPIPLUS, 0x04, 0x04, 0x00, 0x00, 0x00 } },
        };
        /// <summary>
        /// Entries carry different function codes and lengths, so a reader should branch on byte 0
        /// and use each array's Length. "MediaFuncAllSilent", "MediaFuncSilent", "MediaFuncMicUp"
        /// and "MediaFuncMicDown" are six bytes; the rest are five.
        /// </summary>
        public static readonly Dictionary<string, byte[]> MediaFuncSetting = new Dictionary<string, byte[]>
        {
            { "MediaFuncPrev", new byte[]{ FUNC_KEYBOARD_EMU, KBMODIFIER_LCTRL, 0x05, 0x00, 0x00 } },
            { "MediaFuncNext", new byte[]{ FUNC_KEYBOARD_EMU, KBMODIFIER_LCTRL, 0x09, 0x00, 0x00 } },
            { "MediaFuncStop", new byte[]{ FUNC_KEYBOARD_EMU, KBMODIFIER_LCTRL, 0x16, 0x00, 0x00 } },
            { "MediaFuncPlayPause", new byte[]{ FUNC_KEYBOARD_EMU, KBMODIFIER_LCTRL, 0x13, 0x00, 0x00 } },
            { "MediaFuncAllSilent", new byte[]{ FUNC_CONSUMER_DEV, 0xE2, 0x00, 0x00, 0x00, 0x00 } },
            { "MediaFuncVolUp", new byte[]{ FUNC_KEYBOARD_EMU, KBMODIFIER_NONE, 0x42, 0x00, 0x00 } },
            { "MediaFuncVolDown", new byte[]{ FUNC_KEYBOARD_EMU, KBMODIFIER_NONE, 0x41, 0x00, 0x00 } },
            { "MediaFuncSilent", new byte[]{ FUNC_KEYBOARD_EMU, KBMODIFIER_NONE, 0x40, 0x00, 0x00, 0x00 } },
            { "MediaFuncMicUp", new byte[]{ FUNC_WHEEL, 0x01, 0x01, 0x00, 0x00, 0x00 } },
            { "MediaFuncMicDown", new byte[]{ FUNC_PRECISION, 0x00, 0x00, 0x00, 0x00, 0x00 } },
        };
        /// <summary>
        /// All twelve entries hold Left Ctrl with a key code from CharacterSet's numbering, so each
        /// equals a CharacterSet key entry with 0x01 in byte 1. For example, "c" is {0x02, 0x00,
        /// 0x06, 0x00, 0x00} and "DocuFuncCopy" is {0x02, 0x01, 0x06, 0x00, 0x00}.
        /// </summary>
        public static readonly Dictionary<string, byte[]> DocuFuncSetting = new Dictionary<string, byte[]>
        {
            { "DocuFuncCut", new byte[]{ FUNC_KEYBOARD_EMU, KBMODIFIER_LCTRL, 0x1B, 0x00, 0x00 } },
            { "DocuFuncCopy", new byte[]{ FUNC_KEYBOARD_EMU, KBMODIFIER_LCTRL, 0x06, 0x00, 0x00 } },
            { "DocuFuncPaste", new byte[]{ FUNC_KEYBOARD_EMU, KBMODIFIER_LCTRL, 0x19, 0x00, 0x00 } },
            { "DocuFuncDel", new byte[]{ FUNC_KEYBOARD_EMU, KBMODIFIER_LCTRL, 0x2A, 0x00, 0x00 } },
            { "DocuFuncSearch", new byte[]{ FUNC_KEYBOARD_EMU, KBMODIFIER_LCTRL, 0x09, 0x00, 0x00 } },
            { "DocuFuncSelAll", new byte[]{ FUNC_KEYBOARD_EMU, KBMODIFIER_LCTRL, 0x04, 0x00, 0x00 } },
            { "DocuFuncRedo", new byte[]{ FUNC_KEYBOARD_EMU, KBMODIFIER_LCTRL, 0x1C, 0x00, 0x00 } },
            { "DocuFuncUndo", new byte[]{ FUNC_KEYBOARD_EMU, KBMODIFIER_LCTRL, 0x1D, 0x00, 0x00 } },
            { "DocuFuncNew", new byte[]{ FUNC_KEYBOARD_EMU, KBMODIFIER_LCTRL, 0x11, 0x00, 0x00 } },
            { "DocuFuncOpen", new byte[]{ FUNC_KEYBOARD_EMU, KBMODIFIER_LCTRL, 0x12, 0x00, 0x00 } },
            { "DocuFuncSave", new byte[]{ FUNC_KEYBOARD_EMU, KBMODIFIER_LCTRL, 0x16, 0x00, 0x00 } },
            { "DocuFuncPrint", new byte[]{ FUNC_KEYBOARD_EMU, KBMODIFIER_LCTRL, 0x13, 0x00, 0x00 } },
        };
        /// <summary>
        /// Maps a key name to a five-byte keyboard entry. A letter's code is 0x04 plus its position
        /// after "a": "e" gives 0x04 + 4 = 0x08, and "z" gives 0x1D. Digits run from "1" at 0x1E to
        /// "9" at 0x26, with "0" after them at 0x27. Keys are case-sensitive and only lower-case
        /// letters are listed, so "A" throws with the indexer. No entry uses 0x32, 0x35, 0x54 or
        /// 0x56.
        /// </summary>
        public static readonly Dictionary<string, byte[]> CharacterSet = new Dictionary<string, byte[]>
        {
            {"a",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x04,0x00,0x00 } },
            {"b",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x05,0x00,0x00 } },
            {"c",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x06,0x00,0x00 } },
            {"d",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x07,0x00,0x00 } },
            {"e",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x08,0x00,0x00 } },
            {"f",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x09,0x00,0x00 } },
            {"g",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x0A,0x00,0x00 } },
            {"h",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x0B,0x00,0x00 } },
            {"i",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x0C,0x00,0x00 } },
            {"j",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x0D,0x00,0x00 } },
            {"k",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x0E,0x00,0x00 } },
            {"l",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x0F,0x00,0x00 } },
            {"m",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x10,0x00,0x00 } },
            {"n",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x11,0x00,0x00 } },
            {"o",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x12,0x00,0x00 } },
            {"p",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x13,0x00,0x00 } },
            {"q",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x14,0x00,0x00 } },
            {"r",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x15,0x00,0x00 } },
            {"s",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x16,0x00,0x00 } },
            {"t",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x17,0x00,0x00 } },
            {"u",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x18,0x00,0x00 } },
            {"v",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x19,0x00,0x00 } },
            {"w",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x1A,0x00,0x00 } },
            {"x",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x1B,0x00,0x00 } },
            {"y",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x1C,0x00,0x00 } },
            {"z",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x1D,0x00,0x00 } },
            {"1",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x1E,0x00,0x00 } },
            {"2",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x1F,0x00,0x00 } },
            {"3",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x20,0x00,0x00 } },
            {"4",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x21,0x00,0x00 } },
            {"5",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x22,0x00,0x00 } },
            {"6",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x23,0x00,0x00 } },
            {"7",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x24,0x00,0x00 } },
            {"8",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x25,0x00,0x00 } },
            {"9",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x26,0x00,0x00 } },
            {"0",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x27,0x00,0x00 } },
            {"Return",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x28,0x00,0x00 } },
            {"Escape",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x29,0x00,0x00 } },
            {"Back",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x2A,0x00,0x00 } },
            {"Tab",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x2B,0x00,0x00 } },
            {"Space",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x2C,0x00,0x00 } },
            {"-",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x2D,0x00,0x00 } },
            {"=",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x2E,0x00,0x00 } },
            {"[",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x2F,0x00,0x00 } },
            {"]",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x30,0x00,0x00 } },
            {"\\",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x31,0x00,0x00 } },
            {";",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x33,0x00,0x00 } },
            {"'",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x34,0x00,0x00 } },
            {",",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x36,0x00,0x00 } },
            {".",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x37,0x00,0x00 } },
            {"/",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x38,0x00,0x00 } },
            {"CapsLock",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x39,0x00,0x00 } },
            {"F1",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x3A,0x00,0x00 } },
            {"F2",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x3B,0x00,0x00 } },
            {"F3",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x3C,0x00,0x00 } },
            {"F4",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x3D,0x00,0x00 } },
            {"F5",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x3E,0x00,0x00 } },
            {"F6",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x3F,0x00,0x00 } },
            {"F7",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x40,0x00,0x00 } },
            {"F8",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x41,0x00,0x00 } },
            {"F9",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x42,0x00,0x00 } },
            {"F10",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x43,0x00,0x00 } },
            {"F11",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x44,0x00,0x00 } },
            {"F12",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x45,0x00,0x00 } },
            {"PrtSc",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x46,0x00,0x00 } },
            {"Scroll",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x47,0x00,0x00 } },
            {"Pause",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x48,0x00,0x00 } },
            {"Insert",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x49,0x00,0x00 } },
            {"Home",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x4A,0x00,0x00 } },
            {"PageUp",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x4B,0x00,0x00 } },
            {"Delete",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x4C,0x00,0x00 } },
            {"End",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x4D,0x00,0x00 } },
            {"PageDown",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x4E,0x00,0x00 } },
            {"Right",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x4F,0x00,0x00 } },
            {"Left",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x50,0x00,0x00 } },
            {"Down",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x51,0x00,0x00 } },
            {"Up",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x52,0x00,0x00 } },
            {"NumLock",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x53,0x00,0x00 } },
            {"*",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x55,0x00,0x00 } },
            {"+",new byte[]{FUNC_KEYBOARD_EMU,0x00,0x57,0x00,0x00 } },
            {"LWin",new byte[]{FUNC_KEYBOARD_EMU,0x08,0x00,0x00,0x00 } },
            {"RWin",new byte[]{FUNC_KEYBOARD_EMU,0x80,0x00,0x00,0x00 } },
            {"LeftShift",new byte[]{FUNC_KEYBOARD_EMU,0x02,0x00,0x00,0x00} },
            {"RightShift",new byte[]{FUNC_KEYBOARD_EMU,0x20,0x00,0x00,0x00} },
            {"LeftCtrl",new byte[]{FUNC_KEYBOARD_EMU,0x01,0x00,0x00,0x00} },
            {"RightCtrl",new byte[]{FUNC_KEYBOARD_EMU,0x10,0x00,0x00,0x00} },
            {"LeftAlt",new byte[]{FUNC_KEYBOARD_EMU,0x04,0x00,0x00,0x00} },
            {"RightAlt",new byte[]{FUNC_KEYBOARD_EMU,0x40,0x00,0x00,0x00} }
        };

        /// <summary>
        /// The index used in the button offset formula, and for its first five values, the shift
        /// count of the BTNREMAP_ bits. Values run from 0 to 13, and 28 + 13 * 6 = 106 still fits
        /// in a byte.
        /// </summary>
        public enum BtnMacroDef : byte
        {
            LMouseBtn = 0,
            RMouseBtn = 1,
            MMouseBtn = 2,
            B4 = 3,
            B5 = 4,
            PrecisionBtn = 5,
            DPIBtn = 6,
            ProfileBtn = 7,
            /// <summary>
            /// No field in this class computes an offset from ThumbLBtn through ScrollWheelRight.
            /// MOUSE_THUMB_L, MOUSE_THUMB_R and the MOUSE_WHEEL_ fields are literals, so
            /// renumbering these members does not change them.
            /// </summary>
            ThumbLBtn = 8,
            ThumbRBtn = 9,
            ScrollWheelUp = 10,
            ScrollWheelDown = 11,
            ScrollWheelLeft = 12,
            ScrollWheelRight = 13,
        }
    }   
}
