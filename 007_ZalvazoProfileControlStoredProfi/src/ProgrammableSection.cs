/*
 * One programmable section's state: the Guid of its assigned command, where Guid.Empty means
 * unassigned, and its flags.
 */
namespace Zalvazo.ProfileControl.StoredProfiles
{
    #region Using Statements
    using System;
    #endregion

    public sealed class ProgrammableSection
    {
        /// <summary>
        /// Matches the 0xff mapping byte sent for an unassigned section.
        /// </summary>
        public const byte UNASSIGNED = 0xff;

        [Flags]
        public enum Flags : uint
        {
            None = 0x00,
            Latched = 0x01
        }

        #region Constructor
        public ProgrammableSection()
        {
            // A new section starts unassigned with no flags, the same state Clear restores.
            Clear();
        }
        #endregion

        #region Public Properties
        public Guid Assignment { get; set; }

        public ProgrammableSection.Flags SectionFlags { get; set; }

        public bool IsAssigned => Assignment != Guid.Empty;
		#endregion

		#region Public Functions

		public void Clear()
        {
            Assignment = Guid.Empty;
            SectionFlags = Flags.None;
        }
        #endregion
    }
}
