/*
 * Creates a new settable chart mode source, the kind IChartContextFactory takes.
 */
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Chart
{
    public interface IChartModeVariableValueSourceFactory
    {
        IVariableValueSource<ChartMode> Create();
    }
}
