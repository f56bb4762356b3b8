/*
 * Builds each packet as a fresh 65-byte array that the caller sends. Every public builder goes
 * through the private BuildPacket, which puts SetHeader, the command and the operation in front
 * and lets HidCommands.BuildPacket add profile ID 0, the command number and the action block; the
 * builder then writes its own data at DataIndex. Packets for the profile itself use command number
 * 0, and command packets convert the slot with CommandNumber. String packets come from
 * BuildStringPacket and are filled by ProfileStrings.SetString, while GUID packets come from
 * BuildGuidPacket.
 */
namespace Zalvazo.ProfileControl.StoredProfiles
{
    #region Using Statements
    using System;
    using System.Globalization;
    using Zalvazo.Helpers;
    #endregion

    /// <summary>
    /// Builds the feature reports that write a stored profile to the device.
    /// A packet is the set header (the report id) and 64 bytes: the command, the operation, the
    /// profile id, the command number (big endian; 0 is the profile itself, a command slot is sent
    /// as slot + 1), the action block, then the data from DataIndex on: a string as ProfileStrings
    /// writes it, a guid's 16 bytes, or an action's index, end point, page, usage, value and
    /// timeout (big endian).
    /// </summary>
    internal static class ProfileDevice
    {
        #region Static members
        /// <summary>
        /// Allocated again on every call, so callers may keep or change a returned packet.
        /// </summary>
        private static readonly int PacketLength = 65;
        /// <summary>
        /// Under the documented layout, header, command and operation take 3 bytes, profile ID 1,
        /// command number 2 and action block 1, so data starts at 7.
        /// </summary>
        private static readonly int DataIndex = 7;
        /// <summary>
        /// Every packet built here names profile 0.
        /// </summary>
        private static readonly byte ProfileId = 0;

        /// <summary>
        /// The strings, told apart by the action block byte: a name, and the profile's modified time.
        /// </summary>
        private static readonly byte NameString = 0;
        /// <summary>
        /// Sent in the action block byte to select which string the packet sets.
        /// </summary>
        private static readonly byte ProfileModifiedTimeString = 1;
        #endregion Static members

        #region Functions
        public static byte[] PacketClearProfile()
        {
            // Command number 0 and action block 0, with no data.
            return BuildPacket(HidCommands.ProfileProgrammingCommand, (byte)HidCommands.ProfileOperations.ClearProfile, 0, 0);
        }

        public static byte[] PacketSetProfileName(string name)
        {
            return ProfileStrings.SetString(BuildStringPacket(0, NameString), DataIndex, name);
        }

        public static byte[] PacketSetProfileModifiedTime(DateTime time)
        {
            // The "s" format with the invariant culture gives yyyy-MM-ddTHH:mm:ss, with no time
            // zone and independent of the local culture.
            return ProfileStrings.SetString(BuildStringPacket(0, ProfileModifiedTimeString), DataIndex, time.ToString("s", CultureInfo.InvariantCulture));
        }

        public static byte[] PacketSetProfileGuid(Guid id)
        {
            // Command number 0 sets the profile's own GUID; PacketSetCommandId sets a command's
            // GUID.
            return BuildGuidPacket(0, id);
        }

        public static byte[] PacketSetCommandMapping(byte section, byte commandSlot)
        {
            byte[] packet = BuildPacket(HidCommands.ProfileProgrammingCommand, (byte)HidCommands.ProfileOperations.SetCommandMapping, 0, 0);
            // The slot is written raw here, not plus one, inside a profile-level packet.
            packet[DataIndex] = section;
            packet[DataIndex + 1] = commandSlot;
            return packet;
        }

        public static byte[] PacketSetProgrammableSectionFlags(byte section, ProgrammableSection.Flags flags)
        {
            byte[] packet = BuildPacket(HidCommands.ProfileProgrammingCommand, (byte)HidCommands.ProfileOperations.SetSectionFlags, 0, 0);
            packet[DataIndex] = section;
            // The 32-bit flags are split into high and low halves, each big endian; for example,
            // 0x00010002 gives 00 01 00 02 at DataIndex+1.
            GeneralHelpers.ToBigEndianByteArray((UInt16)((uint)flags >> 16)).CopyTo(packet, DataIndex + 1);
            GeneralHelpers.ToBigEndianByteArray((UInt16)flags).CopyTo(packet, DataIndex + 3);
            return packet;
        }

        public static byte[] PacketSetCommandName(byte commandSlot, string name)
        {
            return ProfileStrings.SetString(BuildStringPacket(CommandNumber(commandSlot), NameString), DataIndex, name);
        }

        public static byte[] PacketSetCommandId(byte commandSlot, Guid id)
        {
            return BuildGuidPacket(CommandNumber(commandSlot), id);
        }

        public static byte[] PacketSetActionBlockFlags(byte commandSlot, ActionBlock.Type type, ActionBlock.Flags flags)
        {
            byte[] packet = BuildPacket(HidCommands.ProfileProgrammingCommand, (byte)HidCommands.ProfileOperations.SetActionBlockFlags, CommandNumber(commandSlot), (byte)type);
            // The cast keeps only the low byte of the flags.
            packet[DataIndex] = (byte)flags;
            return packet;
        }

        public static byte[] PacketSetAction(byte commandSlot, ActionBlock.Type type, int index, Action action)
        {
            byte[] packet = BuildPacket(HidCommands.ProfileProgrammingCommand, (byte)HidCommands.ProfileOperations.SetAction, CommandNumber(commandSlot), (byte)type);
            // The index is cut to 16 bits; for example, 300 is written as 01 2C.
            GeneralHelpers.ToBigEndianByteArray((UInt16)index).CopyTo(packet, DataIndex);
            packet[DataIndex + 2] = (byte)action.EndPoint;
            GeneralHelpers.ToBigEndianByteArray(action.Page).CopyTo(packet, DataIndex + 3);
            GeneralHelpers.ToBigEndianByteArray(action.Usage).CopyTo(packet, DataIndex + 5);
            packet[DataIndex + 7] = action.Value;
            GeneralHelpers.ToBigEndianByteArray(action.Timeout).CopyTo(packet, DataIndex + 8);
            return packet;
        }

        private static UInt16 CommandNumber(byte commandSlot)
        {
            // Computed in int and cast, so slot 255 becomes 256 and number 0 stays free for the
            // profile itself.
            return (UInt16)(commandSlot + 1);
        }

        private static byte[] BuildStringPacket(UInt16 commandNumber, byte stringId)
        {
            return BuildPacket(HidCommands.ProfileStringsCommand, (byte)HidCommands.GetSetOperation.Set, commandNumber, stringId);
        }

        private static byte[] BuildGuidPacket(UInt16 commandNumber, Guid id)
        {
            byte[] packet = BuildPacket(HidCommands.ProfileCommandGuidCommand, (byte)HidCommands.GetSetOperation.Set, commandNumber, 0);
            // Guid.ToByteArray gives 16 bytes whose first three fields are little endian.
            id.ToByteArray().CopyTo(packet, DataIndex);
            return packet;
        }

        private static byte[] BuildPacket(byte command, byte operation, UInt16 commandNumber, byte actionBlock)
        {
            // These three bytes lead every packet, ahead of what HidCommands.BuildPacket adds.
            byte[] commandData = new byte[] { HidCommands.SetHeader, command, operation };
            return HidCommands.BuildPacket(new byte[PacketLength], ProfileId, commandData, commandNumber, actionBlock);
        }
        #endregion Functions
    }
}
