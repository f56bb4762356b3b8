/*
 * Holds a stored profile: a name, an id, a modified time, a list of commands with distinct Ids,
 * and a fixed-size array of programmable sections. Each section can point at a command Guid and
 * carry flags. Commands and sections are exposed through read-only wrappers over the internal
 * collections, so every change has to go through the methods here. Hash is cached in m_hash until
 * the Id setter or a command-list change resets it to the INVALID_HASH sentinel. Section changes,
 * Name changes and edits made inside a Command do not reset it.
 */
namespace Zalvazo.ProfileControl.StoredProfiles
{
    #region Using Statements
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    #endregion

    public sealed class Profile
    {
        #region Constructor
        /// <summary>
        /// The section count is fixed for the profile's lifetime. Every slot gets a
        /// ProgrammableSection up front, so section entries are never null.
        /// </summary>
        public Profile(int programmableSectionCount)
        {
            m_programmableSections = new ProgrammableSection[programmableSectionCount];
            m_readOnlyprogrammableSections = new ReadOnlyCollection<ProgrammableSection>(m_programmableSections);
            m_readOnlyCommands = new ReadOnlyCollection<Command>(m_commands);

            // Initialise the commands
            for (int i = 0; i < m_programmableSections.Length; i++)
            {
                m_programmableSections[i] = new ProgrammableSection();
            }
        }
        #endregion

        #region Public Properties
        public String Name { get; set; }

        public Guid Id { get => m_id; set { m_id = value; InvalidateHash(); } }

        public ReadOnlyCollection<ProgrammableSection> ProgrammableSections => m_readOnlyprogrammableSections;

        public ReadOnlyCollection<Command> Commands => m_readOnlyCommands;

        public DateTime ModifiedTime { get; internal set; }

        /// <summary>
		/// A method of determining if the profile is identical to another profile
		/// </summary>
		public ulong Hash
        {
            // The Id's 16 bytes are added into m_hash, then each command's hash is XORed in, in
            // list order. The loop stops at the first null entry. The result stays cached until
            // InvalidateHash runs.
            get
            {
                if (IsHashValid) return m_hash;
                if (m_commands == null) return 0;

                byte[]	tmpId = Id.ToByteArray();

                foreach (byte t1 in tmpId)
                    m_hash += t1;

                for( int i = 0; i < m_commands.Count; i++)
                {
                    if (m_commands[i] == null)
                    {
                        break;
                    }
                    m_hash ^= m_commands[i].Hash;
                }

                return m_hash;
            }
        }

        private bool IsHashValid => !(m_hash == INVALID_HASH);
		#endregion

		#region Public Function
		/// <summary>
		/// The section is only assigned if a command with that Guid was already added; otherwise
		/// the method returns false and leaves the section unchanged. An out-of-range sectionId
		/// throws IndexOutOfRangeException. The hash is not invalidated.
		/// </summary>
		public bool InsertProgrammingAssignment(byte sectionId, Guid command)
        {
            bool result = IsCommandPresent(command);

            if (result)
            {
                m_programmableSections[sectionId].Assignment = command;
            }

            return result;
        }

        /// <summary>
        /// Setting Guid.Empty makes IsAssigned false, so the section is sent as unmapped.
        /// </summary>
        public void RemoveProgrammingAssignment(byte sectionId)
        {
            m_programmableSections[sectionId].Assignment = Guid.Empty;
        }

        /// <summary>
        /// A duplicate Id throws InvalidOperationException and leaves the list unchanged.
        /// </summary>
        public void AddCommand(Command command)
        {
            if (IsCommandPresent(command.Id))
            {
                throw new InvalidOperationException("Command id already present");
            }
            m_commands.Add(command);
            InvalidateHash();
        }

        /// <summary>
        /// Only the first command with a matching id is removed, and an unknown id does nothing.
        /// Sections that still hold the removed Guid keep it.
        /// </summary>
        public void RemoveCommand(Guid id)
        {
            Command command = null;

            foreach (Command thisCommand in m_commands)
            {
                if (thisCommand.Id == id)
                {
                    command = thisCommand;
                    break;
                }
            }

            if (command != null)
            {
                m_commands.Remove(command);
                InvalidateHash();
            }
        }

        /// <summary>
        /// Section assignments are left as they are, even though the commands they name are gone.
        /// </summary>
        public void ClearCommands()
        {
            m_commands.Clear();
            InvalidateHash();
        }

        public void SetProgrammableSectionFlag(int id, ProgrammableSection.Flags flags)
        {
            m_programmableSections[id].SectionFlags = flags;
        }

        public void Clear()
        {
            Name = String.Empty;
            Id = Guid.Empty;
            m_commands.Clear();
            for (int i = 0; i < m_programmableSections.Length; i++)
            {
                m_programmableSections[i].Clear();
            }
            InvalidateHash();
        }
        #endregion

        #region PrivateFunctions
        private bool IsCommandPresent(Guid id)
        {
            bool res = false;
            foreach (Command command in m_commands)
            {
                if (command.Id == id)
                {
                    res = true;
                    break;
                }
            }
            return res;
        }

        private void InvalidateHash()
        {
            m_hash = INVALID_HASH;
        }
        #endregion Private Functions

        #region Data Members

        /// <summary>
        /// m_hash starts at this sentinel, so the first read of Hash always computes a value.
        /// </summary>
        private const UInt64 INVALID_HASH = 0xFFFFFFFFFFFFFFFF;
        private UInt64 m_hash = INVALID_HASH;
        private Guid m_id;
        private ProgrammableSection[] m_programmableSections;

        private List<Command> m_commands = new List<Command>();
        private ReadOnlyCollection<Command> m_readOnlyCommands;
        private ReadOnlyCollection<ProgrammableSection> m_readOnlyprogrammableSections;
        #endregion
    }
}
