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
using Mobile.ViewModels.Chart.DataSource;
using Mobile.AlgoModel.DataManager;
using Mobile.Domain.Application.Ready;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.Trades.Positions;
using Mobile.Domain.Context;
using Mobile.Droid.miriNex.Views.Chart;
using Mobile.Droid.miriNex.Views.Chart.FullScreenChart;
using Server;
using Xunit;
using Android.Views;
using Android.Widget;
using Core.Container;
using Mobile.Domain.Context;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Beam;
using Mobile.Domain.Drawings.Selection;
using Mobile.Domain.Drawings.Text;
using Mobile.Domain.Time;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Views.Chart.FullScreenChart;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;

namespace Mobile.Tests.StandIn.Chart
{
    /// <summary>
    /// A symbol's chart against the stand-in trading server, as the chart's data source asks for it: the bars load, then
    /// the last bar follows the quotes; renko bricks and range bars are of the asked size; a position opened meanwhile gets
    /// its line (signs the app in, so it runs in a test process of its own).
    /// </summary>
    [Collection("Root resolver")]
    public class ChartJobsTests : IClassFixture<TradingStandInFixture>, IDisposable
    {
        private readonly TradingStandInFixture _stand;
        /// <summary>
        /// Set by FullScreenChart, so that Dispose can close the screen that method opened.
        /// </summary>
        private IPhoneFullScreenChartViewModel _fullScreenChart;
        /// <summary>
        /// Drawing instance ids recorded just before FullScreenChart opens the screen. Drawings not
        /// in this list belong to the test.
        /// </summary>
        private List<string> _drawingsBefore;

        public ChartJobsTests(TradingStandInFixture stand)
        {
            _stand = stand;
            Assert.True(stand.TradingReady, "the app's trading connection to the stand-in was not ready");
        }

        /// <summary>The full-screen chart a test opened goes back, as its Back does, without the drawings it placed.</summary>
        public void Dispose()
        {
            // Only tests that called FullScreenChart set this field. OnFullScreenEurUsd closes its
            // own screen and removes its own drawings.
            if (_fullScreenChart != null)
            {
                // The drawings are removed first, while the screen they were placed on is still
                // open.
                RemoveDrawingsPlacedSince(_drawingsBefore);
                ScreenHost.OnMainThread(() =>
                {
                    // Closing through the navigation service disposes the view model and removes
                    // its screen from the back stack.
                    Resolver.Instance.Resolve<Mobile.ViewModels.Services.Navigation.INavigationService>().TryDisposeAndClose(_fullScreenChart);
                    // OnMainThread expects a task, so a finished one is returned.
                    return System.Threading.Tasks.Task.FromResult(0);
                });
            }
        }

        /// <summary>
        /// The chart's drawings placed since (a test's own), removed as a drawing's Remove does: the charts of all the tests
        /// share the app's layout, whose drawings a later test's touches would pick.
        /// </summary>
        private void RemoveDrawingsPlacedSince(List<string> before) => _stand.OnMain(() =>
        {
            // The layout's repository, shared by every chart the tests open.
            var drawings = Resolver.Instance.Resolve<IChartRepository>().LocalChartContext.MainThreadDrawingRepository;
            // Prototypes (drawings still being placed) are skipped. The matches are copied to a
            // list first, so Remove does not change the sequence being walked.
            foreach (var drawing in drawings.Items.Where(d => !(d is IMainThreadDrawingPrototype) && !before.Contains(d.InstanceId)).ToList())
                drawings.Remove(drawing);
            // OnMain needs a result, so 0 is returned.
            return 0;
        });

        /// <summary>
        /// The instance ids at this moment, for RemoveDrawingsPlacedSince and for finding drawings
        /// placed later.
        /// </summary>
        private List<string> DrawingIds() => _stand.OnMain(() => Resolver.Instance.Resolve<IChartRepository>().LocalChartContext.MainThreadDrawingRepository.Items.Select(d => d.InstanceId).ToList());

