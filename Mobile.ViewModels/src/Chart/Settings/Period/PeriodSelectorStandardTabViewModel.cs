/*
 * Standard tab of the period selector: it hands its services to PeriodSelectorTabViewModelBase and
 * supplies the Standard tab kind and analytics screen id; unlike the Heikin-Ashi, Range and Renko
 * tabs, its title comes from MobileStrings, so it follows the localized strings.
 */
using Mobile.Domain.ChartFrames;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Navigation.CloseScreen;
using Mobile.AlgoModel.Chart;

namespace Mobile.ViewModels.Chart.Settings.Period
{
  public class PeriodSelectorStandardTabViewModel : PeriodSelectorTabViewModelBase,
    IPeriodSelectorStandardTabViewModel
  {
    public PeriodSelectorStandardTabViewModel(ICloseScreenService closeScreenService,
      IChartFramePeriodContext chartFramePeriodContext, IChartJsonContext chartJsonContext,
      IPeriodSelectorItemViewModelFactory periodSelectorItemViewModelFactory)
      : base(closeScreenService, chartFramePeriodContext, chartJsonContext, periodSelectorItemViewModelFactory)
    {
    }

    public override PeriodSelectorTabKind ChartFramePeriodType => PeriodSelectorTabKind.Standard;

    public override string AnalyticScreenId => "PeriodSelectorStandard";

    public override string Title => MobileStrings.StandardAsPluralAdjective;
  }
}
