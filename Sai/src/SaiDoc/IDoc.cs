using System.Windows.Forms;

namespace SaiDoc
{
    /// <summary>
    /// A document: its file and its title.
    /// </summary>
    public interface IDoc
    {
        IDocFile File { get; }
        IDocTitle Title { get; }
    }

    /// <summary>
    /// Document file operations. The path forms read and write without any user interface;
    /// the others are the editor's commands: they prompt, show the file dialogs and call back the host.
    /// </summary>
    public interface IDocFile
    {
        void New();
        bool Open( string path );
        bool Save( string path );

        bool New( IDocFileOpsParams ops, IFileDialogSettings dialogs );
        bool Open( IDocFileOpsParams ops, IFileDialogSettings dialogs );
        bool Save( IDocFileOpsParams ops, IFileDialogSettings dialogs );
        bool SaveAs( IDocFileOpsParams ops, IFileDialogSettings dialogs );
        bool Close( IDocFileOpsParams ops, IFileDialogSettings dialogs );
    }

    /// <summary>
    /// Document title: the path of its file, empty while untitled.
    /// </summary>
    public interface IDocTitle
    {
        string Path { get; set; }
    }

    /// <summary>
    /// Host call backs around the document file operations.
    /// </summary>
    public interface IDocFileOpsParams
    {
        bool FileOpenFailed();
        bool FileSaveFailed();
        void OnNewDoc();
        void OnClosingDoc();
        void OnSavingDoc( string path );
        DialogResult PromptWantSaveDirtyDoc();
    }

    /// <summary>
    /// Host settings of the file dialogs.
    /// </summary>
    public interface IFileDialogSettings
    {
        void BeforeShowFileOpenDialog( OpenFileDialog ofd );
        void AfterShowFileOpenDialog( OpenFileDialog ofd );
        void BeforeShowFileSaveDialog( SaveFileDialog sfd );
        void AfterShowFileSaveDialog( SaveFileDialog sfd );
    }
}
