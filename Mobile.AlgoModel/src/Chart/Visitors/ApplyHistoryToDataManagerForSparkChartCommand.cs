/*
 * Spark-chart history command: from bar data it inserts only open times and close prices, both
 * read with the same count. Tick data is not supported and throws InvalidOperationException.
 */
using System;
using Mobile.AlgoModel.DataManager;
using Mobile.Domain.Chart.ChartSource;
using Mobile.Domain.ChartSource;
using Core.Tools.Extensions;

namespace Mobile.AlgoModel.Chart.Visitors
{
    public sealed class ApplyHistoryToDataManagerForSparkChartCommand : IChartSourceCommand
    {
        private readonly int _count;
        private readonly IMainThreadDataManagerForSparkChart _dataManager;

        public ApplyHistoryToDataManagerForSparkChartCommand(IMainThreadDataManagerForSparkChart dataManager, int count)
        {
            _dataManager = dataManager;
            _count = count;
        }

        public void Handle(TrendBarsSourceData trendBarsSourceData)
        {
            // Open, high, low and volume are dropped; only the close is passed for each bar.
            _dataManager.InsertHistoricalOhlcTrendBars(trendBarsSourceData.OpenTime.GetArray(count: _count),
                trendBarsSourceData.Close.GetArray(count: _count));
        }

        public void Handle(TicksSourceData ticksSourceData)
        {
            throw new InvalidOperationException();
        }
    }
}
