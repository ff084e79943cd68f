/*
 * Visitor command that appends the newest count entries of a chart source to the full data manager
 * one at a time, either as OHLC bars with volume or as bid/ask ticks with their real flags.
 */
using Mobile.Domain.Chart.ChartSource;
using Mobile.Domain.ChartSource;
using Mobile.Domain.TrendBars;
using Core.Tools.Extensions;
using Mobile.AlgoModel.DataManager;

namespace Mobile.AlgoModel.Chart.Visitors
{
    public class ApplyLiveToDataManagerCommand : IChartSourceCommand
    {
        private readonly int _count;
        private readonly IMainThreadDataManager _dataManager;

        public ApplyLiveToDataManagerCommand(IMainThreadDataManager dataManager, int count)
        {
            _dataManager = dataManager;
            _count = count;
        }

        public void Handle(TrendBarsSourceData trendBarsSourceData)
        {
            // Walks only the tail: with Count 500 and _count 2 it visits indexes 498 and 499, and
            // a _count of 0 visits nothing.
            for (var i = trendBarsSourceData.Count - _count; i < trendBarsSourceData.Count; i++)
            {
                var openTime = trendBarsSourceData.OpenTime[i];
                // Volume is converted to long in a checked context, so a value outside the long
                // range throws OverflowException instead of wrapping.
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
            for (var i = ticksSourceData.Count - _count; i < ticksSourceData.Count; i++)
            {
                var openTime = ticksSourceData.OpenTime[i];
                _dataManager.AddLiveTrendBarBidAsk(in openTime,
                    ticksSourceData.Bid[i],
                    ticksSourceData.IsRealBid[i],
                    ticksSourceData.Ask[i],
                    ticksSourceData.IsRealAsk[i]);
            }
        }
    }
}
