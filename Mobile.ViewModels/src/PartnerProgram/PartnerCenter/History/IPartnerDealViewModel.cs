/*
 * A read-only row for one partner deal: id, execution time, account, symbol, volume and reward.
 */
using System;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.History
{
    public interface IPartnerDealViewModel
    {
        long DealId { get; }

        DateTime ExecutionTime { get; }

        long Account { get; }

        string SymbolName { get; }

        decimal Volume { get; }

        decimal Reward { get; }
    }
}
