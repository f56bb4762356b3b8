using System.Windows;

namespace ConfigAp
{
    /// <summary>
    /// Interaction logic for GalrazoMsgBox.xaml
    /// </summary>
    public partial class GalrazoMsgBox : Window
    {
    }
}
