/*
 * Builds a chart delta entry from an entry type and an untyped data object.
 */
using Mobile.Domain.Chart.JsonObjects;

namespace Mobile.Domain.Chart
{
    public interface IChartDeltaEntryFactory
    {
        ChartDeltaEntry Create( ChartDeltaEntryType type, object data );
    }
}
