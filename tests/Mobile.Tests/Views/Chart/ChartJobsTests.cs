using System;
using System.Collections.Generic;
using System.Linq;
using Core.Tools.Application;
using Core.Tools.Cancellation;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Chart.Settings;
using Mobile.Domain.Chart.ChartSource;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.ChartSource;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trade;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Parameters;
using Mobile.Domain.TrendBars;
using Mobile.Tests.StandIn.Trading;
using Mobile.Tests.Views;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.Trades.Positions;
using Server;
using Xunit;

namespace Mobile.Tests.StandIn.Chart
{
    /// <summary>
    /// A symbol's chart against the stand-in trading server, as the chart's data source asks for it: the bars load, then
    /// the last bar follows the quotes; renko bricks and range bars are of the asked size; a position opened meanwhile gets
    /// its line (signs the app in, so it runs in a test process of its own).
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

        [Fact]
        public void ARenkoChartGetsBricksOfTheAskedHeightFromTheStandInAndBuildsMoreAsTheBidMoves()
        {
            // R10 on EURUSD: bricks of 10 pips, 0.0010.
            var token = LoadedEurUsd(new RenkoFramePeriod(10));
            var loaded = _stand.OnMain(() => Bars(token));
            Assert.All(loaded, brick => Assert.Equal(0.001, Math.Abs(brick.Close - brick.Open), 9));

            // Four and a half bricks up: the one quote builds at least two bricks, which go in after the loaded ones, each
            // opening where the one before closed (or opened, on a turn); the live brick closes at the bid.
            var (bid, ask) = _stand.Market.GetQuote(MarketData.EurUsd);
            _stand.Market.SetQuote(MarketData.EurUsd, bid + 450, ask + 450);
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => LastClose(token)) == _stand.Market.CurrentSpotEvent(MarketData.EurUsd).Bid / 100_000.0),
                "the live brick did not follow the bid: " + _stand.OnMain(() => LastClose(token)));
            var grown = _stand.OnMain(() => Bars(token));
            Assert.True(grown.Count >= loaded.Count + 2, $"{loaded.Count} bricks, then {grown.Count}");
            Assert.All(grown.Take(grown.Count - 1), brick => Assert.Equal(0.001, Math.Abs(brick.Close - brick.Open), 9));
            Assert.All(Enumerable.Range(1, grown.Count - 1), i => Assert.Contains(Math.Round(grown[i].Open, 5),
                new[] { Math.Round(grown[i - 1].Close, 5), Math.Round(grown[i - 1].Open, 5) }));
            _stand.OnMain(() => { token.Dispose(); return 0; });
        }

        [Fact]
        public void ARangeChartGetsBarsOfTheAskedRangeFromTheStandIn()
        {
            // Rng5 on EURUSD: each finished bar spans 5 pips, 0.0005, from its low to its high (the last may be forming).
            var token = LoadedEurUsd(new RangeFramePeriod(5));
            var bars = _stand.OnMain(() => Bars(token));
            Assert.All(bars.Take(bars.Count - 1), bar => Assert.Equal(0.0005, bar.High - bar.Low, 9));
            _stand.OnMain(() => { token.Dispose(); return 0; });
        }

        [Fact]
        public void APositionOpenedWhileTheSymbolsChartIsShownIsDrawnOnIt()
        {
            // The symbol's chart as the overview's card and the full-screen chart make it, on the app's own layout.
            var charts = _stand.OnMain(() => Resolver.Instance.Resolve<IChartRepository>());
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => charts.IsReady)), "the chart layout did not load");
            var chart = ScreenHost.OnMainThread(() =>
            {
                var layout = charts.LocalChartContext;
                var context = Resolver.Instance.Resolve<IThreadSafeChartContextFactory>().Create(null, SelectedToolsPanel.Main, null, layout.ChartPlotType,
                    (ChartOption)Resolver.Instance.Resolve<IChartSettingsPersistenceService>().Options, layout.ChartOptions, layout.MainChartPanel);
                return Resolver.Instance.Resolve<IChartViewModelFactory>().CreateAsyncInUiThread(new ChartViewModelFactoryParameters(context, "EURUSD", null,
                    PendingOrdersVisibilityMode.Visible, ChartSize.FullScreen, ScaleToFitMode.FitPriceGraph, layout.MainThreadIndicatorService,
                    layout.MainThreadDrawingRepository, layout.ChartFramePeriodContext, layout));
            });

            // A market order, as the order screen sends it; the chart's panel makes the new position's line (with its
            // stop-loss validation, which threw and ended the app).
            var symbol = new System.Threading.Tasks.TaskCompletionSource<ISymbol>();
            _stand.OnMain(() =>
            {
                Resolver.Instance.Resolve<ISymbolRepository>().GetSymbolModelById(MarketData.EurUsd, PublicCancellationToken.None).Completed += found => symbol.TrySetResult(found.SymbolModel);
                return 0;
            });
            Assert.True(symbol.Task.Wait(TimeSpan.FromSeconds(20)), "no EURUSD");
            _stand.OnMain(() =>
            {
                Resolver.Instance.Resolve<ITradeCommandFactory>().CreateMarketOrderCommand(new MarketOrderParameter("test", TradeSide.Buy, symbol.Task.Result,
                    Size.FromVolume(1000m, symbol.Task.Result.LotSize), VwapCalculationMode.Base)).Execute();
                return 0;
            });
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.Account.Positions.Any()), "the server opened no position");
            var id = _stand.Account.Positions.Last().Id;
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.App.OnUIThread(() =>
                    chart.PanelsCollectionViewModel.MainPanelViewModel.ChartPriceScrollables.MainThreadViewModel?.Items.OfType<IChartPositionViewModel>().Any(line => line.Trade.Id == id) == true)),
                "the chart shows no line for the new position");
            _stand.App.OnUIThread(() => { chart.Dispose(); return 0; });
        }

        /// <summary>EURUSD's bars of the period, as the chart asks for them, once more than one has loaded.</summary>
        private IChartSourceToken LoadedEurUsd(ChartFramePeriod period)
        {
            var token = _stand.OnMain(() => Resolver.Instance.Resolve<IChartSourceRepository>().CreateToken("EURUSD", period));
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => token.IsInitialLoaded)), "the bars did not load");
            Assert.True(_stand.OnMain(() => token.Count) > 1, "no bars");
            return token;
        }

        private static double LastClose(IChartSourceToken token) => Bars(token)[^1].Close;

        private static List<(double Open, double High, double Low, double Close)> Bars(IChartSourceToken token)
        {
            var command = new BarsCommand();
            token.InvokeCommand(command);
            return command.Bars;
        }

        /// <summary>Reads the source's bars.</summary>
        private sealed class BarsCommand : IChartSourceCommand
        {
            public List<(double Open, double High, double Low, double Close)> Bars { get; } = new List<(double, double, double, double)>();

            public void Handle(TrendBarsSourceData trendBarsSourceData)
            {
                for (var i = 0; i < trendBarsSourceData.Count; i++)
                    Bars.Add((trendBarsSourceData.Open[i], trendBarsSourceData.High[i], trendBarsSourceData.Low[i], trendBarsSourceData.Close[i]));
            }

            public void Handle(TicksSourceData ticksSourceData) => throw new NotSupportedException();
        }
    }
}
