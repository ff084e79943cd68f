using System;

namespace Mobile.Domain.Connection
{
    public interface IReconnectionDelayProvider
    {
        /// <summary>How long to wait before the next attempt to reconnect to CId.</summary>
        TimeSpan GetDelayBetweenAttempts();
    }
}
