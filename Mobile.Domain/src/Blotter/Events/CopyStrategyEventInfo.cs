/*
 * An immutable implementation of ICopyStrategyEventInfo. The constructor copies every argument
 * into a get-only property, so an instance describes one strategy provider as it was when built.
 */
using System.Collections.Generic;
using Mobile.Domain.CId.Account;

namespace Mobile.Domain.Blotter.Events
{
    public sealed class CopyStrategyEventInfo : ICopyStrategyEventInfo
    {
        public CopyStrategyEventInfo(IReadOnlyList<Copy.Roi.Roi> roi, decimal allTimeTwroiRate, string depositCurrency, string strategyProviderName,
            long strategyProviderId, decimal? minInvestment, decimal? minInvestmentInUsd, decimal managementFee, decimal performanceFee,
            decimal volumeFee, ICIdTraderAccount traderAccount)
        {
            // Roi is stored by reference, so changes to the caller's list would show through.
            Roi = roi;
            AllTimeTwroiRate = allTimeTwroiRate;
            DepositCurrency = depositCurrency;
            StrategyProviderName = strategyProviderName;
            StrategyProviderId = strategyProviderId;
            MinInvestment = minInvestment;
            MinInvestmentInUsd = minInvestmentInUsd;
            ManagementFee = managementFee;
            PerformanceFee = performanceFee;
            VolumeFee = volumeFee;
            TraderAccount = traderAccount;
        }

        public IReadOnlyList<Copy.Roi.Roi> Roi { get; }

        public decimal AllTimeTwroiRate { get; }

        public string DepositCurrency { get; }

        public string StrategyProviderName { get; }

        public long StrategyProviderId { get; }

        /// <summary>
        /// Both minimum investments are nullable and set independently, so either one may be absent
        /// while the other is present.
        /// </summary>
        public decimal? MinInvestment { get; }

        public decimal? MinInvestmentInUsd { get; }

        /// <summary>
        /// The three fees are plain decimals; no unit or range is enforced here.
        /// </summary>
        public decimal ManagementFee { get; }

        public decimal PerformanceFee { get; }

        public decimal VolumeFee { get; }

        public ICIdTraderAccount TraderAccount { get; }
    }
}
