using System;

namespace Mobile.Domain.Chart.ChartSource
{
    public interface IMainThreadDataManagerForSparkChart
    {
    }
}
