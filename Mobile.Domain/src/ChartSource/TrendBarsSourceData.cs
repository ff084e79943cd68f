using System;
using System.Collections.Generic;
using Common.Domain.Basic;
using Mobile.Domain.TrendBars;
using ProtoBuf;

namespace Mobile.Domain.ChartSource
{
    /// <summary>Bars by column, oldest first; the chart cache keeps them in protobuf (the columns, not IsFrozen).</summary>
    [ProtoContract]
    public class TrendBarsSourceData : IChartSourceData
    {
        public static TrendBarsSourceData Empty => new TrendBarsSourceData(0);

        private TrendBarsSourceData() : this(0)
        {
        }

        public TrendBarsSourceData(int capacity)
        {
            OpenTime = new SourceDataColumn<DateTime>(capacity);
            OpenTimeOffset = new SourceDataColumn<int>(capacity);
            Open = new SourceDataColumn<double>(capacity);
            High = new SourceDataColumn<double>(capacity);
            Low = new SourceDataColumn<double>(capacity);
            Close = new SourceDataColumn<double>(capacity);
            Volume = new SourceDataColumn<double>(capacity);
        }

        public TrendBarsSourceData(ICollection<TrendBar> source)
            : this(source.Count)
        {
            foreach (TrendBar trendBar in source)
            {
                Add(trendBar);
            }
        }

        public int Count => OpenTime.Count;

        [ProtoMember(1, DataFormat = DataFormat.WellKnown)]
        public SourceDataColumn<DateTime> OpenTime { get; }
        /// <summary>Offsets of the open times, telling apart bars opened at the same time.</summary>
        [ProtoMember(2)]
        public SourceDataColumn<int> OpenTimeOffset { get; }
        public bool IsFrozen { get; private set; }

        [ProtoMember(3)]
        public SourceDataColumn<double> Open { get; }

        [ProtoMember(4)]
        public SourceDataColumn<double> High { get; }

        [ProtoMember(5)]
        public SourceDataColumn<double> Low { get; }

        [ProtoMember(6)]
        public SourceDataColumn<double> Close { get; }

        [ProtoMember(7)]
        public SourceDataColumn<double> Volume { get; }

        public void Add(TrendBar trendBar)
        {
            Add(trendBar.OpenDateTime, trendBar.Open, trendBar.High, trendBar.Low, trendBar.Close, trendBar.Volume);
        }

        /// <summary>A bar at the last bar's open time replaces it (a load from the cache's last bar brings that bar again).</summary>
        public void Add(in DateTimeKey openTime, double open, double high, double low, double close, double volume)
        {
            var last = Count - 1;
            if (last >= 0 && openTime == GetOpenTimeByIndex(last))
            {
                Open[last] = open;
                High[last] = high;
                Low[last] = low;
                Close[last] = close;
                Volume[last] = volume;
                return;
            }

            OpenTime.Add(openTime.DateTime);
            OpenTimeOffset.Add(openTime.Offset);
            Open.Add(open);
            High.Add(high);
            Low.Add(low);
            Close.Add(close);
            Volume.Add(volume);
        }

        public void AddRange(TrendBarsSourceData other)
        {
            for (int i = 0; i < other.Count; i++)
                Add(other.GetOpenTimeByIndex(i), other.Open[i], other.High[i], other.Low[i], other.Close[i], other.Volume[i]);
        }

        /// <summary>
        /// Takes in live bars, oldest first: a bar at the last bar's open time replaces it, a later one is added, an
        /// earlier one is dropped. The live data is emptied.
        /// </summary>
        public void ApplyLive(TrendBarsSourceData live)
        {
            for (var i = 0; i < live.Count; i++)
            {
                var last = Count - 1;
                // By the whole key: the bricks that one quote builds share an open time and differ by offset.
                if (last < 0 || live.GetOpenTimeByIndex(i).CompareTo(GetOpenTimeByIndex(last)) >= 0)
                {
                    Add(live.GetOpenTimeByIndex(i), live.Open[i], live.High[i], live.Low[i], live.Close[i], live.Volume[i]);
                }
            }

            live.Clear();
        }

        public DateTimeKey GetOpenTimeByIndex(int index)
        {
            return new DateTimeKey(OpenTime[index], OpenTimeOffset[index]);
        }

        public void Clear()
        {
            OpenTime.Clear();
            OpenTimeOffset.Clear();
            Open.Clear();
            High.Clear();
            Low.Clear();
            Close.Clear();
            Volume.Clear();
        }

        /// <summary>Marks the data complete: a finished result that is handed on as it is.</summary>
        public void Freeze()
        {
            IsFrozen = true;
        }

        public void InsertOlder(IChartSourceData older)
        {
            var data = (TrendBarsSourceData)older;
            OpenTime.InsertOlder(data.OpenTime);
            OpenTimeOffset.InsertOlder(data.OpenTimeOffset);
            Open.InsertOlder(data.Open);
            High.InsertOlder(data.High);
            Low.InsertOlder(data.Low);
            Close.InsertOlder(data.Close);
            Volume.InsertOlder(data.Volume);
        }
    }
}
