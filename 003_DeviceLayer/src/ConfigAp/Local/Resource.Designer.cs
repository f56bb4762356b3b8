namespace ConfigAp.Local {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ConfigAp.Local.Resource", typeof(Resource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string m_Add {
            get {
                return ResourceManager.GetString("m_Add", resourceCulture);
            }
        }
        
        public static string m_AllMin {
            get {
                return ResourceManager.GetString("m_AllMin", resourceCulture);
            }
        }
        
        public static string m_AllMute {
            get {
                return ResourceManager.GetString("m_AllMute", resourceCulture);
            }
        }
        
        public static string m_Attribute {
            get {
                return ResourceManager.GetString("m_Attribute", resourceCulture);
            }
        }
        
        public static string m_BackwordBtn {
            get {
                return ResourceManager.GetString("m_BackwordBtn", resourceCulture);
            }
        }
        
        public static string m_Calc {
            get {
                return ResourceManager.GetString("m_Calc", resourceCulture);
            }
        }
        
        public static string m_Capa {
            get {
                return ResourceManager.GetString("m_Capa", resourceCulture);
            }
        }
        
        public static string m_CenterWheel {
            get {
                return ResourceManager.GetString("m_CenterWheel", resourceCulture);
            }
        }
        
        public static string m_ChangeFileName {
            get {
                return ResourceManager.GetString("m_ChangeFileName", resourceCulture);
            }
        }
        
        public static string m_Close {
            get {
                return ResourceManager.GetString("m_Close", resourceCulture);
            }
        }
        
        public static string m_Color {
            get {
                return ResourceManager.GetString("m_Color", resourceCulture);
            }
        }
        
        public static string m_Contact {
            get {
                return ResourceManager.GetString("m_Contact", resourceCulture);
            }
        }
        
        public static string m_Copy {
            get {
                return ResourceManager.GetString("m_Copy", resourceCulture);
            }
        }
        
        public static string m_Cut {
            get {
                return ResourceManager.GetString("m_Cut", resourceCulture);
            }
        }
        
        public static string m_DataUpdate {
            get {
                return ResourceManager.GetString("m_DataUpdate", resourceCulture);
            }
        }
        
        public static string m_Delete {
            get {
                return ResourceManager.GetString("m_Delete", resourceCulture);
            }
        }
        
        public static string m_Dev {
            get {
                return ResourceManager.GetString("m_Dev", resourceCulture);
            }
        }
        
        public static string m_Done {
            get {
                return ResourceManager.GetString("m_Done", resourceCulture);
            }
        }
        
        public static string m_Down {
            get {
                return ResourceManager.GetString("m_Down", resourceCulture);
            }
        }
        
        public static string m_DownLoad {
            get {
                return ResourceManager.GetString("m_DownLoad", resourceCulture);
            }
        }
        
        public static string m_DPIBtn {
            get {
                return ResourceManager.GetString("m_DPIBtn", resourceCulture);
            }
        }
        
        public static string m_DPIFreqTips {
            get {
                return ResourceManager.GetString("m_DPIFreqTips", resourceCulture);
            }
        }
        
        public static string m_Export {
            get {
                return ResourceManager.GetString("m_Export", resourceCulture);
            }
        }
        
        public static string m_FirmwareVer {
            get {
                return ResourceManager.GetString("m_FirmwareVer", resourceCulture);
            }
        }
        
        public static string m_Favorites {
            get {
                return ResourceManager.GetString("m_Favorites", resourceCulture);
            }
        }
        
        public static string m_FileProc {
            get {
                return ResourceManager.GetString("m_FileProc", resourceCulture);
            }
        }
        
        public static string m_ForewardBtn {
            get {
                return ResourceManager.GetString("m_ForewardBtn", resourceCulture);
            }
        }
        
        public static string m_FrontWheel {
            get {
                return ResourceManager.GetString("m_FrontWheel", resourceCulture);
            }
        }
        
        public static string m_Import {
            get {
                return ResourceManager.GetString("m_Import", resourceCulture);
            }
        }
        
        public static string m_Insert {
            get {
                return ResourceManager.GetString("m_Insert", resourceCulture);
            }
        }
        
        public static string m_Keyboard {
            get {
                return ResourceManager.GetString("m_Keyboard", resourceCulture);
            }
        }
        
        public static string m_KeyStroke {
            get {
                return ResourceManager.GetString("m_KeyStroke", resourceCulture);
            }
        }
        
        public static string m_lab_DPI {
            get {
                return ResourceManager.GetString("m_lab_DPI", resourceCulture);
            }
        }
        
        public static string m_lab_Sen {
            get {
                return ResourceManager.GetString("m_lab_Sen", resourceCulture);
            }
        }
        
        public static string m_LaunchMail {
            get {
                return ResourceManager.GetString("m_LaunchMail", resourceCulture);
            }
        }
        
        public static string m_LeftBtn {
            get {
                return ResourceManager.GetString("m_LeftBtn", resourceCulture);
            }
        }
        
        public static string m_LeftDubClk {
            get {
                return ResourceManager.GetString("m_LeftDubClk", resourceCulture);
            }
        }
        
        public static string m_LeftWheel {
            get {
                return ResourceManager.GetString("m_LeftWheel", resourceCulture);
            }
        }
        
        public static string m_Light {
            get {
                return ResourceManager.GetString("m_Light", resourceCulture);
            }
        }
        
        public static string m_LightBreath {
            get {
                return ResourceManager.GetString("m_LightBreath", resourceCulture);
            }
        }
        
        public static string m_LightBright {
            get {
                return ResourceManager.GetString("m_LightBright", resourceCulture);
            }
        }
        
        public static string m_LightNits {
            get {
                return ResourceManager.GetString("m_LightNits", resourceCulture);
            }
        }
        
        public static string m_LightOff {
            get {
                return ResourceManager.GetString("m_LightOff", resourceCulture);
            }
        }
        
        public static string m_LightOn {
            get {
                return ResourceManager.GetString("m_LightOn", resourceCulture);
            }
        }
        
        public static string m_LightSec {
            get {
                return ResourceManager.GetString("m_LightSec", resourceCulture);
            }
        }
        
        public static string m_LightSpect {
            get {
                return ResourceManager.GetString("m_LightSpect", resourceCulture);
            }
        }
        
        public static string m_LightSpeed {
            get {
                return ResourceManager.GetString("m_LightSpeed", resourceCulture);
            }
        }
        
        public static string m_LightTitle {
            get {
                return ResourceManager.GetString("m_LightTitle", resourceCulture);
            }
        }
        
        public static string m_LinkMousePage {
            get {
                return ResourceManager.GetString("m_LinkMousePage", resourceCulture);
            }
        }
        
        public static string m_Load {
            get {
                return ResourceManager.GetString("m_Load", resourceCulture);
            }
        }
        
        public static string m_Loop {
            get {
                return ResourceManager.GetString("m_Loop", resourceCulture);
            }
        }
        
        public static string m_MacroDelay {
            get {
                return ResourceManager.GetString("m_MacroDelay", resourceCulture);
            }
        }
        
        public static string m_MacroEditor {
            get {
                return ResourceManager.GetString("m_MacroEditor", resourceCulture);
            }
        }
        
        public static string m_MacroExecMethod {
            get {
                return ResourceManager.GetString("m_MacroExecMethod", resourceCulture);
            }
        }
        
        public static string m_MacroFileName {
            get {
                return ResourceManager.GetString("m_MacroFileName", resourceCulture);
            }
        }
        
        public static string m_MacroHold {
            get {
                return ResourceManager.GetString("m_MacroHold", resourceCulture);
            }
        }
        
        public static string m_MacroImport {
            get {
                return ResourceManager.GetString("m_MacroImport", resourceCulture);
            }
        }
        
        public static string m_MacroInfi {
            get {
                return ResourceManager.GetString("m_MacroInfi", resourceCulture);
            }
        }
        
        public static string m_MacroLoopEnd {
            get {
                return ResourceManager.GetString("m_MacroLoopEnd", resourceCulture);
            }
        }
        
        public static string m_MacroLoopStart {
            get {
                return ResourceManager.GetString("m_MacroLoopStart", resourceCulture);
            }
        }
        
        public static string m_MacroMouseCatch {
            get {
                return ResourceManager.GetString("m_MacroMouseCatch", resourceCulture);
            }
        }
        
        public static string m_MacroRec {
            get {
                return ResourceManager.GetString("m_MacroRec", resourceCulture);
            }
        }
        
        public static string m_MacroRepeat {
            get {
                return ResourceManager.GetString("m_MacroRepeat", resourceCulture);
            }
        }
        
        public static string m_MacroRptTimes {
            get {
                return ResourceManager.GetString("m_MacroRptTimes", resourceCulture);
            }
        }
        
        public static string m_MacroSet {
            get {
                return ResourceManager.GetString("m_MacroSet", resourceCulture);
            }
        }
        
        public static string m_MacroTimes {
            get {
                return ResourceManager.GetString("m_MacroTimes", resourceCulture);
            }
        }
        
        public static string m_MacroWrite {
            get {
                return ResourceManager.GetString("m_MacroWrite", resourceCulture);
            }
        }
        
        public static string m_Max {
            get {
                return ResourceManager.GetString("m_Max", resourceCulture);
            }
        }
        
        public static string m_media_Next {
            get {
                return ResourceManager.GetString("m_media_Next", resourceCulture);
            }
        }
        
        public static string m_media_Previous {
            get {
                return ResourceManager.GetString("m_media_Previous", resourceCulture);
            }
        }
        
        public static string m_Min {
            get {
                return ResourceManager.GetString("m_Min", resourceCulture);
            }
        }
        
        public static string m_mode {
            get {
                return ResourceManager.GetString("m_mode", resourceCulture);
            }
        }
        
        public static string m_mode1 {
            get {
                return ResourceManager.GetString("m_mode1", resourceCulture);
            }
        }
        
        public static string m_mode2 {
            get {
                return ResourceManager.GetString("m_mode2", resourceCulture);
            }
        }
        
        public static string m_mode3 {
            get {
                return ResourceManager.GetString("m_mode3", resourceCulture);
            }
        }
        
        public static string m_mode4 {
            get {
                return ResourceManager.GetString("m_mode4", resourceCulture);
            }
        }
        
        public static string m_mode5 {
            get {
                return ResourceManager.GetString("m_mode5", resourceCulture);
            }
        }
        
        public static string m_modeDef {
            get {
                return ResourceManager.GetString("m_modeDef", resourceCulture);
            }
        }
        
        public static string m_Mouse {
            get {
                return ResourceManager.GetString("m_Mouse", resourceCulture);
            }
        }
        
        public static string m_Mouse_S1 {
            get {
                return ResourceManager.GetString("m_Mouse_S1", resourceCulture);
            }
        }
        
        public static string m_Mouse_S2 {
            get {
                return ResourceManager.GetString("m_Mouse_S2", resourceCulture);
            }
        }
        
        public static string m_Mouse_S3 {
            get {
                return ResourceManager.GetString("m_Mouse_S3", resourceCulture);
            }
        }
        
        public static string m_Mouse_S4 {
            get {
                return ResourceManager.GetString("m_Mouse_S4", resourceCulture);
            }
        }
        
        public static string m_Mouse_S5 {
            get {
                return ResourceManager.GetString("m_Mouse_S5", resourceCulture);
            }
        }
        
        public static string m_MouseAtttibute {
            get {
                return ResourceManager.GetString("m_MouseAtttibute", resourceCulture);
            }
        }
        
        public static string m_MouseBottTp {
            get {
                return ResourceManager.GetString("m_MouseBottTp", resourceCulture);
            }
        }
        
        public static string m_MouseEnXY {
            get {
                return ResourceManager.GetString("m_MouseEnXY", resourceCulture);
            }
        }
        
        public static string m_MouseStage {
            get {
                return ResourceManager.GetString("m_MouseStage", resourceCulture);
            }
        }
        
        public static string m_MouseStageNum {
            get {
                return ResourceManager.GetString("m_MouseStageNum", resourceCulture);
            }
        }
        
        public static string m_MouseTopTp {
            get {
                return ResourceManager.GetString("m_MouseTopTp", resourceCulture);
            }
        }
        
        public static string m_MouseWinSetting {
            get {
                return ResourceManager.GetString("m_MouseWinSetting", resourceCulture);
            }
        }
        
        public static string m_MultiMedia {
            get {
                return ResourceManager.GetString("m_MultiMedia", resourceCulture);
            }
        }
        
        public static string m_MyComp {
            get {
                return ResourceManager.GetString("m_MyComp", resourceCulture);
            }
        }
        
        public static string m_Network {
            get {
                return ResourceManager.GetString("m_Network", resourceCulture);
            }
        }
        
        public static string m_New {
            get {
                return ResourceManager.GetString("m_New", resourceCulture);
            }
        }
        
        public static string m_NewMacro {
            get {
                return ResourceManager.GetString("m_NewMacro", resourceCulture);
            }
        }
        
        public static string m_NewTab {
            get {
                return ResourceManager.GetString("m_NewTab", resourceCulture);
            }
        }
        
        public static string m_Next {
            get {
                return ResourceManager.GetString("m_Next", resourceCulture);
            }
        }
        
        public static string m_office {
            get {
                return ResourceManager.GetString("m_office", resourceCulture);
            }
        }
        
        public static string m_Open {
            get {
                return ResourceManager.GetString("m_Open", resourceCulture);
            }
        }
        
        public static string m_Paste {
            get {
                return ResourceManager.GetString("m_Paste", resourceCulture);
            }
        }
        
        public static string m_PlayPause {
            get {
                return ResourceManager.GetString("m_PlayPause", resourceCulture);
            }
        }
        
        public static string m_PollRate {
            get {
                return ResourceManager.GetString("m_PollRate", resourceCulture);
            }
        }
        
        public static string m_PrecBtn {
            get {
                return ResourceManager.GetString("m_PrecBtn", resourceCulture);
            }
        }
        
        public static string m_Previous {
            get {
                return ResourceManager.GetString("m_Previous", resourceCulture);
            }
        }
        
        public static string m_Print {
            get {
                return ResourceManager.GetString("m_Print", resourceCulture);
            }
        }
        
        public static string m_Property {
            get {
                return ResourceManager.GetString("m_Property", resourceCulture);
            }
        }
        
        public static string m_RearWheel {
            get {
                return ResourceManager.GetString("m_RearWheel", resourceCulture);
            }
        }
        
        public static string m_Record {
            get {
                return ResourceManager.GetString("m_Record", resourceCulture);
            }
        }
        
        public static string m_Redo {
            get {
                return ResourceManager.GetString("m_Redo", resourceCulture);
            }
        }
        
        public static string m_Refresh {
            get {
                return ResourceManager.GetString("m_Refresh", resourceCulture);
            }
        }
        
        public static string m_Repeat {
            get {
                return ResourceManager.GetString("m_Repeat", resourceCulture);
            }
        }
        
        public static string m_RightBtn {
            get {
                return ResourceManager.GetString("m_RightBtn", resourceCulture);
            }
        }
        
        public static string m_RightWheel {
            get {
                return ResourceManager.GetString("m_RightWheel", resourceCulture);
            }
        }
        
        public static string m_Save {
            get {
                return ResourceManager.GetString("m_Save", resourceCulture);
            }
        }
        
        public static string m_SaveAs {
            get {
                return ResourceManager.GetString("m_SaveAs", resourceCulture);
            }
        }
        
        public static string m_Scrp_File {
            get {
                return ResourceManager.GetString("m_Scrp_File", resourceCulture);
            }
        }
        
        public static string m_Search {
            get {
                return ResourceManager.GetString("m_Search", resourceCulture);
            }
        }
        
        public static string m_SelAll {
            get {
                return ResourceManager.GetString("m_SelAll", resourceCulture);
            }
        }
        
        public static string m_ShutDown {
            get {
                return ResourceManager.GetString("m_ShutDown", resourceCulture);
            }
        }
        
        public static string m_SoftVer {
            get {
                return ResourceManager.GetString("m_SoftVer", resourceCulture);
            }
        }
        
        public static string m_StandBy {
            get {
                return ResourceManager.GetString("m_StandBy", resourceCulture);
            }
        }
        
        public static string m_Stop {
            get {
                return ResourceManager.GetString("m_Stop", resourceCulture);
            }
        }
        
        public static string m_Support {
            get {
                return ResourceManager.GetString("m_Support", resourceCulture);
            }
        }
        
        public static string m_Undo {
            get {
                return ResourceManager.GetString("m_Undo", resourceCulture);
            }
        }
        
        public static string m_Up {
            get {
                return ResourceManager.GetString("m_Up", resourceCulture);
            }
        }
        
        public static string m_VolDn {
            get {
                return ResourceManager.GetString("m_VolDn", resourceCulture);
            }
        }
        
        public static string m_VolUp {
            get {
                return ResourceManager.GetString("m_VolUp", resourceCulture);
            }
        }
        
        public static string m_ZoomIn {
            get {
                return ResourceManager.GetString("m_ZoomIn", resourceCulture);
            }
        }
        
        public static string m_ZoomOut {
            get {
                return ResourceManager.GetString("m_ZoomOut", resourceCulture);
            }
        }
    }
}
