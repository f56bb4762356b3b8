using System;

namespace Zalvazo.CustomEvents
{
    /// <summary>
    /// One editor event: handlers subscribe, Broadcast calls them in order.
    /// </summary>
    /// <typeparam name="TArgs">Event args class</typeparam>
    public class ProfileEvent<TArgs> where TArgs : EventArgs
    {
        public event Action<TArgs> Handlers;

        public void Broadcast( TArgs args )
        {
            Action<TArgs> handlers = Handlers;
            if( null != handlers ) handlers( args );
        }
    }
}
