using System;

using SaiNode.Schema.SD;

namespace Zalvazo.CustomEvents.EventClasses
{
    /// <summary>
    /// New profile data: the profile and its current controller.
    /// </summary>
    public class NewProfileDataArgs : EventArgs
    {
        public NewProfileDataArgs( Profile profile, Controller controller )
        {
            m_profile = profile;
            m_controller = controller;
        }

        public Profile Profile { get { return m_profile; } }

        public Controller Controller { get { return m_controller; } }

        Profile m_profile;
        Controller m_controller;
    }
}
