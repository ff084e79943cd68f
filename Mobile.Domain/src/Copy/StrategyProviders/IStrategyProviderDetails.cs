using System;

namespace Mobile.Domain.Copy.StrategyProviders
{
    public interface IStrategyProviderDetails
    {
        decimal CommissionRate { get; }

        string DepositCurrency { get; }

        int DepositCurrencyDigits { get; }

        string Description { get; }

        decimal Leverage { get; }

        bool IsLive { get; }

        long TraderLogin { get; }

        string PlantId { get; }

        string Environment { get; }

        decimal ManagementFeePercent { get; }

        decimal? MinInvestment { get; }

        decimal? MinInvestmentInUsd { get; }

        /// <summary>The funds that copy the provider, in USD.</summary>
        decimal MirroringFundsInUsd { get; }

        decimal PerformanceFeePercent { get; }

        DateTime TraderRegistrationUtcTime { get; }

        DateTime CreationUtcTime { get; }

        /// <summary>The time-weighted return over the provider's whole life, zero when unknown.</summary>
        decimal ProviderAllTimeTwroi { get; }

        string UserNickname { get; }
    }
}
