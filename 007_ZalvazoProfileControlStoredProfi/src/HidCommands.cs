namespace Zalvazo.ProfileControl.StoredProfiles
{
    #region Using Statements
    using System;
    using Zalvazo.Helpers;
    #endregion

    /// <summary>
    /// A static class that contains all the commands and their operations.
    /// </summary>
    internal static class HidCommands
    {
        #region Public types
        /// <summary>
        /// The set get operations
        /// </summary>
        public enum GetSetOperation : byte
        {
            Set = 0x01,
            Get = 0x02
        }

        /// <summary>
        /// The individual operations to perform on a profile.
        /// Clear profile also clears all associated commands
        /// Clearing a command also clears all associated actions
        /// </summary>
        public enum ProfileOperations : byte
        {
            SetAction = 0x01,
            GetAction = 0x02,
            ClearProfile = 0x03,
            ClearCommand = 0x04,
            ClearAction = 0x05,
            SetCommandMapping = 0x06,
            SetSectionFlags = 0x07,
            SetActionBlockFlags = 0x08
        }
        #endregion Public types

        #region Public member attributes
        /// <summary>
        /// The command for Profile Programming
        /// </summary>
        public static readonly byte ProfileProgrammingCommand = 0x07;

        /// <summary>
        /// Clear / Set profile strings
        /// </summary>
        public static readonly byte ProfileStringsCommand = 0x08;
        public static readonly byte ProfileCommandGuidCommand = 0x0B;

        /// <summary>
        /// Query the firmware for the hash value of user firmware
        /// </summary>
        public static readonly byte ProfileHashCommand = 12;
        #endregion Public member attributes

        #region Static members
        /// <summary>
        /// Signifies that the action is a Set action
        /// </summary>
        internal static readonly byte SetHeader = 0xff;

        /// <summary>
        /// Signifies that the action is a Get action
        /// </summary>
        internal static readonly byte GetHeader = 0xF2;

        /// <summary>
        /// The zero based index of the operation byte.
        /// </summary>
        internal static readonly int OperationIndex = 0x02;

        private static readonly int ActionIndex = 0x06;
        private static readonly int CommandIdMsbIndex = 0x04;
        private static readonly int CommandIdLsbIndex = 0x05;
        #endregion Static members

        #region Functions
        /// <summary>
        /// Build a receive signature based on the sent packet
        /// </summary>
        /// <param name="sendPacket">the send packet to create the signature</param>
        /// <param name="sigantureSize">the size of the siganture</param>
        /// <returns>The receive signature</returns>
        internal static byte[] BuildReceiveSignature(byte[] sendPacket, int sigantureSize)
        {
            // Create the array based on the sigantureSize.
            byte[] buffer = new byte[sigantureSize];

            // Copy across from the beginning upto the sigantureSize.
            Array.Copy(sendPacket, buffer, sigantureSize);

            // Change the header
            buffer[0] = GetHeader;

            return buffer;
        }

        internal static byte[] BuildPacket(byte[] buffer, byte profileId, byte[] commandData, UInt16 commandId, byte actionId)
        {
            // Clear the packet
            Array.Clear(buffer, 0, buffer.Length);

            // Validate the packet param
            if (commandData != null)
            {
                // Copy from the start of the buffer - every index may not present
                commandData.CopyTo(buffer, 0);
            }

            // Set profile id 
            buffer[3] = profileId;

            // Set the command Id
            if (commandId > 0)
            {
                byte[] commandIdBytes = GeneralHelpers.ToBigEndianByteArray(commandId);

                buffer[CommandIdMsbIndex] = commandIdBytes[0];
                buffer[CommandIdLsbIndex] = commandIdBytes[1];
            }

            // Set the action id
            if (actionId > 0)
                buffer[ActionIndex] = actionId;

            // Return to allow modifications before being sent
            return buffer;
        }

		internal static byte[] BuildPacket(byte[] buffer, byte profileId, byte[] commandData, UInt16 commandId)
		{
			return BuildPacket(buffer, profileId, commandData, commandId, 0);
		}

		internal static byte[] BuildPacket(byte[] buffer, byte profileId, byte[] commandData)
		{
			return BuildPacket(buffer, profileId, commandData, 0, 0);
		}
		#endregion Functions
	}
}
