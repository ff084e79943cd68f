using System;

namespace Mobile.Domain.ChartSource
{
    public interface IChartSourceImmediateUnloadProvider
    {
    }
}
