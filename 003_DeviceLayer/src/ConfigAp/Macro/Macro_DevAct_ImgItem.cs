/*
 * Plain data item pairing an image path and its description with an action and its detail.
 */
namespace ConfigAp.Macro
{
    public class Macro_DevAct_ImgItem
    {
        public string Image_Source { get; set; }
        public string Image_Desp { get; set; }
        public string Image_Action { get; set; }
        public string Action_Detail { get; set; }
    }
}
