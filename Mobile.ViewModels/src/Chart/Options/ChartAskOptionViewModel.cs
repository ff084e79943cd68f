/*
 * Exposes the ask price line as a boolean chart option. The base class gets a getter for
 * ChartOptions.ShowAsk, and SetValue writes the new flag back to the same shared options object.
 */
using Core.Container.Attributes;
using Mobile.AlgoModel.Chart;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Options
{
  [Export(InstanceKind.Transient, "Chart", typeof(IChartAskOptionViewModel))]
  public class ChartAskOptionViewModel : ChartJsonBooleanOptionViewModelBase, IChartAskOptionViewModel
  {
    /// <summary>
    /// The lambda reads ShowAsk again on every call rather than capturing its value once, so later
    /// changes to ChartOptions are seen.
    /// </summary>
    public ChartAskOptionViewModel(IChartJsonContext chartJsonContext, IMobileRelayCommandFactory mobileRelayCommandFactory) :
      base(chartJsonContext, mobileRelayCommandFactory, () => chartJsonContext.ChartOptions.ShowAsk)
    {
    }

    public string Name => MobileStrings.Chart_AskPriceLine;

    protected override void SetValue(bool latestValue)
    {
      ChartJsonContext.ChartOptions.ShowAsk = latestValue;
    }
  }
}
