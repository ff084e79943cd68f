/*
 * Exposes the display of indicator titles as a boolean chart option. The base class gets a getter
 * for ChartOptions.ShowIndicatorTitles, and SetValue writes the new flag back to the same shared
 * options object.
 */
using Core.Container.Attributes;
using Mobile.AlgoModel.Chart;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Options
{
  [Export(InstanceKind.Transient, "Chart", typeof(IChartIndicatorTitlesOptionViewModel))]
  public class ChartIndicatorTitlesOptionViewModel : ChartJsonBooleanOptionViewModelBase, IChartIndicatorTitlesOptionViewModel
  {
    /// <summary>
    /// The lambda reads ShowIndicatorTitles again on every call rather than capturing its value
    /// once, so later changes to ChartOptions are seen.
    /// </summary>
    public ChartIndicatorTitlesOptionViewModel(IChartJsonContext chartJsonContext, IMobileRelayCommandFactory mobileRelayCommandFactory) :
      base(chartJsonContext, mobileRelayCommandFactory, () => chartJsonContext.ChartOptions.ShowIndicatorTitles)
    {
    }

    public string Name => MobileStrings.IndicatorTitles;

    protected override void SetValue(bool latestValue)
    {
      ChartJsonContext.ChartOptions.ShowIndicatorTitles = latestValue;
    }
  }
}
