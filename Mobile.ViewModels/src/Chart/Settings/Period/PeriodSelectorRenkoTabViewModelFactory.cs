/*
 * Creates Renko tab view models: the container-exported factory keeps the item view model factory
 * it was built with and passes that one instance to every tab, while the close-screen service and
 * both contexts come from each Create call, tying each tab to its screen.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Services.Navigation.CloseScreen;
using Mobile.AlgoModel.Chart;

namespace Mobile.ViewModels.Chart.Settings.Period
{
  [Export(typeof(IPeriodSelectorRenkoTabViewModelFactory))]
  public class PeriodSelectorRenkoTabViewModelFactory : IPeriodSelectorRenkoTabViewModelFactory
  {
    private readonly IPeriodSelectorItemViewModelFactory _periodSelectorItemViewModelFactory;

    public PeriodSelectorRenkoTabViewModelFactory(IPeriodSelectorItemViewModelFactory periodSelectorItemViewModelFactory)
    {
      _periodSelectorItemViewModelFactory = periodSelectorItemViewModelFactory;
    }

    public IPeriodSelectorRenkoTabViewModel Create(ICloseScreenService closeScreenService,
      IChartFramePeriodContext chartFramePeriodContext, IChartJsonContext chartJsonContext)
    {
      return new PeriodSelectorRenkoTabViewModel(closeScreenService, chartFramePeriodContext, chartJsonContext, _periodSelectorItemViewModelFactory);
    }
  }
}
