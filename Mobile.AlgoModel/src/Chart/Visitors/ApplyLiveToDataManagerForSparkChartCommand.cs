/*
 * Spark-chart live command: appends the newest count bars to the spark-chart data manager one at a
 * time with full OHLC and volume, unlike the spark history command, which keeps only open times
 * and closes. Tick data is not supported and throws.
 */
using System;
using Mobile.AlgoModel.DataManager;
using Mobile.Domain.Chart.ChartSource;
using Mobile.Domain.ChartSource;
using Core.Tools.Extensions;

namespace Mobile.AlgoModel.Chart.Visitors
{
    public sealed class ApplyLiveToDataManagerForSparkChartCommand : IChartSourceCommand
    {
        private readonly int _count;
        private readonly IMainThreadDataManagerForSparkChart _dataManager;

        public ApplyLiveToDataManagerForSparkChartCommand(IMainThreadDataManagerForSparkChart dataManager, int count)
        {
            _dataManager = dataManager;
            _count = count;
        }

        public void Handle(TrendBarsSourceData trendBarsSourceData)
        {
            // With Count 300 and _count 1, only index 299 is applied; the checked cast makes an
            // out-of-range volume throw.
            for (var i = trendBarsSourceData.Count - _count; i < trendBarsSourceData.Count; i++)
            {
                var openTime = trendBarsSourceData.OpenTime[i];
                _dataManager.AddLiveTrendBarOhlc(in openTime,
                    trendBarsSourceData.Open[i],
                    trendBarsSourceData.High[i],
                    trendBarsSourceData.Low[i],
                    trendBarsSourceData.Close[i],
                    checked((long)trendBarsSourceData.Volume[i]));
            }
        }

        public void Handle(TicksSourceData ticksSourceData)
        {
            throw new InvalidOperationException();
        }
    }
}
