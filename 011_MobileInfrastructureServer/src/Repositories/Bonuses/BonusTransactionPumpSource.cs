using System;
using Mobile.Domain.Bonuses;

namespace Mobile.Infrastructure.Server.Repositories.Bonuses
{
    /// <summary>
    /// The protocol has no bonus event (only the PROTO_BONUS_HISTORY_LIST request), so an active
    /// source receives nothing; history comes through the bonus history download.
    /// </summary>
    public class BonusTransactionPumpSource : IBonusTransactionPumpSource
    {
#pragma warning disable 67
        public event Action<IBonusTransaction> Received;
#pragma warning restore 67

        public void Activate()
        {
        }

        public void Suspend()
        {
        }

        public void Dispose()
        {
        }
    }
}
