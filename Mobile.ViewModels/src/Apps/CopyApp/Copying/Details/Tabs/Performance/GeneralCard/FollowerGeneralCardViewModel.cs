/*
 * Exposes display values for a follower's general performance card and keeps them current as the
 * follower, its strategy, its trader account, equity and all-time ROI change. Each value is a
 * calculated field whose delegate reads the current follower context, account or value source, and
 * event handlers call Refresh on the fields that depend on whatever changed. The equity and ROI
 * value sources are rebuilt whenever the context switches followers, while the account provider is
 * created once, for the initial follower. Dispose removes all handlers and disposes the value
 * sources and the account provider.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Equity;
using Mobile.Domain.Copy.Followers.Roi;
using Mobile.Domain.Extensions;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Apps.CopyApp.Copying.Details.Context;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance.GeneralCard
{
    [Export(InstanceKind.Singleton, "Copy", typeof(IFollowerGeneralCardViewModel))]
    public class FollowerGeneralCardViewModel : ViewModel, IFollowerGeneralCardViewModel
    {
        private readonly ICalculatedField<decimal?> _allTimeRoiField;
        private readonly ICalculatedField<string> _equityField;
        private readonly ICalculatedField<string> _equityStopLossField;
        private readonly IFollowerAccountProvider _followerAccountProvider;
        private readonly IFollowerAllTimeRoiValueSourceFactory _followerAllTimeRoiValueSourceFactory;
        private readonly IFollowerContext _followerContext;
        private readonly IFollowerEquityValueSourceFactory _followerEquityValueSourceFactory;
        private readonly ICalculatedField<string> _followerStatusDescriptionField;
        private readonly ICalculatedField<FollowerStatus> _followerStatusField;
        private readonly ICalculatedField<bool> _isCollateralOverField;
        private readonly ICalculatedField<int?> _leverageField;
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly ICalculatedField<long> _traderLoginField;
        private IFollowerEquityValueSource _equityValueSource;
        /// <summary>
        /// Null until the account provider is ready; every reader checks for null.
        /// </summary>
        private Domain.CId.Account.ICIdTraderAccount _followerAccount;
        private IFollowerAllTimeRoiValueSource _followerAllTimeRoiValueSource;

        public FollowerGeneralCardViewModel(IFollowerContext followerContext,
            IFollowerAllTimeRoiValueSourceFactory followerAllTimeRoiValueSourceFactory,
            IFollowerEquityValueSourceFactory followerEquityValueSourceFactory,
            IFactory<IFollower, IFollowerAccountProvider> followerAccountProviderFactory, IMoneyFormatter moneyFormatter)
        {
            _followerContext = followerContext;
            _followerAllTimeRoiValueSourceFactory = followerAllTimeRoiValueSourceFactory;
            _followerEquityValueSourceFactory = followerEquityValueSourceFactory;
            _moneyFormatter = moneyFormatter;
            // The account provider is built for the follower present at construction.
            _followerAccountProvider = followerAccountProviderFactory.Create(_followerContext.Follower);
            // The account may already be ready here; otherwise it arrives through
            // OnFollowerAccountProviderIsReadyChanged.
            if (_followerAccountProvider.IsReady)
                _followerAccount = _followerAccountProvider.Account;

            // Equity comes from a value source created for each follower and replaced in
            // OnFollowerChanged, and the lambdas read the field, so they always see the current
            // source.
            _equityValueSource = _followerEquityValueSourceFactory.Create(_followerContext.Follower);

            _traderLoginField = CalculatedFields.CreateCalculatedField(this, nameof(TraderLogin),
                () => _followerContext.Follower.TraderLogin);

            // Equity and stop loss are formatted with the account's deposit currency digits, so
            // they stay empty until the account is known.
            _equityField = CalculatedFields.CreateCalculatedField(this, nameof(Equity),
                () => FormatMoney(_equityValueSource.Value));

            _equityStopLossField = CalculatedFields.CreateCalculatedField(this, nameof(EquityStopLoss),
                () => FormatMoney(_followerContext.Follower.EquityStopLossThreshold));

            // Status, collateral flag and status description read the follower and are refreshed
            // on follower or strategy updates.
            _followerStatusField = CalculatedFields.CreateCalculatedField(this, nameof(FollowerStatus),
                () => _followerContext.Follower.FollowerStatus);

            _followerStatusDescriptionField = CalculatedFields.CreateCalculatedField(this,
                nameof(FollowerStatusDescription),
                () => _followerContext.Follower.CalculateCopyingStatusDescription());

            _isCollateralOverField = CalculatedFields.CreateCalculatedField(this,
                nameof(IsCollateralOver),
                () => _followerContext.Follower.IsCollateralOver);

            // Leverage comes from the account, so it is null before the account is ready.
            _leverageField = CalculatedFields.CreateCalculatedField<int>(this, nameof(Leverage),
                CalculateLeverage);

            _followerAllTimeRoiValueSource =
                _followerAllTimeRoiValueSourceFactory.Create(_followerContext.Follower);
            // All-time ROI is passed through unformatted, as a nullable decimal.
            _allTimeRoiField = CalculatedFields.CreateCalculatedField(this, nameof(AllTimeRoi),
                () => _followerAllTimeRoiValueSource.Value);
            // Handlers are attached only after every field exists, because each handler refreshes
            // fields.
            _followerAllTimeRoiValueSource.Invalidated += OnFollowerAllTimeRoiValueInvalidated;
            _followerContext.FollowerChanged += OnFollowerChanged;
            _followerContext.FollowerOrStrategyUpdated += OnFollowerOrStrategyUpdated;
            _followerAccountProvider.IsReadyChanged += OnFollowerAccountProviderIsReadyChanged;
            _equityValueSource.Invalidated += OnEquityValueSourceInvalidated;
            if (_followerAccount != null)
                _followerAccount.Updated += OnFollowerAccountUpdated;
        }

        public string FollowerDepositCurrency => _followerAccount?.DepositCurrency;
        public decimal? Leverage => _leverageField.Value;
        public decimal? AllTimeRoi => _allTimeRoiField.Value;
        public string Equity => _equityField.Value;
        public long TraderLogin => _traderLoginField.Value;
        public string EquityStopLoss => _equityStopLossField.Value;
        public FollowerStatus FollowerStatus => _followerStatusField.Value;
        public bool IsCollateralOver => _isCollateralOverField.Value;
        public string FollowerStatusDescription => _followerStatusDescriptionField.Value;

        /// <summary>
        /// The value source reports invalidation; only the equity string depends on it.
        /// </summary>
        private void OnEquityValueSourceInvalidated()
        {
            _equityField.Refresh();
        }

        /// <summary>
        /// Refreshes everything that reads the account: leverage, deposit currency, and the two
        /// money strings that use its currency digits.
        /// </summary>
        private void OnFollowerAccountUpdated()
        {
            _leverageField.Refresh();
            // Deposit currency has no calculated field, so its change is announced directly.
            RaisePropertyChanged(nameof(FollowerDepositCurrency));
            _equityField.Refresh();
            _equityStopLossField.Refresh();
        }

        private void OnFollowerAllTimeRoiValueInvalidated()
        {
            _allTimeRoiField.Refresh();
        }

        /// <summary>
        /// Refresh fields that depends on both properties from follower and strategy provider
        /// </summary>
        private void OnFollowerOrStrategyUpdated()
        {
            _equityStopLossField.Refresh();
            _followerStatusField.Refresh();
            _isCollateralOverField.Refresh();
            _followerStatusDescriptionField.Refresh();
        }

        private void OnFollowerAccountProviderIsReadyChanged()
        {
            // The handler is removed from the previous account first, so a dropped account stops
            // refreshing this view model. A provider that is not ready leaves the account null.
            if (_followerAccount != null)
                _followerAccount.Updated -= OnFollowerAccountUpdated;
            _followerAccount = _followerAccountProvider.IsReady ? _followerAccountProvider.Account : null;
            if (_followerAccount != null)
                _followerAccount.Updated += OnFollowerAccountUpdated;

            // Refreshing directly makes the fields reflect the new or cleared account without
            // waiting for that account's Updated event.
            OnFollowerAccountUpdated();
        }

        private int? CalculateLeverage()
        {
            return _followerAccount?.Leverage;
        }

        private string FormatMoney(decimal? value)
        {
            // Returns an empty string when the account or the value is missing; otherwise, for
            // example, 1234.5 with two deposit currency digits is formatted at precision 2.
            return _followerAccount == null || value == null
                ? string.Empty
                : _moneyFormatter.FormatWithPrecision(value.Value, _followerAccount.DepositCurrencyDigits);
        }

        private void OnFollowerChanged()
        {
            // The old value sources are detached and disposed before new ones are created for the
            // new follower, so stale sources cannot refresh the fields.
            _followerAllTimeRoiValueSource.Dispose();
            _followerAllTimeRoiValueSource.Invalidated -= OnFollowerAllTimeRoiValueInvalidated;

            _equityValueSource.Invalidated -= OnEquityValueSourceInvalidated;
            _equityValueSource.Dispose();

            _followerAllTimeRoiValueSource = _followerAllTimeRoiValueSourceFactory.Create(_followerContext.Follower);
            _equityValueSource = _followerEquityValueSourceFactory.Create(_followerContext.Follower);
            _followerAllTimeRoiValueSource.Invalidated += OnFollowerAllTimeRoiValueInvalidated;
            _equityValueSource.Invalidated += OnEquityValueSourceInvalidated;

            // Every field that reads the follower is refreshed here; equity, stop loss and
            // leverage are covered by the call to OnFollowerAccountUpdated.
            _traderLoginField.Refresh();
            _followerStatusField.Refresh();
            _isCollateralOverField.Refresh();
            _followerStatusDescriptionField.Refresh();
            _allTimeRoiField.Refresh();
            OnFollowerAccountUpdated();
        }

        public void Dispose()
        {
            // Handlers are detached before the objects they point at are disposed. The account
            // handler is removed only if an account was attached.
            _followerAllTimeRoiValueSource.Invalidated -= OnFollowerAllTimeRoiValueInvalidated;
            _followerContext.FollowerChanged -= OnFollowerChanged;
            _followerContext.FollowerOrStrategyUpdated -= OnFollowerOrStrategyUpdated;
            _followerAccountProvider.IsReadyChanged -= OnFollowerAccountProviderIsReadyChanged;
            _equityValueSource.Invalidated -= OnEquityValueSourceInvalidated;
            if (_followerAccount != null) _followerAccount.Updated -= OnFollowerAccountUpdated;
            _followerAllTimeRoiValueSource.Dispose();
            _followerAccountProvider.Dispose();
            _equityValueSource.Dispose();
        }
    }
}
