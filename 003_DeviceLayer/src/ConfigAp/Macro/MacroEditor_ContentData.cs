/*
 * Row model for one macro editor line. Index holds the row number, defTime and defUnit give the
 * delay amount and its unit, and the remaining strings carry the action image path and the key and
 * description texts shown for the action.
 */
using System.ComponentModel;

namespace ConfigAp.Macro
{
    public class MacroEditor_ContentData : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        //序号
        public int Index { get; set; }

        //延迟时间
        public int defTime { get; set; }

        //延迟时间单位
        public string defUnit { get; set; }

        //动作图标
        public string ActionImage_Source { get; set; }

        //动作
        public string ActionImage_Single_Comb { get; set; }

        //kB按键
        public string kB_Data { get; set; }

        //动作格式描述
        public string SrcOp_Desp { get; set; }

        //动作描述
        public string Action_Desp { get; set; }
        //动作图片描述
        public string ActionImage_Desp { get; set; }
    }
}
