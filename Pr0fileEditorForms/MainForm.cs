/*
 * Builds the editor window around the profile document from ProfileDoc.Instance.Profile. A File
 * menu forwards New, Open, Save, Save As, Print and Print Preview to that document. The document's
 * handlers are subscribed to four profile events. Closing first goes through the document's Close
 * command, and the four subscriptions are removed only after the form has closed.
 */
using System;
using System.Windows.Forms;

using Zalvazo.CustomEvents;
using Zalvazo.CustomEvents.EventClasses;
using Zalvazo.ProfileEditorControl;

namespace Pr0fileEditorForms
{
    /// <summary>
    /// Editor main window: hosts the profile document and its file and print commands.
    /// </summary>
    public class MainForm : Form
    {
        public MainForm()
        {
            m_profileDoc = ProfileDoc.Instance.Profile;

            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem file = new ToolStripMenuItem( "&File" );
            // Each file command passes m_profileDoc as the first argument and its
            // FileDialogSettings as the second; the menu discards the bool result.
            file.DropDownItems.Add( Item( "m_new", "&New", ( s, e ) => m_profileDoc.Doc.File.New( m_profileDoc, m_profileDoc.FileDialogSettings ) ) );
            file.DropDownItems.Add( Item( "m_open", "&Open...", ( s, e ) => m_profileDoc.Doc.File.Open( m_profileDoc, m_profileDoc.FileDialogSettings ) ) );
            file.DropDownItems.Add( Item( "m_save", "&Save", ( s, e ) => m_profileDoc.Doc.File.Save( m_profileDoc, m_profileDoc.FileDialogSettings ) ) );
            file.DropDownItems.Add( Item( "m_saveAs", "Save &As...", ( s, e ) => m_profileDoc.Doc.File.SaveAs( m_profileDoc, m_profileDoc.FileDialogSettings ) ) );
            file.DropDownItems.Add( Item( "m_print", "&Print", ( s, e ) => m_profileDoc.Print( this ) ) );
            file.DropDownItems.Add( Item( "m_printPreview", "Print Pre&view...", ( s, e ) => m_profileDoc.PrintPreview( this ) ) );
            menu.Items.Add( file );
            MainMenuStrip = menu;
            Controls.Add( menu );
            Text = Localize.ProfileEditor;

            ProfileEvents events = ProfileEvents.EventsInstance.Events;
            events.ControlDataChange.Handlers += m_profileDoc.DataChangeHandler;
            events.ShiftStateAdded.Handlers += m_profileDoc.ShiftStateAddedHandler;
            events.ShiftStateDeleted.Handlers += m_profileDoc.ShiftStateDeletedHandler;
            events.SeedChanged.Handlers += m_profileDoc.CurrentSeedChanged;

            Load += m_profileDoc.OnLoadForm;
            // A false result from Close cancels the closing, so the window stays open.
            FormClosing += ( s, e ) => e.Cancel = !m_profileDoc.Doc.File.Close( m_profileDoc, m_profileDoc.FileDialogSettings );
            // Each += above has a matching -= here with the same events object and handler, so
            // none of the four subscriptions remains once the form has closed.
            FormClosed += ( s, e ) =>
            {
                events.ControlDataChange.Handlers -= m_profileDoc.DataChangeHandler;
                events.ShiftStateAdded.Handlers -= m_profileDoc.ShiftStateAddedHandler;
                events.ShiftStateDeleted.Handlers -= m_profileDoc.ShiftStateDeletedHandler;
                events.SeedChanged.Handlers -= m_profileDoc.CurrentSeedChanged;
            };
        }

        /// <summary>
        /// Name is set apart from the text so the item can be looked up by that key in its
        /// collection, for example DropDownItems["m_save"].
        /// </summary>
        static ToolStripMenuItem Item( string name, string text, EventHandler click )
        {
            ToolStripMenuItem item = new ToolStripMenuItem( text, null, click );
            item.Name = name;
            return item;
        }

        ProfileDoc m_profileDoc;
    }
}
