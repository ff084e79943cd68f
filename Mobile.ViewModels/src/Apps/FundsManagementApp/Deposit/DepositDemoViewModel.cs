/*
 * Backs the demo-account deposit form, where the user edits a nullable amount and a comment and
 * the apply command sends them as a demo deposit request. Account text, balance and currency name
 * are calculated fields. They are recomputed when the trading account info, the deposit asset name
 * or digits sources, or the UI culture change. Validation runs on property change through the
 * injected validator, and each change in errors or in request-service readiness re-queries the
 * command's enabled state. After a request, the result popup is shown, balances are refreshed and
 * the form returns to its default amount.
 */
using Mobile.LocalizedStrings;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Account;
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
using Mobile.ViewModels.ValueSources.Threading;
using System.Threading.Tasks;
using Mobile.Domain.Localization;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Deposit
{
    [Export(InstanceKind.PerResolve, typeof(IDepositDemoViewModel))]
    public class DepositDemoViewModel : ViewModelWithPropagatedValidation, IDepositDemoViewModel, ICurrentCultureChangedListener
    {
        private readonly ICalculatedField<string> _accountField;
        private readonly IAccountsFromAllBrokersRepository _accountsFromAllBrokersRepository;
        /// <summary>
        /// Null stands for an empty input: the validator reports no error for it, but CanApply
        /// keeps the command disabled until a value is entered.
        /// </summary>
        private readonly IMobileThreadSafeField<decimal?> _amount;
        private readonly ICalculatedField<decimal> _balanceField;
        private readonly ICalculatedField<string> _balanceFormattedField;
        private readonly IMobileThreadSafeField<string?> _commentField;
        private readonly ICurrentCultureService _currentCultureService;
        private readonly IDepositAssetDigitsEagerValueSource _depositAssetDigitsEagerValueSource;
        private readonly IDepositAssetNameEagerValueSource _depositAssetNameEagerValueSource;
        private readonly ICalculatedField<string> _depositCurrencyNameField;
        private readonly IFundsManagementDefaultAmountProvider _fundsManagementDefaultAmountProvider;
        private readonly IFundsManagementNotificationFactory _fundsManagementNotificationFactory;
        private readonly IFundsManagementRequestService _fundsManagementRequestService;
        private readonly IHideKeyboardUIThreadService _hideKeyboardUIThreadService;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        public DepositDemoViewModel(IFundsManagementNotificationFactory fundsManagementNotificationFactory, IAsyncMobileRelayCommandWithBusyFactory asyncMobileRelayCommandWithBusyFactory, IMoneyFormatter moneyFormatter, ITradingAccountInfoRepository tradingAccountInfoRepository, IFundsManagementRequestService fundsManagementRequestService, IDepositDemoViewModelValidator validator, IDepositAssetNameEagerValueSource depositAssetNameEagerValueSource, IDepositAssetDigitsEagerValueSource depositAssetDigitsEagerValueSource, IFundsManagementDefaultAmountProvider fundsManagementDefaultAmountProvider, ICurrentCultureService currentCultureService, IValidationAdapterFactory validationAdapterFactory, IAccountsFromAllBrokersRepository accountsFromAllBrokersRepository, IHideKeyboardUIThreadService hideKeyboardUIThreadService, IUIThreadDispatcher uiThreadDispatcher)
            : base(validator, validationAdapterFactory, ValidationMode.OnPropertyChanged)
        {
            _fundsManagementNotificationFactory = fundsManagementNotificationFactory;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _fundsManagementRequestService = fundsManagementRequestService;
            _fundsManagementDefaultAmountProvider = fundsManagementDefaultAmountProvider;
            _currentCultureService = currentCultureService;
            _accountsFromAllBrokersRepository = accountsFromAllBrokersRepository;
            _hideKeyboardUIThreadService = hideKeyboardUIThreadService;
            _uiThreadDispatcher = uiThreadDispatcher;

            // Starts at the provider's default amount, which CanApply treats as unchanged input;
            // Reset restores the same value after each request.
            _amount = MobileThreadSafeFields.CreateMutable<decimal?>(this, fundsManagementDefaultAmountProvider.DefaultAmount);
            _commentField = MobileThreadSafeFields.CreateMutable<string?>(this);

            _depositAssetNameEagerValueSource = depositAssetNameEagerValueSource;
            _depositAssetDigitsEagerValueSource = depositAssetDigitsEagerValueSource;

            AssetDigitsViewModel = _depositAssetDigitsEagerValueSource.ToThreadSafeViewModel();

            // The command runs Apply and asks CanApply for its enabled state; that state is
            // re-queried from OnErrorsChanged and OnFundsManagementRequestServiceIsReadyChanged.
            ApplyCommand = asyncMobileRelayCommandWithBusyFactory.Create(Apply, CanApply, false);
            // Each calculated field reruns its lambda on Refresh, and the handlers below decide
            // which fields follow which source. The lambdas read the value-source fields, which
            // are assigned above so they are set whenever a lambda runs.
            _accountField = this.CreateCalculatedField(nameof(Account), () => tradingAccountInfoRepository.TradingAccountInfo.ToLocalizedString());
            _depositCurrencyNameField = this.CreateCalculatedField(nameof(DepositCurrencyName), () => SymbolNameTranslator.Translate(_depositAssetNameEagerValueSource.Value, true));
            // Depends on balance, asset name and digits, so it is refreshed by all three source
            // handlers and by a culture change.
            _balanceFormattedField = this.CreateCalculatedField(nameof(BalanceFormatted), () => moneyFormatter.FormatWithPrecisionAndPrefixAsSign(_tradingAccountInfoRepository.TradingAccountInfo.Balance, _depositAssetNameEagerValueSource.Value, _depositAssetDigitsEagerValueSource.Value));
            _balanceField = this.CreateCalculatedField(nameof(BalanceAmount), () => _tradingAccountInfoRepository.TradingAccountInfo.Balance);
            // Each subscription here is removed in Dispose; otherwise the event sources would keep
            // referencing this per-resolve instance.
            _tradingAccountInfoRepository.TradingAccountInfo.Updated += OnTradingAccountInfoUpdated;
            _depositAssetNameEagerValueSource.Invalidated += OnDepositCurrencyNameValueSourceInvalidated;
            _fundsManagementRequestService.IsReadyChanged += OnFundsManagementRequestServiceIsReadyChanged;
            _depositAssetDigitsEagerValueSource.Invalidated += OnDepositAssetDigitsEagerValueSourceInvalidated;

            _currentCultureService.CurrentCultureChangedEvent.AddListener(this, true);
        }

        /// <summary>
        /// Account text and formatted balance are localized, so both are recomputed; RefreshErrors
        /// re-evaluates validation so messages taken from the localized strings follow the new
        /// culture.
        /// </summary>
        void ICurrentCultureChangedListener.OnCurrentCultureChanged()
        {
            _accountField.Refresh();
            _balanceFormattedField.Refresh();

            RefreshErrors();
        }

        public string? DepositCurrencyName => _depositCurrencyNameField.Value;

        public IMobileCommand ApplyCommand { get; }

        public string Account => _accountField.Value;
        public string BalanceFormatted => _balanceFormattedField.Value;
        public decimal BalanceAmount => _balanceField.Value;

        public decimal? Amount
        {
            get => _amount.Get();
            set => _amount.Set(value, nameof(Amount));
        }

        public string? Comment
        {
            get => _commentField.Get();
            set => _commentField.Set(value, nameof(Comment));
        }

        public IValueSourceViewModel<int> AssetDigitsViewModel { get; }

        /// <summary>
        /// Digits only feed the precision of the formatted balance.
        /// </summary>
        private void OnDepositAssetDigitsEagerValueSourceInvalidated()
        {
            _balanceFormattedField.Refresh();
        }

        /// <summary>
        /// The asset name feeds both the translated currency name and the formatted balance.
        /// </summary>
        private void OnDepositCurrencyNameValueSourceInvalidated()
        {
            _depositCurrencyNameField.Refresh();
            _balanceFormattedField.Refresh();
        }

        /// <summary>
        /// New account info can change the account text and both balance fields.
        /// </summary>
        private void OnTradingAccountInfoUpdated()
        {
            _accountField.Refresh();
            _balanceFormattedField.Refresh();
            _balanceField.Refresh();
        }

        /// <summary>
        /// CanApply reads HasErrors, so the command must re-query its state whenever the error set
        /// changes.
        /// </summary>
        protected override void OnErrorsChanged()
        {
            base.OnErrorsChanged();
            ApplyCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Sends the request, shows the success or error popup built from its result, awaits a
        /// balance update, resets the form, then queues keyboard hiding on the UI thread. The form
        /// is reset whether or not the request succeeded. GetValueOrDefault would send 0 for a null
        /// amount, but CanApply enables the command only when Amount has a value.
        /// </summary>
        private async Task Apply()
        {
            var isSuccess = await _fundsManagementRequestService.SendDepositDemoAsync(Amount.GetValueOrDefault(), Comment);
            var notification = _fundsManagementNotificationFactory.CreateDemoDepositNotification(isSuccess);
            notification.Show();

            await _accountsFromAllBrokersRepository.RequestBalanceUpdatingAsync(PublicCancellationToken.None);
            Reset();
            // The dispatch is not awaited, so Apply finishes without waiting for the keyboard to
            // hide.
            _uiThreadDispatcher.ExecuteAsync(_hideKeyboardUIThreadService.HideKeyboard, DispatcherPriority.Normal, PublicCancellationToken.None).IgnoreResult();
        }

        private void OnFundsManagementRequestServiceIsReadyChanged()
        {
            ApplyCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// True only with no validation errors, an entered amount that differs from the default,
        /// and a ready request service. Example: with a default of 1000, leaving 1000 keeps the
        /// command disabled, while 500 with no errors enables it once the service is ready.
        /// </summary>
        private bool CanApply()
        {
            if (!HasErrors && Amount.HasValue && Amount != _fundsManagementDefaultAmountProvider.DefaultAmount)
            {
                return _fundsManagementRequestService.IsReady;
            }

            return false;
        }

        /// <summary>
        /// Goes through the properties so change notifications fire and validation and the bound
        /// view follow.
        /// </summary>
        private void Reset()
        {
            Amount = _fundsManagementDefaultAmountProvider.DefaultAmount;
            Comment = null;
        }

        /// <summary>
        /// Detaches every handler and the culture listener first, then disposes the owned fields,
        /// the command and the digits view model before the base.
        /// </summary>
        public override void Dispose()
        {
            _tradingAccountInfoRepository.TradingAccountInfo.Updated -= OnTradingAccountInfoUpdated;
            _depositAssetNameEagerValueSource.Invalidated -= OnDepositCurrencyNameValueSourceInvalidated;
            _fundsManagementRequestService.IsReadyChanged -= OnFundsManagementRequestServiceIsReadyChanged;
            _depositAssetDigitsEagerValueSource.Invalidated -= OnDepositAssetDigitsEagerValueSourceInvalidated;
            _currentCultureService.CurrentCultureChangedEvent.RemoveListener(this);
            _amount.Dispose();
            _commentField.Dispose();
            ApplyCommand.Dispose();
            AssetDigitsViewModel.Dispose();

            base.Dispose();
        }
    }
}
