/*
 * Temporary, until MainWindow.xaml and 003's MainWindow.xaml.cs are built (they hold these two
 * statics): compiled only while no MainWindow.xaml exists (ConfigAp.csproj). Delete it then.
 */
using System.Collections.Generic;

namespace ConfigAp
{
    public partial class MainWindow : System.Windows.Window
    {
        public static Dictionary<string, bool> MenuFuncBtnStatus = new Dictionary<string, bool>();
        public static bool IsBtnfuncSel = false;
    }
}