        [Fact]
        public void TheChartLoadsItsBarsAndThenItsLastBarFollowsTheQuotes()
        {
            // Event names in the order the token raised them, read back on the main thread.
            var events = new List<string>();
            var token = _stand.OnMain(() =>
            {
                // GBPUSD hour bars, asked for as a chart's data source asks.
                var created = Resolver.Instance.Resolve<IChartSourceRepository>().CreateToken("GBPUSD", new StandardTimeFramePeriod(TimeFrame.Hour));
                // Records the count at the moment of the initial load, so the first entry shows
                // how many bars came.
                created.InitialLoaded += () => events.Add("loaded " + created.Count);
                created.LiveDataUpdated += (count, isNewBar) => events.Add("live");
                return created;
            });
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => token.IsInitialLoaded)), "the bars did not load");

            // The chart takes the loaded bars before the live bar: its data manager refuses a reload on top of a live bar.
            var loaded = _stand.OnMain(() => events.ToArray());
            // The load must come before any "live" entry.
            Assert.StartsWith("loaded ", loaded[0]);
            Assert.True(_stand.OnMain(() => token.Count) > 1);

            _stand.Market.SetQuote(MarketData.GbpUsd, 128_765, 128_775);
            // The forming bar closes at the latest bid.
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => LastClose(token)) == _stand.Market.CurrentSpotEvent(MarketData.GbpUsd).Bid / 100_000.0),
                "the last bar did not follow the bid: " + _stand.OnMain(() => LastClose(token)));
            // The live update was also raised as an event, not only seen in the data.
            Assert.Contains("live", _stand.OnMain(() => events.ToArray()));
            // Disposing the token ends its subscription.
            _stand.OnMain(() => { token.Dispose(); return 0; });
        }

        [Fact]
        public void ARenkoChartGetsBricksOfTheAskedHeightFromTheStandInAndBuildsMoreAsTheBidMoves()
        {
            // R10 on EURUSD: bricks of 10 pips, 0.0010.
            var token = LoadedEurUsd(new RenkoFramePeriod(10));
            // Bricks as loaded, before any quote is moved.
            var loaded = _stand.OnMain(() => Bars(token));
            // Compared to 9 decimals; Abs makes up and down bricks count alike.
            Assert.All(loaded, brick => Assert.Equal(0.001, Math.Abs(brick.Close - brick.Open), 9));

            // Four and a half bricks up: the one quote builds at least two bricks, which go in after the loaded ones, each
            // opening where the one before closed (or opened, on a turn); the live brick closes at the bid.
            var (bid, ask) = _stand.Market.GetQuote(MarketData.EurUsd);
            // 450 units are 0.0045, which is four and a half bricks of 0.001.
            _stand.Market.SetQuote(MarketData.EurUsd, bid + 450, ask + 450);
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => LastClose(token)) == _stand.Market.CurrentSpotEvent(MarketData.EurUsd).Bid / 100_000.0),
                "the live brick did not follow the bid: " + _stand.OnMain(() => LastClose(token)));
            // The bricks after the move, with the live brick last.
            var grown = _stand.OnMain(() => Bars(token));
            // Example: 30 loaded bricks must grow to at least 32.
            Assert.True(grown.Count >= loaded.Count + 2, $"{loaded.Count} bricks, then {grown.Count}");
            // The live brick is left out of this check because it may be partly formed.
            Assert.All(grown.Take(grown.Count - 1), brick => Assert.Equal(0.001, Math.Abs(brick.Close - brick.Open), 9));
            // Both sides are rounded to 5 decimals, so differences smaller than a price unit do
            // not fail the comparison.
            Assert.All(Enumerable.Range(1, grown.Count - 1), i => Assert.Contains(Math.Round(grown[i].Open, 5),
                new[] { Math.Round(grown[i - 1].Close, 5), Math.Round(grown[i - 1].Open, 5) }));
            _stand.OnMain(() => { token.Dispose(); return 0; });
        }

        [Fact]
        public void ARangeChartGetsBarsOfTheAskedRangeFromTheStandIn()
        {
            // Rng5 on EURUSD: each finished bar spans 5 pips, 0.0005, from its low to its high (the last may be forming).
            var token = LoadedEurUsd(new RangeFramePeriod(5));
            // Rng5 bars as loaded. The forming last bar is left out of the range check.
            var bars = _stand.OnMain(() => Bars(token));
            // Example: a bar with low 1.08000 must have high 1.08050.
            Assert.All(bars.Take(bars.Count - 1), bar => Assert.Equal(0.0005, bar.High - bar.Low, 9));
            _stand.OnMain(() => { token.Dispose(); return 0; });
        }

        [Fact]
        public void APositionOpenedWhileTheSymbolsChartIsShownIsDrawnOnIt()
        {
            // The symbol's chart as the overview's card and the full-screen chart make it, on the app's own layout.
            var charts = _stand.OnMain(() => Resolver.Instance.Resolve<IChartRepository>());
            // The layout must be loaded before its context, options and repositories can be read
            // below.
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => charts.IsReady)), "the chart layout did not load");
            // The chart is built on the UI thread from the layout's values, the way the overview
            // card and full-screen chart build it.
            var chart = ScreenHost.OnMainThread(() =>
            {
                var layout = charts.LocalChartContext;
                // A thread-safe context for the main tools panel, using the layout's plot type,
                // options and main panel.
                var context = Resolver.Instance.Resolve<IThreadSafeChartContextFactory>().Create(null, SelectedToolsPanel.Main, null, layout.ChartPlotType,
                    (ChartOption)Resolver.Instance.Resolve<IChartSettingsPersistenceService>().Options, layout.ChartOptions, layout.MainChartPanel);
                // EURUSD at full-screen size, with pending orders shown, using the layout's
                // indicator service, drawing repository and period context.
                return Resolver.Instance.Resolve<IChartViewModelFactory>().CreateAsyncInUiThread(new ChartViewModelFactoryParameters(context, "EURUSD", null,
                    PendingOrdersVisibilityMode.Visible, ChartSize.FullScreen, ScaleToFitMode.FitPriceGraph, layout.MainThreadIndicatorService,
                    layout.MainThreadDrawingRepository, layout.ChartFramePeriodContext, layout));
            });

            // A market order, as the order screen sends it; the chart's panel makes the new position's line (with its
            // stop-loss validation, which threw and ended the app).
            var symbol = new System.Threading.Tasks.TaskCompletionSource<ISymbol>();
            // Symbol lookup finishes through a Completed event, which completes a task source this
            // thread can wait on.
            _stand.OnMain(() =>
            {
                // TrySetResult ignores a second Completed call without throwing.
                Resolver.Instance.Resolve<ISymbolRepository>().GetSymbolModelById(MarketData.EurUsd, PublicCancellationToken.None).Completed += found => symbol.TrySetResult(found.SymbolModel);
                return 0;
            });
            // Waits up to 20 seconds for the lookup.
            Assert.True(symbol.Task.Wait(TimeSpan.FromSeconds(20)), "no EURUSD");
            _stand.OnMain(() =>
            {
                // A buy of volume 1000, using the symbol's lot size to turn the volume into a
                // Size.
                Resolver.Instance.Resolve<ITradeCommandFactory>().CreateMarketOrderCommand(new MarketOrderParameter("test", TradeSide.Buy, symbol.Task.Result,
                    Size.FromVolume(1000m, symbol.Task.Result.LotSize), VwapCalculationMode.Base)).Execute();
                return 0;
            });
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.Account.Positions.Any()), "the server opened no position");
            // The newest position is the one this order opened.
            var id = _stand.Account.Positions.Last().Id;
            // The position's line must show up among the main panel's price items with the same
            // trade id. The null-conditional and "== true" keep the poll going while the panel has
            // no items yet.
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.App.OnUIThread(() =>
                    chart.PanelsCollectionViewModel.MainPanelViewModel.ChartPriceScrollables.MainThreadViewModel?.Items.OfType<IChartPositionViewModel>().Any(line => line.Trade.Id == id) == true)),
                "the chart shows no line for the new position");
            // The chart was created here, not pushed, so it is disposed here.
            _stand.App.OnUIThread(() => { chart.Dispose(); return 0; });
        }

        [Fact]
        public void AListenerOfAChartDataSourcesReadyEventIsToldWhenTheSourceBecomesReady()
        {
            // The source a chart makes for its bars, with a listener added on the UI thread as a ready monitor adds one.
            var told = new List<bool>();
            // The source is created on the UI thread over a fresh UI-thread data manager.
            var source = _stand.App.OnUIThread(() =>
            {
                var created = Resolver.Instance.Resolve<IFactory<IUIThreadDataManager, IMobileUIThreadChartDataSource>>().Create(Resolver.Instance.Resolve<IUIThreadDataManagerFactory>().Create());
                // Each notification records the source's IsReady at that moment.
                created.IsReadyChangedEvent.AddListener(new IsReadyChangedEventListener(sender => told.Add(sender.IsReady)));
                return created;
            });
            // Polls the source itself, separately from the listener.
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.App.OnUIThread(() => source.IsReady)), "the chart data source did not become ready");
            // Exactly one notification, and it reports ready, with no false notification before
            // it.
            Assert.Equal(new[] { true }, _stand.App.OnUIThread(() => told.ToArray()));
            // Releases the source and its data manager.
            _stand.App.OnUIThread(() => { source.Dispose(); return 0; });
        }

        [Fact]
        public void TickChartsGetBarsOfTheAskedTicksFromTheStandInAndTheirLastBarFollowsTheQuotes()
        {
            // T10 and T1000 on EURUSD: each bar but the forming last one holds the asked number of the stand-in's ticks.
            foreach (var ticks in new[] { TickBarVolume.Ticks10, TickBarVolume.Ticks1000 })
            {
                // Each period gets its own token, disposed at the end of its loop pass.
                var token = LoadedEurUsd(new TickFramePeriod(ticks));
                // The bars of this tick period.
                var bars = _stand.OnMain(() => Bars(token));
                // Example: with Ticks10, every finished bar has volume 10.
                Assert.All(bars.Take(bars.Count - 1), bar => Assert.Equal((double)ticks, bar.Volume));
                // The forming bar has between 1 and the asked number of ticks.
                Assert.InRange(bars[^1].Volume, 1, (double)ticks);

                // The current quote, moved up from where it is.
                var (bid, ask) = _stand.Market.GetQuote(MarketData.EurUsd);
                _stand.Market.SetQuote(MarketData.EurUsd, bid + 30, ask + 30);
                Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => LastClose(token)) == _stand.Market.CurrentSpotEvent(MarketData.EurUsd).Bid / 100_000.0),
                    ticks + ": the last bar did not follow the bid: " + _stand.OnMain(() => LastClose(token)));
                // The token is released before the next period creates its own.
                _stand.OnMain(() => { token.Dispose(); return 0; });
            }
        }

        [Fact]
        public void TheChartsSymbolNameOpensTheSymbolSheetWhoseGbpUsdRowChartsGbpUsd()
        {
            // Also sets _fullScreenChart, so Dispose closes this screen.
            var (screen, _) = FullScreenChart();
            // The symbol name view above the chart opens the symbol sheet.
            ClickOnceEnabled(screen, Mobile.Droid.miriNex.Resource.Id.chart_symbol_selector_view);
            // IsShownWithin requires both the sheet and its parent to be visible.
            Assert.True(IsShownWithin(screen, Mobile.Droid.miriNex.Resource.Id.FullScreenChart_SymbolSelectorSheet), "no symbol sheet");
            // Retries until the GBPUSD row's button exists and a click was handled, then returns
            // the screen as a non-null result.
            Assert.NotNull(_stand.App.WaitFor(() => RowButton(screen, Mobile.Droid.miriNex.Resource.Id.FullScreenChart_Symbols, "GBPUSD")?.PerformClick() == true ? screen : null));
            // The chart of the new symbol replaces the old one.
            Assert.NotNull(_stand.App.WaitFor(() => screen.View.FindViewById<ChartView>(Mobile.Droid.miriNex.Resource.Id.FullScreenChart_Chart).DataContext is ChartViewModel { ChartContext: { SymbolName: "GBPUSD" } context }
                && context.UIThreadDataManager.RecordCount > 0 && context.UIThreadDataManager.Close[context.UIThreadDataManager.RecordCount - 1] > 1.2 ? context : null));
        }

        [Fact]
        public void TheCrosshairToolsTurnTheDistanceMeasureOnAndTheCrosshairOff()
        {
            // Opens EURUSD's chart and waits for its bars.
            var (screen, _) = FullScreenChart();
            // Turns the crosshair on.
            ClickOnceEnabled(screen, Mobile.Droid.miriNex.Resource.Id.FullScreenChart_CrosshairButton);
            // The crosshair tools are expected to replace the main tools.
            Assert.True(IsShownWithin(screen, Mobile.Droid.miriNex.Resource.Id.FullScreenChart_CrosshairTools), "no crosshair tools");
            // Waits only 1 second, since the main tools should already be gone once the crosshair
            // tools show.
            Assert.False(IsShownWithin(screen, Mobile.Droid.miriNex.Resource.Id.FullScreenChart_MainTools, 1));
            // Turns on the distance measure; its Off button then becomes visible.
            ClickOnceEnabled(screen, Mobile.Droid.miriNex.Resource.Id.FullScreenChart_DistanceMeasureOnButton);
            Assert.True(IsShownWithin(screen, Mobile.Droid.miriNex.Resource.Id.FullScreenChart_DistanceMeasureOffButton), "the distance measure did not turn on");
            // Turning the crosshair off brings the main tools back.
            ClickOnceEnabled(screen, Mobile.Droid.miriNex.Resource.Id.FullScreenChart_CrosshairOffButton);
            Assert.True(IsShownWithin(screen, Mobile.Droid.miriNex.Resource.Id.FullScreenChart_MainTools), "the crosshair did not turn off");
        }

        [Fact]
        public void ASelectedPositionLineClosesThePositionAndASelectedOrderLineCancelsTheOrder()
        {
            // EURUSD's screen; its Dispose removes drawings and closes it.
            var (screen, chart) = FullScreenChart();
            // Bid 1.085 and ask 1.0851, so the buy limit at 1.08 below lies under the ask.
            _stand.Market.SetQuote(MarketData.EurUsd, 108_500, 108_510);
            // Looked up by name through the app's symbol repository.
            var symbol = Symbol("EURUSD");
            _stand.OnMain(() =>
            {
                var commands = Resolver.Instance.Resolve<ITradeCommandFactory>();
                commands.CreateMarketOrderCommand(new MarketOrderParameter("test", TradeSide.Buy, symbol, Size.FromVolume(1000m, symbol.LotSize), VwapCalculationMode.Base)).Execute();
                // A buy limit at 1.08000 of the same size. The nulls leave its other optional
                // parameters unset.
                commands.CreateLimitPendingOrderCommand("test", symbol, Size.FromVolume(1000m, symbol.LotSize), 1.08000m, TradeSide.Buy, null, null, null, null, null).Execute();
                return 0;
            });
            // Both the position and the order must be on the server before their lines can be
            // touched.
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.Account.Positions.Any() && _stand.Account.Orders.Any()), "the server opened no position or order");
            // The newest of each belongs to this test.
            var (positionId, orderId) = (_stand.Account.Positions.Last().Id, _stand.Account.Orders.Last().Id);

            // Touches the position's line at its drawn bounds.
            TouchLine(screen, item => item is IChartPositionViewModel { Trade: { } position } && position.Id == positionId);
            // Selecting the position brings up its tools.
            Assert.True(IsShownWithin(screen, Mobile.Droid.miriNex.Resource.Id.FullScreenChart_PositionTools), "no position tools");
            // The close is asked for from the position tools.
            ClickOnceEnabled(screen, Mobile.Droid.miriNex.Resource.Id.FullScreenChart_PositionCloseButton);
            // The close asks first (quick trade is off).
            Assert.NotNull(_stand.App.WaitFor(() => Views(Android.App.ActivityThread.Top.Window.DecorView)
                .FirstOrDefault(button => (button as Android.Widget.Button)?.Text == Mobile.LocalizedStrings.MobileStrings.Yes) is { } yes && yes.PerformClick() ? yes : null));
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.Account.Positions.All(p => p.Id != positionId)), "the position stayed open");

            // The order's line is picked the same way, by the order id.
            TouchLine(screen, item => item is Mobile.ViewModels.Chart.Trades.PendingOrders.IChartPendingOrderViewModel { Trade: { } order } && order.Id == orderId);
            // Selecting the order brings up the order tools.
            Assert.True(IsShownWithin(screen, Mobile.Droid.miriNex.Resource.Id.FullScreenChart_OrderTools), "no order tools");
            // Cancelling asks no question here; the server must drop the order.
            ClickOnceEnabled(screen, Mobile.Droid.miriNex.Resource.Id.FullScreenChart_OrderCancelButton);
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.Account.Orders.All(o => o.Id != orderId)), "the order stayed");
        }

        [Fact]
        public void AnAlertMadeAtAHorizontalLineIsEditedAndRemovedThroughTheAlertsTools()
        {
            // EURUSD's chart, plus the chart view model used to reach its context.
            var (screen, chart) = FullScreenChart();
            // A horizontal line placed at the chart's middle, as the drawings sheet places it.
            ClickOnceEnabled(screen, Mobile.Droid.miriNex.Resource.Id.FullScreenChart_DrawingsButton);
            // The horizontal line button starts placing a prototype that follows the finger.
            ClickOnceEnabled(screen, Mobile.Droid.miriNex.Resource.Id.FullScreenChart_AddHorizontalLineButton);
            // Waits for the prototype to show up in the UI-thread repository before touching.
            Assert.NotNull(_stand.App.WaitFor(() => chart.ChartContext.UIThreadDrawingRepository.Items.FirstOrDefault(drawing => drawing.IsPrototype && drawing.DrawingType == Mobile.Domain.Drawings.UIThreadDrawingType.HorizontalLine)));
            // A null bounds makes Touch hit the middle of the grid area, which fixes the line's
            // single point.
            _stand.App.OnUIThread(() => Touch(screen.View.FindViewById(Mobile.Droid.miriNex.Resource.Id.main_panel_grid_area), null));
            // The first drawing offers its set-up: OK.
            Assert.NotNull(_stand.App.WaitFor(() => Views(Android.App.ActivityThread.Top.Window.DecorView)
                .FirstOrDefault(button => button.Id == Mobile.Droid.miriNex.Resource.Id.ListPage_Button3) is { } ok && ok.PerformClick() ? ok : null));
            // The placed line is not a prototype and was not among the ids recorded when the
            // screen opened.
            var line = _stand.App.WaitFor(() => chart.ChartContext.UIThreadDrawingRepository.Items.FirstOrDefault(drawing => !drawing.IsPrototype && !_drawingsBefore.Contains(drawing.DrawingId)));
            Assert.NotNull(line);
            // The line selected, its tools' alert command opens the sheet that makes an alert at its price.
            _stand.App.OnUIThread(() =>
            {
                // Selection and the open sheet are context values, and the alert command sets them
                // the same way.
                var context = chart.ChartContext.ThreadSafeChartContext;
                // Selects the line first, since the sheet makes the alert at the selected line's
                // price.
                context.SelectedDrawingIdContext.SetValue(line.DrawingId);
                // Opens the create-alert sheet as the line tools' alert command does.
                context.SelectedSheetContext.SetValue(ChartSheetKind.CreatePriceAlert);
                return 0;
            });
            // The sheet is shown once its view and its parent are visible.
            Assert.True(IsShownWithin(screen, Mobile.Droid.miriNex.Resource.Id.FullScreenChart_CreatePriceAlertSheet), "no sheet to create an alert");
            // The bid's button names its condition (above or below the line) once a quote is there.
            var (bid, ask) = _stand.Market.GetQuote(MarketData.EurUsd);
            // One unit of 0.00001, just enough to send a new quote.
            _stand.Market.SetQuote(MarketData.EurUsd, bid + 1, ask + 1);
            Assert.NotNull(_stand.App.WaitFor(() => screen.View.FindViewById<Android.Widget.Button>(Mobile.Droid.miriNex.Resource.Id.FullScreenChart_CreateBidPriceAlertButton) is { } button
                && button.Text != Mobile.LocalizedStrings.MobileStrings.Bid ? button : null));
            // The line goes once the alert is made.
            ClickOnceEnabled(screen, Mobile.Droid.miriNex.Resource.Id.FullScreenChart_LeaveHorizontalLineCheckBox);
            // The checkbox clicked above decides whether the line stays; the create click then
            // makes the alert.
            ClickOnceEnabled(screen, Mobile.Droid.miriNex.Resource.Id.FullScreenChart_CreateBidPriceAlertButton);
            // Set inside the wait below, so the assertions after it can use the found alert.
            PriceAlert alert = null;
            // The newest EURUSD alert on the server is the one just made.
            Assert.True(TradingStandInFixture.WaitFor(() => (alert = Alerts().LastOrDefault(a => a.SymbolName == "EURUSD")) != null), "no alert on the server");

            // The line was taken off the chart after the alert was made.
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.App.OnUIThread(() => chart.ChartContext.UIThreadDrawingRepository.Items.All(drawing => drawing.DrawingId != line.DrawingId))), "the line stayed");
            // A touch off the line leaves its tools; one on the alert's line picks the alert.
            _stand.App.OnUIThread(() => Touch(screen.View.FindViewById(Mobile.Droid.miriNex.Resource.Id.main_panel_grid_area), Mobile.ViewModels.Chart.Geometry.Bounds.CreateByCoordinateAndSize(10, 5, 0, 0)));
            // DragOrZoom mode means nothing is selected anymore.
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.App.OnUIThread(() => chart.ChartContext.Mode.Value == ChartMode.DragOrZoom)), "the line stayed selected");
            // The alert's line is picked by the alert's id.
            TouchLine(screen, item => item is Mobile.ViewModels.Chart.PriceAlerts.IChartPriceAlertViewModel && item.DomainObjectWithId.Id == alert.Id);
            // Picking the alert brings up its tools.
            Assert.True(IsShownWithin(screen, Mobile.Droid.miriNex.Resource.Id.FullScreenChart_PriceAlertTools), "no alert tools");
            // Edit opens the sheet with the price field.
            ClickOnceEnabled(screen, Mobile.Droid.miriNex.Resource.Id.FullScreenChart_PriceAlertEditButton);
            Assert.True(IsShownWithin(screen, Mobile.Droid.miriNex.Resource.Id.FullScreenChart_EditPriceAlertPrice), "no sheet to edit the alert");
            // The field is read on the UI thread, where the Text and Error calls below also run.
            var field = _stand.App.OnUIThread(() => screen.View.FindViewById<Android.Widget.EditText>(Mobile.Droid.miriNex.Resource.Id.FullScreenChart_EditPriceAlertPrice));
            // An emptied price is refused: the field says so and the alert keeps its price.
            Assert.Equal(alert.Price / 100_000m, _stand.App.OnUIThread(() => decimal.Parse(field.Text, System.Globalization.CultureInfo.InvariantCulture)));
            _stand.App.OnUIThread(() => field.Text = "");
            // An empty price sets an error on the field.
            Assert.NotNull(_stand.App.OnUIThread(() => field.Error));
            // 1.2 becomes 120000 on the server.
            _stand.App.OnUIThread(() => field.Text = "1.2");
            // Single also checks that the alert's id is still unique on the server.
            Assert.True(TradingStandInFixture.WaitFor(() => Alerts().Single(a => a.Id == alert.Id).Price == 120_000), "the alert's price did not change");

            // The chart's selected alert takes the new price (the repository made it anew, and its Duplicate copied the old price).
            var selection = chart.ChartContext.ThreadSafeChartContext.SelectedPriceScrollableItemContext;
            // Set inside the wait, then removed at the end of the test.
            Mobile.Domain.CId.EmailAlerts.IPriceAlert edited = null;
            // The selected value is read on the main thread, and its Price must become 1.2.
            Assert.True(TradingStandInFixture.WaitFor(() => (edited = _stand.OnMain(() => selection.MainThreadValue as Mobile.Domain.CId.EmailAlerts.IPriceAlert))?.Price == 1.2m), "the selected alert kept its old price");
            // The line's view model also moves to 1.2, not only the domain object.
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.App.OnUIThread(() => chart.PanelsCollectionViewModel.MainPanelViewModel.ChartPriceScrollables.MainThreadViewModel?.Items
                .OfType<Mobile.ViewModels.Chart.PriceAlerts.IChartPriceAlertViewModel>().Any(line => line.DomainObjectWithId.Id == alert.Id && line.Price == 1.2) == true)), "the alert's line stayed at its old price");
            // Duplicate makes a new alert from the selected one.
            ClickOnceEnabled(screen, Mobile.Droid.miriNex.Resource.Id.FullScreenChart_PriceAlertDuplicateButton);
            // Set inside the wait, so the checks after it use the found copy.
            PriceAlert copy = null;
            // A newer alert has a higher id than the original.
            Assert.True(TradingStandInFixture.WaitFor(() => (copy = Alerts().FirstOrDefault(a => a.Id > alert.Id)) != null), "no copy on the server");
            // Between 1.19 and 1.21, so the copy sits near the edited price of 1.2.
            Assert.InRange(copy.Price, 119_000, 121_000);
            // The copy, selected, is removed: its tools go with it.
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => selection.MainThreadValue?.Id) == copy.Id), "the copy is not selected");
            // Remove acts on the selected alert, which is now the copy.
            ClickOnceEnabled(screen, Mobile.Droid.miriNex.Resource.Id.FullScreenChart_PriceAlertRemoveButton);
            // The copy is gone from the server.
            Assert.True(TradingStandInFixture.WaitFor(() => Alerts().All(a => a.Id != copy.Id)), "the copy stayed");
            // Removing the selected alert brings back the main tools.
            Assert.True(IsShownWithin(screen, Mobile.Droid.miriNex.Resource.Id.FullScreenChart_MainTools), "the removed alert's tools stayed");

            // The edited alert is removed through the service, since the server had no alert
            // before this test.
            _stand.OnMain(() => Resolver.Instance.Resolve<Mobile.Domain.CId.EmailAlerts.IPriceAlertService>().RemovePriceAlertAsync(edited, PublicCancellationToken.None));
            // The original alert is gone from the server as well.
            Assert.True(TradingStandInFixture.WaitFor(() => Alerts().All(a => a.Id != alert.Id)), "the alert stayed");
        }

        [Fact]
        public void TheCrosshairsDistanceMeasureShowsADistanceThatFollowsADrag()
        {
            // The crosshair on (at the chart's middle), then the measure from it, whose point a drag moves.
            var (screen, chart) = FullScreenChart();
            // Turns the crosshair on at the chart's middle.
            ClickOnceEnabled(screen, Mobile.Droid.miriNex.Resource.Id.FullScreenChart_CrosshairButton);
            // Pixel coordinates show the crosshair has been placed.
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.App.OnUIThread(() => chart.PanelsCollectionViewModel.MainPanelViewModel.CrosshairToolPanelViewModel.PrimaryCrosshairPanelViewModel.PixelCoordinates != null)),
                "no crosshair");
            // Turns the distance measure on from the crosshair.
            ClickOnceEnabled(screen, Mobile.Droid.miriNex.Resource.Id.FullScreenChart_DistanceMeasureOnButton);
            // Reads the shown text on the UI thread, trimmed, so a blank value compares equal to
            // "".
            string Distance() => _stand.App.OnUIThread(() => screen.View.FindViewById<TextView>(Mobile.Droid.miriNex.Resource.Id.FullScreenChart_DistanceText).Text.Trim());
            // Set inside the wait, to compare against after the drag.
            string shown = null;
            // A non-empty distance means the measure has a value.
            Assert.True(TradingStandInFixture.WaitFor(() => (shown = Distance()) != ""), "no distance");
            // Moves the measure's point 120 pixels left and 60 down from the area's middle.
            Drag(screen, -120, 60);
            // The shown distance must differ from the value before the drag.
            Assert.True(TradingStandInFixture.WaitFor(() => Distance() != shown), "the distance stayed " + shown);
            // Turns the crosshair off before Dispose closes the screen.
            ClickOnceEnabled(screen, Mobile.Droid.miriNex.Resource.Id.FullScreenChart_CrosshairOffButton);
        }

        /// <summary>The user's price alerts on the stand-in hub.</summary>
        private List<PriceAlert> Alerts()
        {
            // The server state is locked while the list is copied, so the caller can go through
            // the copy after the lock is released.
            lock (_stand.Server.State)
                return _stand.Server.State.FindUser(TradingStandInFixture.Email).Hub.PriceAlerts.ToList();
        }

        /// <summary>EURUSD's full-screen chart as a symbol's row opens it (the chart tutorial offered before), with its chart once its bars are there.</summary>
        private (PhoneFullScreenChartView Screen, ChartViewModel Chart) FullScreenChart()
        {
            // The app's chart repository, whose layout the screen is built on.
            var charts = _stand.OnMain(() => Resolver.Instance.Resolve<IChartRepository>());
            // The layout must be loaded before it can be set up below.
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => charts.IsReady)), "the chart layout did not load");
            // EURUSD as the app's repository returns it.
            var symbol = Symbol("EURUSD");
            // Recorded before the screen opens, for Dispose and for finding drawings placed later.
            _drawingsBefore = DrawingIds();
            // Stored in the field as well, so Dispose closes this screen even if a later assertion
            // fails.
            var viewModel = _fullScreenChart = ScreenHost.OnMainThread(() =>
            {
                // Marks the tutorial as shown, as the summary above says.
                Resolver.Instance.Resolve<IChartTutorialPersistenceService>().IsShown = true;
                var layout = charts.LocalChartContext;
                // The layout is switched to this symbol before the chart is created on it.
                layout.SymbolName = symbol.Name;
                // The factory builds the screen's view model from the layout and a symbol context.
                var created = Resolver.Instance.Resolve<Core.Container.IFactory<IChartJsonContext, ISymbolContext, IPhoneFullScreenChartViewModel>>()
                    .Create(layout, Resolver.Instance.Resolve<ISymbolContextFactoryWithoutLifetimeScope>().CreateForSymbol(symbol));
                // Not awaited here; the wait for bars below covers its completion.
                created.InitializeAsync(new FullScreenChartViewModelParameters { IsSymbolTradeAvailable = true, ShowPositionsAndOrdersOptions = true });
                // Pushing puts the screen on the back stack, and Android then shows its fragment.
                Resolver.Instance.Resolve<Mobile.ViewModels.Services.Navigation.INavigationService>().Push(created);
                return System.Threading.Tasks.Task.FromResult(created);
            });
            // The fragment bound to this view model, once its view exists.
            var screen = _stand.App.WaitFor(() => ((AndroidX.Fragment.App.FragmentActivity)Android.App.ActivityThread.Top).SupportFragmentManager.Fragments
                .OfType<PhoneFullScreenChartView>().FirstOrDefault(shown => shown.View != null && shown.DataContext == viewModel));
            Assert.NotNull(screen);
            // Waits up to 40 seconds for the chart's view model to be EURUSD with at least one
            // bar.
            var chart = _stand.App.WaitFor(() => screen.View.FindViewById<ChartView>(Mobile.Droid.miriNex.Resource.Id.FullScreenChart_Chart).DataContext as ChartViewModel is { } shown
                && shown.ChartContext.UIThreadDataManager.RecordCount > 0 && shown.ChartContext.SymbolName == "EURUSD" ? shown : null, 40);
            Assert.NotNull(chart);
            return (screen, chart);
        }

        /// <summary>
        /// Retries until the view is enabled and a click handler ran. A handled click returns the
        /// view, which counts as found.
        /// </summary>
        private void ClickOnceEnabled(PhoneFullScreenChartView screen, int id) =>
            Assert.True(_stand.App.WaitFor(() => screen.View.FindViewById(id) is { Enabled: true } view && view.PerformClick() ? view : null) != null, "nothing to click");

        /// <summary>
        /// The view and its direct parent must both be visible. The default wait is 20 seconds.
        /// </summary>
        private bool IsShownWithin(PhoneFullScreenChartView screen, int id, int seconds = 20) =>
            _stand.App.WaitFor(() => screen.View.FindViewById(id) is { Visibility: Android.Views.ViewStates.Visible } view && view.Parent is Android.Views.View { Visibility: Android.Views.ViewStates.Visible } ? view : null, seconds) != null;

        /// <summary>The button of a list's row that shows that title.</summary>
        private static Android.Widget.Button RowButton(PhoneFullScreenChartView screen, int list, string title)
        {
            // Walks the rows the list has laid out. When no row has that title the result is null,
            // so callers poll.
            var rows = screen.View.FindViewById<Android.Views.ViewGroup>(list);
            return Enumerable.Range(0, rows.ChildCount).Select(rows.GetChildAt)
                .FirstOrDefault(row => row.FindViewById<Android.Widget.TextView>(Mobile.Droid.miriNex.Resource.Id.TextRow_Title)?.Text == title)
                ?.FindViewById<Android.Widget.Button>(Mobile.Droid.miriNex.Resource.Id.TextRow_Button);
        }

        /// <summary>A finger down and up on the chart's area where the line is, as a user picks it.</summary>
        private void TouchLine(PhoneFullScreenChartView screen, Func<IChartPriceScrollableViewModel, bool> line)
        {
            // Waits for the matching item with a non-zero height, then touches the middle of its
            // bounds. If the wait fails, the message lists each item's type, id, top and height.
            Assert.True(_stand.App.WaitFor(() => (screen.View.FindViewById<ChartView>(Mobile.Droid.miriNex.Resource.Id.FullScreenChart_Chart).DataContext as ChartViewModel)?
                .PanelsCollectionViewModel.MainPanelViewModel.ChartPriceScrollables.MainThreadViewModel?.Items.FirstOrDefault(line) is { } item
                && item.Bounds.Height > 0 ? Touch(screen.View.FindViewById(Mobile.Droid.miriNex.Resource.Id.main_panel_grid_area), item.Bounds) : null) != null,
                "no line: " + _stand.App.OnUIThread(() => string.Join(", ", (screen.View.FindViewById<ChartView>(Mobile.Droid.miriNex.Resource.Id.FullScreenChart_Chart).DataContext as ChartViewModel)?
                    .PanelsCollectionViewModel.MainPanelViewModel.ChartPriceScrollables.MainThreadViewModel?.Items.Select(i => i.GetType().Name + " " + i.DomainObjectWithId.Id + " " + i.Bounds.Top + "/" + i.Bounds.Height) ?? new string[0])));
        }

        /// <summary>
        /// Depth first: each group comes before its children, and a leaf view yields only itself.
        /// </summary>
        private static IEnumerable<Android.Views.View> Views(Android.Views.View view) =>
            view is Android.Views.ViewGroup group ? Enumerable.Range(0, group.ChildCount).SelectMany(i => Views(group.GetChildAt(i))).Prepend(view) : new[] { view };

        /// <summary>
        /// A tap at the middle of the given bounds, or at the area's middle when none are given.
        /// </summary>
        private static object Touch(Android.Views.View area, Mobile.ViewModels.Chart.Geometry.Bounds? at)
        {
            // Both events use this clock as their down time.
            var time = Environment.TickCount64;
            // Example: bounds at left 10 and top 5 with zero size give x 10 and y 5.
            float x = at == null ? area.Width / 2f : (float)(at.Value.Left + at.Value.Width / 2), y = at == null ? area.Height / 2f : (float)(at.Value.Top + at.Value.Height / 2);
            // Down, then Up 50 ms later at the same place, so the chart reads it as a tap.
            area.DispatchTouchEvent(Android.Views.MotionEvent.Obtain(time, time, Android.Views.MotionEventActions.Down, x, y, 0));
            area.DispatchTouchEvent(Android.Views.MotionEvent.Obtain(time, time + 50, Android.Views.MotionEventActions.Up, x, y, 0));
            // The non-null result ends WaitFor in TouchLine.
            return area;
        }

        private ISymbol Symbol(string name)
        {
            // Completed by the lookup's Completed event.
            var found = new System.Threading.Tasks.TaskCompletionSource<ISymbol>();
            _stand.OnMain(() =>
            {
                // TrySetResult so a second Completed call does not throw.
                Resolver.Instance.Resolve<ISymbolRepository>().GetSymbolModelByName(name, PublicCancellationToken.None).Completed += result => found.TrySetResult(result.SymbolModel);
                return 0;
            });
            // Waits up to 20 seconds, then returns the looked-up symbol.
            Assert.True(found.Task.Wait(TimeSpan.FromSeconds(20)), "no " + name);
            return found.Task.Result;
        }

        // The full-screen chart's drawings: each placed as the app places it, by touches on the chart.

        [Fact]
        public void APlacedTrendLinesWidthIsSetInItsStyleSheet() => OnFullScreenEurUsd((view, chart, drawings) =>
        {
            // Two points; the cast to IMainThreadBeam gives access to LineWidth.
            var line = (IMainThreadBeam)Place(view, drawings, Resource.Id.FullScreenChart_AddTrendLineButton, 2);
            // The details button opens the style sheet for the selected drawing.
            Click(view, Resource.Id.FullScreenChart_DrawingDetailsButton);
            // The first group is the line width; its field sets it.
            Tap(Row(view, Resource.Id.FullScreenChart_DrawingDetails, 0));
            // The first field of the opened group gets 3.
            Type(Row(view, Resource.Id.FullScreenChart_DrawingDetailsFields, 0), "3");
            // The width is read from the domain drawing on the main thread.
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => line.LineWidth) == 3), "the width stayed " + _stand.OnMain(() => line.LineWidth));
        });

        [Fact]
        public void APlacedTrendLinesPointIsSetByPriceAndTimeAndABadPriceIsRefused() => OnFullScreenEurUsd((view, chart, drawings) =>
        {
            // Two points; the cast to IMainThreadBeam gives access to its start and end points.
            var line = (IMainThreadBeam)Place(view, drawings, Resource.Id.FullScreenChart_AddTrendLineButton, 2);
            // Opens the coordinates sheet for the selected line.
            Click(view, Resource.Id.FullScreenChart_DrawingCoordinatesButton);
            // The point's fields: its time, then its price.
            Type(Row(view, Resource.Id.FullScreenChart_DrawingCoordinateFields, 1), "1.07");
            // Either point may have taken the typed price.
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => new[] { line.StartPoint.Price, line.EndPoint.Price }).Contains(1.07)), "no point at 1.07");
            // The typed time is in the user's time zone. It is converted to UTC to compare with
            // the points' DateTime.
            var at = _stand.OnMain(() => Resolver.Instance.Resolve<IUserTimeService>().UserTimeToUtc(new DateTime(2026, 12, 14, 10, 0, 0)));
            // The first field is the time, typed in the same form the conversion above uses.
            Type(Row(view, Resource.Id.FullScreenChart_DrawingCoordinateFields, 0), "2026-12-14 10:00");
            // Either point may have taken the typed time.
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => new[] { line.StartPoint.DateTime, line.EndPoint.DateTime }).Contains(at)), "no point at " + at);

            // The price field's row, kept for reading its error.
            var price = Row(view, Resource.Id.FullScreenChart_DrawingCoordinateFields, 1);
            // A price that is not a number is refused, with the price's range as its error.
            Type(price, "abc");
            // The row's number field shows an error.
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.App.OnUIThread(() => price.FindViewById<EditText>(Resource.Id.NumberParameterRow_Value).Error) != null), "abc was not refused");
            // The refused text left the point at 1.07.
            Assert.Contains(1.07, _stand.OnMain(() => new[] { line.StartPoint.Price, line.EndPoint.Price }));
        });

        [Fact]
        public void ADuplicatedTrendLineIsListedBesideItsOriginal() => OnFullScreenEurUsd((view, chart, drawings) =>
        {
            // The drawing whose copy is expected.
            var line = Place(view, drawings, Resource.Id.FullScreenChart_AddTrendLineButton, 2);
            // The count of trend lines before the duplicate.
            var lines = _stand.OnMain(() => drawings.Items.Count(d => d.DrawingType == DrawingType.TrendLine));
            // Duplicate acts on the selected drawing, which is the line just placed.
            Click(view, Resource.Id.FullScreenChart_DrawingDuplicateButton);
            // Exactly one more trend line, for example 1 becomes 2.
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => drawings.Items.Count(d => d.DrawingType == DrawingType.TrendLine)) == lines + 1), "no copy was listed");
            // The original stays in the repository next to its copy.
            Assert.Contains(line, _stand.OnMain(() => drawings.Items.ToList()));
        });

        [Fact]
        public void ARotatedTrendLineTurns() => OnFullScreenEurUsd((view, chart, drawings) =>
        {
            // Two points; the cast gives access to the points for the rotation check.
            var line = (IMainThreadBeam)Place(view, drawings, Resource.Id.FullScreenChart_AddTrendLineButton, 2);
            // A line of one point only (a drag the chart took before it was laid out) turns into itself: its end is set apart.
            var points = _stand.OnMain(() =>
            {
                // The end is moved 0.001 above the start.
                line.EndPoint.Price = line.StartPoint.Price + 0.001;
                // Two hours after the start. The null-conditional keeps a null time as it is.
                line.EndPoint.DateTime = line.StartPoint.DateTime?.AddHours(2);
                // A snapshot of both points, compared against after each tap.
                return (line.StartPoint.Price, line.EndPoint.Price, line.StartPoint.DateTime, line.EndPoint.DateTime);
            });
            // A tap can land while the tools panel still takes in the new selection; a quarter turn more still differs.
            var turned = false;
            // Up to three taps; the loop stops at the first one that turns the line.
            for (var taps = 0; taps < 3 && !turned; taps++)
            {
                Click(view, Resource.Id.FullScreenChart_DrawingRotateClockwiseButton);
                // Tuple inequality compares each element, so any changed price or time counts.
                // Each wait lasts 5 seconds.
                turned = TradingStandInFixture.WaitFor(() => _stand.OnMain(() => (line.StartPoint.Price, line.EndPoint.Price, line.StartPoint.DateTime, line.EndPoint.DateTime)) != points, 5);
            }

            Assert.True(turned, $"the line did not turn from {points}");
        });

        [Fact]
        public void ATextDrawingShowsItsTypedText() => OnFullScreenEurUsd((view, chart, drawings) =>
        {
            // A text drawing placed with two points.
            var text = (IMainThreadText)Place(view, drawings, Resource.Id.FullScreenChart_AddTextButton, 2);
            // The details button shows the text field.
            Click(view, Resource.Id.FullScreenChart_DrawingDetailsButton);
            // The text field must be visible before its text is set.
            Assert.True(TradingStandInFixture.WaitFor(() => Shown(view, Resource.Id.FullScreenChart_DrawingText)), "no text field");
            // Setting Text as typing does; the drawing then takes the value.
            _stand.App.OnUIThread(() => view.View.FindViewById<EditText>(Resource.Id.FullScreenChart_DrawingText).Text = "Support");
            // The domain drawing holds the typed text.
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => text.Text) == "Support"), "the text is " + _stand.OnMain(() => text.Text));
        });

        [Fact]
        public void APlacedTrendLinesColourIsPickedInItsStyleSheetWhoseColourSwatchFollowsIt() => OnFullScreenEurUsd((view, chart, drawings) =>
        {
            // Placed as a drawing with lines, which gives access to Argb.
            var line = (IMainThreadDrawingWithLines)Place(view, drawings, Resource.Id.FullScreenChart_AddTrendLineButton, 2);
            // Opens the style sheet for the selected line.
            Click(view, Resource.Id.FullScreenChart_DrawingDetailsButton);
            // The colour's swatch shows the line's colour; a tap on it offers the palette, where another colour is chosen.
            var swatch = _stand.App.WaitFor(() => Views(view.View.FindViewById(Resource.Id.FullScreenChart_DrawingDetails)).OfType<Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Drawings.DrawingParametersSheetColorParameterView>().FirstOrDefault());
            // The swatch's tint matches the line's colour.
            Assert.Equal(_stand.OnMain(() => line.Argb), Tint(swatch));
            // A tap on the swatch opens the palette rows.
            Tap(swatch);
            // The first palette row with a Choose button whose title is not the line's current
            // colour.
            var other = _stand.App.WaitFor(() => Views(view.View.FindViewById(Resource.Id.FullScreenChart_DrawingDetailsFields)).FirstOrDefault(row => row.FindViewById<Button>(Resource.Id.TextRow_Button)?.Text == "Choose"
                && row.FindViewById<TextView>(Resource.Id.TextRow_Title).Text != line.Argb.ToString()));
            // The chosen colour's title, compared as a string below.
            var colour = _stand.App.OnUIThread(() => other.FindViewById<TextView>(Resource.Id.TextRow_Title).Text);
            // Choose applies that colour.
            Click(other, Resource.Id.TextRow_Button);
            // Both the line and the swatch take the new colour.
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => line.Argb.ToString()) == colour && Tint(swatch).ToString() == colour), $"the line is {_stand.OnMain(() => line.Argb)}, not {colour}");
        });

        [Fact]
        public void AFibonacciRetracementsAndAFansLevelsAreListedOnTheirLevelsSheetsWhereARowShowsOrHidesItsLevel() => OnFullScreenEurUsd((view, chart, drawings) =>
        {
            // A Fibonacci retracement placed with two points.
            var retracement = (Mobile.Domain.Drawings.Levels.IDrawingWithLevels)Place(view, drawings, Resource.Id.FullScreenChart_AddFibonacciRetracementButton, 2);
            // Opens its levels sheet.
            Click(view, Resource.Id.FullScreenChart_DrawingLevelsButton);
            // The levels sheet must be visible before its rows are read.
            Assert.True(TradingStandInFixture.WaitFor(() => Shown(view, Resource.Id.FullScreenChart_DrawingLevels)), "no levels sheet");
            // A row a level: its percentage, whether it shows, and a button that shows or hides it.
            var row = Row(view, Resource.Id.FullScreenChart_DrawingLevels, 1);
            // The level shown in the second row.
            var level = _stand.OnMain(() => retracement.Levels[1]);
            // Whether it shows now, so the click below must toggle it.
            var shown = _stand.OnMain(() => level.IsDisplayed);
            // The row's title is the level's percentage as text.
            Assert.Equal(_stand.OnMain(() => level.Percentage).ToString(), _stand.App.OnUIThread(() => row.FindViewById<TextView>(Resource.Id.TextRow_Title).Text));
            // The row's button shows or hides the level.
            Click(row, Resource.Id.TextRow_Button);
            // The level's IsDisplayed toggled.
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => level.IsDisplayed) != shown), "the level was not shown or hidden");

            // A fan's sheet has its price levels, then its time levels; the price levels are listed at first.
            Click(view, Resource.Id.FullScreenChart_HideSheetButton);
            // A Fibonacci fan placed with two points.
            var fan = (Mobile.Domain.Drawings.FibonacciFan.IMainThreadFibonacciFan)Place(view, drawings, Resource.Id.FullScreenChart_AddFibonacciFanButton, 2);
            // Opens the fan's price and time levels sheet.
            Click(view, Resource.Id.FullScreenChart_DrawingLevelsButton);
            // The price and time levels sheet must be visible before its rows are read.
            Assert.True(TradingStandInFixture.WaitFor(() => Shown(view, Resource.Id.FullScreenChart_PriceTimeLevelsSheet)), "no price and time levels sheet");
            // The second row of its fields.
            var fanRow = Row(view, Resource.Id.FullScreenChart_PriceTimeLevelFields, 1);
            // That row matches the fan's second price level, which shows the price levels are
            // listed first.
            Assert.Equal(_stand.OnMain(() => fan.PriceLevels[1].Percentage).ToString(), _stand.App.OnUIThread(() => fanRow.FindViewById<TextView>(Resource.Id.TextRow_Title).Text));
        });

        [Fact]
        public void APlacedTrendLinesCustomColourIsPickedOnTheHueScaleAndTheColourAreaAndApplied() => OnFullScreenEurUsd((view, chart, drawings) =>
        {
            // A trend line placed with two points.
            var line = (IMainThreadDrawingWithLines)Place(view, drawings, Resource.Id.FullScreenChart_AddTrendLineButton, 2);
            // Opens the style sheet.
            Click(view, Resource.Id.FullScreenChart_DrawingDetailsButton);
            // Tapping the colour swatch opens the palette.
            Tap(_stand.App.WaitFor(() => Views(view.View.FindViewById(Resource.Id.FullScreenChart_DrawingDetails)).OfType<Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Drawings.DrawingParametersSheetColorParameterView>().FirstOrDefault()));
            // The palette row whose button says Custom opens the custom colour page.
            Click(_stand.App.WaitFor(() => Views(view.View.FindViewById(Resource.Id.FullScreenChart_DrawingDetailsFields)).FirstOrDefault(row => row.FindViewById<Button>(Resource.Id.TextRow_Button)?.Text == "Custom")), Resource.Id.TextRow_Button);
            // The custom page starts on the line's colour; a touch on the hue scale, then one in the colour area, each changes it.
            var page = _stand.App.WaitFor(() => (Android.App.ActivityThread.Top as AndroidX.Fragment.App.FragmentActivity)?.SupportFragmentManager.Fragments.OfType<CustomColorPickerView>().FirstOrDefault(f => f.View != null));
            // The colour the page shows, read from its tint. A missing tint list reads as 0.
            Core.Tools.System.Argb Current() => Core.Tools.System.Argb.FromArgbHex((uint)_stand.App.OnUIThread(() => page.View.FindViewById<ImageView>(Resource.Id.CustomColorPicker_Current).ImageTintList?.DefaultColor ?? 0));
            // The line's colour, which the page shows at first.
            var current = _stand.OnMain(() => line.Argb);
            // The page shows the line's colour before any touch.
            Assert.True(TradingStandInFixture.WaitFor(() => Current() == current), $"the page shows {Current()}, not {current}");
            // Touches the hue scale at 20% across and 50% down, then the colour area at 70% across
            // and 30% down.
            foreach (var (picker, x, y) in new[] { (Resource.Id.CustomColorPicker_Scale, 0.2, 0.5), (Resource.Id.CustomColorPicker_Area, 0.7, 0.3) })
            {
                // Each touch is sent on the UI thread.
                _stand.App.OnUIThread(() =>
                {
                    // The picker the touch goes to.
                    var touched = page.View.FindViewById(picker);
                    // Zero-size bounds make Touch hit exactly that point.
                    return Touch(touched, Mobile.ViewModels.Chart.Geometry.Bounds.CreateByRectCoordinates(touched.Width * x, touched.Height * y, touched.Width * x, touched.Height * y));
                });
                // Each touch changes the shown colour.
                Assert.True(TradingStandInFixture.WaitFor(() => Current() != current), $"the colour stayed {current}");
                // The next touch is compared against the new colour.
                current = Current();
            }

            // The page's first button applies the colour.
            Click(page.View, Resource.Id.ListPage_Button1);
            // The line takes the last colour the page showed.
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => line.Argb) == current), $"the line is {_stand.OnMain(() => line.Argb)}, not {current}");
        });

        /// <summary>
        /// The swatch image's tint as an Argb value.
        /// </summary>
        private Core.Tools.System.Argb Tint(View swatch) =>
            Core.Tools.System.Argb.FromArgbHex((uint)_stand.App.OnUIThread(() => swatch.FindViewById<ImageView>(Resource.Id.DrawingParametersSheetParameter_Image).ImageTintList.DefaultColor));

        [Fact]
        public void ADrawingsAlertsOpenTheChartsAlertsScreenListingTheSymbolsAlertAndBackReturnsToTheChart() => OnFullScreenEurUsd((view, chart, drawings) =>
        {
            // An EURUSD alert, as the app makes one.
            var service = _stand.OnMain(() => Resolver.Instance.Resolve<Mobile.Domain.CId.EmailAlerts.IPriceAlertService>());
            // A bid alert at 1.25 with a greater-or-equal condition, added through the app's
            // service.
            _stand.OnMain(() => service.AddPriceAlertAsync("EURUSD", QuoteType.Bid, Mobile.Domain.CId.EmailAlerts.PriceAlerts.ConditionType.GreaterOrEqual, 1.25m, "", false, PublicCancellationToken.None));
            // Stored on the server as 125000.
            Assert.True(TradingStandInFixture.WaitFor(() => Alerts().Any(a => a.SymbolName == "EURUSD" && a.Price == 125_000)), "no alert on the server");
            // A drawing is placed, since its tools offer the alerts button.
            Place(view, drawings, Resource.Id.FullScreenChart_AddTrendLineButton, 2);
            // The selected drawing's alerts button.
            Click(view, Resource.Id.FullScreenChart_DrawingPriceAlertsButton);
            // The alerts screen lists it.
            var screen = _stand.App.WaitFor(() => (Android.App.ActivityThread.Top as AndroidX.Fragment.App.FragmentActivity)?.SupportFragmentManager.Fragments
                .OfType<Mobile.Droid.miriNex.Views.Apps.TradeApp.PriceAlerts.ChartPriceAlertsView>().FirstOrDefault(f => f.View != null && Views(f.View.FindViewById(Resource.Id.PriceAlertsRecyclerView))
                    .Any(row => row.FindViewById<TextView>(Resource.Id.PriceAlertPriceTextView)?.Text.StartsWith("1.25") == true && row.FindViewById<TextView>(Resource.Id.PriceAlertSymbolTextView).Text == "EURUSD")));
            // The alerts screen opened with the EURUSD row.
            Assert.NotNull(screen);
            // The listed alert, found by its price, for removing it afterwards.
            var alert = _stand.App.OnUIThread(() => screen.DataContext.ListViewModel.Items.First(item => item.Price == 1.25m).PriceAlert);
            // Back from the alerts screen.
            _stand.App.OnUIThread(() => { Android.App.ActivityThread.Back(); return 0; });
            // The chart screen shows again and the alerts screen's view is gone.
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.App.OnUIThread(() => view.IsVisible && screen.View == null)), "back did not return to the chart");
            // The test's alert is removed.
            _stand.OnMain(() => service.RemovePriceAlertAsync(alert, PublicCancellationToken.None));
            // The server no longer has it.
            Assert.True(TradingStandInFixture.WaitFor(() => Alerts().All(a => a.Id != alert.Id)), "the alert stayed");
        });

        [Fact]
        public void APlacedDrawingsToolsAreLeftByATouchBesideIt() => OnFullScreenEurUsd((view, chart, drawings) =>
        {
            // A two-point drawing starts selected.
            Place(view, drawings, Resource.Id.FullScreenChart_AddTrendLineButton, 2);
            // Its tools are shown.
            Assert.True(TradingStandInFixture.WaitFor(() => Shown(view, Resource.Id.FullScreenChart_DrawingTools)), "the placed drawing's tools are not shown");
            // 20 pixels from the left and 620 down in the grid area, away from a line placed
            // around the middle.
            Touch(view, 20, 620);
            // The main tools come back and the drawing tools are gone.
            Assert.True(TradingStandInFixture.WaitFor(() => Shown(view, Resource.Id.FullScreenChart_MainTools) && !Shown(view, Resource.Id.FullScreenChart_DrawingTools)), "the drawing's tools stayed");
        });

        [Fact]
        public void AHorizontalLineOpensThePriceAlertSheet() => OnFullScreenEurUsd((view, chart, drawings) =>
        {
            // A one-point drawing, which does not start selected.
            var line = (Mobile.Domain.Drawings.HorizontalLine.IHorizontalLine)Place(view, drawings, Resource.Id.FullScreenChart_AddHorizontalLineButton, 1);
            // A placed horizontal line is not selected; a touch on it (where the chart draws its price now: a quote that moved
            // since may have rescaled the chart, by its left edge) selects it.
            var price = _stand.OnMain(() => line.Price.Value);
            // The chart draws it (it is out of its placing mode) before the touch.
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.App.OnUIThread(() => chart.ChartViewModel.ChartContext.Mode.Value == ChartMode.DragOrZoom
                && chart.ChartViewModel.ChartContext.UIThreadDrawingRepository.Items.Any(d => d.DrawingId == line.InstanceId && !d.IsPrototype))), "the line is not drawn");
            // x 20 pixels, y at the line's price through the panel's current price transformation.
            Touch(view, 20, _stand.App.OnUIThread(() => (float)chart.ChartViewModel.PanelsCollectionViewModel.MainPanelViewModel.PanelContext.YTransformation.GetPixelByPrice(price)));
            // The alert button on the horizontal line's tools becomes enabled.
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.App.OnUIThread(() => view.View.FindViewById<Button>(Resource.Id.FullScreenChart_DrawingPriceAlertButton).Enabled)), "no alert for a horizontal line");
            // Opens the create-alert sheet.
            Click(view, Resource.Id.FullScreenChart_DrawingPriceAlertButton);
            // The sheet's selected kind is create price alert.
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => chart.ChartSheetViewModel.SelectedSheet) == ChartSheetKind.CreatePriceAlert));
            // Its Bid (named with its condition once a quote is there) makes the alert at the line's price, listed on the chart.
            var (bid, ask) = _stand.Market.GetQuote(MarketData.EurUsd);
            // One unit of movement gives a new quote.
            _stand.Market.SetQuote(MarketData.EurUsd, bid + 1, ask + 1);
            // The Bid button is renamed with its condition.
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.App.OnUIThread(() => view.View.FindViewById<Button>(Resource.Id.FullScreenChart_CreateBidPriceAlertButton).Text != Mobile.LocalizedStrings.MobileStrings.Bid)), "no condition");
            // The price the sheet will use, in app units.
            var at = _stand.OnMain(() => chart.ChartSheetViewModel.CreatePriceAlertSheetViewModel.Price);
            // Makes the bid alert.
            Click(view, Resource.Id.FullScreenChart_CreateBidPriceAlertButton);
            // Set inside the wait so the checks after it can use the found alert.
            PriceAlert alert = null;
            // The server price is the sheet's price times 100000, for example 1.085 gives 108500.
            Assert.True(TradingStandInFixture.WaitFor(() => (alert = Alerts().LastOrDefault(a => a.SymbolName == "EURUSD" && a.Price == at * 100_000)) != null), "no alert at " + at + " on the server");
            // Set inside the wait, then removed.
            Mobile.Domain.CId.EmailAlerts.IPriceAlert listed = null;
            Assert.True(TradingStandInFixture.WaitFor(() => (listed = _stand.App.OnUIThread(() => chart.ChartViewModel.PanelsCollectionViewModel.MainPanelViewModel.ChartPriceScrollables.MainThreadViewModel?.Items
                .FirstOrDefault(item => item is Mobile.ViewModels.Chart.PriceAlerts.IChartPriceAlertViewModel && item.DomainObjectWithId.Id == alert.Id)?.DomainObjectWithId as Mobile.Domain.CId.EmailAlerts.IPriceAlert)) != null),
                "the alert is not listed on the chart");
            // The alert goes, as the chart had no alert before.
            _stand.OnMain(() => Resolver.Instance.Resolve<Mobile.Domain.CId.EmailAlerts.IPriceAlertService>().RemovePriceAlertAsync(listed, PublicCancellationToken.None));
            // The alert is gone from the server.
            Assert.True(TradingStandInFixture.WaitFor(() => Alerts().All(a => a.Id != alert.Id)), "the alert stayed");
        });

        [Fact]
        public void EveryDrawingTypeOfTheSheetIsPlaced() => OnFullScreenEurUsd((view, chart, drawings) =>
        {
            // Each row is the group tab to open, the add button, and the number of touches that
            // place the drawing.
            var groups = new (int Group, int Add, int Points)[]
            {
                (Resource.Id.FullScreenChart_DrawingLinesGroupButton, Resource.Id.FullScreenChart_AddHorizontalLineButton, 1),
                (Resource.Id.FullScreenChart_DrawingLinesGroupButton, Resource.Id.FullScreenChart_AddVerticalLineButton, 1),
                (Resource.Id.FullScreenChart_DrawingLinesGroupButton, Resource.Id.FullScreenChart_AddTrendLineButton, 2),
                (Resource.Id.FullScreenChart_DrawingLinesGroupButton, Resource.Id.FullScreenChart_AddRayButton, 2),
                (Resource.Id.FullScreenChart_DrawingLinesGroupButton, Resource.Id.FullScreenChart_AddArrowLineButton, 2),
                (Resource.Id.FullScreenChart_DrawingPriceAdvisorsGroupButton, Resource.Id.FullScreenChart_AddEquidistantPriceChannelButton, 3),
                (Resource.Id.FullScreenChart_DrawingPriceAdvisorsGroupButton, Resource.Id.FullScreenChart_AddPitchforkAndrewsButton, 3),
                (Resource.Id.FullScreenChart_DrawingPriceAdvisorsGroupButton, Resource.Id.FullScreenChart_AddPitchforkSchiffButton, 3),
                (Resource.Id.FullScreenChart_DrawingPriceAdvisorsGroupButton, Resource.Id.FullScreenChart_AddPitchforkModifiedSchiffButton, 3),
                (Resource.Id.FullScreenChart_DrawingFiguresGroupButton, Resource.Id.FullScreenChart_AddRectangleButton, 2),
                (Resource.Id.FullScreenChart_DrawingFiguresGroupButton, Resource.Id.FullScreenChart_AddEllipseButton, 2),
                (Resource.Id.FullScreenChart_DrawingFiguresGroupButton, Resource.Id.FullScreenChart_AddTriangleButton, 3),
                (Resource.Id.FullScreenChart_DrawingFibonacciGroupButton, Resource.Id.FullScreenChart_AddFibonacciRetracementButton, 2),
                (Resource.Id.FullScreenChart_DrawingFibonacciGroupButton, Resource.Id.FullScreenChart_AddFibonacciExpansionButton, 3),
                (Resource.Id.FullScreenChart_DrawingFibonacciGroupButton, Resource.Id.FullScreenChart_AddFibonacciArcButton, 2),
                (Resource.Id.FullScreenChart_DrawingFibonacciGroupButton, Resource.Id.FullScreenChart_AddFibonacciFanButton, 2),
                (Resource.Id.FullScreenChart_DrawingFibonacciGroupButton, Resource.Id.FullScreenChart_AddFibonacciTimezonesButton, 2),
                (Resource.Id.FullScreenChart_DrawingIconsGroupButton, Resource.Id.FullScreenChart_AddTextButton, 2),
            };
            // The type of each placed drawing, in table order.
            var placed = new List<DrawingType>();
            // The table is worked through in order, one drawing each.
            foreach (var (group, add, points) in groups)
            {
                // A group's tab shows its drawings.
                Click(view, group);
                // The add button's parent must be visible, which shows the tab is open.
                Assert.True(TradingStandInFixture.WaitFor(() => _stand.App.OnUIThread(() => view.View.FindViewById<View>(add).Parent is View { Visibility: ViewStates.Visible })));
                // Places the drawing with as many touches as its row says.
                var drawing = Place(view, drawings, add, points);
                // Records the placed drawing's type.
                placed.Add(_stand.OnMain(() => drawing.DrawingType));
                // A placed drawing of more than one point starts selected, with its tools; a touch beside it leaves them.
                if (points > 1)
                {
                    // Multi-point drawings start selected.
                    Assert.True(TradingStandInFixture.WaitFor(() => Shown(view, Resource.Id.FullScreenChart_DrawingTools)), $"a placed {placed[^1]} is not selected");
                    // A touch at 20, 620 leaves the selection.
                    Touch(view, 20, 620);
                    // The main tools come back.
                    Assert.True(TradingStandInFixture.WaitFor(() => Shown(view, Resource.Id.FullScreenChart_MainTools)), $"a placed {placed[^1]}'s tools stayed");
                }
            }

            // Types 0 to 17 must each appear. The table has 18 rows, so every row gave a different
            // type.
            Assert.Equal(Enumerable.Range(0, 18).Select(type => (DrawingType)type), placed.Distinct().OrderBy(type => type));

            // The drawings list (a placed ellipse's Edit) lists them all (an ellipse's point headers ended it).
            Place(view, drawings, Resource.Id.FullScreenChart_AddEllipseButton, 2);
            // The ellipse is selected.
            Assert.True(TradingStandInFixture.WaitFor(() => Shown(view, Resource.Id.FullScreenChart_DrawingTools)));
            // Edit on its tools opens the drawings list.
            Click(view, Resource.Id.FullScreenChart_DrawingEditButton);
            // The list has at least 18 rows.
            var list = _stand.App.WaitFor(() => (Android.App.ActivityThread.Top as AndroidX.Fragment.App.FragmentActivity)?.SupportFragmentManager.Fragments
                .OfType<Mobile.Droid.miriNex.Views.Chart.DrawingCollectionView>().FirstOrDefault(f => f.View != null)?.View.FindViewById<DecoratedRecyclerView>(Resource.Id.ListPage_List) is { } rows
                && rows.Adapter?.ItemCount >= placed.Count ? rows : null);
            // The list was found.
            Assert.NotNull(list);
            // Back returns from the drawings list to the chart.
            _stand.App.OnUIThread(() => { Android.App.ActivityThread.Back(); return 0; });
        });

        [Fact]
        public void ADrawingsLastPointDraggedPastTheLastBarIsPlacedThere() => OnFullScreenEurUsd((view, chart, drawings) =>
        {
            // The chart's context, used for the bars.
            var context = chart.ChartViewModel.ChartContext;
            // The open time of the last loaded bar.
            var lastBar = _stand.App.OnUIThread(() => context.DateTimeCalculationService.GetOpenTime(context.UIThreadDataManager.RecordCount - 1));
            // Each row is the group tab, the add button, the number of points, and how to read the
            // last point of that drawing type.
            var shapes = new (int Group, int Add, int Points, Func<IMainThreadDrawing, IPoint> Last)[]
            {
                (Resource.Id.FullScreenChart_DrawingLinesGroupButton, Resource.Id.FullScreenChart_AddTrendLineButton, 2, d => ((IMainThreadBeam)d).EndPoint),
                (Resource.Id.FullScreenChart_DrawingFiguresGroupButton, Resource.Id.FullScreenChart_AddTriangleButton, 3, d => ((Mobile.Domain.Drawings.Triangle.IMainThreadTriangle)d).PointC),
                (Resource.Id.FullScreenChart_DrawingPriceAdvisorsGroupButton, Resource.Id.FullScreenChart_AddPitchforkAndrewsButton, 3, d => ((Mobile.Domain.Drawings.Pitchfork.IMainThreadPitchfork)d).PointC),
            };
            // The shapes are worked through in order.
            foreach (var (group, add, points, last) in shapes)
            {
                // A point beyond the bars has no bar to snap to (the magnet read past the bars and ended the app).
                Click(view, group);
                // The last drag moves 300 pixels right, past the bars.
                var drawing = Place(view, drawings, add, points, 300);
                // The last point's time is after the last bar's open time.
                Assert.True(_stand.OnMain(() => last(drawing).DateTime) > lastBar, $"the {drawing.DrawingType}'s point is at {_stand.OnMain(() => last(drawing).DateTime)}, the last bar at {lastBar}");
                // A touch beside the drawing clears the selection.
                Touch(view, 20, 620);
                // The main tools come back.
                Assert.True(TradingStandInFixture.WaitFor(() => Shown(view, Resource.Id.FullScreenChart_MainTools)), $"a placed {drawing.DrawingType}'s tools stayed");
            }
        });

        /// <summary>EURUSD's full-screen chart as its chart card opens it (pushed over the app's screen), until the job is done, once its bars have loaded.</summary>
        private void OnFullScreenEurUsd(Action<PhoneFullScreenChartView, IPhoneFullScreenChartViewModel, IMainThreadDrawingRepository> job)
        {
            // The app's chart repository.
            var charts = _stand.OnMain(() => Resolver.Instance.Resolve<IChartRepository>());
            // The layout must be loaded first.
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => charts.IsReady)), "the chart layout did not load");
            var symbol = new System.Threading.Tasks.TaskCompletionSource<ISymbol>();
            _stand.OnMain(() =>
            {
                // EURUSD looked up by id, through the Completed event.
                Resolver.Instance.Resolve<ISymbolRepository>().GetSymbolModelById(MarketData.EurUsd, PublicCancellationToken.None).Completed += found => symbol.TrySetResult(found.SymbolModel);
                return 0;
            });
            // Waits up to 20 seconds.
            Assert.True(symbol.Task.Wait(TimeSpan.FromSeconds(20)), "no EURUSD");
            // The ids recorded before opening, for removing this test's drawings in finally.
            var before = DrawingIds();
            // Created on the main thread, and pushed over whatever screen the app shows.
            var chart = _stand.OnMain(() =>
            {
                // The symbol context is created directly from the symbol.
                var created = Resolver.Instance.Resolve<IFactory<IChartJsonContext, ISymbolContext, IPhoneFullScreenChartViewModel>>().Create(charts.LocalChartContext, new SymbolContext(symbol.Task.Result));
                // Not awaited; the wait for more than one bar below covers it.
                created.InitializeAsync(new FullScreenChartViewModelParameters { IsSymbolTradeAvailable = true, ShowPositionsAndOrdersOptions = true });
                // Push shows the screen.
                Resolver.Instance.Resolve<Mobile.ViewModels.Services.Navigation.INavigationService>().Push(created);
                return created;
            });
            // The fragment bound to this view model, once its view exists.
            var view = _stand.App.WaitFor(() => (Android.App.ActivityThread.Top as AndroidX.Fragment.App.FragmentActivity)?.SupportFragmentManager.Fragments
                .OfType<PhoneFullScreenChartView>().FirstOrDefault(f => f.View != null && f.DataContext == chart));
            // The block below closes the screen and removes the drawings even when the job fails.
            try
            {
                // More than one bar must be loaded before the job starts.
                Assert.True(TradingStandInFixture.WaitFor(() => _stand.App.OnUIThread(() => chart.ChartViewModel?.ChartContext.UIThreadDataManager.RecordCount > 1)), "no bars");
                // The job gets the view, the screen's view model and the layout's drawing
                // repository.
                job(view, chart, charts.LocalChartContext.MainThreadDrawingRepository);
            }
            finally
            {
                // Back, as its Back button goes.
                Click(view, Resource.Id.FullScreenChart_Back);
                // The screen is gone, or its fragment is being removed or is no longer added.
                Assert.True(TradingStandInFixture.WaitFor(() => _stand.App.OnUIThread(() => view.View == null || view.IsRemoving || !view.IsAdded)), "the chart stayed");
                // Drawings added by the test are removed.
                RemoveDrawingsPlacedSince(before);
            }
        }

        /// <summary>
        /// A drawing placed as the app places it: its button on the drawings sheet makes it follow the finger, a touch fixes a
        /// point, a finger moved on the chart moves the next point, the last touch places it.
        /// </summary>
        private IMainThreadDrawing Place(PhoneFullScreenChartView view, IMainThreadDrawingRepository drawings, int add, int points, float lastDx = 60)
        {
            // Ids before the add, to find the new drawing afterwards.
            var before = _stand.OnMain(() => drawings.Items.Select(d => d.InstanceId).ToList());
            // Tapping the add button starts placing.
            Click(view, add);
            // The screen's view model, read on the UI thread.
            var chart = (IPhoneFullScreenChartViewModel)_stand.App.OnUIThread(() => view.DataContext);
            // The chart takes touches as placing points once the prototype's rendering model is made and selected.
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.App.OnUIThread(() => chart.ChartViewModel.ChartContext.UIThreadDrawingRepository.Items.Any(d => d.IsPrototype)
                && chart.ChartViewModel.ChartContext.Mode.Value == ChartMode.PlaceDrawing)), "nothing to place");
            // Waits half a second before the first touch.
            System.Threading.Thread.Sleep(500);
            // One touch per point.
            for (var point = 0; point < points; point++)
            {
                // The first point needs no drag.
                if (point > 0)
                {
                    // Each drag starts at the middle. dx is 60, or lastDx for the last point, and
                    // dy alternates -30 and 30. Example for three points: (60, -30), then (lastDx,
                    // 30).
                    Drag(view, point == points - 1 ? lastDx : 60, point % 2 == 1 ? -30 : 30);
                }

                // The touch at the middle fixes that point.
                Touch(view, null, null);
            }

            // Set inside the wait.
            IMainThreadDrawing placed = null;
            // The first non-prototype drawing not among the ids recorded before.
            Assert.True(TradingStandInFixture.WaitFor(() => (placed = _stand.OnMain(() => drawings.Items.FirstOrDefault(d => !(d is IMainThreadDrawingPrototype) && !before.Contains(d.InstanceId)))) != null),
                "the drawing was not placed");
            // A drawing of more than one point starts selected, its tools shown for it.
            Assert.True(points == 1 || TradingStandInFixture.WaitFor(() => _stand.OnMain(() => chart.ChartViewModel.ChartContext.ThreadSafeChartContext.SelectedDrawingIdContext.MainThreadValue) == placed.InstanceId
                && Shown(view, Resource.Id.FullScreenChart_DrawingTools)), $"a placed {placed.DrawingType} is not selected");
            // The placed drawing.
            return placed;
        }

        /// <summary>A tap on a button once it is enabled (a tool is, once what it acts on is selected).</summary>
        private void Click(View parent, int id) =>
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.App.OnUIThread(() => parent.FindViewById<View>(id) is { Enabled: true } button && button.PerformClick())), "nothing to click");

        /// <summary>
        /// The fragment's view, read on the UI thread.
        /// </summary>
        private void Click(PhoneFullScreenChartView view, int id) => Click(_stand.App.OnUIThread(() => view.View), id);

        /// <summary>
        /// PerformClick must report that a click handler ran.
        /// </summary>
        private void Tap(View view) => Assert.True(_stand.App.OnUIThread(() => view.PerformClick()), "nothing to tap");

        /// <summary>
        /// Checks only the view's own visibility, not its parent's as IsShownWithin does.
        /// </summary>
        private bool Shown(PhoneFullScreenChartView view, int id) => _stand.App.OnUIThread(() => view.View.FindViewById<View>(id).Visibility == ViewStates.Visible);

        /// <summary>A list's row once it is there.</summary>
        private View Row(PhoneFullScreenChartView view, int list, int index) =>
            _stand.App.WaitFor(() => view.View.FindViewById<DecoratedRecyclerView>(list).GetChildAt(index));

        /// <summary>
        /// Sets the row's number field, as if typed.
        /// </summary>
        private void Type(View row, string text) => _stand.App.OnUIThread(() => row.FindViewById<EditText>(Resource.Id.NumberParameterRow_Value).Text = text);

        /// <summary>A finger down and up on the chart's area, at its middle or at the point given.</summary>
        private void Touch(PhoneFullScreenChartView view, float? x, float? y) => _stand.App.OnUIThread(() =>
        {
            // The chart's grid area receives the events.
            var area = view.View.FindViewById<View>(Resource.Id.main_panel_grid_area);
            // Both events use this clock.
            var time = Environment.TickCount64;
            // Down at the given point, or at the middle for null.
            area.DispatchTouchEvent(MotionEvent.Obtain(time, time, MotionEventActions.Down, x ?? area.Width / 2f, y ?? area.Height / 2f, 0));
            // Up 50 ms later at the same place; the result is whether the area handled it.
            return area.DispatchTouchEvent(MotionEvent.Obtain(time, time + 50, MotionEventActions.Up, x ?? area.Width / 2f, y ?? area.Height / 2f, 0));
        });

        /// <summary>A finger down at the middle of the chart's area, moved by dx, dy, then up.</summary>
        private void Drag(PhoneFullScreenChartView view, float dx, float dy) => _stand.App.OnUIThread(() =>
        {
            // The grid area, as for Touch.
            var area = view.View.FindViewById<View>(Resource.Id.main_panel_grid_area);
            // The down time for all the events.
            var time = Environment.TickCount64;
            // The drag starts at the middle.
            float x = area.Width / 2f, y = area.Height / 2f;
            area.DispatchTouchEvent(MotionEvent.Obtain(time, time, MotionEventActions.Down, x, y, 0));
            // Ten moves 20 ms apart.
            for (var step = 1; step <= 10; step++)
            {
                // Each move is at step/10 of the offset. Example: dx 60 moves 6 pixels per step.
                area.DispatchTouchEvent(MotionEvent.Obtain(time, time + step * 20, MotionEventActions.Move, x + dx * step / 10, y + dy * step / 10, 0));
            }

            // Up at 250 ms, at the full offset.
            return area.DispatchTouchEvent(MotionEvent.Obtain(time, time + 250, MotionEventActions.Up, x + dx, y + dy, 0));
        });

        /// <summary>EURUSD's bars of the period, as the chart asks for them, once more than one has loaded.</summary>
        private IChartSourceToken LoadedEurUsd(ChartFramePeriod period)
        {
            // The EURUSD token for the given period.
            var token = _stand.OnMain(() => Resolver.Instance.Resolve<IChartSourceRepository>().CreateToken("EURUSD", period));
            // Waits for the initial load.
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => token.IsInitialLoaded)), "the bars did not load");
            // More than one bar, so the last one exists and bars other than the forming one can be
            // checked.
            Assert.True(_stand.OnMain(() => token.Count) > 1, "no bars");
            return token;
        }

        /// <summary>
        /// The last bar's close. This needs at least one bar, which LoadedEurUsd ensures.
        /// </summary>
        private static double LastClose(IChartSourceToken token) => Bars(token)[^1].Close;

        /// <summary>
        /// Reads all bars through a command.
        /// </summary>
        private static List<(double Open, double High, double Low, double Close, double Volume)> Bars(IChartSourceToken token)
        {
            // The command collects the bars.
            var command = new BarsCommand();
            // The token passes its data to the command's Handle.
            token.InvokeCommand(command);
            // The list as filled once InvokeCommand returns.
            return command.Bars;
        }

        /// <summary>Reads the source's bars.</summary>
        private sealed class BarsCommand : IChartSourceCommand
        {
            /// <summary>
            /// Filled by Handle, in the source's order.
            /// </summary>
            public List<(double Open, double High, double Low, double Close, double Volume)> Bars { get; } = new List<(double, double, double, double, double)>();

            /// <summary>
            /// Trend bar data: copies each index's values.
            /// </summary>
            public void Handle(TrendBarsSourceData trendBarsSourceData)
            {
                // Example: Count 3 gives three tuples.
                for (var i = 0; i < trendBarsSourceData.Count; i++)
                    Bars.Add((trendBarsSourceData.Open[i], trendBarsSourceData.High[i], trendBarsSourceData.Low[i], trendBarsSourceData.Close[i], trendBarsSourceData.Volume[i]));
            }

            /// <summary>
            /// A source that holds ticks throws here.
            /// </summary>
            public void Handle(TicksSourceData ticksSourceData) => throw new NotSupportedException();
        }
    }
}
