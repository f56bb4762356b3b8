/*
 * Parses the command line before the main window is built, then runs that window on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace Pr0fileEditorForms
{
    static class Program
    {
        /// <summary>
        /// Profile editor: Pr0fileEditorForms [file.pr0]
        /// </summary>
        [STAThread]
        static void Main( string[] args )
        {
            STCommandLineArgs.Parse( args );
            Application.EnableVisualStyles();
            Application.Run( new MainForm() );
        }
    }
}
