/*
 * Drives a simple moving average through SmallIndicatorController only by messages on a
 * MessageDispatcher, in this order: initialise, load five history bars, calculate, replace the
 * last bar live, then calculate again. Every UpdateIndicatorSeriesMessage is collected. The test
 * can then check that the first calculation sends the whole line and the second sends only the
 * changed bar.
 */
using System.Collections.Generic;
using System.Linq;
using Mobile.AlgoModel.Dispatchers;
using Mobile.AlgoModel.Messages.Initialization;
using Mobile.AlgoModel.Messages.MarketApi;
using Mobile.AlgoModel.Metadata;
using Mobile.AlgoModel.SymbolsApi.Small;
using Mobile.Domain.AlgoTools;
using Mobile.Indicators;
using Xunit;

namespace Mobile.Tests.Indicators
{
    public class IndicatorEngineTests
    {
        [Fact]
        public void OfferedIndicatorSendsItsLineForHistoryAndThenForTheChangedBar()
        {
            var metadata = StaticIndicatorMetadata.Metadatas.Single(m => m.Type == typeof(SimpleMovingAverage));
            var dispatcher = new MessageDispatcher();
            var updates = new List<IndicatorSeriesData>();
            // AddRange flattens every message's series data into one list, so the count below
            // counts series entries, not messages.
            dispatcher.Subscribe<UpdateIndicatorSeriesMessage>(message => updates.AddRange(message.Data));
            var parameters = new Dictionary<string, object> { ["source"] = "Close", ["periods"] = 3 };
            using var controller = new SmallIndicatorController(metadata, "EURUSD", null, parameters, dispatcher, new MobileAlgoActivator());

            dispatcher.Send(new InitializeSmallIndicatorMessage());
            dispatcher.Send(new LoadedHistoryChartSourceDataMessage
            {
                Open = new double[] { 2, 4, 6, 8, 4 }, High = new double[] { 3, 5, 7, 9, 8 },
                Low = new double[] { 1, 2, 4, 5, 3 }, Close = new double[] { 2, 4, 6, 8, 4 }
            });
            dispatcher.Send(new CalculateIndicatorMessage());
            dispatcher.Send(new UpdatedLiveChartSourceDataMessage
            {
                StartIndex = 4, Open = new double[] { 8 }, High = new double[] { 10 }, Low = new double[] { 8 }, Close = new double[] { 10 }
            });
            dispatcher.Send(new CalculateIndicatorMessage());

            Assert.Equal(2, updates.Count);
            Assert.Equal("Main", updates[0].Identity);
            // With periods 3 the first two values are warm-up. Closes 2,4,6,8,4 give (2+4+6)/3=4,
            // (4+6+8)/3=6 and (6+8+4)/3=6.
            Assert.Equal(new[] { 4.0, 6, 6 }, updates[0].Values.Skip(2));
            Assert.Equal(4, updates[1].StartIndex);
            // Bar 4's close became 10, so only that index is resent, as (6+8+10)/3=8.
            Assert.Equal(new[] { 8.0 }, updates[1].Values);
        }
    }
}
