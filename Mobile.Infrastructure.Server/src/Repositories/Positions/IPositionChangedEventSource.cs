using System;
using Core.Protobuf.Server.Common;

namespace Mobile.Infrastructure.Server.Repositories.Positions
{
    /// <summary>
    /// Position events of one kind, queued while suspended and passed on with their command id
    /// once started.
    /// </summary>
    public interface IPositionChangedEventSource<TProtoEvent> : IDisposable
        where TProtoEvent : IProtoPositionChangedEvent
    {
        event Action<string, TProtoEvent> PositionChanged;

        void Start();
        void Suspend();
        void Reset();
    }
}
