/*
 * Demo-account withdrawal form logic. Amount and Comment live in thread-safe mutable fields bound
 * to the form. Account text, currency name and available balance are calculated fields, which the
 * handlers subscribed in the constructor refresh when their sources change. Validation errors and
 * the request service's readiness both make ApplyCommand re-check CanApply. Apply tracks
 * analytics, sends the request, shows the result, waits for a balance update, resets both fields
 * and hides the keyboard on the UI thread. Dispose removes each of the six subscriptions made in
 * the constructor before disposing the objects this class owns.
 */
using Mobile.ViewModels.ValueSources.Threading;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using JetBrains.Annotations;
using Mobile.Domain.Account;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Localization;
using Mobile.Domain.Repositories.Account;
using Mobile.Domain.Symbols;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Apps.FundsManagementApp.Notification;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal
{
    /// <summary>
    /// Withdrawal form for demo accounts: validates the amount and comment, sends the request,
    /// shows the result, refreshes balances and resets the form.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Usage", "PD0050:The <ViewModel> can be used for model-first binding without any custom things in <Domain>")]
    [Export(InstanceKind.PerDependency, typeof(IWithdrawalDemoViewModel))]
    public class WithdrawalDemoViewModel : ViewModelWithPropagatedValidation,
        IWithdrawalDemoViewModel,
        ICurrentCultureChangedListener
    {
        [NotNull] private readonly IAccountCalculatedInfoProvider _accountCalculatedInfoProvider;
        [NotNull] private readonly ICalculatedField<string> _accountField;
        [NotNull] private readonly IAccountsFromAllBrokersRepository _accountsFromAllBrokersRepository;
        /// <summary>
        /// Null stands for an empty amount input. CanApply rejects it, and Reset never writes null
        /// here, only the default amount.
        /// </summary>
        [NotNull] private readonly IMobileThreadSafeField<decimal?> _amount;
        [NotNull] private readonly IAnalyticService _analyticService;
        [NotNull] private readonly ICalculatedField<decimal> _availableForWithdrawalField;
        [NotNull] private readonly ICalculatedField<string> _availableForWithdrawalFormattedField;
        /// <summary>
        /// Passed unchanged to SendWithdrawalDemoAsync, so a null comment is sent as null; Reset
        /// clears it back to null after each request.
        /// </summary>
        [NotNull] private readonly IMobileThreadSafeField<string?> _comment;
        [NotNull] private readonly ICurrentCultureService _currentCultureService;
        [NotNull] private readonly IDepositAssetDigitsEagerValueSource _depositAssetDigitsEagerValueSource;
        [NotNull] private readonly IDepositAssetNameEagerValueSource _depositAssetNameEagerValueSource;
        [NotNull] private readonly ICalculatedField<string> _depositCurrencyNameField;
        [NotNull] private readonly IFundsManagementDefaultAmountProvider _fundsManagementDefaultAmountProvider;
        [NotNull] private readonly IFundsManagementNotificationFactory _fundsManagementNotificationFactory;
        [NotNull] private readonly IFundsManagementRequestService _fundsManagementRequestService;
        [NotNull] private readonly IHideKeyboardUIThreadService _hideKeyboardUIThreadService;
        [NotNull] private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
        [NotNull] private readonly IUIThreadDispatcher _uiThreadDispatcher;

        /// <summary>
        /// The validator and ValidationMode.OnPropertyChanged go to the base class, and validation
        /// error changes reach this class through OnErrorsChanged.
        /// </summary>
        public WithdrawalDemoViewModel(
            [NotNull] IFundsManagementNotificationFactory fundsManagementNotificationFactory,
            [NotNull] IAsyncMobileRelayCommandWithBusyFactory asyncMobileRelayCommandWithBusyFactory,
            [NotNull] IMoneyFormatter moneyFormatter,
            [NotNull] IAccountCalculatedInfoProvider accountCalculatedInfoProvider,
            [NotNull] ITradingAccountInfoRepository tradingAccountInfoRepository,
            [NotNull] IFundsManagementRequestService fundsManagementRequestService,
            [NotNull] IWithdrawalDemoViewModelValidator validator,
            [NotNull] IDepositAssetNameEagerValueSource depositAssetNameEagerValueSource,
            [NotNull] IFundsManagementDefaultAmountProvider fundsManagementDefaultAmountProvider,
            [NotNull] IDepositAssetDigitsEagerValueSource depositAssetDigitsEagerValueSource,
            [NotNull] IAnalyticService analyticService,
            [NotNull] ICurrentCultureService currentCultureService,
            [NotNull] IValidationAdapterFactory validationAdapterFactory,
            [NotNull] IAccountsFromAllBrokersRepository accountsFromAllBrokersRepository,
            [NotNull] IHideKeyboardUIThreadService hideKeyboardUIThreadService,
            [NotNull] IUIThreadDispatcher uiThreadDispatcher)
            : base(validator, validationAdapterFactory, ValidationMode.OnPropertyChanged)
        {
            _fundsManagementNotificationFactory = fundsManagementNotificationFactory;
            _accountCalculatedInfoProvider = accountCalculatedInfoProvider;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _fundsManagementRequestService = fundsManagementRequestService;
            _fundsManagementDefaultAmountProvider = fundsManagementDefaultAmountProvider;
            _analyticService = analyticService;
            _currentCultureService = currentCultureService;
            _accountsFromAllBrokersRepository = accountsFromAllBrokersRepository;
            _hideKeyboardUIThreadService = hideKeyboardUIThreadService;
            _uiThreadDispatcher = uiThreadDispatcher;
            // Starts at the default amount, which CanApply treats as "not entered" so Apply stays
            // disabled until the user changes it.
            _amount = this.CreateMutable<decimal?>(_fundsManagementDefaultAmountProvider.DefaultAmount);
            _comment = this.CreateMutable<string?>();
            _depositAssetNameEagerValueSource = depositAssetNameEagerValueSource;
            _depositAssetDigitsEagerValueSource = depositAssetDigitsEagerValueSource;

            // A view-facing wrapper over the digits source. It is owned here and disposed in
            // Dispose.
            AssetDigitsViewModel = _depositAssetDigitsEagerValueSource.ToThreadSafeViewModel();

            // Busy state is not set on request; CanApply decides availability.
            ApplyCommand = asyncMobileRelayCommandWithBusyFactory.Create(Apply, CanApply);

            // The account text is localized, so OnTradingAccountInfoUpdated and
            // OnCurrentCultureChanged both recompute it.
            _accountField = this.CreateCalculatedField(nameof(Account),
                () => _tradingAccountInfoRepository.TradingAccountInfo.ToLocalizedString());
            // The translated asset name is refreshed only when the asset name source is
            // invalidated.
            _depositCurrencyNameField = this.CreateCalculatedField(nameof(DepositCurrencyName),
                () => Mobile.LocalizedStrings.SymbolNameTranslator.Translate(_depositAssetNameEagerValueSource.Value, true));
            // The formatted balance depends on amount, asset name and digits, so each of their
            // change events refreshes it.
            _availableForWithdrawalFormattedField = this.CreateCalculatedField(nameof(AvailableForWithdrawalFormatted),
                () => moneyFormatter.FormatWithPrecisionAndPrefixAsSign(_accountCalculatedInfoProvider.AvailableForWithdrawal,
                    _depositAssetNameEagerValueSource.Value, _depositAssetDigitsEagerValueSource.Value));
            // The raw balance is kept apart from its formatted string so the view gets a number as
            // well. Both are refreshed together whenever the account info provider reports an
            // update.
            _availableForWithdrawalField = this.CreateCalculatedField(nameof(AvailableForWithdrawalAmount),
                () => _accountCalculatedInfoProvider.AvailableForWithdrawal);
            
            // Each subscription sends one source to the handler that refreshes just the fields
            // built from it. Any new field that reads another source needs its own subscription
            // here and a matching removal in Dispose.
            _tradingAccountInfoRepository.TradingAccountInfo.Updated += OnTradingAccountInfoUpdated;
            _accountCalculatedInfoProvider.Updated += OnAvailableForWithdrawalValueSourceInvalidated;
            _depositAssetNameEagerValueSource.Invalidated += OnDepositCurrencyNameValueSourceInvalidated;
            // Readiness is one of the CanApply conditions, so its change handler only re-raises
            // CanExecuteChanged and recomputes no field.
            _fundsManagementRequestService.IsReadyChanged += OnFundsManagementRequestServiceIsReadyChanged;
            _depositAssetDigitsEagerValueSource.Invalidated += OnDepositAssetDigitsEagerValueSourceInvalidated;
            // Culture changes alter the localized account text, formatted balance and error
            // messages; the listener is removed in Dispose.
            _currentCultureService.CurrentCultureChangedEvent.AddListener(this);
        }

        /// <summary>
        /// Runs whenever the current culture changes. Errors are refreshed along with the text so
        /// validation messages are rebuilt in the new culture.
        /// </summary>
        public void OnCurrentCultureChanged()
        {
            _accountField.Refresh();
            _availableForWithdrawalFormattedField.Refresh();
            RefreshErrors();
        }

        public IValueSourceViewModel<int> AssetDigitsViewModel { get; }
        public string DepositCurrencyName => _depositCurrencyNameField.Value;
        public IMobileCommand ApplyCommand { get; }
        public string AvailableForWithdrawalFormatted => _availableForWithdrawalFormattedField.Value;
        public decimal AvailableForWithdrawalAmount => _availableForWithdrawalField.Value;
        public string Account => _accountField.Value;

        /// <summary>
        /// Reset writes through this setter as well, so a reset reaches the view and re-runs
        /// validation in the same way a user edit does.
        /// </summary>
        public decimal? Amount
        {
            get => _amount.Get();
            set => _amount.Set(value);
        }

        public string? Comment
        {
            get => _comment.Get();
            set => _comment.Set(value);
        }
        
        /// <summary>
        /// The digits only set the precision of the formatted balance, so that is the only field
        /// recomputed here.
        /// </summary>
        private void OnDepositAssetDigitsEagerValueSourceInvalidated()
        {
            _availableForWithdrawalFormattedField.Refresh();
        }

        /// <summary>
        /// The asset name appears in both the currency label and the formatted balance, so both are
        /// recomputed.
        /// </summary>
        private void OnDepositCurrencyNameValueSourceInvalidated()
        {
            _depositCurrencyNameField.Refresh();
            _availableForWithdrawalFormattedField.Refresh();
        }

        /// <summary>
        /// Errors are refreshed because amount validation can depend on the available balance,
        /// which just changed.
        /// </summary>
        private void OnAvailableForWithdrawalValueSourceInvalidated()
        {
            _availableForWithdrawalFormattedField.Refresh();
            _availableForWithdrawalField.Refresh();
            RefreshErrors();
        }
        
        /// <summary>
        /// Of all the fields, only the account text reads TradingAccountInfo.
        /// </summary>
        private void OnTradingAccountInfoUpdated()
        {
            _accountField.Refresh();
        }

        /// <summary>
        /// Keeps Apply enabled state in step with validation, since CanApply reads HasErrors.
        /// </summary>
        protected override void OnErrorsChanged()
        {
            // The base handling runs first so that HasErrors is current by the time CanApply is
            // queried again.
            base.OnErrorsChanged();
            ApplyCommand.RaiseCanExecuteChanged();
        }

        private async Task Apply()
        {
            // CanApply rejects a null Amount, so 0 is only a fallback for the type.
            var amount = Amount ?? 0;
            // The asset name is read once, and that value is used for the analytics event.
            var asset = _depositAssetNameEagerValueSource.Value;

            // Tracked before the request is sent, so the event is recorded even when the request
            // then reports failure.
            _analyticService.Track(new WithdrawalSentAnalyticEvent(asset, amount));

            // The notification shows both success and failure; the balance refresh and reset below
            // run in either case.
            var isSuccessfulRequest = await _fundsManagementRequestService.SendWithdrawalDemoAsync(amount, Comment);

            // The boolean result only chooses which notification is shown; nothing below branches
            // on it.
            _fundsManagementNotificationFactory
                .CreateDemoWithdrawalNotification(isSuccessfulRequest)
                .Show();
            
            // Awaited before Reset so the form clears only after the balance request finishes.
            await _accountsFromAllBrokersRepository.RequestBalanceUpdatingAsync(Core.Tools.Cancellation.PublicCancellationToken.None);
            
            // This puts Amount back to the default, which makes CanApply false until the user
            // enters a new value.
            Reset();

            // Fire-and-forget on the UI thread; the result is intentionally not awaited.
            _uiThreadDispatcher.ExecuteAsync(_hideKeyboardUIThreadService.HideKeyboard).IgnoreResult();
        }

        /// <summary>
        /// Example: with a default of 100, typing 100 returns false, and typing 150 returns true
        /// only if there are no errors and the service is ready. Clearing the input gives null and
        /// returns false.
        /// </summary>
        private bool CanApply()
        {
            // Apply requires no validation errors, an amount different from the default, and a
            // ready request service, whose readiness changes re-evaluate this.
            return !HasErrors &&
                   Amount != null &&
                   Amount != _fundsManagementDefaultAmountProvider.DefaultAmount &&
                   _fundsManagementRequestService.IsReady;
        }

        /// <summary>
        /// This can fire on any thread the service uses. Re-raising CanExecuteChanged lets the
        /// command pick up the new IsReady value.
        /// </summary>
        private void OnFundsManagementRequestServiceIsReadyChanged()
        {
            ApplyCommand.RaiseCanExecuteChanged();
        }
        
        /// <summary>
        /// Reset is used only after a request completes. Both values go back to their constructor
        /// defaults.
        /// </summary>
        private void Reset()
        {
            Amount = _fundsManagementDefaultAmountProvider.DefaultAmount;
            Comment = null;
        }

        public override void Dispose()
        {
            // Unsubscribes from all sources before disposing owned fields and the command, so no
            // handler touches a disposed field.
            _currentCultureService.CurrentCultureChangedEvent.RemoveListener(this);
            // Each of these removals mirrors a constructor subscription that uses the same
            // handler.
            _tradingAccountInfoRepository.TradingAccountInfo.Updated -= OnTradingAccountInfoUpdated;
            _accountCalculatedInfoProvider.Updated -= OnAvailableForWithdrawalValueSourceInvalidated;
            _depositAssetNameEagerValueSource.Invalidated -= OnDepositCurrencyNameValueSourceInvalidated;
            _fundsManagementRequestService.IsReadyChanged -= OnFundsManagementRequestServiceIsReadyChanged;
            _depositAssetDigitsEagerValueSource.Invalidated -= OnDepositAssetDigitsEagerValueSourceInvalidated;

            // The mutable fields, the digits wrapper and the command are created in the
            // constructor, so they are disposed here. The injected services and sources are not
            // owned here and are left alone.
            _amount.Dispose();
            _comment.Dispose();
            AssetDigitsViewModel.Dispose();
            ApplyCommand.Dispose();

            // The base is disposed last, after all of this class's own cleanup is done.
            base.Dispose();
        }
    }
}
