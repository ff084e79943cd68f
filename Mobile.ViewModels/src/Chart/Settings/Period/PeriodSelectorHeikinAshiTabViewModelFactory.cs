/*
 * Creates Heikin-Ashi tab view models: the container-exported factory keeps the item view model
 * factory it was built with and hands that same instance to every tab, while the close-screen
 * service and both contexts come from each Create call, so they belong to the screen that asks.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Services.Navigation.CloseScreen;
using Mobile.AlgoModel.Chart;

namespace Mobile.ViewModels.Chart.Settings.Period
{
  [Export(typeof(IPeriodSelectorHeikinAshiTabViewModelFactory))]
  public class PeriodSelectorHeikinAshiTabViewModelFactory : IPeriodSelectorHeikinAshiTabViewModelFactory
  {
    private readonly IPeriodSelectorItemViewModelFactory _periodSelectorItemViewModelFactory;

    public PeriodSelectorHeikinAshiTabViewModelFactory(IPeriodSelectorItemViewModelFactory periodSelectorItemViewModelFactory)
    {
      _periodSelectorItemViewModelFactory = periodSelectorItemViewModelFactory;
    }

    public IPeriodSelectorHeikinAshiTabViewModel Create(ICloseScreenService closeScreenService,
      IChartFramePeriodContext chartFramePeriodContext, IChartJsonContext chartJsonContext)
    {
      return new PeriodSelectorHeikinAshiTabViewModel(closeScreenService, chartFramePeriodContext, chartJsonContext, _periodSelectorItemViewModelFactory);
    }
  }
}
