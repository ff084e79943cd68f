/*
 * Keeps the open, high, low and close values of one symbol and period, filled from
 * ChartSourceDataMessages. It also keeps indicator series registered by identity, filled from
 * UpdatedIncomingIndicatorSeriesDataMessages. The constructor subscribes both handlers and sends a
 * history load request, and Dispose removes the subscriptions. Count follows the close list,
 * capped by an optional limit, and the PriceSeries views hide bars past that count.
 */
using System;
using System.Collections.Generic;
using Core.Tools.Extensions;
using Mobile.AlgoModel.Dispatchers;
using Mobile.AlgoModel.MarketApi.IndicatorSeries;
using Mobile.AlgoModel.Messages.MarketApi;
using Mobile.Domain.ChartFrames;
using Mobile.Indicators.Internals;

namespace Mobile.AlgoModel.MarketApi
{
    /// <summary>
    /// The bars of one symbol and period on the indicator side, filled by ChartSourceDataMessages; the
    /// price series are known by the identities Open, High, Low and Close, every other identity is an
    /// indicator series loaded from the main thread.
    /// </summary>
    public sealed class SmallChartSource : ISmallChartSource, IDisposable
    {
        private readonly IMessageExchanger _messageExchanger;
        private readonly List<double> _open = new List<double>();
        private readonly List<double> _high = new List<double>();
        private readonly List<double> _low = new List<double>();
        private readonly List<double> _close = new List<double>();
        /// <summary>
        /// Incoming series by identity; price identities never get an entry here.
        /// </summary>
        private readonly Dictionary<string, SmallIndicatorSeries> _incomingSeries = new Dictionary<string, SmallIndicatorSeries>();
        /// <summary>
        /// Cap on the visible bar count; int.MaxValue means no cap.
        /// </summary>
        private int _limitCount = int.MaxValue;

        public SmallChartSource(string symbolName, ChartFramePeriod timeFrame, IMessageExchanger messageExchanger)
        {
            SymbolName = symbolName;
            TimeFrame = timeFrame;
            _messageExchanger = messageExchanger;
            Open = new PriceSeries(this, _open);
            High = new PriceSeries(this, _high);
            Low = new PriceSeries(this, _low);
            Close = new PriceSeries(this, _close);
            // Handlers are subscribed before the request is sent, so data delivered during Send
            // already has a listener.
            _messageExchanger.Subscribe<ChartSourceDataMessage>(OnChartSourceData);
            _messageExchanger.Subscribe<UpdatedIncomingIndicatorSeriesDataMessage>(OnIncomingIndicatorSeriesData);
            // With a null response handler, SendMessageWithResponse only sends; nothing here
            // listens for LoadedHistoryChartSourceDataMessage.
            _messageExchanger.SendMessageWithResponse<LoadChartSourceHistoryMessage, LoadedHistoryChartSourceDataMessage>(
                new LoadChartSourceHistoryMessage { SymbolName = symbolName, FramePeriod = timeFrame }, null);
        }

        public string SymbolName { get; }

        public ChartFramePeriod TimeFrame { get; }

        /// <summary>
        /// Close alone sets the bar count; for example, 500 closes with LimitCount(300) give 300.
        /// </summary>
        public int Count => Math.Min(_close.Count, _limitCount);

        public DataSeries Open { get; }

        public DataSeries High { get; }

        public DataSeries Low { get; }

        public DataSeries Close { get; }

        public event Action<int> DataChanged;

        public void LimitCount(int count)
        {
            _limitCount = count;
        }

        /// <summary>
        /// Lifts the cap set by LimitCount.
        /// </summary>
        public void ResetLimitCount(int count)
        {
            _limitCount = int.MaxValue;
        }

