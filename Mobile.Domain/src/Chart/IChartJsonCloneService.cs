/*
 * Clones chart JSON, returning the new copy together with the old chart id.
 */
using Mobile.Domain.Chart.JsonObjects;

namespace Mobile.Domain.Chart
{
    public interface IChartJsonCloneService
    {
        (ChartJson newChartJson, string oldChartId) Clone(ChartJson chartJson);
    }
}
