using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using System.IO;

using Zalvazo.MessageBox;

using Zalvazo.File;
using Zalvazo.CustomEvents;
using Zalvazo.CustomEvents.EventClasses;
using Zalvazo.DeviceSeeds;
using Zalvazo.ProfileControl;

using SaiDoc;

using SaiInplaceEdit;

using SaiNode;
using SaiNode.Schema.SD;

using WelraVex;
using Pr0fileEditorForms;

namespace Zalvazo.ProfileEditorControl
{
    /// <summary>
    /// Singleton used for Profile Data.
    /// </summary>
    public class ProfileDoc : IDocFileOpsParams, IFileDialogSettings
    {
        /// <summary>
        /// Singleton class holder.
        /// </summary>
        public class Instance
        {
            /// <summary>
            /// Singleton instance.
            /// </summary>
            static readonly object Padlock = new object();
            static volatile ProfileDoc m_instance = null;

            /// <summary>
            /// Profile Api entry point.
            /// </summary>
            public static ProfileDoc Profile
            {
                get
                {
                    if (null == m_instance)
                    {
                        lock (Padlock)
                        {
                            if (null == m_instance)
                            {
                                m_instance = new ProfileDoc();
                            }
                        }
                    }
                    return m_instance;
                }
            }
        }

        /// <summary>
        /// Construction.
        /// </summary>
        public ProfileDoc()
        {
            m_profile = new SDFile();
            m_doc = new Doc( m_profile );
        }

        //
        // Properties
        //
        /// <summary>
        /// Document access.
        /// </summary>
        public IDoc Doc { get { return m_doc; } }

        public IFileDialogSettings FileDialogSettings { get { return this; } }

        /// <summary>
        /// Current controller access.
        /// </summary>
        public Controller CurrentController
        {
            get { return ProfileParts.Instance.Controller; }
            set { ProfileParts.Instance.Controller = value; }
        }

        /// <summary>
        /// Current profile access.
        /// </summary>
        public Profile CurrentProfile { get { return m_profile.Root as Profile; } }

        /// <summary>
        /// Current shiftlist access.
        /// </summary>
        public ShiftList ShiftList
        {
            get
            {
                return CurrentController.FindChildRecursive( ShiftList.StaticTag ) as ShiftList;
            }
        }

        /// <summary>
        /// Current commandlist access.
        /// </summary>
        public CommandList CommandList
        {
            get
            {
                return CurrentController.FindChildRecursive( CommandList.StaticTag ) as CommandList;
            }
        }

        /// <summary>
        /// Full path to the file the editor was launched with command line arguments.
        /// </summary>
        public string CommandLineProfile { get { return m_commandLineProfile; } }

        /// <summary>
        /// Get flag indicating if profile has been loaded.
        /// </summary>
        public bool IsProfileLoaded
        {
            get
            {
                return m_doc.HasTitle || m_doc.IsDirty;
            }
        }

        /// <summary>
        /// Get flag indocating if profile is dirty.
        /// </summary>
        public bool IsDirty { get { return m_doc.IsDirty; } }

        static string Untitled
        {
            get { return Localize.Untitled; }
        }

        static string AppName
        {
            get { return Localize.ProfileEditor; }
        }

