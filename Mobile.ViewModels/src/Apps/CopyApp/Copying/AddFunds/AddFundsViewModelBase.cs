/*
 * Drives a funding screen for one follower. InitializeAsync points a follower provider at the id
 * in the parameters, builds the follower's view models, selects the follower's parent account in
 * the account selector and loads that account's available funds. After that, three event paths
 * keep the screen current. A repository Ready or a follower update rebuilds every
 * follower-dependent object. An account change may hand over to another screen, or point the
 * provider at another follower, before the funds are read again. Subclasses plug in through the
 * abstract create and dispose pairs, which run in a fixed order on each rebuild and in Dispose.
 */
using System;
using System.Threading.Tasks;
using Core.Container;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Account;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.Followers.Equity;
using Mobile.Domain.Copy.Followers.FundsManagement;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Extensions;
using Mobile.Domain.PopupNotifications;
using Mobile.Domain.Repositories;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector;
using Mobile.ViewModels.Apps.CopyApp.Copying.AutoCloseFollowerScreen;
using Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Instrumentation;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Copy;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.AddFunds
{
    /// <summary>
    /// A screen that puts money of a trading account into one follower (add funds, restart
    /// copying). It tracks the follower, offers the accounts that may fund its strategy, and shows
    /// the selected account's available funds. Subclasses build their own value sources and
    /// validation view models each time the follower is loaded or replaced.
    /// </summary>
    public abstract class AddFundsViewModelBase : PageViewModel<AddFundsViewModelParameter>
    {
        private readonly IMobileThreadSafeField<decimal> _amount;
        private readonly IFactory<IStrategyProvider, IStrategyProviderTitleViewModel> _strategyProviderTitleViewModelFactory;
        private readonly IFollowerRepository _followerRepository;
        private readonly IFollowerFormattedEquityValueSourceFactory _followerFormattedEquityValueSourceFactory;
        private readonly IFactory<IFollower, IFollowerCurrencyNameValueSource> _followerCurrencyNameValueSourceFactory;
        private readonly IFactory<IFollower, IFollowerCurrencyDigitsValueSource> _followerCurrencyDigitsValueSourceFactory;
        private readonly IFollowerItemProviderFactory _followerItemProviderFactory;
        private readonly IAutoCloseFollowerScreenServiceFactory _autoCloseFollowerScreenServiceFactory;
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly IAvailableFundsService _availableFundsService;
        private readonly ISingleStatePopupNotificationFactory _popupNotificationFactory;
        private readonly IStrategyFollowerDetectionService _strategyFollowerDetectionService;
        private readonly IParentAccountsPlantsRepository _parentAccountsPlantsRepository;
        private readonly IStrategyContext _strategyContext;
        private readonly IStartCopyingAccountFilter _accountFilter;
        private readonly ICopyAccountScreenSwitcherService _copyAccountScreenSwitcherService;
        private readonly ICalculatedField<decimal?> _availableFundsField;
        private readonly ICalculatedField<string> _availableFundsStringField;

        /// <summary>
        /// Null before the first read, and set back to null when the service returns nothing.
        /// AvailableFunds is computed from it.
        /// </summary>
        private AvailableFundsInfo _availableFundsInfo;
        private IAutoCloseFollowerScreenService _autoCloseFollowerScreenService;
        private IStrategyProviderTitleViewModel _strategyProviderTitleViewModel;
        private IThreadSafeValueSourceViewModel<string> _currencyNameViewModel;
        private IValueSourceViewModel<int> _currencyDigitsViewModel;
        private IThreadSafeValueSourceViewModel<string> _formattedEquityViewModel;
        /// <summary>
        /// Set only at the very end of InitializeAsync. Until then, OnSelectedAccountChanged
        /// neither switches screens nor retargets the follower.
        /// </summary>
        private bool _initialized;

        protected AddFundsViewModelBase(
            IFactory<IStrategyProvider, IStrategyProviderTitleViewModel> strategyProviderTitleViewModelFactory,
            IFollowerRepository followerRepository,
            IFollowerFormattedEquityValueSourceFactory followerFormattedEquityValueSourceFactory,
            IFactory<IFollower, IFollowerCurrencyNameValueSource> followerCurrencyNameValueSourceFactory,
            IMainThreadDispatcher mainThreadDispatcher,
            IFollowerItemProviderFactory followerItemProviderFactory,
            IAutoCloseFollowerScreenServiceFactory autoCloseFollowerScreenServiceFactory,
            IMoneyFormatter moneyFormatter,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IFactory<IFollower, IFollowerCurrencyDigitsValueSource> followerCurrencyDigitsValueSourceFactory,
            IAvailableFundsService availableFundsService,
            IAccountSelectorViewModelFactory accountSelectorItemViewModelFactory,
            ISingleStatePopupNotificationFactory popupNotificationFactory,
            IStrategyFollowerDetectionService strategyFollowerDetectionService,
            IFactory<IParentAccountsPlantsRepository> parentAccountsPlantsRepositoryFactory,
            IStrategyContextFactory strategyContextFactory,
            IFactory<IParentAccountsPlantsRepository, IStrategyContext, IStartCopyingAccountFilter> startCopyingAccountFilterFactory,
            ICopyAccountScreenSwitcherService copyAccountScreenSwitcherService,
            IValidationAdapterFactory validationAdapterFactory)
            : base(mainThreadDispatcher, privateCancellationTokenFactory, validationAdapterFactory)
        {
            _strategyProviderTitleViewModelFactory = strategyProviderTitleViewModelFactory;
            _followerRepository = followerRepository;
            _followerFormattedEquityValueSourceFactory = followerFormattedEquityValueSourceFactory;
            _followerCurrencyNameValueSourceFactory = followerCurrencyNameValueSourceFactory;
            _followerCurrencyDigitsValueSourceFactory = followerCurrencyDigitsValueSourceFactory;
            _followerItemProviderFactory = followerItemProviderFactory;
            _autoCloseFollowerScreenServiceFactory = autoCloseFollowerScreenServiceFactory;
            _moneyFormatter = moneyFormatter;
            _availableFundsService = availableFundsService;
            _popupNotificationFactory = popupNotificationFactory;
            _strategyFollowerDetectionService = strategyFollowerDetectionService;
            _copyAccountScreenSwitcherService = copyAccountScreenSwitcherService;

            // This private token is cancelled in Dispose, which ends any available-funds request
            // still running for this screen.
            CancellationToken = privateCancellationTokenFactory.Create();
            // Amount starts at zero. The field calls the virtual OnAmountChanged hook when the
            // value changes.
            _amount = MobileThreadSafeFields.CreateMutable(this, decimal.Zero, OnAmountChanged);

            // The repository and the strategy context are created for this screen alone. The
            // filter reads both, so the accounts the selector offers depend on the strategy that
            // RebuildFollowerState puts into the context.
            _parentAccountsPlantsRepository = parentAccountsPlantsRepositoryFactory.Create();
            _strategyContext = strategyContextFactory.Create();
            _accountFilter = startCopyingAccountFilterFactory.Create(_parentAccountsPlantsRepository, _strategyContext);
            AccountSelectorViewModel = accountSelectorItemViewModelFactory.Create(_accountFilter);
            // Subscribed before initialization, so selection changes made while InitializeAsync
            // runs also reach OnSelectedAccountChanged. They are guarded there by _initialized.
            AccountSelectorViewModel.SelectedAccountChanged += OnSelectedAccountChanged;

            // Both fields compute lazily and are only re-read when RefreshAvailableFundsAsync
            // calls Refresh on them.
            _availableFundsField = CalculatedFields.CreateCalculatedField(this, nameof(AvailableFunds), () => _availableFundsInfo?.AvailableFunds);
            _availableFundsStringField = CalculatedFields.CreateCalculatedField(this, nameof(AvailableFundsString), CalculateAvailableFundsString);

            // Ready can arrive before InitializeAsync has set FollowerProvider. In that case
            // RebuildFollowerState only releases objects and builds nothing.
            _followerRepository.Ready += OnFollowerRepositoryReady;
        }

        protected IPrivateCancellationToken CancellationToken { get; }

        /// <summary>
        /// Null until InitializeAsync runs. Every member that reads it uses a null check for that
        /// reason.
        /// </summary>
        protected IRepositoryItemProvider<IFollower> FollowerProvider { get; private set; }

        protected IFollowerFormattedEquityValueSource FollowerFormattedEquityValueSource { get; private set; }

        /// <summary>
        /// Taken from the parameters and passed on when the switcher opens another screen, so the
        /// new screen keeps the same menu location.
        /// </summary>
        protected ActionMenuLocation ActionMenuLocation { get; private set; }

        public IAccountSelectorViewModel AccountSelectorViewModel { get; }

        /// <summary>
        /// Null before initialization and whenever the provider holds no item.
        /// </summary>
        public IFollower Follower => FollowerProvider?.Item;

        /// <summary>
        /// An empty string, never null, while no follower is loaded.
        /// </summary>
        public override string Title => Follower?.GetStrategyProviderName() ?? string.Empty;

        public decimal Amount
        {
            get => _amount.Get();
            set => _amount.Set(value, nameof(Amount));
        }

        public decimal? AvailableFunds => _availableFundsField.Value;

        public string AvailableFundsString => _availableFundsStringField.Value;

        /// <summary>
        /// Read from the selector's value source on each get. RefreshAvailableFundsAsync raises its
        /// change by hand, because nothing in this class listens to that source.
        /// </summary>
        public string SelectedAccountDepositCurrency => AccountSelectorViewModel.SelectedAccountDepositAssetNameValueSource.Value;

        public IStrategyProviderTitleViewModel StrategyProviderTitleViewModel
        {
            get => _strategyProviderTitleViewModel;
            private set
            {
                // Raises the change even when the same instance is assigned again, unlike the
                // setters below, which use SetProperty.
                _strategyProviderTitleViewModel = value;
                RaisePropertyChanged(nameof(StrategyProviderTitleViewModel));
            }
        }

        public IThreadSafeValueSourceViewModel<string> CurrencyNameViewModel
        {
            get => _currencyNameViewModel;
            private set => SetProperty(ref _currencyNameViewModel, value);
        }

        public IValueSourceViewModel<int> CurrencyDigitsViewModel
        {
            get => _currencyDigitsViewModel;
            private set => SetProperty(ref _currencyDigitsViewModel, value);
        }

        public IThreadSafeValueSourceViewModel<string> FormattedEquityViewModel
        {
            get => _formattedEquityViewModel;
            private set => SetProperty(ref _formattedEquityViewModel, value);
        }

        /// <summary>Value sources that depend on the follower; built after the follower is known.</summary>
        protected abstract void CreateValueSources();

        /// <summary>
        /// Called on every rebuild and in Dispose, including before any CreateValueSources call, so
        /// implementations must cope with nothing having been created.
        /// </summary>
        protected abstract void DisposeValueSources();

        /// <summary>View models of warnings and errors that depend on the follower and the selected account.</summary>
        protected abstract void CreateValidationViewModels();

        /// <summary>
        /// Runs first in each teardown, before the value sources it may read are disposed.
        /// </summary>
        protected abstract void DisposeValidationViewModels();

        /// <summary>
        /// Empty by default. Subclasses override it to react when the entered amount changes.
        /// </summary>
        protected virtual void OnAmountChanged()
        {
        }

        /// <summary>
        /// The follower provider comes first, because the account filter, the auto-close service and
        /// every follower-dependent source read it.
        /// </summary>
        protected override async Task InitializeAsync(AddFundsViewModelParameter parameters, IPublicCancellationToken cancellationToken)
        {
            ActionMenuLocation = parameters.ActionMenuLocation;
            FollowerProvider = _followerItemProviderFactory.Create(parameters.FollowerId);
            FollowerProvider.ItemUpdatedOrReplaced += OnFollowerUpdatedOrReplaced;
            // Given the provider and this screen, so the service can act on this screen when the
            // follower is missing, according to the CloseIfFollowerIsMissing setting.
            _autoCloseFollowerScreenService = _autoCloseFollowerScreenServiceFactory.Create(
                AutoCloseFollowerScreenSettings.CloseIfFollowerIsMissing, this, FollowerProvider);

            // Builds for whatever the provider holds now. If the follower is not loaded yet, this
            // only releases objects, and the repository's Ready event triggers the rebuild later.
            RebuildFollowerState();

            // The follower's parent account is selected only after the parent-accounts repository
            // is ready. The selection is made through parameters that the filter, backed by that
            // repository, must be able to match.
            await _parentAccountsPlantsRepository.ReadyAsync(cancellationToken);
            var follower = FollowerProvider.Item;
            // A follower without parent account parameters leaves the selector's current choice as
            // it is.
            if (follower?.ParentAccountParameters != null)
            {
                AccountSelectorViewModel.SetSelectedAccountByAccountParameters(follower.ParentAccountParameters.Value);
            }

            // Funds are loaded for whichever account is selected at this point. That is the
            // follower's parent account if one was set just above.
            await RefreshAvailableFundsAsync();
            await base.InitializeAsync(parameters, cancellationToken);
            // Set last, so only selection changes made from here on can switch the screen or
            // retarget the provider.
            _initialized = true;
        }

        /// <summary>
        /// Reads the available funds of the selected account. A failed request shows an error and
        /// leaves the funds empty; with no account selected the previous value stays.
        /// </summary>
        protected async Task RefreshAvailableFundsAsync()
        {
            // No account selected means no request. AvailableFunds keeps its previous value.
            var account = AccountSelectorViewModel.SelectedAccount?.Account;
            if (account == null)
            {
                return;
            }

            try
            {
                // Runs with this screen's private token rather than the token given to
                // InitializeAsync, so only Dispose cancels it.
                _availableFundsInfo = await _availableFundsService.GetAvailableFundsAsync(account.TraderLogin, account.PlantId, false, CancellationToken.PublicToken);
            }
            catch (OperationCanceledException)
            {
                // A cancelled request returns before any field is refreshed, so nothing on a
                // screen being disposed is touched.
                return;
            }

            // A null result is treated as a failure. The popup is shown, and the refreshes below
            // still run, so AvailableFunds becomes null and AvailableFundsString empty.
            if (_availableFundsInfo == null)
            {
                _popupNotificationFactory.CreateError(MobileStrings.Error_WithExclamationPoint, MobileStrings.AnErrorOccurredWeApologizeForTheInconvenience)
                    .ShowWithLowestPriority();
            }

            // The funds number is refreshed before the string, because
            // CalculateAvailableFundsString reads AvailableFunds.
            _availableFundsField.Refresh();
            _availableFundsStringField.Refresh();
            RaisePropertyChanged(nameof(SelectedAccountDepositCurrency));
            // Amount itself does not change here. Raising it makes bindings on Amount read it
            // again after the funds changed.
            RaisePropertyChanged(nameof(Amount));
        }

        private string CalculateAvailableFundsString()
        {
            var currency = SelectedAccountDepositCurrency;
            var availableFunds = AvailableFunds;
            // Both a currency and a funds value are needed. If either is missing, no label is
            // shown at all.
            if (string.IsNullOrEmpty(currency) || !availableFunds.HasValue)
            {
                return string.Empty;
            }

            // The precision comes from the selected account's deposit asset, not from the
            // follower's currency. For example, 1250.5 with 2 digits is formatted by the money
            // formatter with that currency and then placed into the localized template.
            var digits = AccountSelectorViewModel.SelectedAccountDepositAssetDigitsValueSource.Value;
            return string.Format(MobileStrings.Copy_AddFunds_AvailableFundsTemplate,
                _moneyFormatter.FormatWithPrecisionAndPrefixAsSign(availableFunds.Value, currency, digits));
        }

        /// <summary>
        /// An account that does not follow this strategy hands over to the screen that fits it (the
        /// switcher decides); an account that follows it takes this screen to its follower.
        /// </summary>
        private async void OnSelectedAccountChanged()
        {
            // A null strategy provider here also means FollowerProvider.Item is not null when it
            // is compared below.
            var strategyProvider = FollowerProvider?.Item?.StrategyProvider;
            var account = AccountSelectorViewModel.SelectedAccount?.Account;

            if (_initialized && strategyProvider != null && account != null)
            {
                // A true result means the switcher has already disposed and closed this screen, so
                // the method returns without touching its state.
                if (_copyAccountScreenSwitcherService.SwitchScreenIfNeeded(strategyProvider, account, this, ActionMenuLocation))
                {
                    return;
                }

                var follower = _strategyFollowerDetectionService.FindFollowerForStrategyProvider(strategyProvider, account);
                // Only a different follower of the same strategy is taken. The detection service
                // returns null when the account does not follow it.
                if (follower != null && follower.Id != FollowerProvider.Item.Id)
                {
                    // Retargets the existing provider rather than creating a new one, so the
                    // subscriptions and the auto-close service set up in InitializeAsync keep
                    // working.
                    FollowerProvider.ItemId = follower.Id;
                }
            }

            // Runs on every selection change, also before initialization and after a retarget, so
            // the funds always match the selected account.
            await RefreshAvailableFundsAsync();
        }

        private void OnFollowerRepositoryReady()
        {
            RebuildFollowerState();
        }

        private void OnFollowerUpdatedOrReplaced()
        {
            // The event handler is synchronous, so the funds refresh is started without being
            // awaited. HandleCancellation is applied to the returned task.
            RebuildFollowerState();
            RefreshAvailableFundsAsync().HandleCancellation();
        }

        /// <summary>
        /// Everything built for the previous follower is released before it is built again for
        /// the current one; nothing is built while no follower is loaded.
        /// </summary>
        private void RebuildFollowerState()
        {
            // Teardown runs in the reverse order of creation: subclass validation view models,
            // then subclass value sources, then the base follower view models. Each layer is gone
            // before the objects it was built on.
            DisposeValidationViewModels();
            DisposeValueSources();
            ReleaseFollowerViewModels();

            var follower = FollowerProvider?.Item;
            if (follower == null)
            {
                return;
            }

            // The strategy goes into the context before anything else is built, so the account
            // filter offers accounts for this follower's strategy.
            _strategyContext.Value = follower.StrategyProvider;
            FollowerFormattedEquityValueSource = _followerFormattedEquityValueSourceFactory.Create(follower);
            // The view model wraps the source kept in FollowerFormattedEquityValueSource, and
            // subclasses can use that source directly. ReleaseFollowerViewModels disposes the
            // source.
            FormattedEquityViewModel = FollowerFormattedEquityValueSource.ToThreadSafeViewModel();
            CurrencyNameViewModel = _followerCurrencyNameValueSourceFactory.Create(follower).ToThreadSafeViewModel();
            CurrencyDigitsViewModel = _followerCurrencyDigitsValueSourceFactory.Create(follower).ToThreadSafeViewModel();
            StrategyProviderTitleViewModel = _strategyProviderTitleViewModelFactory.Create(follower.StrategyProvider);
            // Follower and Title are computed properties, so their changes have to be raised here.
            RaisePropertyChanged(nameof(Follower));
            RaisePropertyChanged(nameof(Title));

            // Subclass objects are created after the base properties are set, so
            // CreateValueSources and CreateValidationViewModels can already read Follower and
            // FollowerFormattedEquityValueSource.
            CreateValueSources();
            CreateValidationViewModels();
        }

        private void ReleaseFollowerViewModels()
        {
            // The equity view model is only cleared, while the source it wraps is disposed. The
            // currency view models are disposed themselves. Null checks let this run when nothing
            // was built.
            FormattedEquityViewModel = null;
            FollowerFormattedEquityValueSource?.Dispose();
            FollowerFormattedEquityValueSource = null;
            CurrencyNameViewModel?.Dispose();
            CurrencyNameViewModel = null;
            CurrencyDigitsViewModel?.Dispose();
            CurrencyDigitsViewModel = null;
        }

        public override void Dispose()
        {
            // The handlers are detached first, so no rebuild or selection handling starts during
            // teardown.
            _followerRepository.Ready -= OnFollowerRepositoryReady;
            AccountSelectorViewModel.SelectedAccountChanged -= OnSelectedAccountChanged;
            // Makes any pending RefreshAvailableFundsAsync return at its cancellation catch.
            CancellationToken.Cancel();

            // FollowerProvider is null when the screen is disposed without having been
            // initialized.
            if (FollowerProvider != null)
            {
                FollowerProvider.ItemUpdatedOrReplaced -= OnFollowerUpdatedOrReplaced;
            }

            // The same release order as in RebuildFollowerState, followed by the objects that live
            // for the whole screen.
            DisposeValidationViewModels();
            DisposeValueSources();
            ReleaseFollowerViewModels();
            _autoCloseFollowerScreenService?.Dispose();
            FollowerProvider?.Dispose();
            _amount.Dispose();
            AccountSelectorViewModel.Dispose();
            _strategyContext.Dispose();
            // The base class is disposed last, after everything this class owns has been released.
            base.Dispose();
        }
    }
}
