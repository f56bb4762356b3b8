using Zalvazo.CustomEvents.EventClasses;

namespace Zalvazo.CustomEvents
{
    /// <summary>
    /// The profile editor's events: editor views broadcast, the document and views handle.
    /// </summary>
    public class ProfileEvents
    {
        /// <summary>
        /// Singleton class holder.
        /// </summary>
        public class EventsInstance
        {
            static readonly ProfileEvents m_instance = new ProfileEvents();

            /// <summary>
            /// Events entry point.
            /// </summary>
            public static ProfileEvents Events { get { return m_instance; } }
        }

        /// <summary>
        /// Profile data ( a ControlRole* node ) was edited.
        /// </summary>
        public ProfileEvent<ControlDataChangeArgs> ControlDataChange { get; } = new ProfileEvent<ControlDataChangeArgs>();

        /// <summary>
        /// A shift state was added to the profile.
        /// </summary>
        public ProfileEvent<ShiftStateAddedArgs> ShiftStateAdded { get; } = new ProfileEvent<ShiftStateAddedArgs>();

        /// <summary>
        /// A shift state was deleted from the profile.
        /// </summary>
        public ProfileEvent<ShiftStateDeletedArgs> ShiftStateDeleted { get; } = new ProfileEvent<ShiftStateDeletedArgs>();

        /// <summary>
        /// Another device seed was chosen.
        /// </summary>
        public ProfileEvent<SeedChangedArgs> SeedChanged { get; } = new ProfileEvent<SeedChangedArgs>();

        /// <summary>
        /// The profile tree was (re)built: views reload from it.
        /// </summary>
        public ProfileEvent<NewProfileDataArgs> NewProfileData { get; } = new ProfileEvent<NewProfileDataArgs>();
    }
}
