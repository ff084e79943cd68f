using System;
using System.Collections.Generic;
using Core.Tools.Application;
using Mobile.Domain.Chart.ChartSource;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.ChartSource;
using Mobile.Domain.TrendBars;
using Mobile.Tests.StandIn.Trading;
using Server;
using Xunit;

namespace Mobile.Tests.StandIn.Chart
{
    /// <summary>
    /// A symbol's chart against the stand-in trading server, as the chart's data source asks for it: the bars load, then
    /// the last bar follows the quotes (signs the app in, so it runs in a test process of its own).
    /// </summary>
    [Collection("Root resolver")]
    public class ChartJobsTests : IClassFixture<TradingStandInFixture>
    {
        private readonly TradingStandInFixture _stand;

        public ChartJobsTests(TradingStandInFixture stand)
        {
            _stand = stand;
            Assert.True(stand.TradingReady, "the app's trading connection to the stand-in was not ready");
        }

        [Fact]
        public void TheChartLoadsItsBarsAndThenItsLastBarFollowsTheQuotes()
        {
            var events = new List<string>();
            var token = _stand.OnMain(() =>
            {
                var created = Resolver.Instance.Resolve<IChartSourceRepository>().CreateToken("GBPUSD", new StandardTimeFramePeriod(TimeFrame.Hour));
                created.InitialLoaded += () => events.Add("loaded " + created.Count);
                created.LiveDataUpdated += (count, isNewBar) => events.Add("live");
                return created;
            });
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => token.IsInitialLoaded)), "the bars did not load");

            // The chart takes the loaded bars before the live bar: its data manager refuses a reload on top of a live bar.
            var loaded = _stand.OnMain(() => events.ToArray());
            Assert.StartsWith("loaded ", loaded[0]);
            Assert.True(_stand.OnMain(() => token.Count) > 1);

            _stand.Market.SetQuote(MarketData.GbpUsd, 128_765, 128_775);
            // The forming bar closes at the latest bid.
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => LastClose(token)) == _stand.Market.CurrentSpotEvent(MarketData.GbpUsd).Bid / 100_000.0),
                "the last bar did not follow the bid: " + _stand.OnMain(() => LastClose(token)));
            Assert.Contains("live", _stand.OnMain(() => events.ToArray()));
            _stand.OnMain(() => { token.Dispose(); return 0; });
        }

        private static double LastClose(IChartSourceToken token)
        {
            var command = new LastCloseCommand();
            token.InvokeCommand(command);
            return command.Close;
        }

        /// <summary>Reads the close of the source's last bar.</summary>
        private sealed class LastCloseCommand : IChartSourceCommand
        {
            public double Close { get; private set; }

            public void Handle(TrendBarsSourceData trendBarsSourceData) => Close = trendBarsSourceData.Close[trendBarsSourceData.Count - 1];

            public void Handle(TicksSourceData ticksSourceData) => throw new NotSupportedException();
        }
    }
}
