/*
 * Mutable ITradingAccountInfo that callers fill through public setters and clear with Reset. Only
 * some setters notify, and only when the value really changes: Id raises LoginChanged,
 * AccessRights and IsLimitedRisk notify the access-rights-and-risk listeners, Leverage raises
 * LeverageChanged with the new value, and IsPartner raises PartnerStatusChanged. All other setters
 * are silent. The general update signal goes out only from RaiseUpdated, which SetBalance and
 * UpdateBalance call, so a caller that changes other fields calls RaiseUpdated to publish them.
 * Some getters assert that they run on the main thread.
 */
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application.Events;
using Mobile.Domain.Equality;
using Mobile.Domain.Listeners;
using Mobile.Domain.Performance;
using Mobile.Domain.Repositories.Countries;
using Mobile.Domain.Symbols;
using Mobile.Domain.Traders;
using System;

namespace Mobile.Domain.Account
{
    public class TradingAccountInfo : ITradingAccountInfo
    {
        /// <summary>
        /// Notified by the AccessRights and IsLimitedRisk setters and exposed as
        /// AccessRightsOrRiskChanged.
        /// </summary>
        private readonly Event<ITradingAccountInfoAccessRightsAndRiskListener> _accessRightsOrRiskChanged = new Event<ITradingAccountInfoAccessRightsAndRiskListener>();
        /// <summary>
        /// Exposed as UpdatedEvent; RaiseUpdated notifies these listeners before the Updated
        /// delegates.
        /// </summary>
        private readonly Event<IUpdatedEventListener> _updatedEvent = new Event<IUpdatedEventListener>();
        /// <summary>
        /// Holds the Updated delegates; the label names this event for the performance-asserting
        /// wrapper.
        /// </summary>
        private readonly EventWithPerformanceAssert _updatedEventWithPerformanceAssert = new EventWithPerformanceAssert("AccountInfo.Updated");

        private TraderAccessRights _accessRights;
        /// <summary>
        /// Null after Reset and until SetDepositAsset is called.
        /// </summary>
        private IAsset _depositAsset;
        private long _groupId;
        private bool _isLimitedRisk;
        private bool _isPartner;
        private bool _isSwapFree;
        private long? _legalEntityId;
        private decimal _leverage;
        private long _priceStreamId;
        /// <summary>
        /// Backs Id; changing it raises LoginChanged.
        /// </summary>
        private long _traderId;

        /// <summary>
        /// Subscriptions go into the performance-asserting wrapper, so they fire from RaiseUpdated
        /// after the listener-based UpdatedEvent.
        /// </summary>
        public event Action Updated
        {
            add => _updatedEventWithPerformanceAssert.Event += value;
            remove => _updatedEventWithPerformanceAssert.Event -= value;
        }

        public bool IsSwapFree
        {
            get
            {
                // Only reads are checked for the main thread; the setter has no assertion.
                ThreadAssert.IsMain();

                return _isSwapFree;
            }
            set => _isSwapFree = value;
        }

        public long GroupId
        {
            get
            {
                ThreadAssert.IsMain();

                return _groupId;
            }
            set => _groupId = value;
        }

        public long? LegalEntityId
        {
            get
            {
                ThreadAssert.IsMain();

                return _legalEntityId;
            }
            set => _legalEntityId = value;
        }

        public long PriceStreamId
        {
            get
            {
                ThreadAssert.IsMain();

                return _priceStreamId;
            }
            set => _priceStreamId = value;
        }

        public long Id
        {
            get
            {
                ThreadAssert.IsMain();
                
                return _traderId;
            }

            set
            {
                // The old value is kept so that LoginChanged fires only on a real change: setting
                // 5 twice raises it once, and Reset setting 0 raises it only if the Id was not
                // already 0.
                var previous = _traderId;
                _traderId = value;

                if (_traderId != previous)
                {
                    // LoginChanged comes from the Id setter; the Login property's own setter
                    // raises nothing.
                    LoginChanged.Raise();
                }
            }
        }

        public event Action? PartnerStatusChanged;

        public event Action? LoginChanged;

        public event Action<decimal>? LeverageChanged;

        public bool? AllowWorseGsl { get; set; }

        public TraderAccessRights AccessRights
        {
            get => _accessRights;

            set
            {
                // Equal values return early, so listeners hear nothing when there is no change.
                if (_accessRights == value)
                {
                    return;
                }

                _accessRights = value;

                // The field is stored first, so each listener reading AccessRights sees the new
                // rights.
                _accessRightsOrRiskChanged.ForEachListener(listen => listen.AccessRightsChanged());
            }
        }

        public TotalMarginCalculationType TotalMarginCalculationType { get; set; }

        public LimitedRiskMarginCalculationStrategy LimitedRiskMarginCalculationStrategy { get; set; }

        public string? BrokerName { get; set; }

        /// <summary>
        /// Returns whatever SetDepositAsset stored, or null after Reset or before any call.
        /// </summary>
        public IAsset GetDepositAssetOrNull() 
            => _depositAsset;

        public EnvironmentType Type { get; set; }

        public bool IsDealingDesk { get; set; }

        public IEvent<IUpdatedEventListener> UpdatedEvent => _updatedEvent;
        public IEvent<ITradingAccountInfoAccessRightsAndRiskListener> AccessRightsOrRiskChanged => _accessRightsOrRiskChanged;

        /// <summary>
        /// Private setter: Balance changes only through SetBalance, UpdateBalance or Reset.
        /// </summary>
        public decimal Balance { get; private set; }

