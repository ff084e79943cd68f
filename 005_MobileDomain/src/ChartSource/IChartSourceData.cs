using System;

namespace Mobile.Domain.ChartSource
{
    public interface IChartSourceData
    {
    }
}
