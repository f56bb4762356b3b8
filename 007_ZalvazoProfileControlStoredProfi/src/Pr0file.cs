/*
 * Converts a SaiNode SD.Profile tree into a stored Profile. ConvertPr0file finds the controller by
 * balias, its shift list, control list and first shift state, then clears the stored profile and
 * takes its Id from that first shift and its Name from the source. Each SD.Command becomes a
 * Command through the chain ConvertCommand, ConvertActionBlock and ConvertAction. Section
 * assignments and flags are not set here: controls are handed to caller-supplied callbacks, which
 * write into the same stored profile. Missing parts raise NullReferenceException, and an action
 * whose device type is not consumer, mouse or keyboard raises a plain Exception.
 */
namespace Zalvazo.ProfileControl.StoredProfiles
{
    #region Using Statements
    using System;
    using SaiNode;
    using SaiNode.Schema.SD;

    using SD = SaiNode.Schema.SD;
    #endregion

    /// <summary>
    /// A class containing functions to assist in the migration of pr0files 
    /// to stored profile objects.
    /// </summary>
    public static class Pr0file
    {
        #region Types & delegates
        /// <summary>
        /// Called once for each ControlProgrammable in the first shift state's assignment list,
        /// with the stored profile being filled, so the caller can map that control onto a
        /// programmable section.
        /// </summary>
        public delegate void SetProgrammableSectionCommandCallback(ControlProgrammable control, Profile storedProfile);
        /// <summary>
        /// Called once for each ControlButton in the controller's control list, with the stored
        /// profile being filled, so the caller can set that section's flags.
        /// </summary>
        public delegate void SetProgrammableSectionFlagCallback(ControlButton control, Profile storedProfile);
        #endregion Public types

        #region Functions

        /// <summary>
        /// Gets the profile id from the first shift state of the controller.
        /// </summary>
        /// <param name="profile">The profile containing the controller.</param>
        /// <param name="balias">The controller to look for.</param>
        /// <returns>The guid of the first shift state.</returns>
        public static Guid GetProfileId(SD.Profile profile, Guid balias)
        {
            // Throws instead of returning Guid.Empty when balias matches no controller, so callers
            // never get an empty profile id from this overload.
            Controller controller = ProfileParts.FindController(profile, balias);
            if (controller == null)
                throw new NullReferenceException("Unable to find the controller in the profile.");

            return GetProfileId(controller);
        }

        /// <summary>
        /// The profile id is the Guid of the shift at index 0 of the controller's shift list. It
        /// throws if the list is missing, has no children, or its first child is not a Shift.
        /// </summary>
        public static Guid GetProfileId(Controller controller)
        {
            ShiftList shitList = ProfileParts.FindShiftList(controller);
            if (shitList == null)
                throw new NullReferenceException("The profile does not contain a shift list.");

            if (shitList.HasChildren == false)
                throw new NullReferenceException("The profile does not contain a shift state.");

            Shift state = shitList.GetChild(0) as Shift;
            if (state == null)
                throw new NullReferenceException("The profile does not contain a shift state.");

            return state.Guid;
        }

        /// <summary>
        /// storedProfile must already exist and is filled in place, never replaced. All lookups run
        /// before Clear, so a missing controller, shift list, control list or shift state leaves
        /// storedProfile untouched. A failure while converting commands happens after Clear and
        /// leaves the profile partly filled.
        /// </summary>
        public static void ConvertPr0file(SD.Profile profile, 
            Guid balias,
            SetProgrammableSectionCommandCallback setProgrammableSectionCommand,
            SetProgrammableSectionFlagCallback setProgrammableSectionFlag,
            ref Profile storedProfile)
        {
            if (storedProfile == null)
                throw new NullReferenceException("The parameter storedProfile is null.");

            // Sanity check
            if (profile == null)
                throw new NullReferenceException("The parameter profile is null.");

            // These variables related purely to SD.Profile and not Profile
            Controller	controller = null;
            // The command list is the only part not required: if it is null, the profile ends up
            // with no commands.
            CommandList	commandList = null;
            ShiftList	shiftList = null;
            ControlList	controlList = null;
            Shift		shiftState = null;
            AssignmentList assignmentList = null;

            // Find out balias
            controller = ProfileParts.FindController(profile, balias);
            if (controller == null)
                throw new NullReferenceException("Unable to find the controller in the profile.");

            // Find the command list
            commandList = ProfileParts.FindCommandList(profile);

            // Find the shift list
            shiftList = ProfileParts.FindShiftList(controller);
            if (shiftList == null)
                throw new NullReferenceException("The profile does not contain a shift list.");

            if (shiftList.HasChildren == false)
                throw new NullReferenceException("The profile does not contain a shift state.");

            // Find the control list
            controlList = ProfileParts.FindControlList(controller);
            if (controlList == null)
                throw new NullReferenceException("The profile does not contain a control list.");

            // This is the same first shift that GetProfileId reads, so the profile Id and the
            // assignment list come from one shift state.
            shiftState = shiftList.GetChild(0) as Shift;
            if (shiftState == null)
                throw new NullReferenceException("The profile does not contain a shift state.");

            // Clear resets the name, id, commands and every section's assignment and flags, so
            // nothing from an earlier conversion survives.
            storedProfile.Clear();
            storedProfile.Id = GetProfileId(controller);
            storedProfile.Name = profile.Name;

            // Convert the commands to stored profiles
            if (commandList != null)
            {
                // AddCommand throws InvalidOperationException if two SD commands share a Guid, so
                // duplicate commands stop the conversion.
                for (int i = 0; i < commandList.NChildren; i++)
                {
                    storedProfile.AddCommand(ConvertCommand(commandList.GetChild(i) as SD.Command));
                }
            }

            // Convert the programmable Sections
            assignmentList = shiftState.FindChild(AssignmentList.StaticTag) as AssignmentList;
            // Only the first shift state's assignments are read. If it has no assignment list, no
            // section commands are set.
            if (assignmentList != null)
            {
                // Iterate through all of the processed controls
                foreach (Base child in assignmentList)
                {
                    if (child is ControlProgrammable)
                    {
                        // A null callback silently skips this step rather than failing.
                        if (setProgrammableSectionCommand != null)
                        {
                            setProgrammableSectionCommand(child as ControlProgrammable, storedProfile);
                        }
                    }
                }
            }

            // Convert the control list
            foreach (Base control in controlList)
            {
                if (control is ControlButton)
                {
                    // As with the command callback, a null flag callback skips the flag step for
                    // every button.
                    if (setProgrammableSectionFlag != null)
                    {
                        setProgrammableSectionFlag(control as ControlButton, storedProfile);
                    }
                }
            }
        }

