/*
 * Exposes the chart grid as a boolean chart option. The base class gets a getter for
 * ChartOptions.ShowGrid, and SetValue writes the new flag back to the same shared options object.
 */
using Core.Container.Attributes;
using Mobile.AlgoModel.Chart;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Options
{
  [Export(InstanceKind.Transient, "Chart", typeof(IChartGridOptionViewModel))]
  public class ChartGridOptionViewModel : ChartJsonBooleanOptionViewModelBase, IChartGridOptionViewModel
  {
    /// <summary>
    /// The lambda reads ShowGrid again on every call rather than capturing its value once, so later
    /// changes to ChartOptions are seen.
    /// </summary>
    public ChartGridOptionViewModel(IChartJsonContext chartJsonContext, IMobileRelayCommandFactory mobileRelayCommandFactory) :
      base(chartJsonContext, mobileRelayCommandFactory, () => chartJsonContext.ChartOptions.ShowGrid)
    {
    }

    public string Name => MobileStrings.Chart_Grid;

    protected override void SetValue(bool latestValue)
    {
      ChartJsonContext.ChartOptions.ShowGrid = latestValue;
    }
  }
}
