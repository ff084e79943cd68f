/*
 * Exposes a line's type text together with its plot type.
 */
using Mobile.Domain.Chart;

namespace Mobile.AlgoModel.Indicators
{
    public interface ILineTypeHolder
    {
        string Type { get; }

        PlotType PlotType { get; }
    }
}
