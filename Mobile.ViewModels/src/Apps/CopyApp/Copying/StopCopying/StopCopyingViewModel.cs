/*
 * Page view model for the screen that stops copying one follower. InitializeAsync creates an item
 * provider for the follower id, builds the chart, the title and the equity source from the current
 * follower item, and then loads fees from the available-funds service. When the provider reports
 * that the item was updated or replaced, this state is torn down and rebuilt. Four calculated
 * fields read the shared state (the provider item, the funds info and the equity source), and the
 * code refreshes them after that state changes. StopCopyingCommand asks the copying management
 * service to stop, shows the result popup and closes the page on success. Dispose detaches
 * handlers, cancels the instance token and disposes the owned objects.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Account;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events.Copy;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Account;
using Mobile.Domain.Copy.Followers.CopyingManagement;
using Mobile.Domain.Copy.Followers.Equity;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Extensions;
using Mobile.Domain.PopupNotifications;
using Mobile.Domain.Repositories;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Copying.AutoCloseFollowerScreen;
using Mobile.ViewModels.Apps.CopyApp.Copying.StopCopying.Notifications;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Copy;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.StopCopying
{
    /// <summary>
    /// Only Follower.Id is read; the live follower object is taken from the item provider instead.
    /// </summary>
    public class StopCopyingViewModelParameter
    {
        public IFollower Follower { get; set; }
    }

    [Export(InstanceKind.Factory, "Copy", typeof(IStopCopyingViewModel), typeof(StopCopyingViewModel))]
    public class StopCopyingViewModel : PageViewModel<StopCopyingViewModelParameter>, 
        IStopCopyingViewModel
    {
        private readonly IAnalyticService _analyticService;
        private readonly IAutoCloseFollowerScreenServiceFactory _autoCloseFollowerScreenServiceFactory;
        private readonly IAvailableFundsService _availableFundsService;
        private readonly ICopyAccountsRepository _copyAccountsRepository;
        private readonly ICopyingManagementService _copyingManagementService;
        /// <summary>
        /// Each calculated field pairs a property name with its Calculate method; the code calls
        /// Refresh on a field after the state it reads has changed.
        /// </summary>
        private readonly ICalculatedField<string> _equityStringField;
        private readonly IFollowerEquityValueSourceFactory _followerEquityValueSourceFactory;
        private readonly IFollowerItemProviderFactory _followerItemProviderFactory;
        /// <summary>
        /// Created for this instance and cancelled in Dispose, so the repository wait, the funds
        /// request and the stop request all receive a token that ends with the page.
        /// </summary>
        private readonly IPrivateCancellationToken _instanceCancellationToken;
        private readonly ICalculatedField<bool> _isWarningMessageDeactivateStopLossVisibleField;
        private readonly ICalculatedField<string> _managementFeeStringField;
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly INavigationService _navigationService;
        private readonly ICalculatedField<string> _performanceFeeStringField;
        private readonly ISingleStatePopupNotificationFactory _popupNotificationFactory;
        private readonly IRoiChartViewModelFactory _roiChartViewModelFactory;
        private readonly IStopCopyingNotificationsFactory _stopCopyingNotificationsFactory;
        private readonly IFactory<IStrategyProvider, IStrategyProviderTitleViewModel> _strategyProviderTitleViewModelFactory;
        /// <summary>
        /// Set only by RefreshFeesAsync; it holds the last matching account found.
        /// </summary>
        private ICIdTraderAccount _account;
        private IAutoCloseFollowerScreenService _autoCloseFollowerScreenService;
        /// <summary>
        /// Stays null until a funds request returns a value. While it is null, both fee strings are
        /// empty.
        /// </summary>
        private AvailableFundsInfo _availableFundsInfo;
        private IRoiChartViewModel _chartViewModel;
        private IFollowerEquityValueSource _followerEquityValueSource;
        private IRepositoryItemProvider<IFollower> _followerProvider;
        private IStrategyProviderTitleViewModel _strategyProviderTitleViewModel;

        public StopCopyingViewModel(
            IFactory<IStrategyProvider, IStrategyProviderTitleViewModel> strategyProviderTitleViewModelFactory,
            IRoiChartViewModelFactory roiChartViewModelFactory,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory,
            IMainThreadDispatcher mainThreadDispatcher,
            IFollowerEquityValueSourceFactory followerEquityValueSourceFactory,
            IStopCopyingNotificationsFactory stopCopyingNotificationsFactory,
            IFollowerItemProviderFactory followerItemProviderFactory,
            IAutoCloseFollowerScreenServiceFactory autoCloseFollowerScreenServiceFactory,
            INavigationService navigationService,
            IMoneyFormatter moneyFormatter,
            IAnalyticService analyticService,
            ICopyingManagementService copyingManagementService,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            ICopyAccountsRepository copyAccountsRepository,
            IAvailableFundsService availableFundsService,
            ISingleStatePopupNotificationFactory popupNotificationFactory,
            IValidationAdapterFactory validationAdapterFactory
        ) : base(mainThreadDispatcher, privateCancellationTokenFactory, validationAdapterFactory)
        {
            _followerEquityValueSourceFactory = followerEquityValueSourceFactory;
            _stopCopyingNotificationsFactory = stopCopyingNotificationsFactory;
            _followerItemProviderFactory = followerItemProviderFactory;
            _autoCloseFollowerScreenServiceFactory = autoCloseFollowerScreenServiceFactory;
            _navigationService = navigationService;
            _moneyFormatter = moneyFormatter;
            _analyticService = analyticService;
            _copyingManagementService = copyingManagementService;
            _copyAccountsRepository = copyAccountsRepository;
            _availableFundsService = availableFundsService;
            _popupNotificationFactory = popupNotificationFactory;
            _strategyProviderTitleViewModelFactory = strategyProviderTitleViewModelFactory;
            _roiChartViewModelFactory = roiChartViewModelFactory;
            // Separate from the token passed to InitializeAsync; this one is cancelled only by
            // Dispose.
            _instanceCancellationToken = privateCancellationTokenFactory.Create();

            _equityStringField = CalculatedFields.CreateCalculatedField(this, nameof(EquityString), CalculateEquityString);
            _performanceFeeStringField = CalculatedFields.CreateCalculatedField(this, nameof(PerformanceFeeString), CalculatePerformanceFeeString);
            _managementFeeStringField = CalculatedFields.CreateCalculatedField(this, nameof(ManagementFeeString), CalculateManagementFeeString);
            _isWarningMessageDeactivateStopLossVisibleField = CalculatedFields.CreateCalculatedField(this, nameof(IsWarningMessageDeactivateStopLossVisible), CalculateWarningMessageDeactivateStopLossVisibility);

            // Each tooltip command builds a new popup on every execution and shows it with the
            // lowest priority.
            OpenEquityTooltipCommand = mobileRelayCommandFactory.Create(
                () => _stopCopyingNotificationsFactory.CreateEquityTooltipNotification().ShowWithLowestPriority(),
                null,
                true
            );
            OpenManagementFeeTooltipCommand = mobileRelayCommandFactory.Create(
                () => _stopCopyingNotificationsFactory.CreateManagementFeeTooltipNotification().ShowWithLowestPriority(),
                null,
                true
            );
            OpenPerformanceFeeTooltipCommand = mobileRelayCommandFactory.Create(
                () => _stopCopyingNotificationsFactory.CreatePerformanceFeeTooltipNotification().ShowWithLowestPriority(),
                null,
                true
            );
            OpenWarningAboutDeactivateEquityStopLossTooltipCommand = mobileRelayCommandFactory.Create(
                () => _stopCopyingNotificationsFactory.CreateDeactivateEquityStopLossTooltipNotification().ShowWithLowestPriority(),
                null,
                true
            );

            // Enabled only when CanExecuteStopCopying passes. The code calls
            // RaiseCanExecuteChanged after the provider or its item changes, so the enabled state
            // follows them.
            StopCopyingCommand = asyncMobileRelayCommandFactory.Create(
                () => StopCopying().HandleCancellation(),
                CanExecuteStopCopying,
                true
            );
        }

        public string EquityString => _equityStringField.Value;
        public string PerformanceFeeString => _performanceFeeStringField.Value;
        public string ManagementFeeString => _managementFeeStringField.Value;
        public bool IsWarningMessageDeactivateStopLossVisible => _isWarningMessageDeactivateStopLossVisibleField.Value;

        public IMobileCommand OpenEquityTooltipCommand { get; }
        public IMobileCommand OpenPerformanceFeeTooltipCommand { get; }
        public IMobileCommand OpenManagementFeeTooltipCommand { get; }
        public IAsyncMobileCommand StopCopyingCommand { get; }
        public IMobileCommand OpenWarningAboutDeactivateEquityStopLossTooltipCommand { get; }

        public override string AnalyticScreenId => "StopCopying";
        public override string Title => MobileStrings.Stop_Copying;

        public IRoiChartViewModel ChartViewModel
        {
            get => _chartViewModel;
            private set
            {
                _chartViewModel = value;
                RaisePropertyChanged();
            }
        }

        public IStrategyProviderTitleViewModel StrategyProviderTitleViewModel
        {
            get => _strategyProviderTitleViewModel;
            private set
            {
                _strategyProviderTitleViewModel = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Refreshes all four calculated fields. Each one computes on its own, so their order does
        /// not matter.
        /// </summary>
        private void UpdateFields()
        {
            _managementFeeStringField.Refresh();
            _performanceFeeStringField.Refresh();
            _equityStringField.Refresh();
            _isWarningMessageDeactivateStopLossVisibleField.Refresh();
        }

        /// <summary>
        /// The provider must be created first because every later step reads its item. If the item
        /// is still missing here, state creation and analytics are skipped. The
        /// ItemUpdatedOrReplaced handler builds the state later, but analytics is sent only from
        /// this method. The base initialization runs last, after fees have loaded.
        /// </summary>
        protected override async Task InitializeAsync(StopCopyingViewModelParameter parameters,
            IPublicCancellationToken cancellationToken)
        {
            _followerProvider = _followerItemProviderFactory.Create(parameters.Follower.Id);
            _followerProvider.ItemUpdatedOrReplaced += OnFollowerProviderItemUpdatedOrReplaced;

            // Receives this page and the same provider instance that the view model reads.
            _autoCloseFollowerScreenService =
                _autoCloseFollowerScreenServiceFactory.Create(
                    AutoCloseFollowerScreenSettings.CloseIfFollowerAndStrategyProviderDetailsIsMissing, 
                    this,
                    _followerProvider
                );

            TryCreateViewModelState();
            // When the item is present, TryCreateViewModelState has already refreshed the fields.
            // When it is absent, this call sets them to their empty or false values.
            UpdateFields();
            // The item may be there already, with no update to come: the command reads the new provider now.
            StopCopyingCommand.RaiseCanExecuteChanged();
            SendAnalytics();

            // Returns at once unless the follower status is Started.
            await RefreshFeesAsync();

            await base.InitializeAsync(parameters, cancellationToken);
        }

        /// <summary>
        /// Example: a threshold of 150.5 shows the warning, while 0 hides it. A null threshold also
        /// hides it, because the lifted comparison null &gt; 0 is false.
        /// </summary>
        private bool CalculateWarningMessageDeactivateStopLossVisibility()
        {
            if (_followerProvider?.Item == null)
            {
                return false;
            }

            decimal? stopLossThreshold = _followerProvider.Item.EquityStopLossThreshold;
            return stopLossThreshold > 0;
        }

        /// <summary>
        /// Tracks one opened event built from the strategy provider's id and details. It runs only
        /// during initialization, so a follower item that arrives later produces no event.
        /// </summary>
        private void SendAnalytics()
        {
            if (_followerProvider?.Item == null)
            {
                return;
            }

            IStrategyProvider strategyProvider = _followerProvider.Item.StrategyProvider;
            IStrategyProviderDetails strategyProviderDetails = strategyProvider.Details.NotNull();
            _analyticService.Track(new StopCopyingOpenedEvent(
                    strategyProvider.Id,
                    strategyProviderDetails.CreationUtcTime,
                    strategyProviderDetails.ProviderAllTimeTwroi,
                    strategyProviderDetails.Leverage,
                    strategyProviderDetails.DepositCurrency,
                    strategyProviderDetails.IsLive
                )
            );
        }

        /// <summary>
        /// Callers must clear earlier state first, or the previous equity source stays subscribed.
        /// The update handler does this, and in InitializeAsync nothing exists yet.
        /// </summary>
        private void TryCreateViewModelState()
        {
            if (_followerProvider?.Item == null)
            {
                return;
            }

            IFollower follower = _followerProvider.Item;

            CreateFollowerEquityValueSourceAndSubscribeToInvalidated(follower);

            StrategyProviderTitleViewModel = _strategyProviderTitleViewModelFactory.Create(follower.StrategyProvider);
            ChartViewModel = _roiChartViewModelFactory.CreateFollowerRoiChartViewModel(follower);

            UpdateFields();
        }

        /// <summary>
        /// A null provider or item gives a null status, which also returns early. In that case the
        /// old funds info and fee strings are left as they were. If no matching account is found,
        /// nothing is refreshed either.
        /// </summary>
        private async Task RefreshFeesAsync()
        {
            if (_followerProvider?.Item?.FollowerStatus != FollowerStatus.Started)
            {
                return;
            }
            
            _account = await GetCIdAccount();
            if (_account != null)
            {
                _availableFundsInfo = await _availableFundsService
                    .GetAvailableFundsAsync(_account.TraderLogin, _account.PlantId, true,
                        _instanceCancellationToken.PublicToken).HandleCancellationForNullable();
                // A null funds result shows a generic error popup. The fee fields are still
                // refreshed and then render as empty strings.
                if (_availableFundsInfo == null)
                {
                    ShowErrorNotification();
                }

                _performanceFeeStringField.Refresh();
                _managementFeeStringField.Refresh();
            }
        }

        private void ShowErrorNotification()
        {
            string title = MobileStrings.Error_WithExclamationPoint;
            string text = MobileStrings.AnErrorOccurredWeApologizeForTheInconvenience;
            
            _popupNotificationFactory.CreateError(title, text).ShowWithLowestPriority();
        }

        /// <summary>
        /// Disposes the equity source and the chart; the title view model is replaced on the next
        /// rebuild.
        /// </summary>
        private void ClearViewModelState()
        {
            UnsubscribeAndDisposeFollowerEquityValueSource();
            
            ChartViewModel?.Dispose();
            ChartViewModel = null;
        }

        /// <summary>
        /// Requires the follower item to exist and the provider to be ready, so StopCopying can
        /// read the item.
        /// </summary>
        private bool CanExecuteStopCopying()
        {
            return _followerProvider?.Item != null && _followerProvider.IsReady;
        }

        /// <summary>
        /// Empty when there is no funds info or no management fee. Otherwise the fee is formatted
        /// in the account's deposit currency.
        /// </summary>
        private string CalculateManagementFeeString()
        {
            if (_availableFundsInfo?.UnrealizedManagementFee == null)
            {
                return string.Empty;
            }

            return FormatFee(_availableFundsInfo.UnrealizedManagementFee.Value);
        }

        private string CalculatePerformanceFeeString()
        {
            if (_availableFundsInfo?.UnrealizedPerformanceFee == null)
            {
                return string.Empty;
            }

            return FormatFee(_availableFundsInfo.UnrealizedPerformanceFee.Value);
        }

        /// <summary>
        /// The item is checked after the readiness wait because the provider may have changed or
        /// lost its item while waiting. The first account that IsTraderAccountFor matches is used.
        /// </summary>
        private async Task<ICIdTraderAccount> GetCIdAccount()
        {
            await _copyAccountsRepository.ReadyAsync(_instanceCancellationToken.PublicToken);

            if (_followerProvider?.Item == null)
            {
                return null;
            }

            return _copyAccountsRepository.Accounts
                .FirstOrDefault(a => a.IsTraderAccountFor(_followerProvider.Item));
        }

        /// <summary>
        /// Returns null when there is no item or no matching account; the same lookup is repeated
        /// in GetDepositCurrencyDigits.
        /// </summary>
        private string GetStrategyProviderDepositCurrencyString()
        {
            if (_followerProvider?.Item == null)
            {
                return null;
            }

            return _copyAccountsRepository.Accounts.FirstOrDefault(a => a.IsTraderAccountFor(_followerProvider.Item))
                ?.DepositCurrency;
        }

        private int? GetDepositCurrencyDigits()
        {
            if (_followerProvider?.Item == null)
            {
                return null;
            }

            return _copyAccountsRepository.Accounts.FirstOrDefault(a => a.IsTraderAccountFor(_followerProvider.Item))
                ?.DepositCurrencyDigits;
        }

        /// <summary>
        /// Example: a fee of 12.5 with currency "USD" and 2 digits is passed as (12.5, "USD", 2) to
        /// the formatter. Without a currency or digits, the result is empty.
        /// </summary>
        private string FormatFee(decimal fee)
        {
            string depositCurrencyString = GetStrategyProviderDepositCurrencyString();
            int? depositCurrencyDigits = GetDepositCurrencyDigits();

            if (!string.IsNullOrEmpty(depositCurrencyString) &&
                depositCurrencyDigits.HasValue)
            {
                return _moneyFormatter.FormatWithPrecisionAndPrefixAsSign(fee, depositCurrencyString,
                    depositCurrencyDigits.Value);
            }

            return string.Empty;
        }

        /// <summary>
        /// Empty when the account currency or digits are unknown, or when the equity source or its
        /// value is missing. This covers the time before TryCreateViewModelState has run.
        /// </summary>
        private string CalculateEquityString()
        {
            string strategyProviderDepositCurrencyString = GetStrategyProviderDepositCurrencyString();
            int? depositCurrencyDigits = GetDepositCurrencyDigits();
            if (string.IsNullOrEmpty(strategyProviderDepositCurrencyString) ||
                depositCurrencyDigits == null)
            {
                return string.Empty;
            }

            if (_followerEquityValueSource?.Value == null)
            {
                return string.Empty;
            }

            decimal equity = _followerEquityValueSource.Value.Value;

            return _moneyFormatter.FormatWithPrecisionAndPrefixAsSign(equity, strategyProviderDepositCurrencyString,
                depositCurrencyDigits.Value);
        }

        private void CreateFollowerEquityValueSourceAndSubscribeToInvalidated(IFollower follower)
        {
            _followerEquityValueSource = _followerEquityValueSourceFactory.Create(follower);
            _followerEquityValueSource.Invalidated += OnFollowerEquityValueSourceInvalidated;
        }

        /// <summary>
        /// Only the equity string depends on this source, so the other fields are not refreshed.
        /// </summary>
        private void OnFollowerEquityValueSourceInvalidated()
        {
            _equityStringField.Refresh();
        }

        /// <summary>
        /// Rebuilds from the new item. RefreshFeesAsync is started without awaiting, so
        /// UpdateFields runs with the old funds info, and the fee fields refresh again when the
        /// request completes.
        /// </summary>
        private void OnFollowerProviderItemUpdatedOrReplaced()
        {
            ClearViewModelState();
            TryCreateViewModelState();
            RefreshFeesAsync();
            UpdateFields();
            StopCopyingCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// CanExecuteStopCopying keeps the item non-null when the command runs. The page closes
        /// only on success, so after an error the screen stays open for another attempt.
        /// </summary>
        private async Task StopCopying()
        {
            if (_followerProvider == null)
            {
                return;
            }

            IFollower follower = _followerProvider?.Item;
            bool isCopyingStoppedSuccessfully =
                await _copyingManagementService.StopCopyingAsync(follower, _instanceCancellationToken.PublicToken);

            _stopCopyingNotificationsFactory
                .CreateResultNotification(isCopyingStoppedSuccessfully, follower.GetStrategyProviderName()).Show();

            if (isCopyingStoppedSuccessfully)
            {
                _navigationService.TryDisposeAndClose(this);
            }
        }

        /// <summary>
        /// Returns at once when no equity source was ever created, for example when the follower
        /// item never arrived.
        /// </summary>
        private void UnsubscribeAndDisposeFollowerEquityValueSource()
        {
            if (_followerEquityValueSource == null)
            {
                return;
            }
            
            _followerEquityValueSource.Invalidated -= OnFollowerEquityValueSourceInvalidated;
            _followerEquityValueSource.Dispose();
        }

        /// <summary>
        /// The provider handler is detached first so no rebuild can start during teardown.
        /// Cancelling the instance token ends any pending waits before the commands, the auto-close
        /// service and the provider are disposed.
        /// </summary>
        public override void Dispose()
        {
            if (_followerProvider != null)
            {
                _followerProvider.ItemUpdatedOrReplaced -= OnFollowerProviderItemUpdatedOrReplaced;
            }

            _isWarningMessageDeactivateStopLossVisibleField.DisposeIfDisposable();
            
            ClearViewModelState();
            _instanceCancellationToken.Cancel();
            
            OpenEquityTooltipCommand.Dispose();
            OpenManagementFeeTooltipCommand.Dispose();
            OpenPerformanceFeeTooltipCommand.Dispose();
            OpenWarningAboutDeactivateEquityStopLossTooltipCommand.Dispose();
            StopCopyingCommand.Dispose();
            _autoCloseFollowerScreenService?.Dispose();
            _followerProvider?.Dispose();

            base.Dispose();
        }
    }
}
