using System;

namespace Zalvazo.CustomEvents.EventClasses
{
    /// <summary>
    /// A shift state was added to the profile.
    /// </summary>
    public class ShiftStateAddedArgs : EventArgs
    {
    }

    /// <summary>
    /// A shift state was deleted from the profile.
    /// </summary>
    public class ShiftStateDeletedArgs : EventArgs
    {
    }
}
