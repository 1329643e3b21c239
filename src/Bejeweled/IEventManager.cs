/*
 * Declares a generic event hub in which listeners and sent events are matched by the type
 * parameter T.
 */
using System;

namespace Bejeweled
{
    public interface IEventManager
    {
        void RegisterListenerForEvent<T> (  Action<T> handler );
        void UnregisterListenerForEvent<T> (  Action<T> handler );
        void SendEvent<T> (  T param );
        void SendEvent<T>();
    }
}
