/*
 * Runs a screen for withdrawing money from one copy-trading follower. InitializeAsync resolves the
 * follower by id through an item provider, and every other part of the class reads that shared
 * provider. From it the code builds value sources for the amount available to remove, the
 * formatted equity, the currency name and digits, and the unrealized fees. When the provider's
 * item changes or the follower repository becomes ready, those sources are torn down and rebuilt.
 * The entered Amount is validated and gates RemoveFundsCommand, which calls the funds management
 * service, shows a result notification and, on success, tracks analytics and closes the screen.
 * Dispose undoes the constructor's event subscriptions and cancels in-flight work.
 */
#nullable enable

using System;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events.Copy;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Account;
using Mobile.Domain.Copy.Followers.Equity;
using Mobile.Domain.Copy.Followers.FundsManagement;
using Mobile.Domain.Copy.Followers.FundsManagement.RemoveFunds;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Extensions;
using Mobile.Domain.PopupNotifications;
using Mobile.Domain.Repositories;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.Domain.ValueSources;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector;
using Mobile.ViewModels.Apps.CopyApp.Copying.AutoCloseFollowerScreen;
using Mobile.ViewModels.Apps.CopyApp.Copying.RemoveFunds.Notifications;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Instrumentation;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Analytic.Extensions;
using Mobile.ViewModels.Services.Copy;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.ValueSources;
using Mobile.ViewModels.ValueSources.Threading;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.RemoveFunds
{
    /// <summary>
    /// The container creates one instance per container, and it can be resolved either as
    /// IRemoveFundsViewModel or as the concrete class.
    /// </summary>
    [Export(InstanceKind.SingleInstancePerContainer, "Copy", new[] { typeof(IRemoveFundsViewModel), typeof(RemoveFundsViewModel) })]
    public class RemoveFundsViewModel
        : PageViewModel<RemoveFundsViewModelParameter>,
            IRemoveFundsViewModel
    {
        // Delegates each account test to FilterAccounts; InitializeAsync raises a filter change
        // once the follower provider exists, because the result depends on it.
        private readonly RepositoryItemsRelayFilter<Domain.CId.Account.ICIdTraderAccount> _accountsFilter;
        // Starts at 0.00 and calls UpdateFields on every change, so the amount's dependants are
        // refreshed from one place.
        private readonly IMobileThreadSafeField<decimal> _amount;
        // Mirrors Amount as a value source so the stop-loss warning source built in
        // InitializeAsync can react to the entered amount.
        private readonly VariableValueSource<decimal> _amountValueSource;
        private readonly IAnalyticService _analyticService;

        private readonly IAutoCloseFollowerScreenServiceFactory
            _autoCloseFollowerScreenServiceFactory;

        private readonly IAvailableFundsService _availableFundsService;
        // Calculated fields are recomputed only when Refresh is called on them, so each dependency
        // change must refresh them explicitly.
        private readonly ICalculatedField<decimal> _availableToRemoveField;
        private readonly ICalculatedField<string> _availableToRemoveStringField;
        private readonly IAvailableToRemoveValueSourceFactory _availableToRemoveValueSourceFactory;

        private readonly IEquityStopLossDeactivationRequiredValueSourceFactory
            _equityStopLossDeactivationRequiredValueSourceFactory;

        private readonly IFactory<IFollower, IFollowerCurrencyDigitsValueSource>
            _followerCurrencyDigitsValueSourceFactory;

        private readonly IFactory<IFollower, IFollowerCurrencyNameValueSource>
            _followerCurrencyNameValueSourceFactory;

        private readonly IFollowerFormattedEquityValueSourceFactory
            _followerFormattedEquityValueSourceFactory;

        private readonly IFollowerFundsManagementService _followerFundsManagementService;
        private readonly IFollowerItemProviderFactory _followerItemProviderFactory;
        private readonly IFollowerRepository _followerRepository;
        // Owned by this instance and cancelled in Dispose; its public token is passed to the async
        // service calls so their results can be dropped after the screen goes away.
        private readonly IPrivateCancellationToken _instanceCancellationToken;
        private readonly ICalculatedField<bool> _isWarningMessageVisibleField;
        private readonly ICalculatedField<string> _managementFeeStringField;
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly INavigationService _navigationService;
        private readonly ICalculatedField<string> _performanceFeeStringField;
        private readonly ISingleStatePopupNotificationFactory _popupNotificationFactory;
        private readonly IRemoveFundsAmountValidator _removeFundsAmountValidator;

        private readonly IRemoveFundsNotificationsFactory
            _removeFundsNotificationsFactory;

        private readonly IStrategyFollowerDetectionService _strategyFollowerDetectionService;

        private readonly IFactory<IStrategyProvider, IStrategyProviderTitleViewModel>
            _strategyProviderTitleViewModelFactory;

        // Taken from the navigation parameters and read only when building analytics events.
        private ActionMenuLocation _actionMenuLocation;

        // This field and the nullable fields below stay null until InitializeAsync or a follower
        // rebuild creates them, so every reader null-checks them.
        private IAutoCloseFollowerScreenService? _autoCloseFollowerScreenService;
        // Result of the last fee lookup; null before the first lookup and when the lookup returned
        // nothing.
        private AvailableFundsInfo? _availableFundsInfo;
        private IAvailableToRemoveValueSource? _availableToRemoveValueSource;

        private IValueSourceViewModel<int>? _currencyDigitsViewModel;

        private IThreadSafeValueSourceViewModel<string>? _currencyNameViewModel;
        private IFollowerFormattedEquityValueSource? _followerFormattedEquityValueSource;
        private IRepositoryItemProvider<IFollower>? _followerProvider;
        private IThreadSafeValueSourceViewModel<string>? _formattedEquityViewModel;
        private IStrategyProviderTitleViewModel? _strategyProviderTitleViewModel;

        public RemoveFundsViewModel(
            IFactory<IStrategyProvider, IStrategyProviderTitleViewModel>
                strategyProviderTitleViewModelFactory,
            IAvailableFundsService availableFundsService,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            IAsyncMobileRelayCommandWithBusyFactory asyncMobileRelayCommandWithBusyFactory,
            IFactory<IFollower, IFollowerCurrencyNameValueSource>
                followerCurrencyNameValueSourceFactory,
            IFollowerFormattedEquityValueSourceFactory followerFormattedEquityValueSourceFactory,
            IAutoCloseFollowerScreenServiceFactory autoCloseFollowerScreenServiceFactory,
            IFollowerItemProviderFactory followerItemProviderFactory,
            IFollowerRepository followerRepository,
            IRemoveFundsAmountValidator removeFundsAmountValidator,
            IMainThreadDispatcher mainThreadDispatcher,
            INavigationService navigationService,
            IAvailableToRemoveValueSourceFactory availableToRemoveValueSourceFactory,
            IFollowerFundsManagementService followerFundsManagementService,
            IRemoveFundsNotificationsFactory removeFundsNotificationsFactory,
            IEquityStopLossDeactivationRequiredValueSourceFactory
                equityStopLossDeactivationRequiredValueSourceFactory,
            IAccountSelectorViewModelFactory accountSelectorItemViewModelFactory,
            IMoneyFormatter moneyFormatter,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IFactory<IFollower, IFollowerCurrencyDigitsValueSource>
                followerCurrencyDigitsValueSourceFactory,
            IAnalyticService analyticService,
            ISingleStatePopupNotificationFactory popupNotificationFactory,
            IStrategyFollowerDetectionService strategyFollowerDetectionService,
            IValidationAdapterFactory validationAdapterFactory) : base(mainThreadDispatcher,
            privateCancellationTokenFactory, validationAdapterFactory)
        {
            // UpdateFields runs on every set of Amount, including the reset to zero after a
            // successful removal.
            _amount = MobileThreadSafeFields.CreateMutable(this, 0.00M, UpdateFields);
            _amountValueSource = new VariableValueSource<decimal>(decimal.Zero);
            _followerFormattedEquityValueSourceFactory = followerFormattedEquityValueSourceFactory;
            _followerRepository = followerRepository;
            _removeFundsAmountValidator = removeFundsAmountValidator;
            _navigationService = navigationService;
            _autoCloseFollowerScreenServiceFactory = autoCloseFollowerScreenServiceFactory;
            _followerItemProviderFactory = followerItemProviderFactory;
            _strategyProviderTitleViewModelFactory = strategyProviderTitleViewModelFactory;
            _availableFundsService = availableFundsService;
            _followerCurrencyNameValueSourceFactory = followerCurrencyNameValueSourceFactory;
            _availableToRemoveValueSourceFactory = availableToRemoveValueSourceFactory;
            _followerFundsManagementService = followerFundsManagementService;
            _removeFundsNotificationsFactory = removeFundsNotificationsFactory;
            _equityStopLossDeactivationRequiredValueSourceFactory =
                equityStopLossDeactivationRequiredValueSourceFactory;
            _moneyFormatter = moneyFormatter;
            _followerCurrencyDigitsValueSourceFactory = followerCurrencyDigitsValueSourceFactory;
            _analyticService = analyticService;
            _popupNotificationFactory = popupNotificationFactory;
            _strategyFollowerDetectionService = strategyFollowerDetectionService;
            // Created here rather than per call, so one Cancel in Dispose reaches every request
            // this instance started.
            _instanceCancellationToken = privateCancellationTokenFactory.Create();

            _accountsFilter =
                new RepositoryItemsRelayFilter<Domain.CId.Account.ICIdTraderAccount>(
                    FilterAccounts);

            AccountSelectorViewModel = accountSelectorItemViewModelFactory.Create(_accountsFilter);
            // Both the account selection and changes in the followers collection can point the
            // screen at another follower of the same strategy provider.
            AccountSelectorViewModel.SelectedAccountChanged +=
                TryTakeFollowerFromSelectedAccount;

            // Each subscription made here is removed in Dispose; the instance would otherwise stay
            // reachable from the repository and services.
            _followerRepository.Followers.Changed += TryTakeFollowerFromSelectedAccount;
            _followerRepository.Ready += FollowerRepositoryOnReady;
            _followerFundsManagementService.IsReadyChanged +=
                OnFollowerFundsManagementServiceIsReadyChanged;

            // Each calculated field is keyed by the name of the property that exposes it.
            _availableToRemoveField =
                this.CreateCalculatedField("AvailableToRemove", CalculateAvailableToRemove);
            _performanceFeeStringField =
                this.CreateCalculatedField("PerformanceFeeString", CalculatePerformanceFeeString);
            _managementFeeStringField =
                this.CreateCalculatedField("ManagementFeeString", CalculateManagementFeeString);
            _isWarningMessageVisibleField =
                this.CreateCalculatedField("IsWarningMessageVisible",
                    CalculateIsWarningMessage);
            // Recomputes the clamped available amount rather than reading _availableToRemoveField,
            // so it does not depend on the order in which the two fields are refreshed.
            _availableToRemoveStringField = this.CreateCalculatedField("AvailableToRemoveString",
                () => FormatValueWithDepositAsset(CalculateAvailableToRemove()));

            // HasErrors, which RemoveFundsCanExecute reads, reflects this validator's results for
            // the amount.
            SetValidator(_removeFundsAmountValidator);

            // The tooltip commands only show informational notifications at the lowest priority
            // and have no can-execute condition.
            RemoveFundsInfoTooltipCommand = mobileRelayCommandFactory.Create(
                () => removeFundsNotificationsFactory.CreateRemoveFundsTooltipNotification()
                                                     .ShowWithLowestPriority());

            OpenManagementFeeTooltipCommand = mobileRelayCommandFactory.Create(
                () => removeFundsNotificationsFactory.CreateManagementFeeTooltipNotification()
                                                     .ShowWithLowestPriority());

            OpenPerformanceFeeTooltipCommand = mobileRelayCommandFactory.Create(
                () => removeFundsNotificationsFactory.CreatePerformanceFeeTooltipNotification()
                                                     .ShowWithLowestPriority());

            OpenWarningAboutDeactivateEquityStopLossTooltipCommand =
                mobileRelayCommandFactory.Create(
                    () => removeFundsNotificationsFactory
                       .CreateDeactivateEquityStopLossTooltipNotification()
                       .ShowWithLowestPriority());

            // Pairs the async removal with RemoveFundsCanExecute; the can-execute result is
            // re-evaluated only when RaiseCanExecuteChanged is called.
            RemoveFundsCommand =
                asyncMobileRelayCommandWithBusyFactory.Create(RemoveFunds, RemoveFundsCanExecute);
        }

        public IValueSourceViewModel<int>? CurrencyDigitsViewModel
        {
            get => _currencyDigitsViewModel;
            private set => SetProperty(ref _currencyDigitsViewModel, value);
        }

        public IStrategyProviderTitleViewModel? StrategyProviderTitleViewModel
        {
            get => _strategyProviderTitleViewModel;
            // Raises PropertyChanged on every assignment, even when the same instance is assigned
            // again.
            private set
            {
                _strategyProviderTitleViewModel = value;
                RaisePropertyChanged(nameof(StrategyProviderTitleViewModel));
            }
        }

        public IMobileCommand OpenPerformanceFeeTooltipCommand { get; }
        public IMobileCommand OpenManagementFeeTooltipCommand { get; }
        public IMobileCommand OpenWarningAboutDeactivateEquityStopLossTooltipCommand { get; }
        public IMobileCommand RemoveFundsInfoTooltipCommand { get; }
        public IAsyncMobileRelayCommandWithBusy RemoveFundsCommand { get; }

        public string PerformanceFeeString => _performanceFeeStringField.Value;
        public string ManagementFeeString => _managementFeeStringField.Value;

        public IThreadSafeValueSourceViewModel<string>? FormattedEquityViewModel
        {
            get => _formattedEquityViewModel;
            private set => SetProperty(ref _formattedEquityViewModel, value);
        }

        public string AvailableToRemoveString => _availableToRemoveStringField.Value;

        public IThreadSafeValueSourceViewModel<string>? CurrencyNameViewModel
        {
            get => _currencyNameViewModel;
            private set => SetProperty(ref _currencyNameViewModel, value);
        }

        // Built in InitializeAsync from the follower provider and the amount value source, so it
        // is null before initialization.
        public IThreadSafeValueSourceViewModel<bool?>?
            IsWarningMessageAboutDeactivatedOfStopLossVisible { get; private set; }

        public bool IsWarningMessageVisible => _isWarningMessageVisibleField.Value;

        public decimal AvailableToRemove => _availableToRemoveField.Value;

        // Setting this goes through _amount, which triggers UpdateFields.
        public decimal Amount
        {
            get => _amount.Get();
            set => _amount.Set(value);
        }

        public override string AnalyticScreenId => "RemoveFunds";

        public override string Title => MobileStrings.RemoveFunds;

        public IAccountSelectorViewModel AccountSelectorViewModel { get; }

        // Switches the screen to the follower of the same strategy provider under the newly
        // selected account. It does nothing when no follower is loaded yet, no account is
        // selected, or the detection service finds no follower for that pair.
        private void TryTakeFollowerFromSelectedAccount()
        {
            var strategyProvider = _followerProvider?.Item?.StrategyProvider;
            var account = AccountSelectorViewModel.SelectedAccount?.Account;

            if (strategyProvider is null || account is null)
                return;

            var follower =
                _strategyFollowerDetectionService.FindFollowerForStrategyProvider(strategyProvider,
                    account);

            if (follower is not null)
            {
                // A non-null strategyProvider implies _followerProvider was non-null, which is
                // what the null-forgiving operator relies on.
                _followerProvider!.ItemId = follower.Id;
            }
        }

        // Before the follower loads, every account passes; afterwards only accounts from which
        // that strategy provider is followed stay in the selector.
        private bool FilterAccounts(Domain.CId.Account.ICIdTraderAccount account)
        {
            var strategyProvider = _followerProvider?.Item?.StrategyProvider;

            if (strategyProvider is null)
            {
                return true;
            }

            return _strategyFollowerDetectionService.IsStrategyIsFollowedFromAccount(
                strategyProvider, account);
        }

        // Clamps to zero: a null source value or a negative one both give 0. A lifted comparison
        // with null yields false, so null also lands in the zero branch. For example, -12.5 gives
        // 0 and 150 gives 150.
        private decimal CalculateAvailableToRemove()
        {
            var value = _availableToRemoveValueSource?.Value;

            return value > decimal.Zero ? value.Value : decimal.Zero;
        }

        // Readiness of the funds service is one of the can-execute conditions, so the command must
        // be re-evaluated whenever it flips.
        private void OnFollowerFundsManagementServiceIsReadyChanged()
        {
            RemoveFundsCommand.RaiseCanExecuteChanged();
        }

        // True only when a follower is loaded and its status is ReadyForWithdrawal; with no
        // follower the comparison is false.
        private bool CalculateIsWarningMessage()
        {
            var follower = _followerProvider?.Item;

            return follower?.FollowerStatus == FollowerStatus.ReadyForWithdrawal;
        }

        // The command reads HasErrors, so it is re-checked once the amount's validation has run.
        protected override void OnErrorsChanged()
        {
            base.OnErrorsChanged();
            // The null-conditional covers calls made before the constructor has assigned
            // RemoveFundsCommand.
            RemoveFundsCommand?.RaiseCanExecuteChanged();
        }

        // The value source is updated first so the stop-loss warning sees the new amount. The
        // command is re-evaluated because Amount > 0 is one of its conditions.
        private void UpdateFields()
        {
            _amountValueSource.SetValue(Amount);
            RemoveFundsCommand.RaiseCanExecuteChanged();
            _availableToRemoveField.Refresh();
            _availableToRemoveStringField.Refresh();
            _isWarningMessageVisibleField.Refresh();
        }

        // All four conditions must hold. For example, with a follower loaded and the service
        // ready, an Amount of 0 or any validation error keeps the command disabled.
        private bool RemoveFundsCanExecute()
        {
            return _followerProvider?.Item is not null &&
                   _followerFundsManagementService.IsReady &&
                   Amount > decimal.Zero &&
                   !HasErrors;
        }

        // Empty when no fee info has been fetched, when the lookup failed, or when the fee itself
        // is null; the performance fee below follows the same rule.
        private string CalculateManagementFeeString()
        {
            if (_availableFundsInfo?.UnrealizedManagementFee is null)
            {
                return string.Empty;
            }

            return FormatValueWithDepositAsset(_availableFundsInfo.UnrealizedManagementFee.Value);
        }

        private string CalculatePerformanceFeeString()
        {
            if (_availableFundsInfo?.UnrealizedPerformanceFee is null)
            {
                return string.Empty;
            }

            return FormatValueWithDepositAsset(_availableFundsInfo.UnrealizedPerformanceFee.Value);
        }

        // Falls back to zero digits before the digits view model exists. A null currency name is
        // rendered as an empty string by string.Format, so the amount is still shown.
        private string FormatValueWithDepositAsset(decimal value)
        {
            var currencyName = CurrencyNameViewModel?.Value;
            var digits = CurrencyDigitsViewModel?.Value ?? 0;

            return string.Format(MobileStrings.MoneyWithCurrency, currencyName,
                _moneyFormatter.FormatWithPrecision(value, digits));
        }

        // Runs when the follower repository becomes ready. It rebuilds the equity and currency
        // view models, then re-reads the fees without awaiting them. The available-to-remove
        // source is kept, since it is bound to the provider rather than to a follower instance.
        private void FollowerRepositoryOnReady()
        {
            UnsubscribeAndDisposeFollowerEquityValueSource();
            CreateFollowerEquityValueSourceAndSubscribeToInvalidated();
            ReleaseFollowerCurrencyViewModels();
            UpdateViewModels();
            UpdateFields();
            // Fire-and-forget: an event handler cannot await, and RefreshFees reports its own
            // failure through a popup.
            RefreshFees().IgnoreResult();
        }

        // Creates the equity source only for a loaded follower; callers must dispose any previous
        // source first, because this method overwrites the field.
        private void CreateFollowerEquityValueSourceAndSubscribeToInvalidated()
        {
            var follower = _followerProvider?.Item;

            if (follower is null)
                return;

            _followerFormattedEquityValueSource =
                _followerFormattedEquityValueSourceFactory.Create(follower);

            FormattedEquityViewModel = _followerFormattedEquityValueSource.ToThreadSafeViewModel();
        }

        // Order matters here: the provider must exist before the filter refresh, the warning
        // source, the auto-close service and the value sources, since all of them read it. Fees
        // are awaited before base initialization completes.
        protected override async Task InitializeAsync(RemoveFundsViewModelParameter parameters,
            IPublicCancellationToken cancellationToken)
        {
            _followerProvider = _followerItemProviderFactory.Create(parameters.FollowerId);
            // Re-filters the account list now that the followed strategy provider can be resolved.
            _accountsFilter.RaiseFilterChanged();

            _followerProvider.ItemUpdatedOrReplaced += OnFollowerProviderItemUpdatedOrReplaced;
            _actionMenuLocation = parameters.ActionMenuLocation;

            IsWarningMessageAboutDeactivatedOfStopLossVisible =
                _equityStopLossDeactivationRequiredValueSourceFactory.Create(_followerProvider,
                        _amountValueSource)
                   .ToThreadSafeViewModel();

            // Hands the provider to a service that closes this screen when the follower
            // disappears.
            _autoCloseFollowerScreenService = _autoCloseFollowerScreenServiceFactory.Create(
                AutoCloseFollowerScreenSettings.CloseIfFollowerIsMissing, this,
                _followerProvider);

            CreateAvailableToRemoveValueSourceAndSubscribeToInvalidated();
            CreateFollowerEquityValueSourceAndSubscribeToInvalidated();
            UpdateViewModels();
            UpdateFields();
            await RefreshFees();
            await base.InitializeAsync(parameters, cancellationToken);
        }

        // Creates the available-to-remove source for the current provider and hooks its
        // invalidation; callers must release any previous source first, or its handler stays
        // attached.
        private void CreateAvailableToRemoveValueSourceAndSubscribeToInvalidated()
        {
            _availableToRemoveValueSource =
                _availableToRemoveValueSourceFactory.Create(_followerProvider);

            _availableToRemoveValueSource.Invalidated += OnAvailableToRemoveValueSourceInvalidated;
        }

        // A new available amount changes the displayed limit, so both fields refresh and the
        // amount's validation is run again.
        private void OnAvailableToRemoveValueSourceInvalidated()
        {
            _availableToRemoveField.Refresh();
            _availableToRemoveStringField.Refresh();
            UpdateErrors();
        }

        // Fetches the follower's available funds, which carry the unrealized fees. A null result
        // shows a generic error popup. The fee fields are refreshed in both cases, so they turn
        // into empty strings on failure.
        private async Task RefreshFees()
        {
            var follower = _followerProvider?.Item;

            if (follower is null)
                return;

            _availableFundsInfo = await _availableFundsService
               .GetAvailableFundsAsync(follower.TraderLogin, follower.PlantId, true,
                    _instanceCancellationToken.PublicToken)
               .HandleCancellationForNullable();

            if (_availableFundsInfo is null)
            {
                ShowErrorNotification();
            }

            _managementFeeStringField.Refresh();
            _performanceFeeStringField.Refresh();
        }

        private void ShowErrorNotification()
        {
            _popupNotificationFactory.CreateError(MobileStrings.Error_WithExclamationPoint,
                    MobileStrings.AnErrorOccurredWeApologizeForTheInconvenience)
               .ShowWithLowestPriority();
        }

        // Tears down every follower-bound source before building new ones for the current item, so
        // no old source stays subscribed or undisposed.
        private void OnFollowerProviderItemUpdatedOrReplaced()
        {
            UnsubscribeAndDisposeFollowerEquityValueSource();
            UnsubscribeAndDisposeAvailableToRemoveValueSource();
            ReleaseFollowerCurrencyViewModels();
            CreateFollowerEquityValueSourceAndSubscribeToInvalidated();
            CreateAvailableToRemoveValueSourceAndSubscribeToInvalidated();
            UpdateViewModels();
            UpdateFields();
            RefreshFees().IgnoreResult();
        }

        // Creates the currency and title view models for the loaded follower without disposing
        // earlier ones; callers release them first. When the follower has parent account
        // parameters, the account selector is moved to that account.
        private void UpdateViewModels()
        {
            var follower = _followerProvider?.Item;

            if (follower is null)
                return;

            var strategyProvider = follower.StrategyProvider;

            CurrencyNameViewModel =
                _followerCurrencyNameValueSourceFactory.Create(follower).ToThreadSafeViewModel();

            CurrencyDigitsViewModel = _followerCurrencyDigitsValueSourceFactory.Create(follower)
               .ToThreadSafeViewModel();

            StrategyProviderTitleViewModel =
                _strategyProviderTitleViewModelFactory.Create(strategyProvider);

            if (follower.ParentAccountParameters.HasValue)
            {
                AccountSelectorViewModel.SetSelectedAccountByAccountParameters(
                    follower.ParentAccountParameters.Value);
            }
        }

        // Validation is suppressed for the whole operation, including the reset of Amount to zero
        // at the end.
        private async Task RemoveFunds()
        {
            using (_removeFundsAmountValidator.CreateValidationSuppressionScope())
            {
                // The command only runs when the provider has an item, which is what the
                // null-forgiving uses below rely on.
                var follower = _followerProvider?.Item;

                var result = await _followerFundsManagementService
                   .RemoveFundsAsync(follower!, Amount, _instanceCancellationToken.PublicToken)
                   .HandleCancellationForValueTypeResult();

                // A cancelled token means the screen was disposed while the request was in flight,
                // so nothing more is shown or tracked.
                if (_instanceCancellationToken.IsCanceled)
                    return;

                // Shown for every result, and before Amount is reset, so the notification reports
                // the amount that was requested.
                ShowRemoveFundsNotification(follower!, result);

                if (result == WithdrawInvestmentResult.Success)
                {
                    SendAnalytics(follower!, Amount);
                    _navigationService.TryDisposeAndClose(this);
                    Amount = decimal.Zero;
                }
            }
        }

        private void ShowRemoveFundsNotification(IFollower follower,
            WithdrawInvestmentResult result)
        {
            var strategyProviderName = follower.GetStrategyProviderName();
            var accountId = follower.TraderLogin;
            // Falls back to an empty name when the currency view model is not available.
            var currencyName = CurrencyNameViewModel?.Value ?? string.Empty;

            _removeFundsNotificationsFactory.CreateResultNotification(result, strategyProviderName,
                    accountId, currencyName, Amount)
               .Show();
        }

        // Simulated strategies are tracked with a short event. Other strategies need both the
        // provider details and the raw equity value, and no event is sent when either is missing.
        private void SendAnalytics(IFollower follower, decimal amount)
        {
            var strategyProvider = follower.StrategyProvider;

            if (strategyProvider.Status == StrategyProviderStatus.SimulatedFollowStrategy)
            {
                _analyticService.Track(new StrategyRemoveFundsEvent(strategyProvider.Id, true,
                    _actionMenuLocation.ToAnalyticMethod(), amount));
            }
            else
            {
                var details = strategyProvider.Details;
                var equityValue = _followerFormattedEquityValueSource?.RawValueSource.Value;

                if (equityValue is null || details is null)
                    return;

                _analyticService.Track(new StrategyRemoveFundsEvent(strategyProvider.Id, false,
                    _actionMenuLocation.ToAnalyticMethod(), amount, details.CreationUtcTime,
                    details.ProviderAllTimeTwroi, details.Leverage, details.DepositCurrency,
                    details.IsLive, equityValue.Value));
            }
        }

        // Clears the bound view model before disposing its source, so bindings do not read a
        // disposed source.
        private void UnsubscribeAndDisposeFollowerEquityValueSource()
        {
            if (_followerFormattedEquityValueSource is null)
                return;

            FormattedEquityViewModel = null;

            _followerFormattedEquityValueSource.Dispose();
            _followerFormattedEquityValueSource = null;
        }

        // Disposes and nulls both currency view models; later reads fall back to defaults in
        // FormatValueWithDepositAsset and ShowRemoveFundsNotification.
        private void ReleaseFollowerCurrencyViewModels()
        {
            CurrencyNameViewModel?.Dispose();
            CurrencyNameViewModel = null;
            CurrencyDigitsViewModel?.Dispose();
            CurrencyDigitsViewModel = null;
        }

        // Removes the invalidation handler before disposing, so a late notification cannot refresh
        // fields for a released source.
        private void UnsubscribeAndDisposeAvailableToRemoveValueSource()
        {
            if (_availableToRemoveValueSource is null)
                return;

            _availableToRemoveValueSource.Invalidated -= OnAvailableToRemoveValueSourceInvalidated;

            _availableToRemoveValueSource.Dispose();
            _availableToRemoveValueSource = null;
        }

        // Unsubscribes everything hooked in the constructor and InitializeAsync, disposes the
        // owned sources, view models and commands, and cancels the instance token so pending fee
        // lookups and removals stop.
        public override void Dispose()
        {
            _followerRepository.Ready -= FollowerRepositoryOnReady;
            _followerFundsManagementService.IsReadyChanged -=
                OnFollowerFundsManagementServiceIsReadyChanged;

            AccountSelectorViewModel.SelectedAccountChanged -= TryTakeFollowerFromSelectedAccount;
            _followerRepository.Followers.Changed -= TryTakeFollowerFromSelectedAccount;
            UnsubscribeAndDisposeAvailableToRemoveValueSource();
            UnsubscribeAndDisposeFollowerEquityValueSource();
            ReleaseFollowerCurrencyViewModels();
            _autoCloseFollowerScreenService?.Dispose();
            _instanceCancellationToken.Cancel();
            RemoveFundsCommand.Dispose();

            _amount.Dispose();

            if (_followerProvider is not null)
            {
                _followerProvider.ItemUpdatedOrReplaced -= OnFollowerProviderItemUpdatedOrReplaced;
            }

            _followerProvider?.Dispose();

            OpenManagementFeeTooltipCommand.Dispose();
            OpenPerformanceFeeTooltipCommand.Dispose();
            OpenWarningAboutDeactivateEquityStopLossTooltipCommand.Dispose();
            RemoveFundsInfoTooltipCommand.Dispose();
            RemoveFundsCommand.Dispose();
            IsWarningMessageAboutDeactivatedOfStopLossVisible?.Dispose();

            AccountSelectorViewModel.Dispose();

            base.Dispose();
        }
    }
}
