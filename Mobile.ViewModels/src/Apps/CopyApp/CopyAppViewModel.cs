/*
 * Drives the tabbed copy screen: it chooses the start tab, builds the tabs through a tabs
 * provider, handles back presses and exposes two calculated flags for the view. The constructor
 * marks copying as active, builds the help command and both calculated fields, and subscribes to
 * the shared-account and broker-configuration events that refresh those fields. The tabs
 * themselves are created only in InitializeAsync, after base initialization has finished. Dispose
 * undoes each subscription, clears the active flag and disposes the tabs provider only when
 * initialization has happened.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Binding.Interaction;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.Copy;
using Mobile.Domain.Localization;
using Mobile.Domain.Parameters;
using Mobile.Domain.Services.App;
using Mobile.ViewModels.Apps.CopyApp.Copying;
using Mobile.ViewModels.Apps.CopyApp.Help;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.FluidOnBoardingRibbon;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.CopyApp
{
    [Export(InstanceKind.PerRequest, "Copy", typeof(CopyAppViewModel))]
    public class CopyAppViewModel
        : TabbedPageViewModel<CopyAppTabKind>,
            ICopyAppViewModel
    {
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly ICopyActiveStatusChanger _copyActiveStatusChanger;
        private readonly IFactory<ICopyAppTabsProvider> _copyAppTabsProviderFactory;
        private readonly ICurrentAccountIsSharedWithMeValueSource _currentAccountIsSharedWithMeValueSource;
        private readonly ICalculatedField<bool> _isHelpButtonVisibleField;
        private readonly IMultiAppNavigationService _multiAppNavigationService;
        private readonly ICalculatedField<bool> _showNotAvailableForSharedAccounts;
        /// <summary>
        /// Holds null until AddTabs runs during InitializeAsync, which is why Dispose checks
        /// IsInitialized and uses a null-conditional call.
        /// </summary>
        private ICopyAppTabsProvider _tabProvider = null!;

        public CopyAppViewModel(
            IFactory<ICopyAppTabsProvider> copyAppTabsProviderFactory,
            IMainThreadDispatcher mainThreadDispatcher,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IFactory<IFluidOnBoardingRibbonViewModel> fluidOnBoardingRibbonViewModelFactory,
            IMultiAppNavigationService multiAppNavigationService,
            IScreenAnalyticService screenAnalyticService,
            INavigationCommandFactory navigationCommandFactory,
            INavigationService navigationService,
            ICopyActiveStatusChanger copyActiveStatusChanger,
            IFactory<ICurrentAccountIsSharedWithMeValueSource> currentAccountIsSharedWithMeValueSourceFactory,
            ICurrentCultureService currentCultureService,
            IBrokerConfigurationRepository brokerConfigurationRepository,
            IValidationAdapterFactory validationAdapterFactory) :
            base(mainThreadDispatcher, privateCancellationTokenFactory, fluidOnBoardingRibbonViewModelFactory,
                screenAnalyticService, currentCultureService, validationAdapterFactory)
        {
            _copyAppTabsProviderFactory = copyAppTabsProviderFactory;
            _multiAppNavigationService = multiAppNavigationService;
            _copyActiveStatusChanger = copyActiveStatusChanger;
            _brokerConfigurationRepository = brokerConfigurationRepository;
            _currentAccountIsSharedWithMeValueSource = currentAccountIsSharedWithMeValueSourceFactory.Create();

            // Set to true here and back to false in Dispose, so the flag spans this view model's
            // lifetime.
            _copyActiveStatusChanger.IsActive = true;
            // Pushes the help screen with no parameters; the command is disposed in Dispose.
            ShowHelpCommand = navigationCommandFactory.Create(() => navigationService.Push(typeof(CopyHelpViewModel), null));
            // Recomputed only when OnCurrentLinkedAccountInvalidated calls Refresh.
            _showNotAvailableForSharedAccounts = CalculatedFields.CreateCalculatedField(this,
                nameof(ShowNotAvailableForSharedAccounts), CalculateShowNotAvailableForSharedAccounts);

            // Reads the broker configuration current at the time it is computed;
            // OnBrokerConfigurationOnCurrentBrokerConfigurationChanged refreshes it whenever that
            // configuration changes.
            _isHelpButtonVisibleField = CalculatedFields.CreateCalculatedField(this, nameof(IsCopyHelpButtonVisible),
                () => _brokerConfigurationRepository.CurrentBrokerConfiguration.IsCopyHelpButtonEnabled);

            // Both handlers only refresh a calculated field; each subscription is removed in
            // Dispose.
            _currentAccountIsSharedWithMeValueSource.Invalidated += OnCurrentLinkedAccountInvalidated;
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged +=
                OnBrokerConfigurationOnCurrentBrokerConfigurationChanged;
        }

        public override string Title => "miriNex Copy";

        public INavigationCommand ShowHelpCommand { get; }

        public bool ShowNotAvailableForSharedAccounts => _showNotAvailableForSharedAccounts.Value;
        
        public bool IsCopyHelpButtonVisible => _isHelpButtonVisibleField.Value;

        public void HandleBackPressed()
        {
            // On the filtered list tab, back leaves the copy app for the trade app. On the copying
            // or favorites tab, back returns to the filtered list, so a second back press then
            // leaves the app.
            if (SelectedTabViewModel is IFilteredStrategyProvidersTabViewModel)
            {
                _multiAppNavigationService.NavigateTo(AppKind.TradeApp, null, PublicCancellationToken.None);
            }
            else
            {
                SetSelectedTab(CopyAppTabKind.FilteredStrategyProviders);
            }
        }

        /// <summary>
        /// Pairs each tab kind with the interface of the tab view model that CopyAppTabsProvider
        /// creates for it.
        /// </summary>
        protected override Dictionary<CopyAppTabKind, Type> TabKindToViewModelTypeDictionary { get; } = new()
        {
            { CopyAppTabKind.FilteredStrategyProviders, typeof(IFilteredStrategyProvidersTabViewModel) },
            { CopyAppTabKind.Copying, typeof(ICopyingTabViewModel) },
            { CopyAppTabKind.FavoriteStrategyProviders, typeof(IFavoriteStrategyProvidersTabViewModel) }
        };

        protected override async Task InitializeAsync(
            TabbedViewModelInitParameters<CopyAppTabKind> parameters,
            IPublicCancellationToken cancellationToken)
        {
            await base.InitializeAsync(parameters, cancellationToken);
            // Tabs are added only after base initialization has completed, using the tab kind
            // requested in the parameters.
            AddTabs(parameters.DesiredTabKind);
        }

        private void AddTabs(CopyAppTabKind? desiredStartTab)
        {
            // The start tab is selected before the tabs are added; a null requested kind falls
            // back to the filtered strategy provider list.
            SetSelectedTab(desiredStartTab ?? CopyAppTabKind.FilteredStrategyProviders);

            _tabProvider = _copyAppTabsProviderFactory.Create();
            AddTabs(_tabProvider.Tabs);
        }

        /// <summary>
        /// The comparison with true makes a null value count as false, so an unknown sharing state
        /// hides the not-available notice.
        /// </summary>
        private bool CalculateShowNotAvailableForSharedAccounts() =>
            _currentAccountIsSharedWithMeValueSource.Value == true;

        private void OnBrokerConfigurationOnCurrentBrokerConfigurationChanged()
        {
            _isHelpButtonVisibleField.Refresh();
        }

        private void OnCurrentLinkedAccountInvalidated() => _showNotAvailableForSharedAccounts.Refresh();

        public override void Dispose()
        {
            _currentAccountIsSharedWithMeValueSource.Invalidated -= OnCurrentLinkedAccountInvalidated;
            _currentAccountIsSharedWithMeValueSource.Dispose();
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged -=
                OnBrokerConfigurationOnCurrentBrokerConfigurationChanged;
            _copyActiveStatusChanger.IsActive = false;
            // The tabs provider exists only once InitializeAsync has run; before that,
            // _tabProvider is still null and there are no tabs to dispose.
            if (IsInitialized)
            {
                _tabProvider?.Dispose();
            }

            ShowHelpCommand.Dispose();
            // Base disposal runs last, after this class has released its own subscriptions,
            // command and tabs.
            base.Dispose();
        }
    }
}
