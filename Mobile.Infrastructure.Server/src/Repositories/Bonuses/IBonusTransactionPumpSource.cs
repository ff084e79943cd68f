/*
 * Exposes a Received event for single bonus transactions, plus Activate, Suspend and Dispose
 * controls.
 */
using Mobile.Domain.Bonuses;
using System;

namespace Mobile.Infrastructure.Server.Repositories.Bonuses
{
    public interface IBonusTransactionPumpSource : IDisposable
    {
        event Action<IBonusTransaction> Received;

        void Activate();
        void Suspend();
    }
}
