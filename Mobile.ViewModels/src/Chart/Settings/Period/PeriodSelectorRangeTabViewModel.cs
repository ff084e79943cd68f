/*
 * Range tab of the period selector: all construction goes to PeriodSelectorTabViewModelBase, and
 * the class only fixes the tab kind to Range, the analytics screen id and the title, which is the
 * literal "Range" rather than a localized string.
 */
using Mobile.Domain.ChartFrames;
using Mobile.ViewModels.Services.Navigation.CloseScreen;
using Mobile.AlgoModel.Chart;

namespace Mobile.ViewModels.Chart.Settings.Period
{
  public class PeriodSelectorRangeTabViewModel : PeriodSelectorTabViewModelBase, IPeriodSelectorRangeTabViewModel
  {
    public PeriodSelectorRangeTabViewModel(ICloseScreenService closeScreenService, IChartFramePeriodContext chartFramePeriodContext,
      IChartJsonContext chartJsonContext, IPeriodSelectorItemViewModelFactory periodSelectorItemViewModelFactory)
      : base(closeScreenService, chartFramePeriodContext, chartJsonContext, periodSelectorItemViewModelFactory)
    {
    }

    public override PeriodSelectorTabKind ChartFramePeriodType => PeriodSelectorTabKind.Range;

    public override string AnalyticScreenId => "PeriodSelectorRange";

    public override string Title => "Range";
  }
}
