/*
 * Hosts the invite app as a tabbed page whose tabs come from an IInviteAppTabsProvider created for
 * this instance. Tabs are added at construction if the provider is already ready, and rebuilt each
 * time the provider raises Invalidated. After each rebuild the tab named by the init parameters is
 * selected when present; otherwise the first tab is selected. InitializeAsync records that desired
 * tab, then waits for the provider to become ready. The help button appears only for tabs
 * implementing IInvitePageHelpButtonHolderTabViewModel, whose HelpUrl is formatted with the
 * current theme and opened in the browser service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events.Invite;
using Mobile.Domain.Application.Themes;
using Mobile.Domain.Extensions;
using Mobile.Domain.Localization;
using Mobile.Domain.Services.App;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Invite.InviteLink;
using Mobile.ViewModels.Apps.Invite.InvitedTraders;
using Mobile.ViewModels.Apps.Invite.Partner;
using Mobile.ViewModels.Apps.Invite.Settings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.FluidOnBoardingRibbon;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.Invite.InviteTabs
{
    [Export(InstanceKind.Transient, typeof(IInviteAppViewModel), typeof(InviteAppViewModel))]
    public sealed class InviteAppViewModel : TabbedPageViewModel<InviteAppViewModelParameters, InviteTabs>, IInviteAppViewModel
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger();
        private readonly IBrowserService _browserService;
        private readonly ICalculatedField<bool> _isHelpButtonVisibleField;
        private readonly IMultiAppNavigationService _multiAppNavigationService;
        private readonly IInviteAppTabsProvider _tabsProvider;
        private readonly IThemeProvider _themeProvider;
        /// <summary>
        /// Null until InitializeAsync runs; only SetDefaultTab reads it.
        /// </summary>
        private InviteTabs? _desiredTabKind;

        /// <summary>
        /// Maps tab kinds to the interfaces the tab view models implement. SetDefaultTab matches
        /// tabs against these types, so a kind missing here is never honoured as the desired tab.
        /// </summary>
        protected override Dictionary<InviteTabs, Type> TabKindToViewModelTypeDictionary { get; } = new Dictionary<InviteTabs, Type>
        {
            {InviteTabs.InviteLink, typeof(IInviteLinkTabViewModel)},
            {InviteTabs.InvitedTraders, typeof(IInvitedTradersTabViewModel)},
            {InviteTabs.Settings, typeof(ISettingsTabViewModel)},
            {InviteTabs.Partner, typeof(IPartnerTabViewModel)},
        };

        public InviteAppViewModel(IMainThreadDispatcher mainThreadDispatcher, IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IFactory<IInviteAppTabsProvider> tabsProviderFactory, IFactory<IFluidOnBoardingRibbonViewModel> fluidOnBoardingRibbonViewModelFactory,
            IScreenAnalyticService screenAnalyticService, ICurrentCultureService currentCultureService,
            IMultiAppNavigationService multiAppNavigationService, IValidationAdapterFactory validationAdapterFactory, IBrowserService browserService,
            IMobileRelayCommandFactory relayCommandFactory, IThemeProvider themeProvider, IAnalyticService analyticService) : base(mainThreadDispatcher, privateCancellationTokenFactory,
            fluidOnBoardingRibbonViewModelFactory, screenAnalyticService, currentCultureService, validationAdapterFactory)
        {
            _multiAppNavigationService = multiAppNavigationService;
            _browserService = browserService;
            _themeProvider = themeProvider;
            // Recomputed in OnSelectedTabViewModelChanged, because visibility depends only on the
            // selected tab's type.
            _isHelpButtonVisibleField = this.CreateCalculatedField(nameof(IsHelpButtonVisible), () => SelectedTabViewModel is IInvitePageHelpButtonHolderTabViewModel);

            _tabsProvider = tabsProviderFactory.Create();
            ShowHelpCommand = relayCommandFactory.Create(ShowHelp);
            // If the provider is not ready yet, the tabs arrive later through
            // OnTabsProviderInvalidated.
            if (_tabsProvider.IsReady)
            {
                AddTabs(_tabsProvider.GetTabs());
            }
            _tabsProvider.Invalidated += OnTabsProviderInvalidated;
            analyticService.Track(new InviteAppIsOpenedEvent());
        }

        public IMobileCommand ShowHelpCommand { get; }
        public bool IsHelpButtonVisible => _isHelpButtonVisibleField.Value;

        public override string Title => MobileStrings.miriNexInvite;
        public override string AnalyticScreenId => "InviteApp";

        /// <summary>
        /// Back from the invite app switches to the ReferPartner app, with no parameter and no
        /// cancellation.
        /// </summary>
        public void HandleBackPressed()
        {
            _multiAppNavigationService.NavigateTo(AppKind.ReferPartner, null, PublicCancellationToken.None);
        }

        private void ShowHelp()
        {
            // The command can run whatever the button's visibility, so tabs without a help URL are
            // ignored here.
            if (!(SelectedTabViewModel is IInvitePageHelpButtonHolderTabViewModel invitePageHelpButtonHolderTabViewModel))
            {
                return;
            }
            // The {0} placeholder in HelpUrl becomes "slate" for Theme.Slate and "light" for any
            // other theme, taken from the UI-thread theme.
            var helpUrl = invitePageHelpButtonHolderTabViewModel.HelpUrl.Format(_themeProvider.UIThreadTheme == Theme.Slate ? "slate" : "light");
            _logger.Info("Help button clicked on " + invitePageHelpButtonHolderTabViewModel.GetType().Name + ". Url: " + helpUrl);
            _browserService.OpenBrowser(helpUrl, MobileStrings.HelpCenter);
        }

        protected override void OnSelectedTabViewModelChanged()
        {
            base.OnSelectedTabViewModelChanged();
            _isHelpButtonVisibleField.Refresh();
        }

        private void OnTabsProviderInvalidated()
        {
            // When the provider is not ready, the current tabs are kept as they are.
            if (!_tabsProvider.IsReady)
            {
                return;
            }

            var tabs = _tabsProvider.GetTabs();

            // If a tab is already selected, the tab set is replaced through SetUpTabs; if none is,
            // the tabs are added for the first time.
            if (SelectedTabViewModel != null)
            {
                SetUpTabs(tabs);
            }
            else
            {
                AddTabs(tabs);
            }

            // Runs after every rebuild, so each invalidation, such as a sponsor info change, moves
            // the selection back to the desired tab.
            SetDefaultTab(tabs);
        }

        private void SetDefaultTab(ITabViewModel[] tabs)
        {
            if (!tabs.Any())
            {
                return;
            }

            // With the default parameters the desired kind is Partner. If sponsor info is
            // unavailable, no tab implements IPartnerTabViewModel and the first tab, the invite
            // link tab, is chosen.
            if (_desiredTabKind.HasValue && TabKindToViewModelTypeDictionary.TryGetValue(_desiredTabKind.Value, out var desiredTabViewModelType))
            {
                var desiredTab = tabs.FirstOrDefault(desiredTabViewModelType.IsInstanceOfType);
                if (desiredTab != null)
                {
                    // SetSelectedTab takes a type, so the matched tab's concrete runtime type is
                    // passed.
                    SetSelectedTab(desiredTab.GetType());
                    return;
                }
            }

            SetSelectedTab(tabs.First().GetType());
        }

        protected override async Task InitializeAsync(InviteAppViewModelParameters parameters, IPublicCancellationToken cancellationToken)
        {
            // Stored before any await, so an Invalidated event raised while waiting already sees
            // the desired tab.
            _desiredTabKind = parameters.DesiredTabKind;
            await base.InitializeAsync(parameters, cancellationToken);
            await _tabsProvider.ReadyAsync(cancellationToken);
        }


        public override void Dispose()
        {
            // Unsubscribing before the provider is disposed keeps its teardown from re-entering
            // OnTabsProviderInvalidated; base disposal runs last.
            _tabsProvider.Invalidated -= OnTabsProviderInvalidated;
            _tabsProvider.Dispose();
            ShowHelpCommand.Dispose();
            base.Dispose();
        }
    }
}
