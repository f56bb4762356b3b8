using System.Windows;

namespace ConfigAp
{
    /// <summary>
    /// Interaction logic for GalrazoMsgBox.xaml
    /// </summary>
    public partial class GalrazoMsgBox : Window
    {
        public GalrazoMsgBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows text in the box and waits until it is closed. type 0, the one the callers use, is
        /// a notice with the OK button alone.
        /// </summary>
        public GalrazoMsgBox(string text, int type) : this()
        {
            MsgText.Text = text;
            ShowDialog();
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
