/*
 * Exposes the bid price line as a boolean chart option. The base class gets a getter for
 * ChartOptions.ShowBid, and SetValue writes the new flag back to the same shared options object.
 */
using Core.Container.Attributes;
using Mobile.AlgoModel.Chart;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Options
{
  [Export(InstanceKind.Transient, "Chart", typeof(IChartBidOptionViewModel))]
  public class ChartBidOptionViewModel : ChartJsonBooleanOptionViewModelBase, IChartBidOptionViewModel
  {
    /// <summary>
    /// The lambda reads ShowBid again on every call rather than capturing its value once, so later
    /// changes to ChartOptions are seen.
    /// </summary>
    public ChartBidOptionViewModel(IChartJsonContext chartJsonContext, IMobileRelayCommandFactory mobileRelayCommandFactory) :
      base(chartJsonContext, mobileRelayCommandFactory, () => chartJsonContext.ChartOptions.ShowBid)
    {
    }

    public string Name => MobileStrings.Chart_BidPriceLine;

    protected override void SetValue(bool latestValue)
    {
      ChartJsonContext.ChartOptions.ShowBid = latestValue;
    }
  }
}