        static string ExtensionFilters
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                string profiles = Localize.Profiles;
                string alfiles = Localize.AllFiles;
                sb.AppendFormat(
                    "{0}|*.pr0|{1}|*.*",
                    string.IsNullOrEmpty( profiles ) ? "Profiles" : profiles,
                    string.IsNullOrEmpty( alfiles ) ? "All Files" : alfiles );
                return sb.ToString();
            }
        }


        //
        // Public methods
        //
        public void SetDirty()
        {
            m_doc.Dirty();
        }

        public void SetInitialDirectory( string folder )
        {
            if( string.IsNullOrEmpty( folder ) )
            {
                return;
            }
            else
            {
                m_lastFolder = folder;
                DirectoryInfo di = new DirectoryInfo( m_lastFolder );
                di.Create();
            }
        }

        //
        // Event handlers
        //
        /// <summary>
        /// Handle profile data change events ( ControlRole* )
        /// </summary>
        /// <param name="args">DataChange event args ( ControlRole data object )</param>
        public void DataChangeHandler( ControlDataChangeArgs args )
        {
            object obj = args.Data;

            bool dirty = true;
            if( null != m_profile )
            {
                Base node = obj as Base;
                if( null != node )
                {
                    dirty = node.UpSaveFlag( true );
                }
            }

            if( dirty ) m_doc.Dirty();

            ShiftList.UpdateFallbacks( ShiftList );
        }

        /// <summary>
        /// Handle profile shift state added event.
        /// </summary>
        /// <param name="args">State added event args</param>
        public void ShiftStateAddedHandler( ShiftStateAddedArgs args )
        {
            UpdateTemplateIndexes( true );
        }

        /// <summary>
        /// Handle profile shift state deleted event.
        /// </summary>
        /// <param name="args">State deleted event args</param>
        public void ShiftStateDeletedHandler( ShiftStateDeletedArgs args )
        {
            // Profile trees are editted as follows:
            //  AssignmentList updated to current device since not shared across shifts (there is one AssignmentList per shift)
            //  ControlList (for the profile) updated to the current device.
            //  ControlList (for the device - DeviceSeeds) is used as is, NOT updated to the current device since that would pollute the source data.
            //  It is cloned when Shift - State changes causing an EventSeedChanged event.  This is also shared read only data.
            //
            // Then for each State removed we need to remove / reposition the ControlButtons and ControlAxis nodes.
            //
            // Until the profile, after the device seed is finally loaded, has not been indexed, AssignmentList / ControlList  pairs can not be reliability
            // used during the load process.  Index, then Fallback.
            //
            ShiftList.UpdateFallbacks( ShiftList );
        }

        /// <summary>
        /// Handle seed changed event.
        /// </summary>
        /// <param name="args">Seed changed event args</param>
        public void CurrentSeedChanged( SeedChangedArgs args )
        {
            Seed seed = args.Seed;

            InplaceEditManager.Instance.Close( true );

            if( m_profile.Root == null )
            {
                return;
            }

            if( seed == null )
            {
                Debug.WriteLine( "No selected seed in profile when CurSeedChanged" );
                return;
            }

            Profile profileRoot = AssertCast( m_profile.Root );

            CurrentController = seed.AddTo( profileRoot );

            AddMissingNodes( profileRoot, CurrentController, seed );

            // Update Template / Index references on all Controller children
            UpdateTemplateIndexes( false ); // New profile

            ShiftList.UpdateFallbacks( ShiftList );

            // If older 1st gen axis bands are not in the profile then add them here.
            // After everythings there load them back with profile values later...
            AddMissingAxisBands( CurrentController );

            // Update profile UI - must be done after template indixes are done
            ProfileParts.Instance.Profile = CurrentProfile;
            ProfileEvents.EventsInstance.Events.NewProfileData.Broadcast(
                new NewProfileDataArgs( CurrentProfile, CurrentController ) );
        }

        /// <summary>
        /// Handle profile doc load event.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event args</param>
        public void OnLoadForm( object sender, EventArgs e )
        {
            // Profile to open from command line: the file name argument,
            // or an existing file given among the unrecognised arguments.
            string txtcmd = STCommandLineArgs.FileName;
            foreach( string arg in STCommandLineArgs.UnknwonArguments )
            {
                if( !string.IsNullOrEmpty( arg ) )
                {
                    if( System.IO.File.Exists( arg ) )
                    {
                        txtcmd = arg;
                    }
                }
            }

            if( !string.IsNullOrEmpty( txtcmd ) && System.IO.File.Exists( txtcmd ) )
            {
                m_commandLineProfile = txtcmd;
                m_doc.File.Open( txtcmd );
            }
            else
            {
                m_doc.File.New();
            }

            OnNewDoc();
        }

        /// <summary>
        /// Print the current profile
        /// </summary>
        public void Print( Control parent )
        {
            Pr0filePrinter printer = new Pr0filePrinter();

            // Build a string table of localized strings.
            printer.Artist.PageNumberString = Localize.PrintPageNumberString;
            printer.Artist.MouseString = Localize.PrintMouseString;
            printer.Artist.MouseXString = Localize.PrintMouseXString;
            printer.Artist.MouseYString = Localize.PrintMouseYString;
            printer.Artist.DocumentName = Localize.PrintDocumentName;

            // Set the document data source.
            if( printer.SetProfileData( m_profile.Root, CurrentController.Guid ) )
            {
                // Print the document.
                printer.Print( parent );
            }
        }

        /// <summary>
        /// Print Preview the current profile
        /// </summary>
        public void PrintPreview( Control parent )
        {
            Pr0filePrinter printer = new Pr0filePrinter();

            // Build a string table of localized strings.
            printer.Artist.PageNumberString = Localize.PrintPageNumberString;
            printer.Artist.MouseString = Localize.PrintMouseString;
            printer.Artist.MouseXString = Localize.PrintMouseXString;
            printer.Artist.MouseYString = Localize.PrintMouseYString;
            printer.Artist.DocumentName = Localize.PrintDocumentName;

            // Set the document data source.
            if( printer.SetProfileData( m_profile.Root, CurrentController.Guid ) )
            {
                // Print the document.
                printer.PrintPreview( parent );
            }
        }

        /// <summary>
        /// File open failure virtual.
        /// </summary>
        public bool FileOpenFailed()
        {
            RtlAwareMessageBox.MessageBoxOK( Localize.FileOpenFailed, String.Empty );
            return false; // Failure response
        }

        /// <summary>
        /// File save failure virtual.
        /// </summary>
        public bool FileSaveFailed()
        {
            RtlAwareMessageBox.MessageBoxOK( Localize.FileSaveFailed, String.Empty );
            return false; // Failure response
        }

        /// <summary>
        /// Post doc close.
        /// </summary>
        public void OnClosingDoc()
        {
        }

        /// <summary>
        /// Handle new doc created event.
        /// </summary>
        public void OnNewDoc()
        {
            Profile profile = AssertCast( m_profile.Root );
            if( profile == null )
            {
                profile = CreateEmptyProfile();
            }

            ProfileParts.Instance.Profile = CurrentProfile;
            CurrentSeedChanged( new SeedChangedArgs( Seeds.Instance.CurSeed ) );
        }

        /// <summary>
        /// Handle document save event.
        /// </summary>
        /// <param name="path">File path to be saved</param>
        public void OnSavingDoc( string path )
        {
            Seeds seeds = Seeds.Instance;
            seeds.EnsureControllerMarkedAsSave( m_profile.Root );
            seeds.EnsureAssignedSeedCommandsAreSavedToCommandList( m_profile.Root );

            Profile profile = m_profile.Root as Profile;
            profile.Name = string.IsNullOrEmpty( path ) ? string.Empty : System.IO.Path.GetFileNameWithoutExtension( path );
        }

        /// <summary>
        /// Prompt user to see if they want to save dirty doc.
        /// </summary>
        /// <returns>User action response</returns>
        public DialogResult PromptWantSaveDirtyDoc()
        {
            string filename = m_doc.HasTitle ? m_doc.Path : Untitled;
            string format = Localize.DoUWant2SaveChanges2;
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat( format, filename );
            return RtlAwareMessageBox.ShowMessage( sb.ToString(), AppName, MessageBoxButtons.YesNoCancel );
        }

        /// <summary>
        /// Before open file dialog is shown.
        /// </summary>
        /// <param name="ofd">File open dialog</param>
        public void BeforeShowFileOpenDialog( OpenFileDialog ofd )
        {
            ofd.InitialDirectory = string.IsNullOrEmpty( m_lastFolder ) ? m_doc.Path : m_lastFolder;

            ofd.Filter = ExtensionFilters;
        }

        /// <summary>
        /// After file open dialog has closed.
        /// </summary>
        /// <param name="ofd">File open dialog</param>
        public void AfterShowFileOpenDialog( OpenFileDialog ofd )
        {
            m_lastFolder = Path.GetDirectoryName( ofd.FileName );
        }

        /// <summary>
        /// Before save file dialog is shown.
        /// </summary>
        /// <param name="sfd">File save dialog</param>
        public void BeforeShowFileSaveDialog( SaveFileDialog sfd )
        {
            bool notitle = !m_doc.HasTitle;
            sfd.FileName = ( notitle ) ? Untitled : m_doc.Path;

            sfd.InitialDirectory = string.IsNullOrEmpty( m_lastFolder ) ? m_doc.Path : m_lastFolder;

            sfd.DefaultExt = ".pr0";

            // Three options here - best descending order
            // 1) Default to .pr0 for new files
            // 2) Otherwise save with the same extension on the file, but no extension gets the default.
            // 3) Have a default extensions fallback.
            sfd.Filter = ExtensionFilters;
            if( !notitle )
            {
                string ext = Path.GetExtension( m_doc.Path );
                if( ext != "." + sfd.DefaultExt ) // DefaultExt is kept without its dot
                {
                    sfd.FilterIndex = 2;
                }
            }
        }

        /// <summary>
        /// After save file dialog has closed.
        /// </summary>
        /// <param name="sfd">File save dialog</param>
        public void AfterShowFileSaveDialog( SaveFileDialog sfd )
        {
            m_lastFolder = Path.GetDirectoryName( sfd.FileName );
        }


        //
        // Private methods
        //
        static void EnsureCorrectOrderedCopyOf( Base controllistNode, Base assignmentListNode )
        {
            // First build a list of child nodes - making a copy of the list instead of using the parent (it's somewhat ordered)
            List<NodeControl> assignments = new List<NodeControl>();

            foreach( Base assignmentListChild in assignmentListNode )
            {
                NodeControl nodeAssignmentList = assignmentListChild as NodeControl;
                if( null != nodeAssignmentList ) assignments.Add( nodeAssignmentList );
            }
            assignments.ForEach( c => c.Parent = null ); // Remove from list


            // Pass 1: Add any new nodes from the controllistNode to the end of the assignmentListNode list
            //          Rediscover out of sequence nodes from the assignmentListNode and link them in the correct sequence
            foreach( Base controllistChild in controllistNode )
            {
                NodeControl controllistCtrl = controllistChild as NodeControl;
                if( null != controllistCtrl )
                {
                    NodeControl foundctrl = assignments.Find( c => c.Hid == controllistCtrl.Hid );
                    if( null == foundctrl )
                    {
                        // It's a new Node, clone it and add it to the end of the list
                        controllistCtrl.CloneNoSave( assignmentListNode );
                    }
                    else
                    {
                        // Found it - It must be somewhere in the list, probably out of sequence but may even have been the last element (won't hurt)
                        // Move the node to the end of the list as a handy way of detecting which children are not in the controllist
                        foundctrl.Parent = assignmentListNode;
                        foundctrl.Name = null; // User naming will be lost during this update
                        EnsureCorrectOrderedCopyOf( controllistCtrl, foundctrl );
                    }
                }
            }
        }

        static Profile AssertCast( Base root )
        {
            Profile profile = root as Profile;
            Debug.Assert( null == root || null != profile, "AssertCast" );
            return profile;
        }

        static void AddMissingNodes( Profile profile, Controller controller, Seed seed )
        {
            // Profile nodes

            CommandList commandList = profile.FindChild( CommandList.StaticTag ) as CommandList;
            if( null == commandList )
            {
                commandList = CommandList.CreateNode( profile ); // Clone == false, write this one out.
                commandList.Save = false;
            }

            BlastList blastList = profile.FindChild( BlastList.StaticTag ) as BlastList;
            if( null == blastList )
            {
                blastList = BlastList.CreateNode( profile ); // Clone == false, write this one out.
                blastList.Save = false;
            }


            // Controller nodes
            ControlList controlList = controller.FindChild( ControlList.StaticTag ) as ControlList;
            if( null == controlList )
            {
                controlList = ControlList.CreateNode( controller ); // Clone == false, write this one out.
                controlList.Save = false;
            }


            // Device copy of controlslist.
            ControlList deviceControlList = seed.Controller.FindChildRecursive( ControlList.StaticTag ) as ControlList;
            if( null != deviceControlList && null != controlList )
            {
                if( deviceControlList.NChildren != controlList.NChildren )
                {
                    ControlList clone = deviceControlList.CloneEnsureSave( null ) as ControlList;
                    clone.InsertBefore( controlList );
                    controlList.Parent = null;
                    controlList.Save = false;
                    controlList = clone;
                }
            }


            // Controller child nodes
            ShiftList shiftList = controller.FindChild( ShiftList.StaticTag ) as ShiftList;
            if( null == shiftList )
            {
                shiftList = ShiftList.CreateNode( controller ); // Clone == false, write this one out.
                shiftList.Save = false;
            }

            foreach( Base n in shiftList )
            {
                Shift shift = n as Shift;
                if( null == shift ) continue;

                SelectionSet selectionSet = shift.FindChild( SelectionSet.StaticTag ) as SelectionSet;
                if( null == selectionSet )
                {
                    selectionSet = SelectionSet.CreateNode( shift ); // Clone == false, write this one out.
                    selectionSet.Save = false;
                }

                AssignmentList assignmentList = shift.FindChild( AssignmentList.StaticTag ) as AssignmentList;
                if( null == assignmentList )
                {
                    assignmentList = AssignmentList.CreateNode( shift ); // Clone == false, write this one out.
                    assignmentList.Save = false;
                }

                EnsureCorrectOrderedCopyOf( controlList, assignmentList );
                AddHatBands( controlList, assignmentList );
                AddSensitivityNodes( assignmentList );
            }


            // Controller Non Saved Child node
            NotSavedNode notSavedNode = shiftList.FindChild( NotSavedNode.StaticTag ) as NotSavedNode;
            if( null == notSavedNode )
            {
                notSavedNode = new NotSavedNode( shiftList );
            }

            Shift notSavedShift = notSavedNode.FindChild( Shift.StaticTag ) as Shift;
            if( null == notSavedShift )
            {
                notSavedShift = Shift.CreateNode( notSavedNode );
                notSavedShift.Guid = Guid.NewGuid();
                notSavedShift.Fallback = notSavedShift.Guid;
                notSavedShift.Save = false;
            }

            SelectionSet notSavedSelectionSet = notSavedShift.FindChild( SelectionSet.StaticTag ) as SelectionSet;
            if( null == notSavedSelectionSet )
            {
                notSavedSelectionSet = SelectionSet.CreateNode( notSavedShift );
                notSavedSelectionSet.Save = false;
            }

            AssignmentList notSavedAssignmentList = notSavedShift.FindChild( AssignmentList.StaticTag ) as AssignmentList;
            if( null == notSavedAssignmentList )
            {
                notSavedAssignmentList = AssignmentList.CreateNode( notSavedShift );
            }

            EnsureCorrectOrderedCopyOf( controlList, notSavedAssignmentList );
            AddHatBands( controlList, notSavedAssignmentList );
            AddSensitivityNodes( notSavedAssignmentList );

            // Shift node 
            //   SelectionSet
            //   AssignmentList(s)  -------+
            //                             |
            // Controller                  |
            //   ControlList ------> Later from Seed & Commandlist into the Profile
        }

        static void AddSensitivityNodes( AssignmentList assignmentList )
        {
            foreach( Base assignmentListChild in assignmentList )
            {
                ControlAxis ctrl = assignmentListChild as ControlAxis;
                if( null == ctrl ) continue;

                if( ctrl.RoleType == PersistRole.EnumRoleType.MouseX )
                {
                    // Add Sentivity Node for MouseX - NOT mergeable - i don't know why, this is just how it is.
                    MouseX s = ctrl.FindChild( MouseX.StaticTag ) as MouseX;
                    if( null == s )
                    {
                        s = MouseX.CreateNode( ctrl );
                        s.Save = true;
                    }
                }
                if( ctrl.RoleType == PersistRole.EnumRoleType.MouseY )
                {
                    // Add Sentivity Node for MouseY - ditto from above
                    MouseY s = ctrl.FindChild( MouseY.StaticTag ) as MouseY;
                    if( null == s )
                    {
                        s = MouseY.CreateNode( ctrl );
                        s.Save = true;
                    }
                }
            }
        }

        static void AddHatBands( ControlList controllist, AssignmentList assignmantList )
        {
            foreach( Base child in assignmantList )
            {
                ControlHat ctrlHat = child as ControlHat;
                if( null == ctrlHat ) continue;

                // not all controllists have hat bands adjust this accordingly
                uint hid = ctrlHat.Hid;
                ControlHat deviceCtrlHat = ControlProgrammable.FindProgrammableControl( hid, controllist ) as ControlHat;
                if( null == deviceCtrlHat ) continue;

                // Add Hatbands - probably not mergeable (meaning the EMPTY hid makes me think we drop it into the 
                // NOT yet ready controllist and do an EnsureCorrectOrderedCopyOf() after the fact (on the update event
                Bands myBands = ctrlHat.FindChild( Bands.StaticTag ) as Bands;
                if( null == myBands )
                {
                    myBands = Bands.CreateNode( ctrlHat );
                    myBands.Save = false;
                }

                if( 9 > myBands.NChildren )
                {
                    // Un-ordered list - move all to cache, fix the gaps, then move back (need updates at the end of all movements)
                    List<Band> movelist = new List<Band>();
                    myBands.ForEach( b => { Band band = b as Band; if( null != band ) movelist.Add( band ); } );
                    movelist.ForEach( b => { b.Parent = null; } );

                    // Create empty hatband values to put (in order of course) 0-49-99-149-199-249-299-349
                    // List was cleared of bands
                    for( uint v = 9, nc = (uint)myBands.NChildren; nc < v; nc++ )
                    {
                        // Create "not seen value"
                        Band b = Band.CreateNode( null );
                        b.Save = false;
                        b.Value = v;

                        // Find and replace missing values with this new value
                        for( uint value = 0; value < v; value++ )
                        {
                            Band movedband = movelist.Find( mb => mb.Value == value ); // Find Band
                            if( null == movedband )
                            {
                                b.Value = value;
                                movelist.Add( b ); // Add missing band
                                break; // And Done
                            }
                        }

                        // Force Null CommandNode
                        b.CommandNode = null;
                    }

                    // Resort back into Device Hat Band Order (just parallel arrays essentially)
                    movelist.Sort( ( Band lhs, Band rhs ) => { return (int)lhs.Value - (int)rhs.Value; } );

                    // back to their new parents
                    movelist.ForEach( b => { b.Parent = myBands; } );
                }
            }
        }

        static void AddMissingAxisBands( Controller controller )
        {
            ShiftList shiftlist = controller.FindChild( ShiftList.StaticTag ) as ShiftList;
            if( null != shiftlist )
            {
                foreach( Base b in shiftlist )
                {
                    Shift shift = b as Shift;
                    if( null == shift ) continue;

                    foreach( Base controlChild in shift.Controls )
                    {
                        ControlAxis controlAxis = controlChild as ControlAxis;
                        if( null == controlAxis ) continue;

                        if( controlAxis.RoleType == PersistRole.EnumRoleType.Axis )
                        {
                            // Add Hatbands - probably not mergeable (meaning the EMPTY hid makes me think we drop it into the 
                            // NOT yet ready controllist and do an EnsureCorrectOrderedCopyOf() after the fact (on the update event
                            Bands myBands = controlAxis.FindChild( Bands.StaticTag ) as Bands;
                            if( null == myBands ) myBands = Bands.CreateNode( controlAxis );
                            myBands.Save = true;
                            if( !myBands.HasChildren )
                            {
                                // Create a single default value of 100 as per the 1st gen editor & applet code
                                Band band = Band.CreateNode( myBands );
                                band.Value = 100;
                                band.Save = true;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Update Template Indexes for DeviceControlList, need to establish index, template pairs
        /// 
        /// Case Profile:
        ///    DeviceControllist - Seed for the currently selected controller device
        ///         NodeControl - Index order
        ///             Guid - Used to tie seed and profile together (most persistent key)
        ///                  
        ///         ShiftList - List of nonsaved link lists of Shift objects
        ///             Shift - Tied together with the Guid from the shift 
        ///                 ControlList - Linked List of NodeControl nodes
        ///                     NodeControl - Mirrors the NodeControl in the DeviceControlList
        ///                                 - the index is used to reference absolutely - Template &
        ///                                   it is also the Index into the array of commands that are parallel
        ///                                   to the seed array of profile value defaults
        ///                                   
        ///                                   
        /// Case Seed.
        ///    Seed - native defaults (dll and new seeded files, if there are any.
        ///      Controller - Phupsy controller
        ///        ControlList - Native sequencing
        ///          NodeControl nodes
        ///          
        /// </summary>
        /// <param name="shiftAdded">Flag showing a shift has been added to the profile.</param>
        void UpdateTemplateIndexes( bool shiftAdded )
        {
            // Glue components
            ControlList controlList = CurrentController.FindChildRecursive( ControlList.StaticTag ) as ControlList;
            ShiftList shiftList = ShiftList;

            if( null == controlList )
            {
                PR( "No control list for this device" );
                return;
            }

            if( ( 0 < controlList.Controls.Count ) && !shiftAdded )
            {
                PR( "UpdateTemplateIndexes: Indexing has already been done" );
                return;
            }

            // Index counter
            int index = 0;
            int nextindex = 0;
            if( shiftAdded )
            {
                foreach( Base shiftchild in shiftList )
                {
                    Shift shift = shiftchild as Shift;
                    if( null != shift )
                    {
                        shift.Controls.Clear();
                    }
                }
            }

            // Visit all controls and update template index
            int nControls = controlList.NChildren;
            for( int i = 0; i < nControls; i++ )
            {
                NodeControl controlNode = controlList.GetChild( i ) as NodeControl;
                if( null != controlNode )
                {
                    foreach( Base child in shiftList )
                    {
                        Shift shift = child as Shift;
                        if( null != shift )
                        {
                            NodeControl assignment = shift.GetChildControl( i );
                            nextindex = AssignIndexesAndTemplates( controlList, shift, controlNode, assignment, index );
                        }
                    }
                    index = nextindex; // Move UP by single root node count
                }
            }
        }


        /// <summary>
        /// Follows UpdateTemplateIndexes recursive algorithm
        /// </summary>
        /// <param name="controlList">Sequenced Controllist from device spec.  Used to set Controller ControlList template af the 1st pass</param>
        /// <param name="template">Same as controlList but from seeds.</param>
        /// <param name="control">Sequenced control list from profile from committed assignments.  Used to set child control template links.</param>
        /// <param name="index">Current Child indexer</param>
        int AssignIndexesAndTemplates( ControlList controlList, Shift shift, NodeControl template, NodeControl control, int index )
        {
            NodeControl child;

            if( null != control ) 
            {
                control.Template = template; // Root node - assigment nodes must be sequenced exactly as template nodes.
                                             // Later state merges assume this sequencing

                shift.Controls.Insert( index, control ); // Sort Control    

                if( !controlList.Controls.Contains( template ) )
                {
                    // We need to update both
                    PR( "NodeControl - " + index.ToString() + ") 0x" + template.Hid.ToString( "x" ) + " : " + template.Name + " - " + template.ToString() );
                    template.Index = index;
                    controlList.Controls.Insert( index, template ); // Sort Template (control, assignment);
                }
                index++;

                // Child nodes coupled to parent - check for descendents, if so then apply same pair-wise update
                // noting that Control (without remap would have the same "pair-wiseness".
                // Thus only assert same count and shape and just reject the control.
                if( template.HasChildren )
                {
                    for( int i = 0; i < template.NChildren; i++ )
                    {
                        child = template.GetChild( i ) as NodeControl;

                        // Template list could feasibly have nonNodeControl objects in it...
                        if( null != child )
                        {
                            index = AssignIndexesAndTemplates( controlList, shift, child, control.GetChild( i ) as NodeControl, index );
                        }
                    }
                }
            }

            return index;
        }


        Profile CreateEmptyProfile()
        {
            Profile profile = new Profile( null );
            profile.Name = Untitled;
            profile.Version = 3;
            profile.Save = true;
            m_profile.Root = profile;
            return profile;
        }
        /// <summary>
        /// Saves a new empty profile with the filename given.
        /// </summary>
        /// <param name="filename"></param>
        public void SaveEmptyProfile( string filename )
        {
            ProfileDoc.Instance.Profile.Doc.File.New();
            ProfileDoc.Instance.Profile.Doc.Title.Path = filename;
            ProfileDoc.Instance.Profile.OnNewDoc();
            ProfileDoc.Instance.Profile.OnSavingDoc( filename );
            ProfileDoc.Instance.Profile.Doc.File.Save( filename );
        }

        void PR( string msg )
        {
            Debug.Print( "ProfileDoc: " + msg );
        }


        SDFile m_profile;
        Doc m_doc;

        string m_lastFolder;
        string m_commandLineProfile = String.Empty;
    }

    /// <summary>
    /// ProfileDoc event args class
    /// </summary>
    public class ProfileDocEventArgs : EventArgs
    {

        /// <summary>
        /// Construction.
        /// </summary>
        /// <param name="profile">Profile</param>
        /// <param name="controller">Controller</param>
        public ProfileDocEventArgs( Profile profile, Controller controller ) 
        {
            m_profile = profile;
            m_controller = controller;
        }


        /// <summary>
        /// Profile - may be used in editing.
        /// </summary>
        public Profile Profile { get { return m_profile; } }

        /// <summary>
        /// Controller - may be used in editing.
        /// </summary>
        public Controller Controller { get { return m_controller; } }


        Profile m_profile;
        Controller m_controller;

    }
}
