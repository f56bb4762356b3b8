/*
 * Drives the profile editor end to end through its main form: each test starts the form with
 * command-line arguments, clicks File menu items while a Dialogs instance answers the modal
 * dialogs they raise, then checks the shared ProfileDoc state and the files written under a
 * per-test temporary folder. Start must run before Menu or Doc is used, since it sets m_form and
 * the profiles folder. Dispose closes the form, answering No to any save prompt so a dirty
 * document cannot block teardown, and then deletes the folder. The document is a process-wide
 * singleton, so the tests share a collection that runs without parallelism.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Pr0fileEditorForms;
using SaiFile;
using SaiNode;
using SaiNode.Schema.SD;
using Xunit;
using Zalvazo.CustomEvents;
using Zalvazo.CustomEvents.EventClasses;
using Zalvazo.DeviceSeeds;
using Zalvazo.ProfileEditorControl;

namespace Tests.ProfileEditor
{
    /// <summary>The editor's forms and modal dialogs are process-wide: its tests run alone.</summary>
    [CollectionDefinition("ProfileEditor", DisableParallelization = true)]
    public class ProfileEditorCollection
    {
    }

    /// <summary>
    /// The profile editor run from its start: the main form, its menu and the real ProfileDoc singleton.
    /// </summary>
    [Collection("ProfileEditor")]
    public class ProfileEditorTests : IDisposable
    {
        /// <summary>
        /// A fresh folder per test instance, named from a GUID without hyphens, so one test's files
        /// never meet another's; the constructor creates it and Dispose removes it.
        /// </summary>
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "pe" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Null until Start is called; Dispose checks it, so a test that never starts the editor
        /// skips closing a form.
        /// </summary>
        MainForm m_form;

        /// <summary>
        /// Read through the singleton on every access rather than cached, so after a second Start
        /// it returns the new form's document.
        /// </summary>
        ProfileDoc Doc { get { return ProfileDoc.Instance.Profile; } }

        public ProfileEditorTests()
        {
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose()
        {
            if (m_form != null)
            {
                // Closing a dirty document raises the save prompt; answering No drops the changes
                // instead of writing them or cancelling the close. The using disposes the
                // answering timer once Close returns.
                using (new Dialogs(Dialogs.Answer(DialogResult.No))) m_form.Close();
                m_form.Dispose();
            }
            // The delete is recursive, so it also removes every file the tests saved through Save
            // or Save As.
            Directory.Delete(m_dir, true);
        }

        void Start(params string[] args)
        {
            // The arguments are parsed before the form is constructed, so the form starts with
            // them in place; the first test checks the resulting CommandLineProfile.
            STCommandLineArgs.Parse(args);
            m_form = new MainForm();
            m_form.Show();
            Doc.SetInitialDirectory(m_dir); // the profiles folder, as a host sets it
        }

        /// <summary>
        /// PerformClick runs any modal dialog loop before it returns, so by then every dialog has
        /// been answered in turn and its caption and text recorded. The Dialogs is disposed and
        /// still returned, so a test can read Shown afterwards.
        /// </summary>
        Dialogs Menu(string item, params Action<Form>[] answers)
        {
            Dialogs dialogs = new Dialogs(answers);
            // The first top-level menu item is taken as the File menu, and DropDownItems is
            // indexed by item name, such as "m_open".
            ToolStripMenuItem file = (ToolStripMenuItem)m_form.MainMenuStrip.Items[0];
            using (dialogs) file.DropDownItems[item].PerformClick();
            return dialogs;
        }

        /// <summary>
        /// Writes the text to a file of that name in the test folder, replacing any earlier file of
        /// the same name, and returns the full path.
        /// </summary>
        string File(string name, string text)
        {
            string path = Path.Combine(m_dir, name);
            System.IO.File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// Keeps only NodeControl children, in order, so two lists compare equal only when their
        /// controls have the same Hids in the same order.
        /// </summary>
        static uint[] Hids(Base list)
        {
            return list.OfType<NodeControl>().Select(c => c.Hid).ToArray();
        }

        /// <summary>
        /// OfType skips any child of the shift list that is not a Shift, such as the NotSavedNode
        /// that the tree test finds there.
        /// </summary>
        Shift FirstShift { get { return Doc.ShiftList.OfType<Shift>().First(); } }

        [Fact]
        public void StartsWithTheCommandLineProfileOrANewUntitledOne()
        {
            // an absolute path starts with '/' here: it comes among the unknown arguments
            string path = File("Mine.pr0", "<Profile Name=\"Mine\" Version=\"3\" />");
            // The path follows an unrecognised flag; the assertions show it is still taken as the
            // profile to open and becomes the document's title.
            Start("-x", path);
            Assert.Equal("Mine", Doc.CurrentProfile.Name);
            Assert.Equal(path, Doc.CommandLineProfile);
            Assert.Equal(path, Doc.Doc.Title.Path);
            Assert.False(Doc.IsDirty);
            // The first form is closed and disposed by hand so that a second Start can build a
            // fresh one; the document is clean, so no prompt appears and no Dialogs is needed.
            m_form.Close();
            m_form.Dispose();

            // With no arguments the editor falls back to an untitled, unloaded profile bound to
            // the current seed's controller.
            Start();
            Assert.Equal(Localize.Untitled, Doc.CurrentProfile.Name);
            Assert.False(Doc.IsProfileLoaded);
            Assert.Equal(Seeds.Instance.CurSeed.Controller.Guid, Doc.CurrentController.Guid);
        }

        [Fact]
        public void BuildsTheProfileTreeForTheSeed()
        {
            Start();
            Profile profile = Doc.CurrentProfile;
            Assert.NotNull(profile.FindChild(CommandList.StaticTag));
            Assert.NotNull(profile.FindChild(BlastList.StaticTag));

            ControlList controls = (ControlList)Doc.CurrentController.FindChild(ControlList.StaticTag);
            uint[] order = Hids(controls);
            // The seed gives nine controls, and the Hid order of the control list is the order the
            // shift's assignment list and its Controls must follow.
            Assert.Equal(9, order.Length);
            Assert.Equal(order, controls.Controls.Select(c => c.Hid));
            Assert.NotNull(Doc.ShiftList.FindChild(NotSavedNode.StaticTag));

            Shift shift = FirstShift;
            Assert.NotNull(shift.FindChild(SelectionSet.StaticTag));
            Base assignments = shift.FindChild(AssignmentList.StaticTag);
            Assert.Equal(order, Hids(assignments));
            Assert.Equal(order, shift.Controls.Select(c => c.Hid));
            // Assert.Same shows that each shift control holds the control list's own node as its
            // template, not a copy of it.
            Assert.Same(controls.GetChild(0), shift.Controls[0].Template);

            ControlHat hat = assignments.OfType<ControlHat>().Single();
            // The hat gets one band for each value from 0 through 8, nine bands in all.
            Assert.Equal(Enumerable.Range(0, 9).Select(v => (uint)v), hat.FindChild(Bands.StaticTag).OfType<Band>().Select(b => b.Value));
            ControlAxis[] axes = assignments.OfType<ControlAxis>().ToArray();
            Assert.NotNull(axes.Single(a => a.RoleType == PersistRole.EnumRoleType.MouseX).FindChild(MouseX.StaticTag));
            Assert.NotNull(axes.Single(a => a.RoleType == PersistRole.EnumRoleType.MouseY).FindChild(MouseY.StaticTag));
            // The plain axis has exactly one band, and its value is 100.
            Band axisBand = axes.Single(a => a.RoleType == PersistRole.EnumRoleType.Axis).FindChild(Bands.StaticTag).OfType<Band>().Single();
            Assert.Equal(100u, axisBand.Value);
        }

        [Fact]
        public void ReordersAProfilesAssignmentsAndFillsItsHatBands()
        {
            Guid controller = Seeds.Instance.CurSeed.Controller.Guid;
            Guid command = Guid.NewGuid();
            // The file lists the assignments out of Hid order and gives the hat only a band of
            // value 3, so the loader must both reorder the assignments and fill in the missing
            // bands.
            string path = File("Old.pr0",
                "<Profile Name=\"Old\" Version=\"3\"><ControllerList><Controller Guid=\"" + controller + "\"><ShiftList>" +
                "<Shift Guid=\"" + Guid.NewGuid() + "\"><AssignmentList>" +
                "<ControlButton Hid=\"589826\" Name=\"Mine\" RoleType=\"BandTable\" />" +
                "<ControlHat Hid=\"65593\" RoleType=\"Bands\"><Bands><Band Value=\"3\" Command=\"" + command + "\" /></Bands></ControlHat>" +
                "<ControlButton Hid=\"589825\" RoleType=\"BandTable\" />" +
                "</AssignmentList></Shift></ShiftList></Controller></ControllerList></Profile>");
            // The trailing slash makes the working directory the base for MakeRelativeUri, so the
            // argument is a relative file name rather than an absolute path.
            Start(new Uri(Environment.CurrentDirectory + "/").MakeRelativeUri(new Uri(path)).ToString()); // the file name argument

            ControlList controls = (ControlList)Doc.CurrentController.FindChild(ControlList.StaticTag);
            // Loading fills the controller's control list out to nine controls, and the
            // assignments are put into that same order.
            Assert.Equal(9, controls.NChildren);
            Base assignments = FirstShift.FindChild(AssignmentList.StaticTag);
            Assert.Equal(Hids(controls), Hids(assignments));
            Assert.Null(assignments.GetChild(1).Name);
            Band[] bands = assignments.OfType<ControlHat>().Single().FindChild(Bands.StaticTag).OfType<Band>().ToArray();
            // The hat's single band grows to nine, valued 0 to 8, and the band at index 3 keeps
            // the command that the file gave to value 3.
            Assert.Equal(Enumerable.Range(0, 9).Select(v => (uint)v), bands.Select(b => b.Value));
            Assert.Equal(command, bands[3].Command);
        }

        [Fact]
        public void OpensAProfileThroughTheDialogAndTellsWhenOneCantBeRead()
        {
            string good = File("Good.pr0", "<Profile Name=\"Good\" Version=\"3\" />");
            string bad = File("Bad.pr0", "not a profile");
            Start();

            // FileName types the path into the dialog's editable combo box and then clicks the
            // accept button.
            Menu("m_open", Dialogs.FileName(good));
            Assert.Equal("Good", Doc.CurrentProfile.Name);
            Assert.Equal(good, Doc.Doc.Title.Path);

            // Shown[0] is the file dialog and Shown[1] the error box, whose caption is empty;
            // after the failure the document falls back to a new untitled profile.
            Dialogs shown = Menu("m_open", Dialogs.FileName(bad), Dialogs.Accept);
            Assert.Equal("|" + Localize.FileOpenFailed, shown.Shown[1]);
            Assert.Equal(Localize.Untitled, Doc.CurrentProfile.Name);
            Assert.False(Doc.IsProfileLoaded);
        }

        [Fact]
        public void SavesAndSavesAsUnderTheFilesName()
        {
            Start();
            string path = Path.Combine(m_dir, "Custom.pr0");
            // An untitled document opens a file dialog on Save, and the profile takes its name
            // from the chosen file name without extension: "Custom" from Custom.pr0.
            Menu("m_save", Dialogs.FileName(path));
            Assert.Equal("Custom", Doc.CurrentProfile.Name);
            Assert.Equal(path, Doc.Doc.Title.Path);
            Assert.False(Doc.IsDirty);

            Pr0file file = new Pr0file();
            Assert.True(file.Open(path));
            Assert.Equal("Custom", file.Root.Name);
            // The saved file is opened independently of the editor to prove that the controller
            // was written with its Member child.
            Controller saved = ProfileParts.FindController((Profile)file.Root, Doc.CurrentController.Guid);
            Assert.NotNull(saved.FindChild(Member.StaticTag));

            Doc.SetDirty();
            // Once the document has a path, Save writes straight to it without any dialog, so
            // Shown stays empty and the dirty flag is cleared.
            Assert.Empty(Menu("m_save").Shown);
            Assert.False(Doc.IsDirty);

            // a titled .pr0 document offers the Profiles filter
            string other = Path.Combine(m_dir, "Other.pr0");
            Dialogs saveAs = Menu("m_saveAs", Dialogs.FileName(other));
            // Each entry is the caption, a bar, then the dialog's text; for a file dialog that is
            // the selected text of its drop-down list combo box.
            Assert.Equal("Save As|" + Localize.Profiles, saveAs.Shown[0]);
            Assert.Equal("Other", Doc.CurrentProfile.Name);
            Assert.True(System.IO.File.Exists(other));
        }

        [Fact]
        public void AsksBeforeADirtyDocumentIsDropped()
        {
            string path = File("Kept.pr0", "<Profile Name=\"Kept\" Version=\"3\" />");
            Start(path);
            Doc.SetDirty();
            // The expected prompt has the editor's name as its caption and, as its text, the save
            // question formatted with the document's path.
            string prompt = Localize.ProfileEditor + "|" + string.Format(Localize.DoUWant2SaveChanges2, path);

            // Cancel leaves the document dirty and still titled with the same path.
            Dialogs cancel = Menu("m_new", Dialogs.Answer(DialogResult.Cancel));
            Assert.Equal(prompt, cancel.Shown.Single());
            Assert.True(Doc.IsDirty);
            Assert.Equal(path, Doc.Doc.Title.Path);

            // The file is overwritten with unreadable text, so reading the name "Kept" back
            // afterwards can only come from the save that Accept triggers.
            File("Kept.pr0", "stale");
            Menu("m_new", Dialogs.Accept);
            // The Func is invoked at once, so the saved file is opened and its root name read
            // within a single expression.
            Assert.Equal("Kept", new Func<string>(() => { Pr0file f = new Pr0file(); f.Open(path); return f.Root.Name; })());
            Assert.False(Doc.IsProfileLoaded);

            Doc.SetDirty();
            // No drops the changes: the new document comes up clean.
            Menu("m_new", Dialogs.Answer(DialogResult.No));
            Assert.False(Doc.IsDirty);
        }

        [Fact]
        public void SavesAnEmptyProfileFile()
        {
            Start();
            string path = Path.Combine(m_dir, "Empty.pr0");
            // The profile takes its name from the file name ("Empty"), gets version 3 and a
            // controller for the current seed, and the document is titled with the path.
            Doc.SaveEmptyProfile(path);

            Pr0file file = new Pr0file();
            Assert.True(file.Open(path));
            Profile profile = (Profile)file.Root;
            Assert.Equal("Empty", profile.Name);
            Assert.Equal(3u, profile.Version);
            Assert.NotNull(ProfileParts.FindController(profile, Seeds.Instance.CurSeed.Controller.Guid));
            Assert.Equal(path, Doc.Doc.Title.Path);
        }

        [Fact]
        public void DataChangesMarkTheDocumentDirtyAndShiftStatesReindex()
        {
            Start();
            ProfileEvents events = ProfileEvents.EventsInstance.Events;
            Shift shift = FirstShift;
            Base button = shift.FindChild(AssignmentList.StaticTag).GetChild(0);
            // Save is cleared first so that the broadcast can be seen setting it again.
            button.Save = false;

            events.ControlDataChange.Broadcast(new ControlDataChangeArgs(button));
            Assert.True(Doc.IsDirty);
            Assert.True(button.Save);

            // The clone joins the shift list under a new Guid that falls back to the first shift;
            // the ShiftStateAdded broadcast then gives both shifts nine Controls that share the
            // same template nodes.
            Shift added = (Shift)shift.CloneEnsureSave(Doc.ShiftList);
            added.Guid = Guid.NewGuid();
            added.Fallback = shift.Guid;
            events.ShiftStateAdded.Broadcast(new ShiftStateAddedArgs());
            Assert.Equal(9, shift.Controls.Count);
            Assert.Equal(9, added.Controls.Count);
            Assert.Same(shift.Controls[0].Template, added.Controls[0].Template);

            // Once the first shift is detached, the deletion broadcast makes the remaining shift
            // fall back to itself, because its fallback target is gone.
            shift.Parent = null;
            events.ShiftStateDeleted.Broadcast(new ShiftStateDeletedArgs());
            Assert.Equal(added.Guid, added.Fallback);
        }

        [Fact]
        public void PrintsAndPreviewsThroughWelraVex()
        {
            Start();
            string name = null;
            int pages = 0;
            // Answers the preview dialog: it records the document's name and counts pages, looping
            // while HasMorePages is set but at most five times, so a document that never ends
            // cannot hang the test.
            Action<Form> preview = f =>
            {
                // Mono's preview control draws nothing without an installed printer: the pages are drawn
                // here from the dialog's document as a print controller does.
                PrintDocument document = ((PrintPreviewDialog)f).Document;
                name = document.DocumentName;
                Raise(document, "OnBeginPrint", new PrintEventArgs());
                PrintPageEventArgs e;
                do
                {
                    using (Bitmap page = new Bitmap(1100, 850))
                    using (Graphics g = Graphics.FromImage(page))
                    {
                        // The margin rectangle sits 50 and 40 in from the edges of the 1100 by 850
                        // page, leaving a 1000 by 770 printable area.
                        e = new PrintPageEventArgs(g, new Rectangle(50, 40, 1000, 770), new Rectangle(0, 0, 1100, 850), document.DefaultPageSettings);
                        Raise(document, "OnPrintPage", e);
                        pages++;
                    }
                } while (e.HasMorePages && pages < 5);
                f.Close();
            };
            // without a printer Mono's preview control, as it draws, tells so in an error box over the preview
            if (PrinterSettings.InstalledPrinters.Count == 0) Menu("m_printPreview", Dialogs.Accept, preview);
            else Menu("m_printPreview", preview);
            // The document name is the print prefix followed by the profile name, and the new
            // untitled profile fits on one page.
            Assert.Equal(Localize.PrintDocumentName + Localize.Untitled, name);
            Assert.Equal(1, pages);

            // printing goes to the default printer; here there is none
            Exception x = Record.Exception(() => Menu("m_print"));
            // Without an installed printer, the print command's InvalidPrinterException comes out
            // through PerformClick and Menu; with a printer, the command must complete.
            if (PrinterSettings.InstalledPrinters.Count == 0) Assert.IsType<InvalidPrinterException>(x);
            else Assert.Null(x);
        }

        /// <summary>
        /// OnBeginPrint and OnPrintPage are protected, so they are called through reflection with
        /// the non-public instance flags; they raise the events that the editor's print handlers
        /// listen on.
        /// </summary>
        static void Raise(PrintDocument document, string method, EventArgs e)
        {
            typeof(PrintDocument).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(document, new object[] { e });
        }
    }
}
