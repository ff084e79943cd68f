/*
 * A read-only contract for strategy provider details that copy events share: returns, fees,
 * minimum investments, currency and account. CopyStrategyEventInfo implements it.
 */
using System.Collections.Generic;
using Mobile.Domain.CId.Account;

namespace Mobile.Domain.Blotter.Events
{
    /// <summary>The strategy provider a copy event of the blotter is about.</summary>
    public interface ICopyStrategyEventInfo
    {
        IReadOnlyList<Copy.Roi.Roi> Roi { get; }

        decimal AllTimeTwroiRate { get; }

        string DepositCurrency { get; }

        string StrategyProviderName { get; }

        long StrategyProviderId { get; }

        /// <summary>
        /// Either minimum may be null.
        /// </summary>
        decimal? MinInvestment { get; }

        decimal? MinInvestmentInUsd { get; }

        decimal ManagementFee { get; }

        decimal PerformanceFee { get; }

        decimal VolumeFee { get; }

        ICIdTraderAccount TraderAccount { get; }
    }
}
