/*
 * Creates the five period selector tabs for one screen (standard, tick, Renko, range and
 * Heikin-Ashi) from their factories. It registers them all with the active tab registry, and later
 * unregisters and disposes them together. Every tab gets the same close service and chart
 * contexts, so all of them see one selected period and close one screen.
 * PeriodSelectorTabCollectionFactory is a container singleton that holds the five tab factories
 * and the registry, so a screen passes only its close service and contexts to Create.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.AlgoModel.Chart;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Services.Navigation.CloseScreen;
using Mobile.ViewModels.Services.Navigation.Registry;

namespace Mobile.ViewModels.Chart.Settings.Period
{
    /// <summary>
    /// One instance belongs to one screen. Its owner must call Dispose to release the tabs.
    /// </summary>
    public sealed class PeriodSelectorTabCollection : IPeriodSelectorTabCollection
    {
        private readonly IActiveTabViewModelRegistry _activeTabViewModelRegistry;

        public PeriodSelectorTabCollection(ICloseScreenService closeScreenService,
                                           IChartFramePeriodContext chartFramePeriodContext,
                                           IChartJsonContext chartJsonContext,
                                           IActiveTabViewModelRegistry activeTabViewModelRegistry,
                                           IPeriodSelectorStandardTabViewModelFactory periodSelectorStandardTabViewModelFactory,
                                           IPeriodSelectorTickTabViewModelFactory periodSelectorTickTabViewModelFactory,
                                           IPeriodSelectorRenkoTabViewModelFactory periodSelectorRenkoTabViewModelFactory,
                                           IPeriodSelectorRangeTabViewModelFactory periodSelectorRangeTabViewModelFactory,
                                           IPeriodSelectorHeikinAshiTabViewModelFactory periodSelectorHeikinAshiViewModelFactory)
        {
            _activeTabViewModelRegistry = activeTabViewModelRegistry;

            // The tabs are built right here, and each one builds its items at once. This array
            // order is the order in which PeriodSelectorTabbedViewModel passes the tabs to
            // AddTabs.
            AvailableTabs = new ITabViewModel[]
            {
                periodSelectorStandardTabViewModelFactory.Create(closeScreenService, chartFramePeriodContext, chartJsonContext),
                periodSelectorTickTabViewModelFactory.Create(closeScreenService, chartFramePeriodContext, chartJsonContext),
                periodSelectorRenkoTabViewModelFactory.Create(closeScreenService, chartFramePeriodContext, chartJsonContext),
                periodSelectorRangeTabViewModelFactory.Create(closeScreenService, chartFramePeriodContext, chartJsonContext),
                periodSelectorHeikinAshiViewModelFactory.Create(closeScreenService, chartFramePeriodContext, chartJsonContext)
            };

            // The tabs are registered as soon as they exist, so the registration lasts as long as
            // the collection. Dispose is the only place that undoes it.
            _activeTabViewModelRegistry.RegisterAll(AvailableTabs);
        }

        public ITabViewModel[] AvailableTabs { get; }

        public void Dispose()
        {
            // The registry both unregisters and disposes the tabs, so this class does not dispose
            // them separately.
            _activeTabViewModelRegistry.UnregisterAndDisposeAll(AvailableTabs);
        }
    }

    /// <summary>
    /// This is a singleton shared by every period selector screen. It keeps only the shared
    /// services, and each call to Create builds a new collection.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IPeriodSelectorTabCollectionFactory))]
    public class PeriodSelectorTabCollectionFactory : IPeriodSelectorTabCollectionFactory
    {
        /// <summary>
        /// These services are passed unchanged to every collection this factory creates.
        /// </summary>
        private readonly IActiveTabViewModelRegistry _activeTabViewModelRegistry;
        private readonly IPeriodSelectorHeikinAshiTabViewModelFactory _periodSelectorHeikinAshiViewModelFactory;
        private readonly IPeriodSelectorRangeTabViewModelFactory _periodSelectorRangeTabViewModelFactory;
        private readonly IPeriodSelectorRenkoTabViewModelFactory _periodSelectorRenkoTabViewModelFactory;
        private readonly IPeriodSelectorStandardTabViewModelFactory _periodSelectorStandardTabViewModelFactory;
        private readonly IPeriodSelectorTickTabViewModelFactory _periodSelectorTickTabViewModelFactory;

        public PeriodSelectorTabCollectionFactory(IActiveTabViewModelRegistry activeTabViewModelRegistry,
                                                  IPeriodSelectorStandardTabViewModelFactory periodSelectorStandardTabViewModelFactory,
                                                  IPeriodSelectorTickTabViewModelFactory periodSelectorTickTabViewModelFactory,
                                                  IPeriodSelectorRenkoTabViewModelFactory periodSelectorRenkoTabViewModelFactory,
                                                  IPeriodSelectorRangeTabViewModelFactory periodSelectorRangeTabViewModelFactory,
                                                  IPeriodSelectorHeikinAshiTabViewModelFactory periodSelectorHeikinAshiViewModelFactory)
        {
            _activeTabViewModelRegistry = activeTabViewModelRegistry;
            _periodSelectorStandardTabViewModelFactory = periodSelectorStandardTabViewModelFactory;
            _periodSelectorTickTabViewModelFactory = periodSelectorTickTabViewModelFactory;
            _periodSelectorRenkoTabViewModelFactory = periodSelectorRenkoTabViewModelFactory;
            _periodSelectorRangeTabViewModelFactory = periodSelectorRangeTabViewModelFactory;
            _periodSelectorHeikinAshiViewModelFactory = periodSelectorHeikinAshiViewModelFactory;
        }

        /// <summary>
        /// Each call returns a new collection that has already registered its tabs. The caller must
        /// dispose it, as PeriodSelectorTabbedViewModel does.
        /// </summary>
        public IPeriodSelectorTabCollection Create(ICloseScreenService closeScreenService,
                                                   IChartFramePeriodContext chartFramePeriodContext,
                                                   IChartJsonContext chartJsonContext) => new PeriodSelectorTabCollection(closeScreenService,
                                                                                                                          chartFramePeriodContext,
                                                                                                                          chartJsonContext,
                                                                                                                          _activeTabViewModelRegistry,
                                                                                                                          _periodSelectorStandardTabViewModelFactory,
                                                                                                                          _periodSelectorTickTabViewModelFactory,
                                                                                                                          _periodSelectorRenkoTabViewModelFactory,
                                                                                                                          _periodSelectorRangeTabViewModelFactory,
                                                                                                                          _periodSelectorHeikinAshiViewModelFactory);
    }
}
