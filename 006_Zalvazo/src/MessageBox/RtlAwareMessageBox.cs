using System.Globalization;
using System.Windows.Forms;

namespace Zalvazo.MessageBox
{
    /// <summary>
    /// Message box that reads right to left when the user interface culture does.
    /// </summary>
    public static class RtlAwareMessageBox
    {
        /// <summary>
        /// Message with an OK button.
        /// </summary>
        public static DialogResult MessageBoxOK( string text, string caption )
        {
            return ShowMessage( text, caption, MessageBoxButtons.OK );
        }

        /// <summary>
        /// Message with the buttons given.
        /// </summary>
        /// <returns>The button the user chose</returns>
        public static DialogResult ShowMessage( string text, string caption, MessageBoxButtons buttons )
        {
            MessageBoxOptions options = 0;
            if( CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft )
            {
                options = MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign;
            }
            return System.Windows.Forms.MessageBox.Show( text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, options );
        }
    }
}
