using System;
using Mobile.Domain.Application.Ready;

namespace Mobile.Domain.Time
{
    /// <summary>
    /// Asks the server for its time; the answer comes back through ServerTimeReceived.
    /// </summary>
    public interface ITimeSynchronizeStrategy : IReadyStatusProvider, IDisposable
    {
        event Action<DateTime> ServerTimeReceived;

        void SendRequestServerTime();
    }
}
