/*
 * Batches changes to an indicator series and sends them once per frame. Each set value can lower
 * the first changed index. The frame handler sends everything from that index to the end in one
 * message and then resets the index.
 */
using System;
using System.Linq;
using Mobile.AlgoModel.Dispatchers;
using Mobile.AlgoModel.FrameSource;
using Mobile.AlgoModel.Messages.MarketApi;
using Mobile.Domain.AlgoTools;

namespace Mobile.AlgoModel.MarketApi.IndicatorSeries
{
    /// <summary>
    /// An indicator line that the main thread shows: values set during a pass are sent at the frame's end
    /// as one UpdateIndicatorSeriesMessage from the first changed index on.
    /// </summary>
    public sealed class OutgoingIndicatorSeries : SmallIndicatorSeries, IDisposable
    {
        private readonly string _identity;
        private readonly MessageHandlingStrategy _messageHandlingStrategy;
        private readonly SmallFrameSource _frameSource;
        /// <summary>
        /// int.MaxValue means nothing has changed since the last send.
        /// </summary>
        private int _firstChangedIndex = int.MaxValue;

        public OutgoingIndicatorSeries(string identity, MessageHandlingStrategy messageHandlingStrategy, SmallFrameSource frameSource)
        {
            _identity = identity;
            _messageHandlingStrategy = messageHandlingStrategy;
            _frameSource = frameSource;
            _frameSource.Frame += OnFrame;
        }

        protected override void OnChanged(int index)
        {
            _firstChangedIndex = Math.Min(_firstChangedIndex, index);
            base.OnChanged(index);
        }

        private void OnFrame()
        {
            // Covers both the no-change marker and a start past the current end. For example,
            // after sets at 5 and 3 with Count 10, startIndex is 3 and seven values, indexes 3 to
            // 9, are sent.
            if (_firstChangedIndex >= Count)
            {
                return;
            }
            var startIndex = _firstChangedIndex;
            _firstChangedIndex = int.MaxValue;
            var values = Values.Skip(startIndex).ToArray();
            _messageHandlingStrategy.Send(new UpdateIndicatorSeriesMessage(new[] { new IndicatorSeriesData(_identity, startIndex, values) }));
        }

        public void Dispose()
        {
            // Detaching stops sends; while attached, the frame source's event keeps a reference to
            // this series.
            _frameSource.Frame -= OnFrame;
        }
    }
}
