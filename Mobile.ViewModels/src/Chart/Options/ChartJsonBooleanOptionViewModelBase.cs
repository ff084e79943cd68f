/*
 * Base for boolean options kept in the shared chart JSON context. It holds the context and listens
 * to its OptionsUpdated event until disposed. On Save it broadcasts the change before it persists
 * the chart.
 */
using System;
using Mobile.AlgoModel.Chart;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Options
{
  public abstract class ChartJsonBooleanOptionViewModelBase : ChartBooleanOptionViewModelBase
  {
    protected readonly IChartJsonContext ChartJsonContext;

    protected ChartJsonBooleanOptionViewModelBase(IChartJsonContext chartJsonContext, IMobileRelayCommandFactory mobileRelayCommandFactory,
      Func<bool> getValue) : base(mobileRelayCommandFactory, getValue)
    {
      ChartJsonContext = chartJsonContext;

      ChartJsonContext.OptionsUpdated += OnOptionsUpdated;
    }

    protected override void Save()
    {
      // Listeners on the same context, including other option view models, are notified before the
      // chart is saved.
      ChartJsonContext.RaiseOptionsUpdated();
      ChartJsonContext.SaveChart();
    }

    public override void Dispose()
    {
      base.Dispose();

      // Unsubscribing removes the context's reference to this handler; without it, the context
      // would keep this instance reachable after disposal.
      ChartJsonContext.OptionsUpdated -= OnOptionsUpdated;
    }
  }
}
