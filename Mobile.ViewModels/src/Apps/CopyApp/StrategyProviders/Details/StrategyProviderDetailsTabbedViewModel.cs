/*
 * Drives the strategy provider details page. InitializeAsync loads the provider context and closes
 * the page when that fails. Otherwise it subscribes to provider and follower changes, matches a
 * follower and adds the tabs. Every change event leads to UpdateFollower, which either only
 * re-announces follower state or rebuilds the action menu for a different follower. The provider
 * context, the action menu provider and the tabs provider are owned here and released in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Container;
using Core.Tools.Cancellation;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Localization;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Copying;
using Mobile.ViewModels.Apps.CopyApp.Copying.ActionMenu;
using Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying;
using Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Context;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Description;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Controls.ActionMenu;
using Mobile.ViewModels.FluidOnBoardingRibbon;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Validation;
using Core.Tools.Threading;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details
{
    /// <summary>
    /// Details of one strategy provider. When one of the user's accounts follows the provider, the
    /// follower's action menu is offered and a paused follower turns the main button into restart;
    /// otherwise the main button starts copying.
    /// </summary>
    public sealed class StrategyProviderDetailsTabbedViewModel : TabbedPageViewModel<StrategyProviderDetailsTabbedViewModelParameters, StrategyProviderDetailsTabKind>, IStrategyProviderDetailsTabbedViewModel
    {
        private readonly IFactory<IFollower, ActionMenuLocation, IFollowerActionMenuItemsProvider> _followerActionMenuItemsProviderFactory;
        private readonly IFollowerRepository _followerRepository;
        private readonly INavigationService _navigationService;
        private readonly IStrategyProviderContextFactory _strategyProviderContextFactory;
        private readonly IFactory<IStrategyProviderContext, IStrategyProviderDetailsTabsProvider> _tabsProviderFactory;
        /// <summary>
        /// The user's follower of this provider, matched by provider id; it is null when none of
        /// the followers copies this provider.
        /// </summary>
        private IFollower _follower;
        /// <summary>
        /// Built for _follower and disposed whenever the follower changes; it is null while there
        /// is no follower.
        /// </summary>
        private IFollowerActionMenuItemsProvider _followerActionMenuItemsProvider;
        private bool _isGrayedBackgroundVisible;
        private IStrategyProviderContext _strategyProviderContext;
        private IStrategyProviderDetailsTabsProvider _tabsProvider;

        public StrategyProviderDetailsTabbedViewModel(
            IStrategyProviderContextFactory strategyProviderContextFactory,
            IFactory<IStrategyProviderContext, IStrategyProviderDetailsTabsProvider> tabsProviderFactory,
            IFactory<IFollower, ActionMenuLocation, IFollowerActionMenuItemsProvider> followerActionMenuItemsProviderFactory,
            IFollowerRepository followerRepository,
            INavigationService navigationService,
            INavigationCommandFactory navigationCommandFactory,
            IMainThreadDispatcher mainThreadDispatcher,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IFactory<IFluidOnBoardingRibbonViewModel> fluidOnBoardingRibbonViewModelFactory,
            IScreenAnalyticService screenAnalyticService,
            ICurrentCultureService currentCultureService,
            IValidationAdapterFactory validationAdapterFactory)
            : base(mainThreadDispatcher, privateCancellationTokenFactory, fluidOnBoardingRibbonViewModelFactory,
                screenAnalyticService, currentCultureService, validationAdapterFactory)
        {
            _strategyProviderContextFactory = strategyProviderContextFactory;
            _tabsProviderFactory = tabsProviderFactory;
            _followerActionMenuItemsProviderFactory = followerActionMenuItemsProviderFactory;
            _followerRepository = followerRepository;
            _navigationService = navigationService;

            // StartOrRestartCopying reads the context, so the command is enabled only once
            // InitializeAsync has set it. The RaiseCanExecuteChanged call there makes the view
            // query this again.
            StartOrRestartCopyingCommand = navigationCommandFactory.Create(StartOrRestartCopying, () => _strategyProviderContext != null);
        }

        /// <summary>
        /// Links each tab kind to the view model interface used for it; these match the two tabs
        /// made by the tabs provider.
        /// </summary>
        protected override Dictionary<StrategyProviderDetailsTabKind, Type> TabKindToViewModelTypeDictionary { get; } =
            new Dictionary<StrategyProviderDetailsTabKind, Type>
            {
                [StrategyProviderDetailsTabKind.Overview] = typeof(IStrategyProviderOverviewTabViewModel),
                [StrategyProviderDetailsTabKind.Description] = typeof(IStrategyProviderDescriptionTabViewModel),
            };

        /// <summary>
        /// Empty until the context is loaded; the RaisePropertyChanged call in InitializeAsync
        /// refreshes it afterwards.
        /// </summary>
        public override string Title => _strategyProviderContext?.StrategyProvider.Name ?? string.Empty;

        public string StartOrRestartCopyingButtonTitle =>
            IsFollowerPaused ? MobileStrings.RestartCopying : MobileStrings.StartCopying;

        public bool IsGrayedBackgroundVisible
        {
            get => _isGrayedBackgroundVisible;
            set => SetProperty(ref _isGrayedBackgroundVisible, value);
        }

        /// <summary>
        /// Any over no items is false, so the menu is hidden when there is no follower or when
        /// every item is hidden.
        /// </summary>
        public bool IsActionMenuVisible => ActionMenuItems.Any(item => item.IsVisible);

        public IMobileCommand StartOrRestartCopyingCommand { get; }

        public IEnumerable<IActionMenuItemViewModel> ActionMenuItems { get; private set; } = Array.Empty<IActionMenuItemViewModel>();

        /// <summary>
        /// False when there is no follower, because the null-conditional result is null and does
        /// not equal Paused; the button then starts copying.
        /// </summary>
        private bool IsFollowerPaused => _follower?.FollowerStatus == FollowerStatus.Paused;

        protected override async Task InitializeAsync(StrategyProviderDetailsTabbedViewModelParameters parameters, IPublicCancellationToken cancellationToken)
        {
            await base.InitializeAsync(parameters, cancellationToken);

            _strategyProviderContext = await _strategyProviderContextFactory.CreateAsync(parameters.StrategyProviderId,
                parameters.InviteLinkParameters, cancellationToken);
            // A provider that cannot be loaded closes the screen.
            if (_strategyProviderContext == null)
            {
                _navigationService.TryDisposeAndClose(this);
                return;
            }

            // Both events go to the same handler. They are subscribed only after the null check
            // because UpdateFollower reads the context, and Dispose removes them under the same
            // condition.
            _strategyProviderContext.StrategyProviderUpdated += OnFollowersChanged;
            _followerRepository.Followers.Changed += OnFollowersChanged;
            RaisePropertyChanged(nameof(Title));
            StartOrRestartCopyingCommand.RaiseCanExecuteChanged();
            // Runs before the tabs are added, so the follower, the button title and the action
            // menu are settled by the time the tabs appear.
            UpdateFollower();

            _tabsProvider = _tabsProviderFactory.Create(_strategyProviderContext);
            AddTabs(_tabsProvider.Tabs);
        }

        private void OnFollowersChanged() => UpdateFollower();

        /// <summary>
        /// Rebuilds the action menu for the follower of this provider, when there is one.
        /// </summary>
        private void UpdateFollower()
        {
            long providerId = _strategyProviderContext.StrategyProvider.Id;
            // Only the first follower whose provider id matches is used; followers without a
            // provider are skipped by the null-conditional.
            IFollower follower = _followerRepository.Followers.FirstOrDefault(x => x.StrategyProvider?.Id == providerId);
            // The follower is compared by reference. The same follower with an existing menu only
            // needs its state re-announced, for example after it was paused, and the menu is kept.
            if (follower == _follower && _followerActionMenuItemsProvider != null)
            {
                RaiseFollowerStateChanged();
                return;
            }

            // Every other case (a new follower, a follower that is gone, or no menu yet) drops the
            // old menu and its handlers first.
            DisposeActionMenu();
            _follower = follower;
            if (_follower != null)
            {
                _followerActionMenuItemsProvider = _followerActionMenuItemsProviderFactory.Create(_follower, ActionMenuLocation.StrategyProviderDetails);
                ActionMenuItems = _followerActionMenuItemsProvider.MenuItems;
                // A visibility change on any item re-evaluates IsActionMenuVisible;
                // DisposeActionMenu removes these handlers.
                foreach (IActionMenuItemViewModel item in ActionMenuItems)
                    item.IsVisibleChanged += OnActionMenuItemIsVisibleChanged;
            }

            // Raised on every rebuild, including when the menu was just emptied because no
            // follower matches.
            RaisePropertyChanged(nameof(ActionMenuItems));
            RaiseFollowerStateChanged();
        }

        private void RaiseFollowerStateChanged()
        {
            RaisePropertyChanged(nameof(StartOrRestartCopyingButtonTitle));
            RaisePropertyChanged(nameof(IsActionMenuVisible));
        }

        private void OnActionMenuItemIsVisibleChanged() => RaisePropertyChanged(nameof(IsActionMenuVisible));

        private void StartOrRestartCopying()
        {
            // A paused follower is restarted with the follower itself. In every other case,
            // including no follower, the start page gets only the provider id.
            if (IsFollowerPaused)
            {
                _navigationService.Push(typeof(RestartCopyingViewModel),
                    new RestartCopyingViewModelParameter(_follower, ActionMenuLocation.StrategyProviderDetails));
                return;
            }

            _navigationService.Push(typeof(StartCopyingViewModel), new StartCopyingViewModelParameters
            {
                StrategyProviderId = _strategyProviderContext.StrategyProvider.Id,
                ActionMenuLocation = ActionMenuLocation.StrategyProviderDetails
            });
        }

        private void DisposeActionMenu()
        {
            // Handlers come off the old items before the provider that made them is disposed.
            // ActionMenuItems is then reset to empty, so a later rebuild or Dispose finds nothing
            // left to unsubscribe.
            foreach (IActionMenuItemViewModel item in ActionMenuItems)
                item.IsVisibleChanged -= OnActionMenuItemIsVisibleChanged;

            _followerActionMenuItemsProvider?.Dispose();
            _followerActionMenuItemsProvider = null;
            ActionMenuItems = Array.Empty<IActionMenuItemViewModel>();
        }

        public override void Dispose()
        {
            // The context is null when initialization failed or never ran; then no handlers were
            // added and there is nothing to dispose.
            if (_strategyProviderContext != null)
            {
                _strategyProviderContext.StrategyProviderUpdated -= OnFollowersChanged;
                _followerRepository.Followers.Changed -= OnFollowersChanged;
                _strategyProviderContext.Dispose();
            }

            // DisposeActionMenu and the null-conditional on the tabs provider cope with a page
            // that never finished initializing.
            DisposeActionMenu();
            _tabsProvider?.Dispose();
            StartOrRestartCopyingCommand.Dispose();
            base.Dispose();
        }
    }
}
