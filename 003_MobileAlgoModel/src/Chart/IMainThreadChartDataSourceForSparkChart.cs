using System;
using Mobile.AlgoModel.DataManager;
using Mobile.Domain.ChartFrames;

namespace Mobile.AlgoModel.Chart
{
    public interface IMainThreadChartDataSourceForSparkChart : IDisposable
    {
        IMainThreadDataManagerForSparkChart DataManager { get; }

        event Action Reloaded;

        void Load(string symbolName, ChartFramePeriod chartFramePeriod);
    }
}
