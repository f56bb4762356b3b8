/*
 * Keeps a profile file together with its path and an unsaved-changes flag, and puts the editor's
 * file commands on top of the plain path operations. Each command that replaces or drops the
 * document calls Close first, which asks the host whether to save a dirty document. Commands
 * report through the IDocFileOpsParams callbacks and let IFileDialogSettings adjust each dialog
 * before and after it is shown. Only Dirty sets the flag; New and a successful Save clear it.
 */
using System;
using System.Windows.Forms;

using SaiFile;

namespace SaiDoc
{
    /// <summary>
    /// Document over a profile file: title, dirty state and the file commands.
    /// </summary>
    public class Doc : IDoc, IDocFile, IDocTitle
    {
        public Doc( Pr0file file )
        {
            m_file = file;
        }

        public IDocFile File { get { return this; } }

        public IDocTitle Title { get { return this; } }

        /// <summary>
        /// A null path is stored as empty, so HasTitle treats it as untitled and Save falls back to
        /// Save As.
        /// </summary>
        public string Path { get { return m_path; } set { m_path = value ?? String.Empty; } }

        public bool HasTitle { get { return !string.IsNullOrEmpty( m_path ); } }

        public bool IsDirty { get { return m_dirty; } }

        public void Dirty()
        {
            m_dirty = true;
        }

        //
        // File operations without user interface
        //
        public void New()
        {
            m_file.New();
            m_path = String.Empty;
            m_dirty = false;
        }

        public bool Open( string path )
        {
            // Resetting first means a failed open leaves an empty, untitled, clean document; the
            // path is taken only on success.
            New();
            if( !m_file.Open( path ) ) return false;
            m_path = path;
            return true;
        }

        public bool Save( string path )
        {
            // On failure the path and the dirty flag keep their old values.
            if( !m_file.Save( path ) ) return false;
            m_path = path;
            m_dirty = false;
            return true;
        }

        //
        // Commands
        //
        public bool New( IDocFileOpsParams ops, IFileDialogSettings dialogs )
        {
            if( !Close( ops, dialogs ) ) return false;
            New();
            ops.OnNewDoc();
            return true;
        }

        public bool Open( IDocFileOpsParams ops, IFileDialogSettings dialogs )
        {
            if( !Close( ops, dialogs ) ) return false;

            using( OpenFileDialog ofd = new OpenFileDialog() )
            {
                dialogs.BeforeShowFileOpenDialog( ofd );
                if( DialogResult.OK != ofd.ShowDialog() ) return false;
                dialogs.AfterShowFileOpenDialog( ofd );

                // When the file can't be read, the host's FileOpenFailed decides the result.
                // OnNewDoc runs in both cases because Open(path) has already replaced the
                // document.
                bool opened = Open( ofd.FileName );
                if( !opened )
                {
                    opened = ops.FileOpenFailed();
                }
                ops.OnNewDoc();
                return opened;
            }
        }

        public bool Save( IDocFileOpsParams ops, IFileDialogSettings dialogs )
        {
            if( !HasTitle ) return SaveAs( ops, dialogs );
            return SaveTo( m_path, ops );
        }

        public bool SaveAs( IDocFileOpsParams ops, IFileDialogSettings dialogs )
        {
            using( SaveFileDialog sfd = new SaveFileDialog() )
            {
                dialogs.BeforeShowFileSaveDialog( sfd );
                if( DialogResult.OK != sfd.ShowDialog() ) return false;
                dialogs.AfterShowFileSaveDialog( sfd );

                return SaveTo( sfd.FileName, ops );
            }
        }

        /// <summary>
        /// Drop the document; a dirty one asks first whether to save it.
        /// </summary>
        /// <returns>false when the user cancels or the save fails</returns>
        public bool Close( IDocFileOpsParams ops, IFileDialogSettings dialogs )
        {
            // Trace of an untitled dirty document answered Yes: Save finds no title and runs
            // SaveAs, and a confirmed dialog writes the file, which sets the path and clears the
            // flag. OnClosingDoc then runs and true is returned. Any answer other than Yes or No
            // stops here with false.
            if( m_dirty )
            {
                switch( ops.PromptWantSaveDirtyDoc() )
                {
                    case DialogResult.Yes:
                        if( !Save( ops, dialogs ) ) return false;
                        break;
                    case DialogResult.No:
                        break;
                    default:
                        return false;
                }
            }
            ops.OnClosingDoc();
            return true;
        }

        bool SaveTo( string path, IDocFileOpsParams ops )
        {
            // The host is given the target path before the write; a failed write returns whatever
            // FileSaveFailed answers.
            ops.OnSavingDoc( path );
            if( !Save( path ) ) return ops.FileSaveFailed();
            return true;
        }

        Pr0file m_file;
        string m_path = String.Empty;
        bool m_dirty;
    }
}
