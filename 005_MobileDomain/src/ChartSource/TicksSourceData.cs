using System;

namespace Mobile.Domain.ChartSource
{
    public class TicksSourceData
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
    }
}
