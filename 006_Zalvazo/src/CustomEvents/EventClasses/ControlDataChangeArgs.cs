using System;

namespace Zalvazo.CustomEvents.EventClasses
{
    /// <summary>
    /// Profile data change: the edited data object ( a ControlRole* node ).
    /// </summary>
    public class ControlDataChangeArgs : EventArgs
    {
        public ControlDataChangeArgs( object data )
        {
            m_data = data;
        }

        public object Data { get { return m_data; } }

        object m_data;
    }
}
