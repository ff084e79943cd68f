using System;

namespace Mobile.Domain.Connection
{
    public interface ITradingConnectionDelayProvider
    {
        /// <summary>Milliseconds to wait before the next trading-connection attempt.</summary>
        int GetDelayBetweenAttempts();
    }
}
