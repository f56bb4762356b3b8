/*
 * Menu entry for picking a device action: image source, detail, description and source-operation
 * text, plus an integer item count.
 */
using System.ComponentModel;

namespace ConfigAp.Macro
{
    public class Macro_DevAct_SelItemData : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public string Image_Source { get; set; }
        public string Image_Detail { get; set; }
        public string Image_Desp { get; set; }
        public string Image_SourceOP { get; set; }
        public int ItemCounts { get; set; }
    }
}
