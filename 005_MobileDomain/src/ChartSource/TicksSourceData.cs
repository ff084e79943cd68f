using System;

namespace Mobile.Domain.ChartSource
{
    public class TicksSourceData : IChartSourceData
    {
        public static TicksSourceData Empty => new TicksSourceData(0);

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

        public bool IsFrozen { get; private set; }

        public void Add(DateTime openTime, double bid, double ask, bool isRealBid, bool isRealAsk)
        {
            OpenTime.Add(openTime);
            Bid.Add(bid);
            IsRealBid.Add(isRealBid);
            Ask.Add(ask);
            IsRealAsk.Add(isRealAsk);
        }

        /// <summary>
        /// Adds a live quote as a tick. A side the quote lacks repeats the last tick's price as
        /// not real. Rejected: a quote older than the last tick, or one whose missing side has no
        /// earlier price to repeat.
        /// </summary>
        public bool TryAdd(ChartQuote quote)
        {
            var count = Count;
            if (count > 0 && quote.Time < OpenTime[count - 1])
                return false;
            if ((quote.Bid == null || quote.Ask == null) && count == 0)
                return false;
            Add(quote.Time,
                quote.Bid ?? Bid[count - 1],
                quote.Ask ?? Ask[count - 1],
                quote.Bid != null,
                quote.Ask != null);
            return true;
        }

        /// <summary>Marks the data complete: a finished result that is handed on as it is.</summary>
        public void Freeze()
        {
            IsFrozen = true;
        }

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
