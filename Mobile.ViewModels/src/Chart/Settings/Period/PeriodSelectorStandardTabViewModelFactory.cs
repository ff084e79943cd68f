/*
 * Builds a standard-period tab view model on each call. It pairs the screen's close service and
 * chart contexts, given by the caller, with the item factory it got from the container.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.AlgoModel.Chart;
using Mobile.ViewModels.Services.Navigation.CloseScreen;

namespace Mobile.ViewModels.Chart.Settings.Period
{
    /// <summary>
    /// As a singleton it is shared by every screen, so the per-screen contexts arrive as arguments
    /// to Create rather than being stored.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IPeriodSelectorStandardTabViewModelFactory))]
    public class PeriodSelectorStandardTabViewModelFactory : IPeriodSelectorStandardTabViewModelFactory
    {
        private readonly IPeriodSelectorItemViewModelFactory _periodSelectorItemViewModelFactory;

        public PeriodSelectorStandardTabViewModelFactory(IPeriodSelectorItemViewModelFactory periodSelectorItemViewModelFactory)
        {
            _periodSelectorItemViewModelFactory = periodSelectorItemViewModelFactory;
        }

        /// <summary>
        /// Each call returns a new tab view model, which builds its items and subscribes to the
        /// period context as it is constructed.
        /// </summary>
        public IPeriodSelectorStandardTabViewModel Create(ICloseScreenService closeScreenService, IChartFramePeriodContext chartFramePeriodContext, IChartJsonContext chartJsonContext) =>
            new PeriodSelectorStandardTabViewModel(closeScreenService, chartFramePeriodContext, chartJsonContext, _periodSelectorItemViewModelFactory);
    }
}
