using System;

using Zalvazo.DeviceSeeds;

namespace Zalvazo.CustomEvents.EventClasses
{
    /// <summary>
    /// The device seed chosen for the profile.
    /// </summary>
    public class SeedChangedArgs : EventArgs
    {
        public SeedChangedArgs( Seed seed )
        {
            m_seed = seed;
        }

        public Seed Seed { get { return m_seed; } }

        Seed m_seed;
    }
}
