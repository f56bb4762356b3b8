using System.Windows.Forms;

namespace SaiInplaceEdit
{
    /// <summary>
    /// Keeps the one in-place edit control that is open over a view.
    /// </summary>
    public sealed class InplaceEditManager
    {
        static readonly InplaceEditManager m_instance = new InplaceEditManager();

        InplaceEditManager()
        {
        }

        /// <summary>
        /// Singleton instance.
        /// </summary>
        public static InplaceEditManager Instance { get { return m_instance; } }

        /// <summary>
        /// The edit control open now; null when none is.
        /// </summary>
        public Control Editor { get { return m_editor; } set { m_editor = value; } }

        /// <summary>
        /// End the open edit.
        /// </summary>
        /// <param name="commit">true: validate (keep) the edited value; false: drop it</param>
        public void Close( bool commit )
        {
            Control editor = m_editor;
            if( null == editor ) return;
            m_editor = null;

            ContainerControl owner = editor.Parent as ContainerControl;
            if( commit && null != owner )
            {
                owner.Validate();
            }
            editor.Parent = null;
            editor.Dispose();
        }

        Control m_editor;
    }
}
