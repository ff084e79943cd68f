using System;
using ProtoBuf;

namespace Mobile.Domain.ChartSource
{
    /// <summary>Ticks by column, oldest first; the chart cache keeps them in protobuf (the columns, not IsFrozen).</summary>
    [ProtoContract]
    public class TicksSourceData : IChartSourceData
    {
        public static TicksSourceData Empty => new TicksSourceData(0);

        private TicksSourceData() : this(0)
        {
        }

        public TicksSourceData(int capacity)
        {
            OpenTime = new SourceDataColumn<DateTime>(capacity);
            Bid = new SourceDataColumn<double>(capacity);
            IsRealBid = new SourceDataColumn<bool>(capacity);
            Ask = new SourceDataColumn<double>(capacity);
            IsRealAsk = new SourceDataColumn<bool>(capacity);
        }

        public int Count => OpenTime.Count;

        [ProtoMember(1, DataFormat = DataFormat.WellKnown)]
        public SourceDataColumn<DateTime> OpenTime { get; }

        [ProtoMember(2)]
        public SourceDataColumn<double> Bid { get; }

        [ProtoMember(3)]
        public SourceDataColumn<bool> IsRealBid { get; }

        [ProtoMember(4)]
        public SourceDataColumn<double> Ask { get; }

        [ProtoMember(5)]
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
