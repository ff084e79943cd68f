/*
 * Visitor command that inserts history from a chart source into the full data manager. Bar data
 * goes in as open time, open, high, low, close and volume, and tick data as bid and ask with their
 * real flags. Every series is read through GetArray with the same count, so all the arrays passed
 * to one insert cover the same number of entries.
 */
using Mobile.Domain.Chart.ChartSource;
using Mobile.Domain.ChartSource;
using Core.Tools.Extensions;
using Core.Tools.Performance;
using Mobile.AlgoModel.DataManager;

namespace Mobile.AlgoModel.Chart.Visitors
{
    public class ApplyHistoryToDataManagerCommand : IChartSourceCommand
    {
        private readonly int _count;
        private readonly IMainThreadDataManager _dataManager;

        public ApplyHistoryToDataManagerCommand(IMainThreadDataManager dataManager, int count)
        {
            _dataManager = dataManager;
            _count = count;
        }

        public void Handle(TrendBarsSourceData trendBarsSourceData)
        {
            // The trace scope is named after the source type, so bar inserts and tick inserts show
            // up separately in measurements.
            using (SystemTrace.Measure(nameof(TrendBarsSourceData)))
            {
                _dataManager.InsertHistoricalOhlcTrendBars(trendBarsSourceData.OpenTime.GetArray(count: _count),
                    trendBarsSourceData.Open.GetArray(count: _count),
                    trendBarsSourceData.High.GetArray(count: _count),
                    trendBarsSourceData.Low.GetArray(count: _count),
                    trendBarsSourceData.Close.GetArray(count: _count),
                    trendBarsSourceData.Volume.GetArray(count: _count));
            }
        }

        public void Handle(TicksSourceData ticksSourceData)
        {
            using (SystemTrace.Measure(nameof(TicksSourceData)))
            {
                _dataManager.InsertHistoricalBidAskTrendBars(ticksSourceData.OpenTime.GetArray(count: _count),
                    ticksSourceData.Bid.GetArray(count: _count),
                    ticksSourceData.IsRealBid.GetArray(count: _count),
                    ticksSourceData.Ask.GetArray(count: _count),
                    ticksSourceData.IsRealAsk.GetArray(count: _count));
            }
        }
    }
}
