/*
 * Creates a new chart-mode value source on every call, starting in ChartMode.DragOrZoom and tied
 * to ThreadKind.UI, so each chart gets its own mode state.
 */
using Core.Container.Attributes;
using Core.Tools.Threading;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Chart
{
    [Export("Chart", typeof(IChartModeVariableValueSourceFactory))]
    public class ChartModeVariableValueSourceFactory : IChartModeVariableValueSourceFactory
    {
        public IVariableValueSource<ChartMode> Create()
        {
            return new VariableValueSource<ChartMode>(ChartMode.DragOrZoom, ThreadKind.UI);
        }
    }
}
