using System;

namespace Mobile.Domain.ChartSource
{
    public class TicksSourceData : IChartSourceData
    {
        public TicksSourceData(int capacity)
        {
            OpenTime = new SourceDataColumn<DateTime>(capacity);
            Bid = new SourceDataColumn<double>(capacity);
            IsRealBid = new SourceDataColumn<bool>(capacity);
            Ask = new SourceDataColumn<double>(capacity);
            IsRealAsk = new SourceDataColumn<bool>(capacity);
        }

        public int Count => OpenTime.Count;

        public SourceDataColumn<DateTime> OpenTime { get; }

        public SourceDataColumn<double> Bid { get; }

        public SourceDataColumn<bool> IsRealBid { get; }

        public SourceDataColumn<double> Ask { get; }

        public SourceDataColumn<bool> IsRealAsk { get; }

        public void InsertOlder(IChartSourceData older)
        {
            var data = (TicksSourceData)older;
            OpenTime.InsertOlder(data.OpenTime);
            Bid.InsertOlder(data.Bid);
            IsRealBid.InsertOlder(data.IsRealBid);
            Ask.InsertOlder(data.Ask);
            IsRealAsk.InsertOlder(data.IsRealAsk);
        }
    }
}
