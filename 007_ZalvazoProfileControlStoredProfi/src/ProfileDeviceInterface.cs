/*
 * Turns a Profile into the ordered list of byte packets built by ProfileDevice, without sending
 * them. The list starts with clear, name, modified-time and guid packets. Then each command
 * referenced by at least one section gets a slot number from 0 and its name, id, block flag and
 * action packets. Last, each section gets a mapping packet (slot or 0xff) and a flags packet.
 * Building the list also stamps the profile's ModifiedTime with the current local time.
 */
using Zalvazo.Devices;

namespace Zalvazo.ProfileControl.StoredProfiles
{
    #region Using Statements
    using System;
    using System.Collections.Generic;
    #endregion

    public class ProfileDeviceInterface
    {
        public ProfileDeviceInterface()
        {
        }

        #region Public Functions
        public List<byte[]> BuildProfileProgramming(Profile profile)
        {
            if (profile == null)
                throw new NullReferenceException("Cannot write a null profile.");

            List<byte[]> packets = new List<byte[]>();

            // The time is written back onto the profile, so the caller's object records the same
            // time that goes into the packet.
            profile.ModifiedTime = DateTime.Now;

            packets.Add(ProfileDevice.PacketClearProfile());
            packets.Add(ProfileDevice.PacketSetProfileName(profile.Name));
            packets.Add(ProfileDevice.PacketSetProfileModifiedTime(profile.ModifiedTime));
            packets.Add(ProfileDevice.PacketSetProfileGuid(profile.Id));

            Dictionary<Guid, byte> commands = new Dictionary<Guid, byte>();

            byte commandSlot = 0;

            // Build command packets
            foreach (Command command in profile.Commands)
            {
                // Unreferenced commands are skipped, so slots stay packed. For example, with
                // commands A, B and C where only A and C are assigned, A gets slot 0 and C gets
                // slot 1.
                if (!IsCommandAssigned(command.Id, profile.ProgrammableSections))
                    continue;

                AddCommandPackets(command, commandSlot, packets);

                if (commands.ContainsKey(command.Id) == false)
                {
                    commands.Add(command.Id, commandSlot);
                }
                commandSlot++;
            }

            for (byte i = 0; i < profile.ProgrammableSections.Count; i++)
            {
                ProgrammableSection section = profile.ProgrammableSections[i];
                if (section.IsAssigned)
                {
                    // Every assigned Guid must belong to a command in profile.Commands; otherwise
                    // this lookup throws KeyNotFoundException.
                    packets.Add(ProfileDevice.PacketSetCommandMapping(i, commands[section.Assignment]));
                }
                else
                {
                    // 0xff is the same value as ProgrammableSection.UNASSIGNED and marks a section
                    // with no command.
                    packets.Add(ProfileDevice.PacketSetCommandMapping(i, 0xff));
                }

                packets.Add(ProfileDevice.PacketSetProgrammableSectionFlags(i, section.SectionFlags));
            }

            return packets;
        }
        #endregion Public Functions

        #region Private Functions
        /// <summary>
        /// Guid.Empty never counts as assigned, even if a command carries it as its Id.
        /// </summary>
        private static bool IsCommandAssigned(Guid id, IEnumerable<ProgrammableSection> sections)
        {
            bool result = false;
            if (id == Guid.Empty)
                return result;

            foreach (ProgrammableSection section in sections)
            {
                if (section.Assignment == id)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Blocks are sent in Enter, Hold, Exit order, because Enum.GetValues returns values
        /// sorted. Every block gets a flags packet even when empty, and its actions are numbered
        /// from 0 within that block. GetActionBlock returns non-null here because the Command
        /// constructor creates all three blocks.
        /// </summary>
        private void AddCommandPackets(Command command, byte commandSlot, List<byte[]> packets)
        {
            packets.Add(ProfileDevice.PacketSetCommandName(commandSlot, command.Name));
            packets.Add(ProfileDevice.PacketSetCommandId(commandSlot, command.Id));

            foreach (ActionBlock.Type type in Enum.GetValues(typeof(ActionBlock.Type)))
            {
                ActionBlock actionBlock = command.GetActionBlock(type);

                packets.Add(ProfileDevice.PacketSetActionBlockFlags(commandSlot, type, actionBlock.Attributes));

                for (int actionIndex = 0; actionIndex < actionBlock.Count; actionIndex++)
                {
                    Action action = actionBlock[actionIndex];
                    // Set Up the action packet.
                    packets.Add(ProfileDevice.PacketSetAction(commandSlot, type, actionIndex, action));
                }
            }
        }
        #endregion Private Functions
    }
}
