/*
 * Drives the start-copying page for one strategy provider: it loads the provider by id, lets the
 * user pick an account, fetches that account's available funds and exposes the amount, fees,
 * warnings, errors and button title to the view. InitializeAsync puts the provider into the shared
 * strategy context first, then builds the strategy-dependent pieces (minimum-investment source,
 * can-start validator, child view models), selects an account and loads its funds. Later account
 * changes either hand off to another screen or reload the funds. A replaced provider item tears
 * down and rebuilds the strategy-dependent pieces in the same order. Derived values are calculated
 * fields that are refreshed when culture, broker configuration, funds or the minimum investment
 * change.
 */
using Core.Binding.Core;
using Core.BrokerConfiguration;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events.Copy;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Copy.StrategyProviders.ValueSources;
using Mobile.Domain.Extensions;
using Mobile.Domain.Localization;
using Mobile.Domain.Parameters;
using Mobile.Domain.PopupNotifications;
using Mobile.Domain.Repositories;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector;
using Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying;
using Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.Notifications;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Copy;
using Mobile.ViewModels.Validation;
using System;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying
{
    [Export(InstanceKind.Transient, "Copy", typeof(IStartCopyingViewModel), typeof(StartCopyingViewModel))]
    public class StartCopyingViewModel : PageViewModel<StartCopyingViewModelParameters>, IStartCopyingViewModel, ICurrentCultureChangedListener
    {
        /// <summary>
        /// Holds the amount the user enters; every set is pushed into _amountVariableValueSource by
        /// the callback given in the constructor.
        /// </summary>
        private readonly IMobileThreadSafeField<decimal> _amountField;

        private readonly IAmountVariableValueSource _amountVariableValueSource;
        private readonly IAnalyticService _analyticService;
        private readonly ICalculatedField<int> _assetDigits;
        private readonly ICalculatedField<decimal?> _availableFunds;
        private readonly ICalculatedField<string> _availableFundsFormattedField;
        private readonly IAvailableFundsService _availableFundsService;
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IFactory<IStrategyProvider, ISelectedAccountProvider, ICanStartCopyValidator> _canStartCopyValidatorFactory;
        private readonly ICopyAccountScreenSwitcherService _copyAccountScreenSwitcherService;
        private readonly ICurrentCultureService _currentCultureService;

        /// <summary>
        /// Owned by this instance and used for the funds requests that follow account changes, so
        /// those requests are not tied to the initialization token.
        /// </summary>
        private readonly IPrivateCancellationToken _instanceCancellationToken;

        private readonly ICalculatedField<decimal?> _minInvestmentInAccountCurrencyField;
        private readonly IMinInvestmentInCurrentTraderAccountCurrencyValueSourceFactory _minInvestmentValueSourceFactory;
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly IParentAccountsPlantsRepository _parentAccountsPlantsRepository;
        private readonly ISingleStatePopupNotificationFactory _popupNotificationFactory;
        private readonly IStartCopyingAccountFilter _startCopyingAccountFilter;
        private readonly IFactory<ICanStartCopyValidator, IStartCopyingErrorsViewModel> _startCopyingErrorsViewModelFactory;
        private readonly IStartCopyingFeesViewModelFactory _startCopyingFeesViewModelFactory;
        private readonly IFactory<ICanStartCopyValidator, ISelectedAccountProvider, IStartCopyingWarningsViewModel> _startCopyingWarningsViewModelFactory;
        private readonly ICalculatedField<string> _stickyButtonTitleField;
        private readonly IStrategyContext _strategyContext;

        private readonly IStrategyProviderItemProviderFactory _strategyProviderItemProviderFactory;
        private readonly IFactory<IStrategyProvider, IStrategyProviderTitleViewModel> _strategyProviderTitleViewModelFactory;
        /// <summary>
        /// Defaults to the strategy provider details location; InitializeAsync overwrites it only
        /// when the parameters carry a value, and it is handed to the screen switcher on account
        /// changes.
        /// </summary>
        private ActionMenuLocation _actionMenuLocation = ActionMenuLocation.StrategyProviderDetails;
        /// <summary>
        /// Null until funds are loaded, and null again after a request that returned nothing;
        /// AvailableFunds and the formatted text read it.
        /// </summary>
        private AvailableFundsInfo? _availableFundsInfo;
        /// <summary>
        /// Null until a strategy is in the context, and null again between disposal and re-creation
        /// when the provider item is replaced.
        /// </summary>
        private ICanStartCopyValidator? _canStartCopyValidator;

        /// <summary>
        /// Set only at the very end of InitializeAsync, so account selections made during
        /// initialization never trigger a screen switch.
        /// </summary>
        private bool _initialized;
        /// <summary>
        /// Recreated whenever the strategy provider item is replaced; CreateInnerViewModels
        /// requires it to be non-null.
        /// </summary>
        private IMinInvestmentInCurrentTraderAccountCurrencyValueSource? _minInvestmentValueSource;
        private IRepositoryItemProvider<IStrategyProvider>? _strategyItemProvider;

        public StartCopyingViewModel(
            IStrategyProviderItemProviderFactory strategyProviderItemProviderFactory,
            IFactory<IAmountVariableValueSource> amountVariableValueSourceFactory,
            IStartCopyingFeesViewModelFactory startCopyingFeesViewModelFactory,
            IFactory<ICanStartCopyValidator, ISelectedAccountProvider, IStartCopyingWarningsViewModel> startCopyingWarningsViewModelFactory,
            IFactory<ICanStartCopyValidator, IStartCopyingErrorsViewModel> startCopyingErrorsViewModelFactory,
            IFactory<IStrategyProvider, IStrategyProviderTitleViewModel> strategyProviderTitleViewModelFactory,
            IStartCopyingCommandFactory startCopyingCommandFactory,
            IBuildConfiguration configuration,
            IMinInvestmentInCurrentTraderAccountCurrencyValueSourceFactory minInvestmentValueSourceFactory,
            IFactory<IStrategyProvider, ISelectedAccountProvider, ICanStartCopyValidator> canStartCopyValidatorFactory,
            IStartCopyingViewModelValidator startCopyingViewModelValidator,
            IStartCopyingNotificationsFactory startCopyingNotificationsFactory,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            IMainThreadDispatcher mainThreadDispatcher,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IAnalyticService analyticService,
            IAvailableFundsService availableFundsService,
            IAccountSelectorViewModelFactory accountSelectorItemViewModelFactory,
            IFactory<IParentAccountsPlantsRepository> parentAccountsPlantsRepositoryFactory,
            IFactory<IParentAccountsPlantsRepository, IStrategyContext, IStartCopyingAccountFilter> startCopyingAccountFilterFactory,
            IStrategyContextFactory strategyContextFactory,
            IMoneyFormatter moneyFormatter,
            ISingleStatePopupNotificationFactory popupNotificationFactory,
            IBuildConfiguration buildConfiguration,
            ICurrentCultureService currentCultureService,
            ICopyAccountScreenSwitcherService copyAccountScreenSwitcherService,
            IBrokerConfigurationRepository brokerConfigurationRepository,
            IFactory<IShowEulaCommand> showEulaCommandFactory,
            IValidationAdapterFactory validationAdapterFactory)
            : base(mainThreadDispatcher, privateCancellationTokenFactory, EmptyValidator.Instance, validationAdapterFactory)
        {
            ShowEulaCommand = showEulaCommandFactory.Create();
            _strategyProviderItemProviderFactory = strategyProviderItemProviderFactory;
            _startCopyingFeesViewModelFactory = startCopyingFeesViewModelFactory;
            _startCopyingWarningsViewModelFactory = startCopyingWarningsViewModelFactory;
            _startCopyingErrorsViewModelFactory = startCopyingErrorsViewModelFactory;
            _strategyProviderTitleViewModelFactory = strategyProviderTitleViewModelFactory;
            _minInvestmentValueSourceFactory = minInvestmentValueSourceFactory;
            _canStartCopyValidatorFactory = canStartCopyValidatorFactory;
            _analyticService = analyticService;
            _availableFundsService = availableFundsService;
            _moneyFormatter = moneyFormatter;
            _popupNotificationFactory = popupNotificationFactory;
            _buildConfiguration = buildConfiguration;
            _currentCultureService = currentCultureService;
            _copyAccountScreenSwitcherService = copyAccountScreenSwitcherService;
            _brokerConfigurationRepository = brokerConfigurationRepository;
            _parentAccountsPlantsRepository = parentAccountsPlantsRepositoryFactory.Create();
            _instanceCancellationToken = privateCancellationTokenFactory.Create();

            _amountVariableValueSource = amountVariableValueSourceFactory.Create();
            // Starts at 0.01 and forwards each new value to the amount value source, so the source
            // and the property stay in step whichever side changes first.
            _amountField = MobileThreadSafeFields.CreateMutable(this, 0.01m, value => { _amountVariableValueSource.SetValue(value); });

            // Reads through the nullable source, so the value is null before InitializeAsync
            // creates the source and while it is being rebuilt.
            _minInvestmentInAccountCurrencyField = CalculatedFields.CreateCalculatedField(this, nameof(MinInvestmentInAccountCurrency), () => _minInvestmentValueSource?.Value);
            _strategyContext = strategyContextFactory.Create();
            // Replaces the EmptyValidator passed to the base constructor; the same validator
            // instance is also handed to the start command below.
            SetValidator(startCopyingViewModelValidator);
            ShowAmountInfoCommand = mobileRelayCommandFactory
                .Create(
                    () =>
                    {
                        var notification = startCopyingNotificationsFactory.CreateAmountTooltipNotification();
                        notification.ShowWithLowestPriority();
                    });
            // When the value source changes on its own, its value is written back into Amount.
            _amountVariableValueSource.Invalidated += OnAmountVariableValueInvalidated;

            _startCopyingAccountFilter = startCopyingAccountFilterFactory.Create(_parentAccountsPlantsRepository, _strategyContext);
            // The account filter shares the strategy context with the selector, so the accounts
            // offered depend on the provider set later in InitializeAsync.
            AccountSelectorViewModel = accountSelectorItemViewModelFactory.Create(_startCopyingAccountFilter);
            StartCopyingCommand = startCopyingCommandFactory.Create(_strategyContext, _amountVariableValueSource, startCopyingViewModelValidator, this);
            // Uses the selected account's deposit currency digits, falling back to 2 when no
            // account is selected.
            _assetDigits = CalculatedFields.CreateCalculatedField(this, nameof(AssetDigits), () => AccountSelectorViewModel.SelectedAccount?.Account.DepositCurrencyDigits ?? 2, 2);
            _availableFunds = CalculatedFields.CreateCalculatedField(this, nameof(AvailableFunds), () => _availableFundsInfo?.AvailableFunds);
            _availableFundsFormattedField = CalculatedFields.CreateCalculatedField(this, nameof(AvailableFundsFormatted), CalculateAvailableFundsString);
            AccountSelectorViewModel.SelectedAccountChanged += OnSelectedAccountChanged;
            // Culture changes call OnCurrentCultureChanged, which reformats the funds text and the
            // button title.
            _currentCultureService.CurrentCultureChangedEvent.AddListener(this, true);
            _stickyButtonTitleField = CalculatedFields.CreateCalculatedField(this, nameof(StickyButtonTitle), CalculateStickyButtonTitle);
            // A broker configuration change can flip whether the selected broker needs a follower
            // confirmation, so the button title is recalculated.
            _brokerConfigurationRepository.SetChanged += OnCurrentBrokerConfigurationChanged;
        }

        public void OnCurrentCultureChanged()
        {
            _availableFundsFormattedField.Refresh();
            _stickyButtonTitleField.Refresh();
        }

        public IMobileCommand ShowEulaCommand { get; }
        public int AssetDigits => _assetDigits.Value;
        public override string AnalyticScreenId => "StartCopying";

        public override string Title => MobileStrings.StartCopying;

        public decimal Amount
        {
            get => _amountField.Get();
            set => _amountField.Set(value);
        }

        public decimal? AvailableFunds => _availableFunds.Value;

        public string AvailableFundsFormatted => _availableFundsFormattedField.Value;

        public decimal? MinInvestmentInAccountCurrency => _minInvestmentInAccountCurrencyField.Value;

        public IStartCopyingFeesViewModel? FeesViewModel { get; private set; }

        public IStartCopyingWarningsViewModel? WarningsViewModel { get; private set; }

        public IStartCopyingErrorsViewModel? ErrorsViewModel { get; private set; }

        public IStrategyProviderTitleViewModel? StrategyProviderTitleViewModel { get; private set; }

        public IMobileCommand StartCopyingCommand { get; }

        public IMobileCommand ShowAmountInfoCommand { get; }

        public IAccountSelectorViewModel AccountSelectorViewModel { get; }

        /// <summary>
        /// Must be re-announced after account changes, which UpdateSelectedAccountRelatedData does.
        /// </summary>
        public string? SelectedAccountDepositCurrency => AccountSelectorViewModel.SelectedAccountDepositAssetNameValueSource.Value;

        public string StickyButtonTitle => _stickyButtonTitleField.Value;

        private void OnCurrentBrokerConfigurationChanged()
        {
            _stickyButtonTitleField.Refresh();
        }

        /// <summary>
        /// Returns the "continue" title only when all of these hold: an account is selected, its
        /// broker name is found in the broker configuration set, the account is live, and that
        /// broker's configuration asks for a follower confirmation. Otherwise the title is "start
        /// copying". For example, a live account at a broker whose configuration has
        /// CreateFollowerConfirmation set to false still shows "start copying".
        /// </summary>
        private string CalculateStickyButtonTitle()
        {
            var account = AccountSelectorViewModel.SelectedAccount?.Account;
            var brokerName = account?.BrokerName;
            if (brokerName is null)
            {
                return MobileStrings.StartCopying;
            }

            if (!_brokerConfigurationRepository.Set.TryGetValue(brokerName, out var brokerConfiguration))
            {
                return MobileStrings.StartCopying;
            }

            if (account is null || !account.IsLive)
            {
                return MobileStrings.StartCopying;
            }

            if (!brokerConfiguration.NotNull().CreateFollowerConfirmation)
            {
                return MobileStrings.StartCopying;
            }

            return MobileStrings.Form_Continue;
        }

        private void OnAmountVariableValueInvalidated()
        {
            Amount = _amountVariableValueSource.Value;
        }

        /// <summary>
        /// Runs as an async void event handler. The button title is refreshed first because it
        /// depends only on the selected account.
        /// </summary>
        private async void OnSelectedAccountChanged()
        {
            _stickyButtonTitleField.Refresh();

            // The switch check runs only after initialization and with both a strategy and an
            // account present. When the switcher reports that it changed screens, this page's data
            // is not reloaded.
            if (_initialized &&
                _strategyContext.Value is not null &&
                AccountSelectorViewModel.SelectedAccount is not null &&
                _copyAccountScreenSwitcherService.SwitchScreenIfNeeded(_strategyContext.Value, AccountSelectorViewModel.SelectedAccount.Account, this, _actionMenuLocation))
            {
                return;
            }

            await UpdateSelectedAccountRelatedData();
        }

        /// <summary>
        /// Loads the funds before re-announcing the currency and refreshing the digits, so the
        /// refreshes see the new account's values.
        /// </summary>
        private async Task UpdateSelectedAccountRelatedData()
        {
            await SetAvailableFundsIfNeeded();
            RaisePropertyChanged(nameof(SelectedAccountDepositCurrency));
            _assetDigits.Refresh();
        }

        /// <summary>
        /// Does nothing when the selection is cleared, which leaves the previous funds info in
        /// place.
        /// </summary>
        private async Task SetAvailableFundsIfNeeded()
        {
            var selectedAccount = AccountSelectorViewModel.SelectedAccount?.Account;
            if (selectedAccount is null)
            {
                return;
            }

            await SetAvailableFundsAsync(selectedAccount.TraderLogin, selectedAccount.PlantId, _instanceCancellationToken.PublicToken);
        }

        /// <summary>
        /// The order matters here. The strategy must be in the context before the three Create
        /// methods run, because each one returns early on a null strategy. The minimum-investment
        /// source must exist before CreateInnerViewModels uses it. The account repository must be
        /// ready before an account is selected.
        /// </summary>
        protected override async Task InitializeAsync(StartCopyingViewModelParameters parameters, IPublicCancellationToken cancellationToken)
        {
            _strategyItemProvider = _strategyProviderItemProviderFactory.Create(parameters.StrategyProviderId);
            _strategyItemProvider.ItemReplaced += OnStrategyProviderItemReplaced;
            _strategyContext.Value = _strategyItemProvider.Item;
            CreateMinInvestmentValueSource();
            CreateCanStartCopyValidator();
            CreateInnerViewModels();
            SendAnalytics();
            await _parentAccountsPlantsRepository.ReadyAsync(cancellationToken);
            // An account given in the parameters wins; otherwise the selector picks an account
            // that is not already following this strategy.
            if (parameters.SelectedAccountParameters.HasValue)
            {
                AccountSelectorViewModel.SetSelectedAccountByAccountParameters(parameters.SelectedAccountParameters.Value);
            }
            else
            {
                AccountSelectorViewModel.SelectNotFollowedAccount(_strategyContext.Value);
            }

            if (parameters.ActionMenuLocation.HasValue)
            {
                _actionMenuLocation = parameters.ActionMenuLocation.Value;
            }

            // The account selection above may already have started a funds load through
            // OnSelectedAccountChanged. This call awaits its own load so initialization ends with
            // the funds for the chosen account.
            await UpdateSelectedAccountRelatedData();
            await base.InitializeAsync(parameters, cancellationToken);
            // From here on, account changes may switch screens.
            _initialized = true;
        }

        /// <summary>
        /// A cancelled request returns without touching any fields. A request that yields null
        /// shows an error popup but still refreshes the fields, so the funds text becomes empty.
        /// Amount is re-announced so anything bound to it reads it again after the funds change.
        /// </summary>
        private async Task SetAvailableFundsAsync(long traderLogin, string plantId, IPublicCancellationToken cancellationToken)
        {
            try
            {
                _availableFundsInfo = await _availableFundsService.GetAvailableFundsAsync(traderLogin, plantId, false, cancellationToken);
            }
            catch (OperationCanceledException)
            {
                return;
            }

            if (_availableFundsInfo is null)
            {
                ShowErrorNotification();
            }

            _assetDigits.Refresh();
            _availableFunds.Refresh();
            _availableFundsFormattedField.Refresh();
            RaisePropertyChanged(nameof(Amount));
        }

        private void ShowErrorNotification()
        {
            var popupNotification = _popupNotificationFactory.CreateError(MobileStrings.Error_WithExclamationPoint, MobileStrings.AnErrorOccurredWeApologizeForTheInconvenience);
            popupNotification.ShowWithLowestPriority();
        }

        /// <summary>
        /// Skipped when the provider has no details, since every event field comes from the
        /// details.
        /// </summary>
        private void SendAnalytics()
        {
            if (_strategyContext.Value?.Details is null)
            {
                return;
            }

            _analyticService.Track(
                new StartCopyingOpenedEvent(_strategyContext.Value.Id,
                                            _strategyContext.Value.Details.CreationUtcTime,
                                            _strategyContext.Value.Details.ProviderAllTimeTwroi,
                                            _strategyContext.Value.Details.Leverage,
                                            _strategyContext.Value.Details.DepositCurrency,
                                            _strategyContext.Value.Details.IsLive));
        }

        /// <summary>
        /// The order is the same as in InitializeAsync. The child view models and the validator are
        /// disposed before the minimum-investment source they were built from. The source is then
        /// recreated before the validator and the child view models that use it.
        /// </summary>
        private void OnStrategyProviderItemReplaced()
        {
            _strategyContext.Value = _strategyItemProvider!.Item;
            DisposeViewModels();
            DisposeCanStartCopyValidator();
            DisposeMinInvestmentValueSource();
            CreateMinInvestmentValueSource();
            CreateCanStartCopyValidator();
            CreateInnerViewModels();
        }

        /// <summary>
        /// Returns an empty string unless both a deposit currency and a funds value are known. For
        /// example, funds of 1500 in a currency with 2 digits are formatted into the
        /// available-funds template, while a null funds value gives "".
        /// </summary>
        private string CalculateAvailableFundsString()
        {
            if (!string.IsNullOrEmpty(SelectedAccountDepositCurrency))
            {
                if (AvailableFunds.HasValue)
                {
                    return string.Format(MobileStrings.Copy_AddFunds_AvailableFundsTemplate, _moneyFormatter.FormatWithPrecisionAndPrefixAsSign(AvailableFunds.Value, SelectedAccountDepositCurrency, AssetDigits));
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Unsubscription happens in DisposeMinInvestmentValueSource, which must run before this
        /// method is called again so no handler is left on an old source.
        /// </summary>
        private void CreateMinInvestmentValueSource()
        {
            if (_strategyContext.Value is null)
            {
                return;
            }

            _minInvestmentValueSource = _minInvestmentValueSourceFactory.Create(_strategyContext.Value, AccountSelectorViewModel);
            _minInvestmentValueSource.Invalidated += OnMinInvestmentValueSourceInvalidated;
            _minInvestmentInAccountCurrencyField.Refresh();

            var details = _strategyContext.Value.Details;
            // The `is not { }` patterns test for null. The information popup appears only when
            // details exist but neither a minimum investment nor a USD minimum investment is
            // given.
            if (details is not null &&
                details.MinInvestment is not { } &&
                details.MinInvestmentInUsd is not { })
            {
                var popupNotification = _popupNotificationFactory.CreateInformation(MobileStrings.MinInvestmentValueNotAvailable,
                                                                                    string.Format(MobileStrings.MinInvestmentValueNotAvailable_WarningMessage, _buildConfiguration.ProductName));
                popupNotification.Show();
            }
        }

        /// <summary>
        /// Amount is re-announced because the minimum it is compared with has changed.
        /// </summary>
        private void OnMinInvestmentValueSourceInvalidated()
        {
            _minInvestmentInAccountCurrencyField.Refresh();
            RaisePropertyChanged(nameof(Amount));
        }

        private void CreateCanStartCopyValidator()
        {
            if (_strategyContext.Value is null)
            {
                return;
            }

            _canStartCopyValidator = _canStartCopyValidatorFactory.Create(_strategyContext.Value, AccountSelectorViewModel);
        }

        /// <summary>
        /// The errors view model is registered as a validation child, and DisposeViewModels removes
        /// it again. Without that removal, a replaced provider item would leave the old errors view
        /// model in this page's validation.
        /// </summary>
        private void CreateInnerViewModels()
        {
            if (_strategyContext.Value is null)
            {
                return;
            }

            StrategyProviderTitleViewModel = _strategyProviderTitleViewModelFactory.Create(_strategyContext.Value);

            FeesViewModel = _startCopyingFeesViewModelFactory.Create(
                _strategyContext.Value,
                _minInvestmentValueSource.NotNull(),
                AccountSelectorViewModel.SelectedAccountDepositAssetNameValueSource,
                AccountSelectorViewModel.SelectedAccountDepositAssetDigitsValueSource);

            WarningsViewModel = _startCopyingWarningsViewModelFactory.Create(_canStartCopyValidator, AccountSelectorViewModel);
            ErrorsViewModel = _startCopyingErrorsViewModelFactory.Create(_canStartCopyValidator);
            AddChildrenForValidation(ErrorsViewModel);

            RaisePropertyChanged(nameof(StrategyProviderTitleViewModel));
            RaisePropertyChanged(nameof(FeesViewModel));
            RaisePropertyChanged(nameof(WarningsViewModel));
            RaisePropertyChanged(nameof(ErrorsViewModel));
        }

        private void DisposeCanStartCopyValidator()
        {
            _canStartCopyValidator?.Dispose();
            _canStartCopyValidator = null;
        }

        private void DisposeMinInvestmentValueSource()
        {
            if (_minInvestmentValueSource is not null)
            {
                _minInvestmentValueSource.Invalidated -= OnMinInvestmentValueSourceInvalidated;
            }

            _minInvestmentValueSource?.Dispose();
            _minInvestmentValueSource = null;
        }

        /// <summary>
        /// Each view model is set to null after disposal so a later call, such as the one from
        /// Dispose after a provider replacement, does not dispose it twice.
        /// </summary>
        private void DisposeViewModels()
        {
            if (WarningsViewModel is not null)
            {
                WarningsViewModel?.Dispose();
                WarningsViewModel = null;
            }

            if (ErrorsViewModel is not null)
            {
                RemoveChildrenFromValidation(ErrorsViewModel);
                ErrorsViewModel?.Dispose();
                ErrorsViewModel = null;
            }

            FeesViewModel?.Dispose();
            FeesViewModel = null;
        }

        /// <summary>
        /// Event handlers are detached before the objects they listen to are disposed. The child
        /// view models and the validator go before the minimum-investment source, matching the
        /// teardown in OnStrategyProviderItemReplaced.
        /// </summary>
        public override void Dispose()
        {
            if (_strategyItemProvider is not null)
            {
                _strategyItemProvider.ItemReplaced -= OnStrategyProviderItemReplaced;
            }

            AccountSelectorViewModel.SelectedAccountChanged -= OnSelectedAccountChanged;
            _amountVariableValueSource.Invalidated -= OnAmountVariableValueInvalidated;
            _currentCultureService.CurrentCultureChangedEvent.RemoveListener(this);
            StartCopyingCommand.Dispose();
            ShowAmountInfoCommand.Dispose();
            ShowEulaCommand.Dispose();
            DisposeViewModels();
            DisposeCanStartCopyValidator();
            DisposeMinInvestmentValueSource();
            _amountField.Dispose();
            _strategyItemProvider?.Dispose();
            AccountSelectorViewModel.Dispose();
            _parentAccountsPlantsRepository.Dispose();
            _startCopyingAccountFilter.Dispose();
            _strategyContext.Dispose();
            _brokerConfigurationRepository.SetChanged -= OnCurrentBrokerConfigurationChanged;
            base.Dispose();
        }
    }
}
