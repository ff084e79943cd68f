using System;
using System.Collections.Generic;
using Mobile.Domain.TrendBars;

namespace Mobile.Domain.ChartSource
{
    public class TrendBarsSourceData : IChartSourceData
    {
        public static TrendBarsSourceData Empty => new TrendBarsSourceData(0);

        public TrendBarsSourceData(int capacity)
        {
            OpenTime = new SourceDataColumn<DateTime>(capacity);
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

        public SourceDataColumn<DateTime> OpenTime { get; }

        public SourceDataColumn<double> Open { get; }

        public SourceDataColumn<double> High { get; }

        public SourceDataColumn<double> Low { get; }

        public SourceDataColumn<double> Close { get; }

        public SourceDataColumn<double> Volume { get; }

        public void Add(TrendBar trendBar)
        {
            OpenTime.Add(trendBar.OpenDateTime);
            Open.Add(trendBar.Open);
            High.Add(trendBar.High);
            Low.Add(trendBar.Low);
            Close.Add(trendBar.Close);
            Volume.Add(trendBar.Volume);
        }

        public void InsertOlder(IChartSourceData older)
        {
            var data = (TrendBarsSourceData)older;
            OpenTime.InsertOlder(data.OpenTime);
            Open.InsertOlder(data.Open);
            High.InsertOlder(data.High);
            Low.InsertOlder(data.Low);
            Close.InsertOlder(data.Close);
            Volume.InsertOlder(data.Volume);
        }
    }
}
