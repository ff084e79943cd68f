/*
 * Hosts the startup-performance test tool as a tabbed page. InitializeAsync waits for the startup
 * log service, then builds five category tabs plus a full-log tab and orders the category tabs by
 * total elapsed time. It initializes and registers every tab, adds them, runs the base
 * initialization and finally selects the slowest category. A dictionary from tab kinds to view
 * model interfaces links the tab enum to the created instances, and Dispose unregisters and
 * disposes the tabs only if they were created.
 */
using System;
using System.Linq;
using Core.Container.Attributes;
using JetBrains.Annotations;
using Mobile.Domain.Extensions;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.BootstrapEvents;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.ContainerEvents;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.CriticalEvents;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.FullLog;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.Hotspots;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.UIEvents;

namespace Mobile.ViewModels.TestTools.StartupPerformance
{
    [UsedImplicitly]
    [Export(typeof(StartupPerformanceTestToolViewModel))]
    public class StartupPerformanceTestToolViewModel
            : TabbedPageViewModel
                    <TabbedViewModelInitParameters<StartupPerformanceTabs>, StartupPerformanceTabs>,
                    IStartupPerformanceTestToolViewModel
    {
        /// <summary>
        /// Tracks the tab view models as active so that Dispose can unregister and dispose them
        /// together.
        /// </summary>
        private readonly Services.Navigation.Registry.IActiveTabViewModelRegistry _activeTabViewModelRegistry;
        private readonly Core.Container.IFactory<IStartupPerformanceTestToolBootstrapEventsTabViewModel> _bootstrapEventsTabViewModelFactory;
        private readonly Core.Container.IFactory<IStartupPerformanceTestToolContainerEventsTabViewModel> _containerEventsTabViewModelFactory;
        private readonly Core.Container.IFactory<IStartupPerformanceTestToolCriticalEventsTabViewModel> _criticalEventsTabViewModelFactory;
        private readonly Core.Container.IFactory<IStartupPerformanceTestToolFullLogTabViewModel> _fullLogTabViewModelFactory;
        private readonly Core.Container.IFactory<IStartupPerformanceTestToolHotspotEventsTabViewModel> _hotspotEventsTabViewModelFactory;
        private readonly Domain.Instrumentation.IStartupPerformanceLogService _startupPerformanceLogService;
        private readonly Core.Container.IFactory<IStartupPerformanceTestToolUIEventsTabViewModel> _uiEventsTabViewModelFactory;
        /// <summary>
        /// Stays null until InitializeAsync reaches its assignment; Dispose relies on that null
        /// check.
        /// </summary>
        private IStartupPerformanceTabViewModel[] _allTabViewModels;

        public StartupPerformanceTestToolViewModel(
                Core.Tools.Threading.IMainThreadDispatcher mainThreadDispatcher,
                Core.Tools.Cancellation.IPrivateCancellationTokenFactory privateCancellationTokenFactory,
                Domain.Instrumentation.IStartupPerformanceLogService startupPerformanceLogService,
                Core.Container.IFactory<FluidOnBoardingRibbon.IFluidOnBoardingRibbonViewModel> fluidOnBoardingRibbonViewModelFactory,
                Services.Analytic.IScreenAnalyticService screenAnalyticService,
                Core.Container.IFactory<IStartupPerformanceTestToolCriticalEventsTabViewModel> criticalEventsTabViewModelFactory,
                Core.Container.IFactory<IStartupPerformanceTestToolContainerEventsTabViewModel> containerEventsTabViewModelFactory,
                Core.Container.IFactory<IStartupPerformanceTestToolUIEventsTabViewModel> uiEventsTabViewModelFactory,
                Core.Container.IFactory<IStartupPerformanceTestToolHotspotEventsTabViewModel> hotspotEventsTabViewModelFactory,
                Core.Container.IFactory<IStartupPerformanceTestToolBootstrapEventsTabViewModel> bootstrapEventsTabViewModelFactory,
                Core.Container.IFactory<IStartupPerformanceTestToolFullLogTabViewModel> fullLogTabViewModelFactory,
                Services.Navigation.Registry.IActiveTabViewModelRegistry activeTabViewModelRegistry,
                Domain.Localization.ICurrentCultureService currentCultureService,
                Validation.IValidationAdapterFactory validationAdapterFactory)
                : base(
                        mainThreadDispatcher,
                        privateCancellationTokenFactory,
                        fluidOnBoardingRibbonViewModelFactory,
                        screenAnalyticService,
                        currentCultureService,
                        validationAdapterFactory)
        {
            _startupPerformanceLogService = startupPerformanceLogService;
            _criticalEventsTabViewModelFactory = criticalEventsTabViewModelFactory;
            _containerEventsTabViewModelFactory = containerEventsTabViewModelFactory;
            _uiEventsTabViewModelFactory = uiEventsTabViewModelFactory;
            _hotspotEventsTabViewModelFactory = hotspotEventsTabViewModelFactory;
            _bootstrapEventsTabViewModelFactory = bootstrapEventsTabViewModelFactory;
            _fullLogTabViewModelFactory = fullLogTabViewModelFactory;
            _activeTabViewModelRegistry = activeTabViewModelRegistry;
            // Maps each tab kind to the interface its view model implements. The map is handed to
            // the base page through the overridden property, and InitializeAsync searches it to
            // turn the first tab's concrete type back into a tab kind.
            TabKindToViewModelTypeDictionary = new System.Collections.Generic.Dictionary<StartupPerformanceTabs, Type>
                                               {
                                                   [StartupPerformanceTabs.FullLog] = typeof(IStartupPerformanceTestToolFullLogTabViewModel),
                                                   [StartupPerformanceTabs.CriticalEvents] = typeof(IStartupPerformanceTestToolCriticalEventsTabViewModel),
                                                   [StartupPerformanceTabs.ContainerEvents] = typeof(IStartupPerformanceTestToolContainerEventsTabViewModel),
                                                   [StartupPerformanceTabs.Hotspots] = typeof(IStartupPerformanceTestToolHotspotEventsTabViewModel),
                                                   [StartupPerformanceTabs.UIEvents] = typeof(IStartupPerformanceTestToolUIEventsTabViewModel),
                                                   [StartupPerformanceTabs.BootstrapEvents] = typeof(IStartupPerformanceTestToolBootstrapEventsTabViewModel)
                                               };
        }

        protected override System.Collections.Generic.Dictionary<StartupPerformanceTabs, Type> TabKindToViewModelTypeDictionary { get; }

        public override string AnalyticScreenId { get; } = "StartupPerformanceTestToolViewModel";
        public override string Title { get; } = "Startup Performance";

        protected override async System.Threading.Tasks.Task InitializeAsync(
                TabbedViewModelInitParameters<StartupPerformanceTabs> parameters,
                Core.Tools.Cancellation.IPublicCancellationToken cancellationToken)
        {
            // The tab constructors read their measure collections from the log service, so the
            // factories must not run before this await completes.
            await _startupPerformanceLogService.ReadyAsync(cancellationToken);

            // The five category tabs are sorted by TotalElapsedSeconds, largest first, and the
            // full-log tab is appended last, since it exposes no total and takes no part in the
            // sort. For example, totals of Critical 1.2, Container 3.4, Bootstrap 0.5, UI 2.0 and
            // Hotspots 0.8 give Container, UI, Critical, Hotspots, Bootstrap, Full Log. Equal
            // totals keep the listed order because the sort is stable. The Cast widens the element
            // type so the full-log view model can be concatenated.
            _allTabViewModels = new IStartupPerformanceTestToolTabViewModel[]
                                {
                                    _criticalEventsTabViewModelFactory.Create(),
                                    _containerEventsTabViewModelFactory.Create(),
                                    _bootstrapEventsTabViewModelFactory.Create(),
                                    _uiEventsTabViewModelFactory.Create(),
                                    _hotspotEventsTabViewModelFactory.Create()
                                }.OrderByDescending(model => model.TotalElapsedSeconds)
                                 .Cast<IStartupPerformanceTabViewModel>()
                                 .Concat(new[] { _fullLogTabViewModelFactory.Create() })
                                 .ToArray();

            foreach (var vm in _allTabViewModels)
            {
                // Each tab builds its rows before it is registered and added, so tabs appear
                // already populated.
                vm.Initialize();
            }

            // After the sort, index 0 is the category tab with the largest total.
            var firstViewModelType = _allTabViewModels[0]
                    .GetType();

            _activeTabViewModelRegistry.RegisterAll(_allTabViewModels);

            AddTabs(_allTabViewModels);

            // The base initialization runs after AddTabs, so it sees the full set of tabs.
            await base.InitializeAsync(parameters, cancellationToken);

            // The slowest tab's concrete type is matched against the dictionary's interfaces to
            // find its tab kind; in the example above, this selects ContainerEvents. First throws
            // if no entry's interface is assignable from that type.
            var selectedTab = TabKindToViewModelTypeDictionary.First(pair => pair.Value.IsAssignableFrom(firstViewModelType))
                                                              .Key;

            SetSelectedTab(selectedTab);
        }

        public override void Dispose()
        {
            // If the page is disposed before InitializeAsync created the tabs, there is nothing to
            // unregister.
            if (_allTabViewModels != null)
            {
                _activeTabViewModelRegistry.UnregisterAndDisposeAll(_allTabViewModels);
            }

            // The tabs are released before the base page is disposed.
            base.Dispose();
        }
    }
}
