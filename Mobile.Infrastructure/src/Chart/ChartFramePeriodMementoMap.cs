/*
 * Maps the two fields of ChartFramePeriodMemento for the mapper, storing the kind as an int enum
 * and the value unchanged. This is the shape that ChartFramePeriodMementoExtensions produces and
 * reads.
 */
using Core.Mapper.Configuration;
using Mobile.Domain.TickCharts;

namespace Mobile.Infrastructure.Chart
{
    public class ChartFramePeriodMementoMap : ClassMap<ChartFramePeriodMemento>
    {
        public ChartFramePeriodMementoMap()
        {
            MapIntEnum<ChartFramePeriodType>(nameof(ChartFramePeriodMemento.ChartFramePeriodType), m => m.ChartFramePeriodType,
                (t, value) => t.ChartFramePeriodType = value);
            Map(nameof(ChartFramePeriodMemento.ChartFramePeriodValue), m => m.ChartFramePeriodValue,
                (t, value) => t.ChartFramePeriodValue = value);
        }
    }
}
