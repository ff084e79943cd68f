/*
 * Drives the screen where a follower picks the equity level at which copying stops.
 * InitializeAsync builds a follower provider from the parameter's id, then the min and max bound
 * sources, a validator and per-follower currency view models, and seeds EquityLevel from the
 * follower's stored threshold. Level edits, validation errors, service readiness and follower
 * updates each raise the Apply command's CanExecuteChanged so CanApply is checked again. Apply
 * sends the level through ISetEquityStopLossService, shows a result notification and closes the
 * screen only on success. Dispose removes every subscription made in the constructor and
 * InitializeAsync and cancels the token Apply passes to the service.
 */
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events.Copy;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Equity;
using Mobile.Domain.Copy.Followers.FundsManagement;
using Mobile.Domain.Copy.Followers.FundsManagement.EquityStopLoss;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Extensions;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Repositories;
using Mobile.Domain.ValueSources;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Copying.AutoCloseFollowerScreen;
using Mobile.ViewModels.Apps.CopyApp.Copying.SetEquityStopLoss.Notifications;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Analytic.Extensions;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.ValueSources;
using Mobile.ViewModels.ValueSources.Threading;
using Mobile.ViewModels.Validation;
namespace Mobile.ViewModels.Apps.CopyApp.Copying.SetEquityStopLoss
{
    /// <summary>
    /// Each use gets its own instance, so each opened screen owns its own follower provider, bound
    /// sources and cancellation token.
    /// </summary>
    [Export(InstanceKind.InstancePerUsage, "Copy", typeof(SetEquityStopLossViewModel))]
    public class SetEquityStopLossViewModel : PageViewModel<SetEquityStopLossViewModelParameter>,
        ISetEquityStopLossViewModel
    {
        #region Fields

        private readonly IAnalyticService _analyticService;
        private readonly IAutoCloseFollowerScreenServiceFactory _autoCloseFollowerScreenServiceFactory;
        private readonly IMobileThreadSafeField<decimal> _equityLevelField;
        private readonly IEquityStopLossNotificationsFactory _equityStopLossNotificationsFactory;
        private readonly IEquityStopLossValueSourceFactory _equityStopLossValueSourceFactory;
        private readonly IFactory<IFollower, IFollowerCurrencyDigitsValueSource> _followerCurrencyDigitsValueSourceFactory;
        private readonly IFactory<IFollower, IFollowerCurrencyNameValueSource> _followerCurrencyNameValueSourceFactory;
        private readonly IFollowerEquityProvider _followerEquityProvider;
        private readonly IFollowerItemProviderFactory _followerItemProviderFactory;
        /// <summary>
        /// Owned by this view model: its public side is the token Apply gives SetAsync, and Dispose
        /// cancels it.
        /// </summary>
        private readonly IPrivateCancellationToken _instanceCancellationToken;
        private readonly IMobileThreadSafeField<bool> _isStopLossActiveField;
        private readonly INavigationService _navigationService;
        private readonly ISetEquityStopLossService _setEquityStopLossService;
        private readonly IFactory<IRepositoryItemProvider<IFollower>, ISetEquityStopLossViewModelValidator> _validatorFactory;
        
        /// <summary>
        /// Where the screen was opened from; it is read only when building the analytics event.
        /// </summary>
        private ActionMenuLocation _actionMenuLocation;
        private IAutoCloseFollowerScreenService _autoCloseFollowerScreenService;
        private IValueSourceViewModel<int> _currencyDigitsViewModel;
        private IThreadSafeValueSourceViewModel<string> _currencyNameViewModel;
        private IRepositoryItemProvider<IFollower> _followerProvider;
        /// <summary>
        /// The baseline level taken from the follower; CanApply keeps Apply disabled while the edit
        /// still equals it.
        /// </summary>
        private decimal _initialEquityLevel;
        private ICalculatedField<decimal?> _maxEquityStopLossField;
        private IMaxEquityStopLossValueSource _maxEquityStopLossValueSource;
        private ICalculatedField<decimal?> _minEquityStopLossField;
        private IMinEquityStopLossValueSource _minEquityStopLossValueSource;
        private ISetEquityStopLossViewModelValidator _validator;

        #endregion

        #region Construction

        public SetEquityStopLossViewModel(IMainThreadDispatcher mainThreadDispatcher, 
                                          IFactory<IFollower, IFollowerCurrencyNameValueSource> followerCurrencyNameValueSourceFactory,
                                          IEquityStopLossValueSourceFactory equityStopLossValueSourceFactory,
                                          ISetEquityStopLossService setEquityStopLossService,
                                          IFollowerItemProviderFactory followerItemProviderFactory,
                                          IAutoCloseFollowerScreenServiceFactory autoCloseFollowerScreenServiceFactory,
                                          IEquityStopLossNotificationsFactory equityStopLossNotificationsFactory,
                                          IFactory<IRepositoryItemProvider<IFollower>, ISetEquityStopLossViewModelValidator> validatorFactory,
                                          IAsyncMobileRelayCommandWithBusyFactory asyncMobileRelayCommandWithBusyFactory,
                                          IPrivateCancellationTokenFactory privateCancellationTokenFactory,
                                          IFollowerEquityProvider followerEquityProvider, 
                                          IAnalyticService analyticService,
                                          IFactory<IFollower, IFollowerCurrencyDigitsValueSource> followerCurrencyDigitsValueSourceFactory,
                                          INavigationService navigationService, 
                                          IValidationAdapterFactory validationAdapterFactory)
            : base(mainThreadDispatcher, privateCancellationTokenFactory, validationAdapterFactory)
        {
            _followerCurrencyNameValueSourceFactory = followerCurrencyNameValueSourceFactory;
            _equityStopLossValueSourceFactory = equityStopLossValueSourceFactory;
            _setEquityStopLossService = setEquityStopLossService;
            _followerItemProviderFactory = followerItemProviderFactory;
            _autoCloseFollowerScreenServiceFactory = autoCloseFollowerScreenServiceFactory;
            _equityStopLossNotificationsFactory = equityStopLossNotificationsFactory;
            _validatorFactory = validatorFactory;
            _followerEquityProvider = followerEquityProvider;
            _analyticService = analyticService;
            _followerCurrencyDigitsValueSourceFactory = followerCurrencyDigitsValueSourceFactory;
            _navigationService = navigationService;
            _instanceCancellationToken = privateCancellationTokenFactory.Create();

            // CanApply is re-evaluated only when something raises CanExecuteChanged: service
            // readiness, validation errors, follower updates, and equity level edits.
            ApplyCommand = asyncMobileRelayCommandWithBusyFactory.Create(Apply, CanApply, false);

            // The level starts at 0 until a follower is loaded, and every change of it makes the
            // command call CanApply again.
            _equityLevelField = MobileThreadSafeFields.CreateMutable<decimal>(this, default, RaiseApplyCommandCanExecuteChanged);
            // Starts true; each change raises PropertyChanged for EquityLevel so bindings read the
            // level again.
            _isStopLossActiveField = MobileThreadSafeFields.CreateMutable(this, true, OnIsStopLossActiveChanged);
            
            // Apply stays disabled while the service isn't ready; Dispose removes this handler.
            _setEquityStopLossService.IsReadyChanged += RaiseApplyCommandCanExecuteChanged;
        }

        #endregion

        #region Properties

        public IValueSourceViewModel<int> CurrencyDigitsViewModel { get => _currencyDigitsViewModel; private set => SetProperty(ref _currencyDigitsViewModel, value); }

        public IAsyncMobileRelayCommandWithBusy ApplyCommand { get; }

        public IThreadSafeValueSourceViewModel<string> CurrencyNameViewModel { get => _currencyNameViewModel; private set => SetProperty(ref _currencyNameViewModel, value); }

        /// <inheritdoc />
        public override string Title => MobileStrings.SetEquityStopLoss;

        /// <inheritdoc />
        public override string AnalyticScreenId => "SetEquityStopLoss";

        public decimal EquityLevel
        {
            get => _equityLevelField.Get();
            set
            {
                // Cuts the fraction to the follower currency's digit count. Before the currency
                // digits view model exists, the argument is null. Every assignment goes through
                // here, including the clamp to a raised min bound.
                value = value.CutFractionalPartIfLengthHasValue(CurrencyDigitsViewModel?.Value);
                _equityLevelField.Set(value);
            }
        }

        /// <summary>
        /// Null until InitializeAsync creates the bound fields, and also while the underlying
        /// source has no value.
        /// </summary>
        public decimal? MinEquityStopLoss => _minEquityStopLossField?.Value;

        /// <summary>
        /// When both bounds are known, this is never below MinEquityStopLoss; see
        /// CalculateMaxEquityStopLoss.
        /// </summary>
        public decimal? MaxEquityStopLoss => _maxEquityStopLossField?.Value;

        #endregion

        #region Private methods

        private void OnIsStopLossActiveChanged()
        { 
            RaisePropertyChanged(nameof(EquityLevel));
        }

        private void RaiseApplyCommandCanExecuteChanged()
        {
            ApplyCommand.RaiseCanExecuteChanged();
        }

        private bool CanApply()
        {
            bool equityLevelChanged = _initialEquityLevel != EquityLevel;

            // A comparison with a null MinEquityStopLoss is false, so Apply stays off until the
            // min bound is known. Example: with baseline 9000 and min 5000, Apply is disabled at
            // 9000 and at 4000, and enabled at 8000.
            return !HasErrors && _followerProvider?.Item != null && _setEquityStopLossService.IsReady 
                   && EquityLevel >= MinEquityStopLoss 
                   && equityLevelChanged;
        }

        private async Task Apply()
        {
            // CanApply only enables the command when a follower is loaded, so these checks hold
            // when Apply runs from the command.
            IFollower follower = _followerProvider.NotNull().Item.NotNull();
            
            var operationResult =
                await _setEquityStopLossService.SetAsync(EquityLevel, follower, _instanceCancellationToken.PublicToken)
                                               .HandleCancellation();

            // A null result ends Apply with no notification, analytics or navigation, and the
            // screen stays open.
            if (operationResult == null)
            {
                return;
            }

            // Only the EquityStopLossSetSuccessfully code counts as success; any other code skips
            // analytics and keeps the screen open.
            bool operationSucceeded = operationResult.Code.In(SetEquityThresholdResultCode.EquityStopLossSetSuccessfully);
            
            if (operationSucceeded)
            {
                // This call is not awaited, because SendAnalytics is async void: tracking runs on
                // its own while the notification shows and the screen closes. The level is passed
                // now because the view model is disposed right after.
                SendAnalytics(follower, EquityLevel);
            }

            // Shown for every non-null result, success or not; on failure the screen stays open
            // with the edited level.
            ShowResultNotification(operationResult, follower);

            if (operationSucceeded)
            {
                _navigationService.TryDisposeAndClose(this);
            }
        }

        private void ShowResultNotification(SetEquityThresholdResult operationResult, IFollower follower)
        {
            string strategyProviderName = follower.GetStrategyProviderName();
            // Falls back to an empty name and zero digits when the currency view models are
            // absent, as happens with no follower loaded.
            string currencyName = CurrencyNameViewModel?.Value ?? string.Empty;
            int currencyDigits = CurrencyDigitsViewModel?.Value ?? default;

            var notification = _equityStopLossNotificationsFactory.CreateResultNotification(operationResult,
                strategyProviderName, currencyName, currencyDigits);
            
            notification.Show();
        }

        private async void SendAnalytics(IFollower follower, decimal desiredEquityLevel)
        {
            IStrategyProvider provider = follower.StrategyProvider.NotNull();
            IStrategyProviderDetails providerDetails = provider.Details.NotNull();

            // Uses PublicCancellationToken.None rather than the instance token, because Apply
            // disposes the screen right after starting this, and disposing cancels the instance
            // token. An unknown equity is reported as 0.
            decimal? equityOrNull = await _followerEquityProvider.GetFollowerEquityAsync(follower, PublicCancellationToken.None);
            var equity = equityOrNull.GetValueOrDefault();
            
            _analyticService.Track(new StrategyEquityStopLossSetEvent(
                                       provider.Id,
                                       providerDetails.CreationUtcTime,
                                       providerDetails.ProviderAllTimeTwroi,
                                       providerDetails.Leverage,
                                       providerDetails.DepositCurrency,
                                       providerDetails.IsLive,
                                       _actionMenuLocation.ToAnalyticMethod(),
                                       equity,
                                       desiredEquityLevel));
        }

        #endregion

        #region Protected methods

        protected override void OnErrorsChanged()
        {
            base.OnErrorsChanged();
            // HasErrors is part of CanApply, so Apply must be checked again whenever validation
            // errors change.
            ApplyCommand.RaiseCanExecuteChanged();
        }

        protected override async Task InitializeAsync(SetEquityStopLossViewModelParameter parameters, IPublicCancellationToken cancellationToken)
        {
            await base.InitializeAsync(parameters, cancellationToken);

            long followerId = parameters.FollowerId;
            // Order matters here. The bound sources, the validator and
            // UpdateStateFromFollowerIfPossible all read this provider, and
            // UpdateStateFromFollowerIfPossible also reads the min source, so it runs after both
            // sources exist.
            _followerProvider = _followerItemProviderFactory.Create(followerId);
            _followerProvider.ItemUpdatedOrReplaced += OnItemUpdatedOrReplaced;

            _actionMenuLocation = parameters.ActionMenuLocation;
            
            _maxEquityStopLossValueSource = _equityStopLossValueSourceFactory.CreateMaxEquityStopLossValueSource(_followerProvider);
            _maxEquityStopLossField = CalculatedFields.CreateCalculatedField<decimal>(this, nameof(MaxEquityStopLoss), CalculateMaxEquityStopLoss);
            // The max field reads both sources, so it is refreshed from either source's
            // Invalidated event.
            _maxEquityStopLossValueSource.Invalidated += OnMaxEquityStopLossValueSourceInvalidated;
            
            _minEquityStopLossValueSource = _equityStopLossValueSourceFactory.CreateMinEquityStopLossValueSourceForFollower(_followerProvider);
            _minEquityStopLossField = CalculatedFields.CreateCalculatedField<decimal>(this, nameof(MinEquityStopLoss), () => _minEquityStopLossValueSource.Value);
            _minEquityStopLossValueSource.Invalidated += OnMinEquityStopLossInvalidated;
            // The fields start with the bounds known by now, which the screen bound before they existed.
            RaisePropertyChanged(nameof(MaxEquityStopLoss));
            RaisePropertyChanged(nameof(MinEquityStopLoss));
            
            _validator = _validatorFactory.Create(_followerProvider);
            SetValidator(_validator);
            
            // Seeds the currency view models, the baseline and EquityLevel from whatever follower
            // the provider already holds. With none loaded, the level stays 0 until
            // ItemUpdatedOrReplaced fires.
            UpdateStateFromFollowerIfPossible();
            RaiseApplyCommandCanExecuteChanged();

            _autoCloseFollowerScreenService = _autoCloseFollowerScreenServiceFactory.Create(
                AutoCloseFollowerScreenSettings.CloseIfFollowerAndStrategyProviderDetailsIsMissing, this,
                _followerProvider);
        }

        /// <summary>
        /// Keeps the max bound from falling below the min bound. Example: min 6000 and max 5000
        /// give 6000. A null max gives null whatever the min is. A null min gives the max as is.
        /// </summary>
        private decimal? CalculateMaxEquityStopLoss()
        {
            if (_maxEquityStopLossValueSource?.Value == null)
            {
                return default;
            }

            if (_minEquityStopLossValueSource?.Value == null)
            {
                return _maxEquityStopLossValueSource.Value;
            }

            return System.Math.Max(_minEquityStopLossValueSource.Value.Value,
                _maxEquityStopLossValueSource.Value.Value);
        }

        private void OnMinEquityStopLossInvalidated()
        {
            // Clamps the edit up to a raised min bound; a null min makes the comparison false and
            // leaves the level alone. Example: a level of 4000 with a new min of 5000 becomes
            // 5000, which also makes the command check CanApply again through the field callback.
            if (EquityLevel < _minEquityStopLossValueSource?.Value)
            {
                EquityLevel = _minEquityStopLossValueSource.Value.Value;
            }

            // Both fields refresh, because the max calculation reads the min source too.
            _maxEquityStopLossField?.Refresh();
            _minEquityStopLossField?.Refresh();
        }

        private void OnMaxEquityStopLossValueSourceInvalidated()
        {
            _maxEquityStopLossField?.Refresh();
        }

        private void OnItemUpdatedOrReplaced()
        {
            // Each update or replacement resets the currency view models, the baseline and
            // EquityLevel from the current follower object, replacing any unapplied edit.
            UpdateStateFromFollowerIfPossible();
            RaiseApplyCommandCanExecuteChanged();
        }

        private void UpdateStateFromFollowerIfPossible()
        {
            // The old currency view models are disposed and cleared first, so when the follower is
            // missing the properties stay null and ShowResultNotification uses its fallbacks.
            CurrencyNameViewModel?.Dispose();
            CurrencyNameViewModel = null;

            CurrencyDigitsViewModel?.Dispose();
            CurrencyDigitsViewModel = null;
            
            IFollower follower = _followerProvider?.Item;

            if (follower == null)
            {
                return;
            }

            CurrencyNameViewModel = _followerCurrencyNameValueSourceFactory.Create(follower).ToThreadSafeViewModel();
            CurrencyDigitsViewModel = _followerCurrencyDigitsValueSourceFactory.Create(follower).ToThreadSafeViewModel();

            // The baseline is the follower's stored threshold, else the min bound, else 0.
            // Example: with no stored threshold and a min of 5000 the baseline is 5000, so Apply
            // starts disabled until a different level is picked.
            _initialEquityLevel = follower.EquityStopLossThreshold ?? _minEquityStopLossValueSource.Value.GetValueOrDefault();
            // Assigned after the currency digits view model is recreated, so the setter cuts the
            // value to the current currency's digits.
            EquityLevel = _initialEquityLevel;
        }

        public override void Dispose()
        {
            // Handlers are removed before each source is disposed. The null checks cover disposal
            // that happens before InitializeAsync assigned these members.
            _setEquityStopLossService.IsReadyChanged -= RaiseApplyCommandCanExecuteChanged;

            if (_maxEquityStopLossValueSource != null)
            {
                _maxEquityStopLossValueSource.Invalidated -= OnMaxEquityStopLossValueSourceInvalidated;
                _maxEquityStopLossValueSource.Dispose();
            }
            
            if (_minEquityStopLossValueSource != null)
            {
                _minEquityStopLossValueSource.Invalidated -= OnMinEquityStopLossInvalidated;
                _minEquityStopLossValueSource.Dispose();
            }

            if (_followerProvider != null)
            {
                _followerProvider.ItemUpdatedOrReplaced -= OnItemUpdatedOrReplaced;
                _followerProvider.Dispose();
            }

            // Cancels the token that any SetAsync call still running from Apply was given.
            _instanceCancellationToken.Cancel();

            _isStopLossActiveField.Dispose();
            _equityLevelField.Dispose();
            _validator?.Dispose();
            _autoCloseFollowerScreenService?.Dispose();
            CurrencyNameViewModel?.Dispose();
            ApplyCommand.Dispose();
            CurrencyDigitsViewModel?.Dispose();
            
            base.Dispose();
        }

        #endregion
    }
}
