/*
 * Adds a request for introduced traders and a per-trader rebate update that returns a promise of
 * the server's result.
 */
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Promises;

namespace Mobile.Domain.Partner
{
    public interface IIntroducedTradersRepository : ICustomRangeRepository<IntroducedTrader>
    {
        void RequestItems();

        IPromise<ServerResult> UpdateRebate(IntroducedTrader trader, int newRebate);
    }
}
