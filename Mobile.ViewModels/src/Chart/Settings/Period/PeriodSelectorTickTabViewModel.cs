/*
 * Defines the period selector's tick tab, which lists only periods whose tab kind is Tick. It also
 * defines a container singleton factory that creates one on each call, using the caller's close
 * service and contexts plus the item factory it holds.
 */
using Core.Container.Attributes;
using Core.Container;
using Mobile.AlgoModel.Chart;
using Mobile.ViewModels.Services.Navigation.CloseScreen;

namespace Mobile.ViewModels.Chart.Settings.Period
{
    public class PeriodSelectorTickTabViewModel : PeriodSelectorTabViewModelBase, IPeriodSelectorTickTabViewModel
    {
        public PeriodSelectorTickTabViewModel(ICloseScreenService closeScreenService,
                                              IChartFramePeriodContext chartFramePeriodContext,
                                              IChartJsonContext chartJsonContext,
                                              IPeriodSelectorItemViewModelFactory periodSelectorItemViewModelFactory) : base(closeScreenService, chartFramePeriodContext, chartJsonContext, periodSelectorItemViewModelFactory)
        {
        }

        /// <summary>
        /// This is read from the base constructor to filter the items, so it must stay a constant.
        /// </summary>
        public override PeriodSelectorTabKind ChartFramePeriodType => PeriodSelectorTabKind.Tick;
        
        /// <summary>
        /// The screen id that identifies this tab for analytics.
        /// </summary>
        public override string AnalyticScreenId => "PeriodSelectorTick";
        
        /// <summary>
        /// The tab title, returned as this fixed text.
        /// </summary>
        public override string Title => "Tick";
    }
    
    /// <summary>
    /// As a singleton it is shared by every screen, so the per-screen arguments go to Create and
    /// are not stored.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IPeriodSelectorTickTabViewModelFactory))]
    public class PeriodSelectorTickTabViewModelFactory : IPeriodSelectorTickTabViewModelFactory
    {
        private readonly IPeriodSelectorItemViewModelFactory _periodSelectorItemViewModelFactory;

        public PeriodSelectorTickTabViewModelFactory(IPeriodSelectorItemViewModelFactory periodSelectorItemViewModelFactory)
        {
            _periodSelectorItemViewModelFactory = periodSelectorItemViewModelFactory;
        }

        /// <summary>
        /// Each call returns a new tick tab that has already built its items.
        /// PeriodSelectorTabCollection owns it and disposes it through the registry.
        /// </summary>
        public IPeriodSelectorTickTabViewModel Create(ICloseScreenService closeScreenService,
                                                      IChartFramePeriodContext chartFramePeriodContext,
                                                      IChartJsonContext chartJsonContext) =>
            new PeriodSelectorTickTabViewModel(closeScreenService, chartFramePeriodContext, chartJsonContext, _periodSelectorItemViewModelFactory);
    }
}
