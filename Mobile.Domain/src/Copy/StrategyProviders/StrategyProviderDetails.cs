/*
 * Holds a strategy provider's account and offering details as an immutable value. The constructor
 * stores its arguments unchanged, except that a null ROI list becomes an empty one.
 * ProviderAllTimeTwroi is the only derived value, and it is looked up in that list on every read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mobile.Domain.Copy.PlantStatuses;
using Mobile.Domain.Copy.Roi;

namespace Mobile.Domain.Copy.StrategyProviders
{
    public sealed class StrategyProviderDetails : IStrategyProviderDetails
    {
        /// <summary>
        /// Never null after construction, which lets ProviderAllTimeTwroi query it without a null
        /// check.
        /// </summary>
        private readonly IReadOnlyList<PeriodTWRoi> _periodTwRoi;

        /// <summary>
        /// Performs no validation, so fees, leverage and balance are taken as given, including zero
        /// or negative values.
        /// </summary>
        public StrategyProviderDetails(decimal balance, decimal commissionRate, string depositCurrency,
            int depositCurrencyDigits, string description, decimal leverage, bool isLive, bool liveOnly, long traderLogin,
            string plantId, string environment, decimal managementFeePercent, decimal? minInvestment,
            decimal? minInvestmentInUsd, decimal mirroringFundsInUsd, decimal performanceFeePercent,
            DateTime traderRegistrationUtcTime, DateTime creationUtcTime, IReadOnlyList<PeriodTWRoi> periodTwRoi,
            string userNickname, PlantStatus plantStatus, PrivacySettings privacySettings, Visibility showOpenPositions)
        {
            Balance = balance;
            CommissionRate = commissionRate;
            DepositCurrency = depositCurrency;
            DepositCurrencyDigits = depositCurrencyDigits;
            Description = description;
            Leverage = leverage;
            IsLive = isLive;
            LiveOnly = liveOnly;
            TraderLogin = traderLogin;
            PlantId = plantId;
            Environment = environment;
            ManagementFeePercent = managementFeePercent;
            MinInvestment = minInvestment;
            MinInvestmentInUsd = minInvestmentInUsd;
            MirroringFundsInUsd = mirroringFundsInUsd;
            PerformanceFeePercent = performanceFeePercent;
            TraderRegistrationUtcTime = traderRegistrationUtcTime;
            CreationUtcTime = creationUtcTime;
            _periodTwRoi = periodTwRoi ?? Array.Empty<PeriodTWRoi>();
            UserNickname = userNickname;
            PlantStatus = plantStatus;
            PrivacySettings = privacySettings;
            ShowOpenPositions = showOpenPositions;
        }

        public decimal Balance { get; }

        public decimal CommissionRate { get; }

        public string DepositCurrency { get; }

        public int DepositCurrencyDigits { get; }

        public string Description { get; }

        public decimal Leverage { get; }

        public bool IsLive { get; }

        public bool LiveOnly { get; }

        public long TraderLogin { get; }

        public string PlantId { get; }

        public string Environment { get; }

        public decimal ManagementFeePercent { get; }

        /// <summary>
        /// The two minimum investment values are nullable and stored independently, so one can be
        /// set while the other is null.
        /// </summary>
        public decimal? MinInvestment { get; }

        public decimal? MinInvestmentInUsd { get; }

        public decimal MirroringFundsInUsd { get; }

        public decimal PerformanceFeePercent { get; }

        public DateTime TraderRegistrationUtcTime { get; }

        public DateTime CreationUtcTime { get; }

        public string UserNickname { get; }

        public PlantStatus PlantStatus { get; }

        public PrivacySettings PrivacySettings { get; }

        public Visibility ShowOpenPositions { get; }

        /// <summary>
        /// Takes the Roi of the first entry whose Period is AllLife and falls back to zero. With
        /// entries for another period at 5 and for AllLife at 12, it returns 12; with no AllLife
        /// entry or an empty list, it returns 0.
        /// </summary>
        public decimal ProviderAllTimeTwroi =>
            _periodTwRoi.FirstOrDefault(roi => roi.Period == StrategyRoiPeriod.AllLife)?.Roi ?? decimal.Zero;
    }
}