        public long BalanceVersion { get; private set; }

        public decimal? NonWithdrawableBonus { get; private set; }

        public decimal? BonusFromBroker { get; set; }

        public decimal? BonusFromPartner { get; set; }

        public decimal BonusConversionRate { get; set; }

        public BonusConversionType BonusConversionType { get; set; }

        public AccountType TraderAccountType { get; set; }

        public bool IsLimitedRisk
        {
            get => _isLimitedRisk;

            set
            {
                if (_isLimitedRisk == value)
                {
                    return;
                }

                _isLimitedRisk = value;

                // As with AccessRights, the new value is stored before listeners run
                // IsLimitedRiskChanged.
                _accessRightsOrRiskChanged.ForEachListener(listen => listen.IsLimitedRiskChanged());
            }
        }

        public decimal Leverage 
        {
            get => _leverage;

            set
            {
                // For example, setting 100 while the value is already 100 raises nothing, while
                // changing it to 200 raises LeverageChanged(200).
                if (_leverage == value)
                {
                    return;
                }

                _leverage = value;

                LeverageChanged.Raise(value);
            }
        }
        public decimal? MaxLeverage { get; set; }

        public string? FirstName { get; set; }

        public string? LastName { get; set; }

        public string? Address { get; set; }

        public string? City { get; set; }

        public ICountry? Country { get; set; }

        public string? Email { get; set; }

        public string? Phone { get; set; }

        public string? ZipCode { get; set; }

        public long Login { get; set; }

        public bool AreStatementsSendByEmail { get; set; }

        public long CurrentTradedVolume { get; set; }

        public long PreviousTradedVolume { get; set; }

        public decimal MarginStopoutLevel { get; set; }

        public bool IsFakeSpreadBetting { get; set; }

        public bool IsPartner
        {
            get => _isPartner;

            set
            {
                if (_isPartner == value)
                {
                    return;
                }

                _isPartner = value;

                // Raised only after a real change, so a partner flag set twice to true notifies
                // once.
                PartnerStatusChanged.Raise();
            }
        }

        public DateTime RegistrationDate { get; set; }

        /// <summary>
        /// Restores defaults through the public setters, so properties that notify fire when the
        /// old value differed: Id raises LoginChanged, AccessRights back to FullAccess and
        /// IsLimitedRisk back to false notify listeners, Leverage set to 0 raises
        /// LeverageChanged(0), and IsPartner set to false raises PartnerStatusChanged. RaiseUpdated
        /// is not called here.
        /// </summary>
        public void Reset()
        {
            IsSwapFree = false;
            GroupId = 0;
            LegalEntityId = null;
            PriceStreamId = 0;
            Id = 0;
            AllowWorseGsl = null;
            AccessRights = TraderAccessRights.FullAccess;
            TotalMarginCalculationType = TotalMarginCalculationType.Max;
            LimitedRiskMarginCalculationStrategy = LimitedRiskMarginCalculationStrategy.Leverage;
            BrokerName = null;
            // The deposit asset has no property setter, so the field is cleared directly.
            _depositAsset = null;
            Type = EnvironmentType.Demo;
            IsDealingDesk = false;
            Balance = 0;
            NonWithdrawableBonus = null;
            BonusFromBroker = null;
            BonusFromPartner = null;
            BonusConversionRate = 0;
            BonusConversionType = BonusConversionType.UsdVolume;
            TraderAccountType = AccountType.Hedged;
            IsLimitedRisk = false;
            Leverage = 0;
            MaxLeverage = null;
            FirstName = null;
            LastName = null;
            Address = null;
            City = null;
            Country = null;
            Email = null;
            Phone = null;
            ZipCode = null;
            Login = 0;
            AreStatementsSendByEmail = false;
            CurrentTradedVolume = 0;
            PreviousTradedVolume = 0;
            MarginStopoutLevel = 0;
            IsFakeSpreadBetting = false;
            IsPartner = false;
            RegistrationDate = default;
            // With BalanceVersion back at 0, the next UpdateBalance with any version of 0 or above
            // is applied.
            BalanceVersion = 0;
        }

        public void SetDepositAsset(IAsset depositAsset)
        {
            _depositAsset = depositAsset;
        }

        /// <summary>
        /// Skips a balance that is older than the stored one: with BalanceVersion 7, version 6 is
        /// dropped, while 7 and 8 are applied through SetBalance and raise Updated.
        /// </summary>
        public void UpdateBalance(decimal value, decimal nonWithdrawableBonus, long version)
        {
            if (BalanceVersion > version)
            {
                return;
            }

            SetBalance(value, nonWithdrawableBonus, version);
        }

        /// <summary>
        /// Listener-based UpdatedEvent subscribers are notified first, then the Updated delegates.
        /// </summary>
        public void RaiseUpdated()
        {
            _updatedEvent.ForEachListener(l => l.OnUpdated());
            _updatedEventWithPerformanceAssert.Raise();
        }

        /// <summary>
        /// Overwrites the balance even with a lower version and always raises Updated; for example,
        /// at BalanceVersion 7 a call with 3 sets the version to 3. UpdateBalance adds the version
        /// check.
        /// </summary>
        public void SetBalance(decimal value, decimal nonWithdrawableBonus, long version)
        {
            BalanceVersion = version;
            Balance = value;
            NonWithdrawableBonus = nonWithdrawableBonus;

            RaiseUpdated();
        }
    }
}
