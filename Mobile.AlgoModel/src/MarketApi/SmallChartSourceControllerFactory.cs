/*
 * Builds chart sources and outgoing indicator series that share one message handling strategy.
 * Outgoing series also get the frame source whose Frame event triggers their sends.
 */
using Mobile.AlgoModel.Dispatchers;
using Mobile.AlgoModel.FrameSource;
using Mobile.AlgoModel.MarketApi.IndicatorSeries;
using Mobile.Domain.ChartFrames;

namespace Mobile.AlgoModel.MarketApi
{
    public class SmallChartSourceControllerFactory
    {
        private readonly MessageHandlingStrategy _messageHandlingStrategy;
        private readonly SmallFrameSource _frameSource;

        public SmallChartSourceControllerFactory(MessageHandlingStrategy messageHandlingStrategy, SmallFrameSource frameSource)
        {
            _messageHandlingStrategy = messageHandlingStrategy;
            _frameSource = frameSource;
        }

        public SmallChartSource CreateChartSource(string symbolName, ChartFramePeriod chartFramePeriod)
        {
            return new SmallChartSource(symbolName, chartFramePeriod, _messageHandlingStrategy);
        }

        public OutgoingIndicatorSeries CreateOutgoingIndicatorSeries(string identity)
        {
            // Each outgoing series subscribes to the frame source in its constructor, so whoever
            // holds it must Dispose it to detach.
            return new OutgoingIndicatorSeries(identity, _messageHandlingStrategy, _frameSource);
        }
    }
}
