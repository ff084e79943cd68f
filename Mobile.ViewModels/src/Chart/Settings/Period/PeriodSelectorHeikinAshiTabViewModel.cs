/*
 * Heikin-Ashi tab of the period selector: it passes its services straight to
 * PeriodSelectorTabViewModelBase and only supplies the tab kind, the analytics screen id and the
 * title, which is the fixed text "HA" rather than a localized string.
 */
using Mobile.Domain.ChartFrames;
using Mobile.ViewModels.Services.Navigation.CloseScreen;
using Mobile.AlgoModel.Chart;

namespace Mobile.ViewModels.Chart.Settings.Period
{
  public sealed class PeriodSelectorHeikinAshiTabViewModel : PeriodSelectorTabViewModelBase,
    IPeriodSelectorHeikinAshiTabViewModel
  {
    public PeriodSelectorHeikinAshiTabViewModel(ICloseScreenService closeScreenService,
      IChartFramePeriodContext chartFramePeriodContext, IChartJsonContext chartJsonContext,
      IPeriodSelectorItemViewModelFactory periodSelectorItemViewModelFactory)
      : base(closeScreenService, chartFramePeriodContext, chartJsonContext, periodSelectorItemViewModelFactory)
    {
    }

    public override PeriodSelectorTabKind ChartFramePeriodType => PeriodSelectorTabKind.HeikinAshi;

    public override string AnalyticScreenId => "PeriodSelectorHeikinAshi";

    public override string Title => "HA";
  }
}
