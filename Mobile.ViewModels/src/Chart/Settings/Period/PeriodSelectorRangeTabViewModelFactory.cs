/*
 * Creates Range tab view models: the container-exported factory keeps the item view model factory
 * it was built with and passes that one instance to every tab, while the close-screen service and
 * both contexts come from each Create call, tying each tab to its screen.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Services.Navigation.CloseScreen;
using Mobile.AlgoModel.Chart;

namespace Mobile.ViewModels.Chart.Settings.Period
{
  [Export(typeof(IPeriodSelectorRangeTabViewModelFactory))]
  public class PeriodSelectorRangeTabViewModelFactory : IPeriodSelectorRangeTabViewModelFactory
  {
    private readonly IPeriodSelectorItemViewModelFactory _periodSelectorItemViewModelFactory;

    public PeriodSelectorRangeTabViewModelFactory(IPeriodSelectorItemViewModelFactory periodSelectorItemViewModelFactory)
    {
      _periodSelectorItemViewModelFactory = periodSelectorItemViewModelFactory;
    }

    public IPeriodSelectorRangeTabViewModel Create(ICloseScreenService closeScreenService,
      IChartFramePeriodContext chartFramePeriodContext, IChartJsonContext chartJsonContext)
    {
      return new PeriodSelectorRangeTabViewModel(closeScreenService, chartFramePeriodContext, chartJsonContext, _periodSelectorItemViewModelFactory);
    }
  }
}
