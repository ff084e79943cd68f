using Mobile.Domain.TickCharts;

namespace Mobile.Infrastructure.Chart
{
    /// <summary>
    /// One favourite chart period as stored: its kind and the value for that kind.
    /// </summary>
    public class ChartFramePeriodMemento
    {
        public ChartFramePeriodType ChartFramePeriodType { get; set; }

        public int ChartFramePeriodValue { get; set; }
    }
}
