/*
 * Backs the tabbed settings page, whose tabs come from a lazily created settings tab provider.
 * During initialization the base setup runs first. The provider is then created, its readiness is
 * awaited, and its tab-kind-to-type map and filtered tab view models are added. Each later Ready
 * event from the provider swaps in the new map and rebuilds the tabs through SetUpTabs. Dispose
 * detaches that handler and disposes the provider only if it was ever created.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using JetBrains.Annotations;
using Mobile.Domain.Analytic;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Async;
using Mobile.Domain.Extensions;
using Mobile.Domain.Localization;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.FluidOnBoardingRibbon;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Settings.Tabs;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Settings
{
    [Export(InstanceKind.New, typeof(ISettingsViewModel))]
    [Export(InstanceKind.New, typeof(SettingsViewModel))]
    public class SettingsViewModel : TabbedPageViewModel<SettingTabKind>,
                                     ISettingsViewModel
    {
        private readonly Lazy<ISettingsTabProvider> _lazySettingsTabProvider;
        private ISettingsTabProvider? _settingsTabProvider;
        /// <summary>
        /// This starts empty, so TabKindToViewModelTypeDictionary is never null before
        /// InitializeTabs replaces it with the provider's map.
        /// </summary>
        private Dictionary<SettingTabKind, Type> _tabKindToViewModelTypeDictionary = new Dictionary<SettingTabKind, Type>();

        public SettingsViewModel([NotNull] Lazy<ISettingsTabProvider> lazySettingsTabProvider,
                                 [NotNull] IMainThreadDispatcher mainThreadDispatcher,
                                 [NotNull] IPrivateCancellationTokenFactory privateCancellationTokenFactory,
                                 [NotNull] IFactory<IFluidOnBoardingRibbonViewModel> fluidOnBoardingRibbonViewModelFactory,
                                 [NotNull] IScreenAnalyticService screenAnalyticService,
                                 [NotNull] ICurrentCultureService currentCultureService,
                                 [NotNull] IValidationAdapterFactory validationAdapterFactory)
            : base(mainThreadDispatcher, privateCancellationTokenFactory, fluidOnBoardingRibbonViewModelFactory, screenAnalyticService, currentCultureService, validationAdapterFactory)
        {
            _lazySettingsTabProvider = lazySettingsTabProvider;
        }

        protected override Dictionary<SettingTabKind, Type> TabKindToViewModelTypeDictionary => _tabKindToViewModelTypeDictionary;

        public override string Title => MobileStrings.Settings;

        protected override async Task InitializeAsync([NotNull] TabbedViewModelInitParameters<SettingTabKind> parameters,
                                                      [NotNull] IPublicCancellationToken cancellationToken)
        {
            await base.InitializeAsync(parameters, cancellationToken);

            await InitializeTabs(cancellationToken);
        }

        private async Task InitializeTabs([NotNull] IPublicCancellationToken cancellationToken)
        {
            // The provider is only created here. Before this runs, _settingsTabProvider stays
            // null, which Dispose checks.
            _settingsTabProvider = _lazySettingsTabProvider.Value;
            await _settingsTabProvider.ReadyAsync(cancellationToken);

            // The subscription is made after the first readiness has been awaited and handled
            // below. Later Ready events go through OnSettingsTabProviderReady.
            _settingsTabProvider.Ready += OnSettingsTabProviderReady;

            // The map is replaced just before the tabs are taken from the same provider, so both
            // reflect the same provider state.
            _tabKindToViewModelTypeDictionary = _settingsTabProvider.TabTypeByKind;
            AddTabs(_settingsTabProvider.FilteredTabViewModels.ToArray());
        }

        private void OnSettingsTabProviderReady()
        {
            // The null-forgiving operator holds because this handler is only attached after
            // _settingsTabProvider has been assigned.
            _tabKindToViewModelTypeDictionary = _settingsTabProvider!.TabTypeByKind;
            // Unlike initialization, which uses AddTabs, this path rebuilds the tabs with
            // SetUpTabs.
            SetUpTabs(_settingsTabProvider.FilteredTabViewModels.ToArray());
        }

        public override void Dispose()
        {
            if (_settingsTabProvider != null)
            {
                _settingsTabProvider.Ready -= OnSettingsTabProviderReady;
            }

            _lazySettingsTabProvider.DisposeIfCreated();

            base.Dispose();
        }
    }
}