        /// <summary>
        /// The new Command starts with three empty blocks. Each SD.ActionBlock child then replaces
        /// the block of its own type, so a later block of the same type overwrites an earlier one.
        /// ActionBlock.Add throws OutOfMemoryException once a block already holds MaximumActions
        /// (498) actions. That exception is rethrown here with the command's name as its message,
        /// so the caller can tell which command overflowed.
        /// </summary>
        private static Command ConvertCommand(SD.Command command)
        {
            Command storedCommand = new Command(command.Guid, command.Name);

            try
            {
                // Iterate through the action blocks
                foreach (Base child in command)
                {
                    if (child is SD.ActionBlock)
                    {
                        SD.ActionBlock actionBlock = child as SD.ActionBlock;
                        storedCommand.SetActionBlock(ConvertActionBlock(actionBlock));
                    }
                }
            }
            catch (OutOfMemoryException)
            {
                throw new OutOfMemoryException(command.Name);
            }

            return storedCommand;
        }

        /// <summary>
        /// Repeat playback maps to IsClosed; every other playback type maps to IsOpen. IsOpen is
        /// 0x00, so open simply means the IsClosed bit is absent.
        /// </summary>
        private static ActionBlock ConvertActionBlock(SD.ActionBlock actionBlock)
        {
            // working variables
            Base child;
            ActionBlock storedActionBlock;
            // This initial value is the fallback: an SD block type not matched by the switch is
            // stored as an Enter block.
            ActionBlock.Type blockType = ActionBlock.Type.Enter;
            ActionBlock.Flags blockFlags = (actionBlock.PlaybackType == SD.ActionBlock.EnumPlaybackType.Repeat) ? ActionBlock.Flags.IsClosed : ActionBlock.Flags.IsOpen;

            switch (actionBlock.BlockType)
            {
                case SD.ActionBlock.EnumBlockType.Enter:
                    blockType = ActionBlock.Type.Enter; break;
                case SD.ActionBlock.EnumBlockType.Hold:
                    blockType = ActionBlock.Type.Hold; break;
                case SD.ActionBlock.EnumBlockType.Exit:
                    blockType = ActionBlock.Type.Exit; break;
            }

            storedActionBlock = new ActionBlock(blockType, blockFlags);

            // Iterate through the action blocks
            for (int i = 0; i < actionBlock.NChildren; i++)
            {
                child = actionBlock.GetChild(i);
                // Children other than SD.Action are skipped, so the stored block can hold fewer
                // actions than actionBlock.NChildren.
                if (child is SD.Action)
                {
                    storedActionBlock.Add(ConvertAction(child as SD.Action));
                }
            }
            return storedActionBlock;
        }

        /// <summary>
        /// Device types outside consumer, mouse and keyboard stay Invalid and cause an exception.
        /// Page, usage and time are narrowed to 16 bits and value to 8 bits by explicit casts,
        /// matching the widths the stored Action constructor takes.
        /// </summary>
        private static Zalvazo.ProfileControl.StoredProfiles.Action ConvertAction(SD.Action action)
        {
            // Determine the device type
            Zalvazo.ProfileControl.StoredProfiles.Action.EndPointType type = Zalvazo.ProfileControl.StoredProfiles.Action.EndPointType.Invalid;
            switch (action.DeviceType)
            {
                case Event.EnumDeviceType.Consumer:
                    type = Zalvazo.ProfileControl.StoredProfiles.Action.EndPointType.Consumer; break;
                case Event.EnumDeviceType.Mouse:
                    type = Zalvazo.ProfileControl.StoredProfiles.Action.EndPointType.Mouse; break;
                case Event.EnumDeviceType.Keyboard:
                    type = Zalvazo.ProfileControl.StoredProfiles.Action.EndPointType.Keyboard; break;
            }

            ushort page = (ushort)action.Page;
            ushort usage = (ushort)action.Usage;
            byte value = (byte)action.Value;
            ushort time = (ushort)action.Time;

            if (type == Zalvazo.ProfileControl.StoredProfiles.Action.EndPointType.Invalid)
            {
                ThrowException("ConvertAction", "SD.Action has endpoint type DevInvalid");
            }
            return new Zalvazo.ProfileControl.StoredProfiles.Action(type, page, usage, value, time);
        }

        /// <summary>
        /// The message is prefixed with the class path and function name, for example
        /// "Zalvazo.ProfileControl.StoredProfiles.Pr0file.ConvertAction: SD.Action has endpoint
        /// type DevInvalid".
        /// </summary>
        private static void ThrowException(string functionName, string message)
        {
            throw new Exception("Zalvazo.ProfileControl.StoredProfiles.Pr0file." + functionName + ": " + message);
        }
        #endregion Functions
    }
}
