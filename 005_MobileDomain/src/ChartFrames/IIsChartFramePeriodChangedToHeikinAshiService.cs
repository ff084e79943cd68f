using System;

namespace Mobile.Domain.ChartFrames
{
    public interface IIsChartFramePeriodChangedToHeikinAshiService
    {
    }
}
