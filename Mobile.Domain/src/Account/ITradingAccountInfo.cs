/*
 * Contract for the current trading account's profile, balance, leverage, bonus, risk and margin
 * settings. Changes are announced on several channels: Updated for general changes, LoginChanged,
 * PartnerStatusChanged, LeverageChanged (which carries the new value), and
 * AccessRightsOrRiskChanged, a listener-based event for access-rights and limited-risk changes.
 * Reset returns the object to its empty defaults.
 */
using System;
using Core.Tools;
using Mobile.Domain.Application.Events;
using Mobile.Domain.Equality;
using Mobile.Domain.Repositories.Countries;
using Mobile.Domain.Symbols;
using Mobile.Domain.Traders;

namespace Mobile.Domain.Account
{
    public interface ITradingAccountInfo : INotifyUpdatedEvent
    {
        decimal? BonusFromBroker { get; }

        decimal? BonusFromPartner { get; }

        decimal BonusConversionRate { get; }

        BonusConversionType BonusConversionType { get; }

        EnvironmentType Type { get; }

        AccountType TraderAccountType { get; }

        bool IsPartner { get; }

        string? FirstName { get; }

        string? LastName { get; }

        string? Address { get; }

        string? City { get; }

        ICountry? Country { get; }

        string? Email { get; }

        string? Phone { get; }

        string? ZipCode { get; }

        decimal MarginStopoutLevel { get; }

        bool AreStatementsSendByEmail { get; }

        long CurrentTradedVolume { get; }

        long PreviousTradedVolume { get; }

        bool IsSwapFree { get; }
        
        DateTime RegistrationDate { get; }

        bool IsDealingDesk { get; }

        decimal? MaxLeverage { get; }

        long PriceStreamId { get; }

        long GroupId { get; }

        long? LegalEntityId { get; }
        
        bool IsFakeSpreadBetting { get; }
        
        decimal? NonWithdrawableBonus { get; }

        /// <summary>
        /// Listeners implement both callbacks of ITradingAccountInfoAccessRightsAndRiskListener and
        /// get no values, so they re-read AccessRights or IsLimitedRisk.
        /// </summary>
        IEvent<ITradingAccountInfoAccessRightsAndRiskListener> AccessRightsOrRiskChanged { get; }

        long Id { get; }
        
        long Login { get; }

        decimal Balance { get; }

        /// <summary>
        /// Ordering stamp for the balance; the implementation drops balance updates whose version
        /// is lower than this.
        /// </summary>
        long BalanceVersion { get; }

        decimal Leverage { get; }

        bool IsLimitedRisk { get; }

        bool? AllowWorseGsl { get; }

        TraderAccessRights AccessRights { get; }

        TotalMarginCalculationType TotalMarginCalculationType { get; }

        LimitedRiskMarginCalculationStrategy LimitedRiskMarginCalculationStrategy { get; }

        string? BrokerName { get; }

        event Action PartnerStatusChanged;

        event Action LoginChanged;

        event Action Updated;

        event Action<decimal> LeverageChanged;

        void Reset();

        /// <summary>
        /// Obsolete in favour of IDepositAssetProvider; returns null when no deposit asset has been
        /// set.
        /// </summary>
        [Obsolete("Use IDepositAssetProvider")]
        IAsset? GetDepositAssetOrNull();
    }
}
