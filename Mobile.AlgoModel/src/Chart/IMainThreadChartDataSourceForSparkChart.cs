using System;
using Mobile.AlgoModel.DataManager;
using Mobile.Domain.ChartFrames;

namespace Mobile.AlgoModel.Chart
{
    public interface IMainThreadChartDataSourceForSparkChart : IDisposable
    {
        IMainThreadDataManagerForSparkChart DataManager { get; }

        event Action Reloaded;

        /// <summary>Raised after live bars have gone into the data manager.</summary>
        event Action LiveDataUpdated;

        void Load(string symbolName, ChartFramePeriod chartFramePeriod);
    }
}