        public void RegisterIncomingIndicatorSeries(string seriesIdentity)
        {
            // Price identities and identities already registered are ignored, so the load request
            // goes out at most once per identity.
            if (GetPriceSeries(seriesIdentity) != null || _incomingSeries.ContainsKey(seriesIdentity))
            {
                return;
            }
            // The empty series is added before the request, so data for this identity arriving
            // during Send finds it.
            _incomingSeries.Add(seriesIdentity, new SmallIndicatorSeries());
            _messageExchanger.SendMessageWithResponse<LoadIncomingIndicatorSeriesMessage, UpdatedIncomingIndicatorSeriesDataMessage>(
                new LoadIncomingIndicatorSeriesMessage(seriesIdentity), null);
        }

        public DataSeries GetDataSeriesByIdentity(string seriesIdentity)
        {
            // Price columns take precedence over incoming series; an unknown identity gives null.
            return GetPriceSeries(seriesIdentity) ?? (_incomingSeries.TryGetValue(seriesIdentity, out var series) ? series : null);
        }

        private DataSeries GetPriceSeries(string seriesIdentity)
        {
            switch (seriesIdentity)
            {
                case nameof(Open):
                    return Open;
                case nameof(High):
                    return High;
                case nameof(Low):
                    return Low;
                case nameof(Close):
                    return Close;
                default:
                    return null;
            }
        }

        private void OnChartSourceData(ChartSourceDataMessage message)
        {
            // History ignores StartIndex and replaces everything from index 0, while live data
            // writes from StartIndex. All four columns use the same start, which DataChanged
            // reports.
            var startIndex = message.IsHistory ? 0 : message.StartIndex;
            Set(_open, startIndex, message.Open, message.IsHistory);
            Set(_high, startIndex, message.High, message.IsHistory);
            Set(_low, startIndex, message.Low, message.IsHistory);
            Set(_close, startIndex, message.Close, message.IsHistory);
            DataChanged.Raise(startIndex);
        }

        private static void Set(List<double> values, int startIndex, double[] newValues, bool replaceAll)
        {
            // Indexes inside the list are overwritten and the rest appended. With 100 values,
            // startIndex 99 and two new values, index 99 is replaced and one value is added,
            // giving 101.
            if (replaceAll)
            {
                values.Clear();
            }
            for (var i = 0; i < newValues.Length; i++)
            {
                var index = startIndex + i;
                if (index < values.Count)
                {
                    values[index] = newValues[i];
                }
                else
                {
                    values.Add(newValues[i]);
                }
            }
        }

        private void OnIncomingIndicatorSeriesData(UpdatedIncomingIndicatorSeriesDataMessage message)
        {
            // Data for an identity that was never registered is dropped.
            if (_incomingSeries.TryGetValue(message.IndicatorSeriesIdentity, out var series))
            {
                series.SetRange(message.StartIndex, message.Values);
            }
        }

        public void Dispose()
        {
            // Removes the same delegates the constructor added; the stored values stay as they
            // are.
            _messageExchanger.Unsubscribe<ChartSourceDataMessage>(OnChartSourceData);
            _messageExchanger.Unsubscribe<UpdatedIncomingIndicatorSeriesDataMessage>(OnIncomingIndicatorSeriesData);
        }

        /// <summary>A price column as indicators see it: no bar past the current limit.</summary>
        private sealed class PriceSeries : DataSeries
        {
            private readonly SmallChartSource _owner;
            private readonly List<double> _values;

            /// <summary>
            /// Holds the owner's list itself, so data written by the owner shows here at once and
            /// the owner's capped Count applies.
            /// </summary>
            public PriceSeries(SmallChartSource owner, List<double> values)
            {
                _owner = owner;
                _values = values;
            }

            public double this[int index]
            {
                // A bar is readable only below both the column's length and the owner's capped
                // Count; anything else is NaN.
                get => index >= 0 && index < _owner.Count && index < _values.Count ? _values[index] : double.NaN;
                // Writes always throw, so prices change only through the owner's message handlers.
                set => throw new NotSupportedException("Prices are read-only");
            }

            public int Count => Math.Min(_values.Count, _owner.Count);
        }
    }
}
