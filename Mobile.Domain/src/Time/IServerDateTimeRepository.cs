using System;
using Mobile.Domain.Application.Ready;

namespace Mobile.Domain.Time
{
    /// <summary>
    /// The server's current UTC time; ready once the server sent its time.
    /// </summary>
    public interface IServerDateTimeRepository : IReadyStatusProvider
    {
        /// <summary>Null until the server time is known.</summary>
        DateTime? Now { get; }
    }
}
