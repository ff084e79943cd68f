using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Tools.Application;
using Core.Tools.Cancellation;
using Mobile.Domain.Account;
using Mobile.Domain.Symbols;
using Mobile.Domain.Sizes;
using Mobile.Domain.Trade;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Commands;
using Mobile.Domain.Deals;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Trading.Orders;
using Mobile.Domain.Trading.Parameters;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Trading.Protection;
using Core.Protobuf.Server.Common;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.CreateOrder;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.ModifyOrder;
using Mobile.Tests.Views;
using Mobile.ViewModels.Controls.BalanceLine;
using Server;
using Xunit;

namespace Mobile.Tests.StandIn.Trading
{
    /// <summary>
    /// The trade jobs through the app's own trade commands (as its trade screens run them), against the stand-in
    /// trading server in-process: what the app then holds (positions, orders, balance, deals) and what the server did.
    /// </summary>
    [Collection("Root resolver")]
    public class TradeJobsTests : IClassFixture<TradingStandInFixture>
    {
        /// <summary>
        /// Comes from the class fixture, so every test in the class uses the same server, account
        /// and signed-in app.
        /// </summary>
        private readonly TradingStandInFixture _stand;

        /// <summary>
        /// xUnit builds a new instance for each test, so this check runs before every test. A test
        /// fails here at once when the trading connection never came up, instead of timing out in
        /// its first wait.
        /// </summary>
        public TradeJobsTests(TradingStandInFixture stand)
        {
            _stand = stand;
            // TradingReady is set by the fixture; when it is false, every wait below would run its
            // full timeout before failing.
            Assert.True(stand.TradingReady, "the app's trading connection to the stand-in was not ready");
        }

        /// <summary>
        /// Resolved again on each read. Run calls it inside its OnMain lambda, so the factory is
        /// taken on the main thread like the rest of the app's calls.
        /// </summary>
        private static ITradeCommandFactory Commands => Resolver.Instance.Resolve<ITradeCommandFactory>();

        /// <summary>
        /// Null until the Positions property first reads it; the same repository is then reused for
        /// the rest of the test.
        /// </summary>
        private IPositionRepository _positions;

        /// <summary>The app's position repository for this test (resolved once: each one reconciles with the server).</summary>
        private IPositionRepository Positions => _positions ??= _stand.OnMain(() => Resolver.Instance.Resolve<IPositionRepository>());

        /// <summary>
        /// Reads the container on the main thread, where the app's own services are resolved and
        /// used.
        /// </summary>
        private T Resolve<T>() => _stand.OnMain(() => Resolver.Instance.Resolve<T>());

        /// <summary>
        /// No screen keeps EURUSD's quotes subscribed here, so only the position's own subscription
        /// can carry the new bid to it.
        /// </summary>
        [Fact]
        public void MarketBuyOpensAPositionThatFollowsTheQuotes()
        {
            // No screen holds the symbol's quotes: the app's positions keep them coming themselves.
            var position = OpenEurUsd(TradeSide.Buy, 10_000m);

            // A buy fills at the ask, so at quotes of 1.08500/1.08510 the entry is 1.08510.
            Assert.Equal((TradeSide.Buy, 1.08510m, 10_000m), (position.TradeSide, position.EntryPrice, position.Volume));
            // A screen that showed the symbol lets its quotes go (as the order screen does when it closes).
            _stand.OnMain(() => { Resolver.Instance.Resolve<ISpotQuoteSubscriptionManager>().SubscribeToSymbols(new[] { position.Symbol }).Unsubscribe(); return 0; });
            // Gives the unsubscribe time to take effect before the price moves, so the update
            // below can only reach the position through its own subscription.
            System.Threading.Thread.Sleep(1000);
            // A bid of 1.08610 is 0.00100 above the 1.08510 entry, which is 10 pips; times 10,000
            // units that gives the 10.00 checked next.
            _stand.Market.SetQuote(MarketData.EurUsd, 108_610, 108_620);
            // The close price, the result in pips and in money follow the bid (10 pips up on 10,000: +10.00).
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => (position.EstimatedClosePrice, position.Pips, position.Profits.NetProfit)) == (1.08610m, 10m, 10.00m)),
                "the position did not follow the bid: " + _stand.OnMain(() => $"{position.EstimatedClosePrice} {position.Pips} {position.Profits.NetProfit}"));
        }

        /// <summary>
        /// The stop loss and take profit are checked on both sides: the app's position and the
        /// server's stored levels.
        /// </summary>
        [Fact]
        public void StopLossAndTakeProfitAreSetOnAPosition()
        {
            var position = OpenEurUsd(TradeSide.Buy, 10_000m);

            // The stop loss is an absolute price triggered on trade; the take profit is passed as
            // a plain price.
            var (done, error) = Run(() => Commands.ModifyPositionCommand(position, AbsoluteStopLoss.TryCreate(1.08000m, OrderTriggerMethod.Trade, false, false), 1.09000m));

            Assert.True(done, error?.Error?.Description);
            // The app learns of the change from the server asynchronously, so the new levels are
            // polled for rather than read once.
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => (position.StopLoss, position.TakeProfit)) == (1.08000m, 1.09000m)));
            var onServer = _stand.Account.Positions.Single(p => p.Id == position.Id);
            // The server keeps prices as longs scaled by 100000, so 1.08000 is stored as 108000
            // and 1.09000 as 109000.
            Assert.Equal((108_000L, 109_000L), (onServer.StopLoss, onServer.TakeProfit));
        }

        /// <summary>
        /// One position of 20,000 units is closed in two halves at two different bids. The balance
        /// has to move by each half's result, and both closing deals must be found by id.
        /// </summary>
        [Fact]
        public void PartAndFullCloseChangeTheBalanceByTheProfitAndTheDealsAreInTheHistory()
        {
            // Both services are resolved before the position opens, so the deal lookups at the end
            // reuse them.
            var deals = Resolve<IDealByIdService>();
            var account = Resolve<ITradingAccountInfoRepository>().TradingAccountInfo;
            var position = OpenEurUsd(TradeSide.Buy, 20_000m);
            // The balance is taken after the open and before any close, so each later check is an
            // offset from it.
            var balance = _stand.OnMain(() => account.Balance);

            // 10,000 units closed 10 points up: +10.00; the other 10,000 20 points down: -20.00.
            _stand.Market.SetQuote(MarketData.EurUsd, 108_610, 108_620);
            // Closes 10,000 of the 20,000 units at a bid of 1.08610: (1.08610 − 1.08510) × 10,000
            // = +10.00.
            var (done, error) = Run(() => Commands.ClosePositionCommand(new PartialClosePositionParameter(position, Size.FromVolume(10_000m, position.Symbol.LotSize), "test", VwapCalculationMode.Close)));
            Assert.True(done, error?.Error?.Description);
            // The balance and the remaining volume are checked together, so the test waits until
            // both updates have arrived.
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => (account.Balance, position.Volume)) == (balance + 10.00m, 10_000m)));

            // A bid of 1.08310 is 20 pips under the 1.08510 entry: (1.08310 − 1.08510) × 10,000 =
            // −20.00. The net change is +10.00 − 20.00 = −10.00.
            _stand.Market.SetQuote(MarketData.EurUsd, 108_310, 108_320);
            (done, error) = Run(() => Commands.ClosePositionCommand(new ClosePositionParameter(position, "test", VwapCalculationMode.Close)));
            Assert.True(done, error?.Error?.Description);
            // The expected value is the starting balance − 10.00, the sum of both closes.
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => account.Balance) == balance - 10.00m));
            // Once fully closed, the position is no longer held by the app's repository, so the
            // lookup returns null.
            Assert.Null(_stand.OnMain(() => Positions.GetPositionById(position.Id)));
            // Each closing deal opens in the deal details (deal by id).
            var closing = _stand.Account.Deals.Where(d => d.PositionId == position.Id && d.IsClosing).Select(d => d.Id).ToList();
            // The partial close and the full close each produced one closing deal for this
            // position id, giving two.
            Assert.Equal(2, closing.Count);
            foreach (var dealId in closing)
            {
                // Each deal is fetched through the app's deal-by-id service. Each closed 10,000
                // units, and each is a Sell because it closes a buy.
                var deal = _stand.OnMain(() => deals.GetEntity(dealId, PublicCancellationToken.None)).Result.Entity;
                Assert.Equal((dealId, 10_000m, TradeSide.Sell), (deal.Id, deal.FilledVolume, deal.TradeSide));
            }
        }

        /// <summary>On a netted account the symbol keeps one position: an opposite order reduces it, a larger one reverses it.</summary>
        [Fact]
        public void ANettedAccountsOppositeOrderReducesThenReversesTheSymbolsOnePosition()
        {
            // The flag is switched on the server's shared account; the finally block turns it off
            // again, so later tests see a hedged account.
            _stand.Account.Netted = true;
            try
            {
                // GBPUSD at 1.27000/1.27010: a buy of 20,000 opens the symbol's one position.
                var bought = Open(MarketData.GbpUsd, 127_000, 127_010, TradeSide.Buy, 20_000m);

                // An opposite Sell of 10,000 is smaller than the open 20,000, so on a netted
                // account it shrinks that position instead of opening a second one.
                var (done, error) = Run(() => Commands.CreateMarketOrderCommand(new MarketOrderParameter("test", TradeSide.Sell, bought.Symbol,
                    Size.FromVolume(10_000m, bought.Symbol.LotSize), VwapCalculationMode.Base)));
                Assert.True(done, error?.Error?.Description);
                // The app's position object stays the same one and only its volume drops, to
                // 10,000.
                Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => bought.Volume) == 10_000m));
                // The server still holds exactly one GBPUSD position, with the same id and side.
                // Its volume is 1,000,000 because the server stores volume × 100: 10,000 units ×
                // 100.
                Assert.Equal((bought.Id, true, 1_000_000L), _stand.Account.Positions.Where(p => p.SymbolId == MarketData.GbpUsd).Select(p => (p.Id, p.IsBuy, p.Volume)).Single());

                // A Sell of 30,000 against the remaining 10,000 buy closes it and leaves 20,000
                // sold. Open waits until the server's last position is a GBPUSD sell.
                var sold = Open(MarketData.GbpUsd, 127_000, 127_010, TradeSide.Sell, 30_000m);
                Assert.Equal((TradeSide.Sell, 20_000m), _stand.OnMain(() => (sold.TradeSide, sold.Volume)));
                // The server's single GBPUSD position is now the reversed one, under a new id.
                Assert.Equal(sold.Id, _stand.Account.Positions.Single(p => p.SymbolId == MarketData.GbpUsd).Id);
                // The buy the app held before the reversal has to disappear from its repository.
                Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => Positions.GetPositionById(bought.Id)) == null));
            }
            finally
            {
                // Runs even when an assertion fails, so no other test inherits a netted account.
                _stand.Account.Netted = false;
            }
        }

        /// <summary>
        /// The limit order goes in below the ask and fills once the ask drops under it; the app
        /// then holds the position and drops the order.
        /// </summary>
        [Fact]
        public void LimitOrderFillsWhenThePriceReachesIt()
        {
            var orders = Resolve<IPendingOrderRepository>();
            // Reads Positions now, so the repository exists before the fill that it must show.
            Assert.NotNull(Positions);
            // The quote is set first so the symbol and the limit price are read against a known
            // ask of 1.08510.
            _stand.Market.SetQuote(MarketData.EurUsd, 108_500, 108_510);
            var symbol = Symbol(MarketData.EurUsd);

            // As the order screen's limit tab places it.
            var (done, error) = Run(() => Resolver.Instance.Resolve<Mobile.ViewModels.Orders.Factories.IOrderCommandFactory>().CreateLimitPendingOrderCommand("test", symbol,
                Size.FromVolume(10_000m, symbol.LotSize), new Quote(symbol.DigitsInfo, 1.08300m), TradeSide.Buy, null, null, null, null));

            // Done means the server took the order; the test then takes the order's id from the
            // server.
            Assert.True(done, error?.Error?.Description);
            // The newest order on the server's account; this relies on no other order being placed
            // in between.
            var orderId = _stand.Account.Orders.Last().Id;
            // The order's id is read through IDomainObjectWithId because the repository items are
            // only exposed as orders.
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => orders.Items.Any(o => ((Mobile.Domain.Instrumentation.IDomainObjectWithId)o).Id == orderId))));
            // An ask of 1.08290 is below the 1.08300 limit, so the buy limit fills.
            _stand.Market.SetQuote(MarketData.EurUsd, 108_280, 108_290);
            // Read without waiting: the server is expected to have filled the order by the time
            // SetQuote returns, or Single throws.
            var filled = _stand.Account.Deals.Single(d => d.OrderId == orderId);
            // The fill is at the current ask, 1.08290, one pip better than the 1.08300 limit.
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => Positions.GetPositionById(filled.PositionId)?.EntryPrice) == 1.08290m));
            // A filled order must also leave the app's list of pending orders.
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => orders.Items.All(o => ((Mobile.Domain.Instrumentation.IDomainObjectWithId)o).Id != orderId))));
        }

        [Fact]
        public void PendingOrderIsCancelled()
        {
            // The pending order repository is resolved before placing, so the wait below watches
            // the same instance.
            var orders = Resolve<IPendingOrderRepository>();
            _stand.Market.SetQuote(MarketData.EurUsd, 108_500, 108_510);
            var symbol = Symbol(MarketData.EurUsd);
            // The domain factory takes the entry price as a decimal. A buy limit at 1.00000 is far
            // under the 1.08510 ask, so it stays pending.
            Assert.True(Run(() => Commands.CreateLimitPendingOrderCommand("test", symbol, Size.FromVolume(10_000m, symbol.LotSize), 1.00000m,
                TradeSide.Buy, null, null, null, null, null)).Done);
            // Taken from the server straight after Done, as the order is already there.
            var orderId = _stand.Account.Orders.Last().Id;
            IOrder order = null;
            // The lambda assigns the app's order object when it appears, so the cancel below works
            // on the same object the app holds.
            Assert.True(TradingStandInFixture.WaitFor(() => (order = _stand.OnMain(() => orders.Items.FirstOrDefault(o => ((Mobile.Domain.Instrumentation.IDomainObjectWithId)o).Id == orderId))) != null));

            var (done, error) = Run(() => Commands.CancelOrderCommand(order));

            Assert.True(done, error?.Error?.Description);
            // Checked without waiting: the command reports Done only after the server has removed
            // the order.
            Assert.DoesNotContain(_stand.Account.Orders, o => o.Id == orderId);
            // The app's list catches up asynchronously, so it is polled.
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => orders.Items.All(o => ((Mobile.Domain.Instrumentation.IDomainObjectWithId)o).Id != orderId))));
        }

        [Fact]
        public void OrdersTabShowsAPendingOrdersDistanceFromThePrice()
        {
            // A buy limit at 1.08000 has a distance to the ask that changes as the ask moves.
            _stand.Market.SetQuote(MarketData.EurUsd, 108_500, 108_510);
            var symbol = Symbol(MarketData.EurUsd);
            var tab = Resolve<Mobile.ViewModels.Apps.TradeApp.Orders.IMainOrdersTabViewModel>();
            // Placed at 1.08000, 50 pips under the current 1.08510 ask.
            Assert.True(Run(() => Commands.CreateLimitPendingOrderCommand("test", symbol, Size.FromVolume(10_000m, symbol.LotSize), 1.08000m,
                TradeSide.Buy, null, null, null, null, null)).Done);
            var orderId = _stand.Account.Orders.Last().Id;
            Mobile.ViewModels.Apps.TradeApp.Orders.IOrderViewModel row = null;
            // The row appears in the orders tab once the app has received the order.
            Assert.True(TradingStandInFixture.WaitFor(() => (row = _stand.OnMain(() => tab.Items.FirstOrDefault(r => r.OrderId == orderId))) != null));

            // A buy limit at 1.08000 is 60 pips below an ask of 1.08600, then 50 below 1.08500.
            Assert.True(TradingStandInFixture.WaitFor(() => { _stand.Market.SetQuote(MarketData.EurUsd, 108_590, 108_600); return _stand.OnMain(() => row.Distance) == 60m; }));
            // The quote is set again on each poll, so an update missed before the row subscribed
            // is sent again. An ask of 1.08500 minus 1.08000 is 0.00500, which is 50 pips.
            Assert.True(TradingStandInFixture.WaitFor(() => { _stand.Market.SetQuote(MarketData.EurUsd, 108_490, 108_500); return _stand.OnMain(() => row.Distance) == 50m; }));
        }

        [Fact]
        public void TheDealTicketsAskVwapFollowsTheAskSideAndItsBidVwapTheBidSide()
        {
            // The tab computes its VWAP from these quotes: ask 1.08510 and bid 1.08500.
            _stand.Market.SetQuote(MarketData.EurUsd, 108_500, 108_510);
            var symbol = Symbol(MarketData.EurUsd);
            // The deal ticket tab is built by hand from its factory with a context for each input:
            // Buy, EURUSD, 10,000 units, no comment, no entry price, default expiry, stop loss,
            // take profit and stop-limit range.
            var tab = _stand.OnMain(() =>
            {
                var contexts = Resolver.Instance.Resolve<Mobile.ViewModels.Symbols.Trade.IContextFactory>();
                return (Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.Elronex.ElronexNewDealTicketTabViewModel)Resolver.Instance
                    .Resolve<Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.Elronex.IElronexNewDealTicketTabViewModelFactory>().Create(
                        contexts.CreateTradeSideContext(TradeSide.Buy), Resolver.Instance.Resolve<Mobile.Domain.Context.ISymbolContextFactoryWithoutLifetimeScope>().CreateForSymbol(symbol),
                        contexts.CreateSizeContext(Size.FromVolume(10_000m, symbol.LotSize), DefaultOrderSizeGroup.CreateOrder), contexts.CreateCommentContext(null),
                        contexts.CreateEntryPriceContext(new EntryPrice(null)), contexts.CreateOrderExpiryContext(), contexts.CreateStopLossContext(), contexts.CreateTakeProfitContext(),
                        new Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.AfterPlaceOrderNavigationActionContext(), contexts.CreateStopLimitRangeContext(), false);
            });
            try
            {
                // Activated as a shown tab is; the VWAP values are then polled for.
                _stand.OnMain(() => { tab.OnActivated(); return 0; });
                // A buy fills at the ask or above it, a sell at the bid or below it.
                Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => tab.VwapAskViewModel.Value?.Value >= 1.08510m && tab.VwapBidViewModel.Value?.Value <= 1.08500m)),
                    "ask/bid VWAP: " + _stand.OnMain(() => $"{tab.VwapAskViewModel.Value?.Value}/{tab.VwapBidViewModel.Value?.Value}"));
            }
            finally
            {
                // The tab was built outside any screen, so the test has to dispose it.
                _stand.OnMain(() => { tab.Dispose(); return 0; });
            }
        }

        [Fact]
        public void TransactionsTabListsADemoDeposit()
        {
            // The tab is made with the trade app, before the deposit.
            var tab = Resolve<Mobile.ViewModels.Apps.TradeApp.Transactions.ITransactionsTabViewModel>();
            // Sent through the app's funds service; the tab built above has to pick it up.
            DepositDemo(250m, "transactions test");

            // The new deposit is matched by its type, amount and note all at once.
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() =>
                tab.Items.Any(t => (t.Type, t.Amount, t.ExternalNote) == (TransactionType.Deposit, 250m, "transactions test")))));
        }

        [Fact]
        public void AHubRequestStillWaitingForItsReplyWhenTheHubConnectionIsClosedEndsAsFailed()
        {
            // Completed with the request's Succeed value once the request ends either way.
            var ended = new TaskCompletionSource<bool>();
            try
            {
                // The server answers the request only once it has the market's lock, so no reply can come before the close.
                lock (_stand.Market.Sync)
                {
                    // Runs inside the lock, so the server cannot answer before the connection is
                    // closed.
                    _stand.OnMain(() =>
                    {
                        // A deposit and withdrawal history request on the hub connection, sent for
                        // the server account's id.
                        var request = Resolver.Instance.Resolve<Mobile.Domain.CId.Authentication.ICIdCommunicator>().SendRequestAsPromise(
                            new Core.Protobuf.JavaMirror.Messages.ProtoCHPellaroTraderAccountDepositWithdrawHistoryReq { PellaroTraderAccountId = _stand.Account.Id },
                            PublicCancellationToken.None);
                        // Subscribed before the disconnect below, so an end raised during the
                        // disconnect is still recorded.
                        request.Completed += result => ended.TrySetResult(result.Succeed);
                        // Closes the hub connection in the same main-thread turn as the send,
                        // while the request still waits for its reply.
                        Resolver.Instance.Resolve<Mobile.Domain.Connection.IConnectionManager>().DisconnectFromCId(Mobile.Domain.Connection.DisconnectReason.ByUserLogout);
                        return 0;
                    });
                    // The wait happens while the lock is still held, so the end it sees can only
                    // come from the close, never from a reply.
                    Assert.True(ended.Task.Wait(TimeSpan.FromSeconds(10)), "the request never ended");
                }
                // The request has to end as failed, not as succeeded.
                Assert.False(ended.Task.Result);
            }
            finally
            {
                // Signs the app in again for the tests that follow, since the hub connection was
                // closed.
                Assert.True(_stand.SignIn());
            }
        }

        /// <summary>
        /// The order goes to the server; its error code has to come back with the app's own message
        /// text.
        /// </summary>
        [Fact]
        public void VolumeAboveTheSymbolsMaximumIsRefusedWithTheAppsMessage()
        {
            var symbol = Symbol(MarketData.EurUsd);
            // The server's position count before the order, to show that the refusal opened
            // nothing.
            var positions = _stand.Account.Positions.Count;

            var (done, error) = Run(() => Commands.CreateMarketOrderCommand(new MarketOrderParameter("test", TradeSide.Buy, symbol,
                Size.FromVolume(20_000_000m, symbol.LotSize), VwapCalculationMode.Base)));

            // The command ends through Error, not Done.
            Assert.False(done);
            // The error code is the server's BadVolume, while the description shown is the app's
            // generic OrderRejected string rather than the server's text.
            Assert.Equal((OrderEngine.BadVolume, Mobile.LocalizedStrings.MobileStrings.OrderRejected), (error.Error.ErrorCode, error.Error.Description));
            Assert.Equal(positions, _stand.Account.Positions.Count);
        }

        [Fact]
        public void PlaceIsEnabledAgainOnceARefusedVolumeIsCorrected()
        {
            // Quotes are set before the screen opens, so its market tab has prices to validate
            // against.
            _stand.Market.SetQuote(MarketData.EurUsd, 108_500, 108_510);
            var (page, tab) = OpenEurUsdOrderScreen();
            // The volume field of the market tab, which the test sets directly.
            var volume = tab.SizeWithExpectedMarginViewModel.SizeViewModelWithDescription.SizeViewModel.SizeValuesViewModel;
            // What the Place button shows: the command's can-execute as read when it announces a change.
            bool? shown = null;
            // Records CanExecute at the moment the command raises CanExecuteChanged, the value a
            // bound Place button would show.
            _stand.OnMain(() => { tab.PlaceOrderCommand.CanExecuteChanged += (_, _) => shown = tab.PlaceOrderCommand.CanExecute(); return 0; });
            try
            {
                // A volume the form refuses; Place has to announce a change to disabled.
                _stand.OnMain(() => volume.Value = 5000m);
                Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => shown) == false), "Place did not turn disabled at a refused volume");

                // A volume the form accepts; Place has to announce a change back to enabled.
                _stand.OnMain(() => volume.Value = 0.1m);
                Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => shown) == true), "Place stayed disabled after the volume was corrected");
            }
            finally
            {
                // The page was built by the factory outside navigation, so the test disposes it.
                _stand.OnMain(() => { page.Dispose(); return 0; });
            }
        }

        /// <summary>
        /// The limit tab's expiry is set through its date and time fields, as its pickers set them.
        /// </summary>
        [Fact]
        public void APendingOrdersExpiryInThePastIsRefusedAndOneAheadIsSentWithTheOrder()
        {
            _stand.Market.SetQuote(MarketData.EurUsd, 108_500, 108_510);
            // The create-order page is made through the container factory, as navigation makes it.
            var page = _stand.OnMain(() => Resolver.Instance.Resolve<Core.Container.IFactory<Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.CreateOrderViewModel>>().Create());
            // Opens on the Limit tab with an entry of 1.08000, so the selected tab is the limit
            // one.
            Assert.True(_stand.OnMain(() => page.InitializeAsync(new Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.CreateOrderViewModelParameters
                { SymbolName = "EURUSD", DesiredTabKind = Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.CreateOrderTabKind.Limit, EntryPrice = 1.08000m }))
                .Wait(TimeSpan.FromSeconds(20)));
            // The cast holds because DesiredTabKind asked for the Limit tab.
            var tab = (Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Limit.INewLimitPendingOrderTabViewModel)_stand.OnMain(() => page.SelectedTabViewModel);
            var expiry = tab.ExpiryViewModel;
            // User time is the app's local time; expiry fields are read in it.
            var time = Resolve<Mobile.Domain.Time.IUserTimeService>();
            try
            {
                // As the expiry's date and time fields set it: yesterday is refused with its message and Place is disabled.
                var now = _stand.OnMain(() => time.UserNow.Value);
                // The same hour and minute on the day before, with seconds left out as the fields
                // leave them out.
                _stand.OnMain(() => { expiry.IsEnabled = true; expiry.Date = now.Date.AddDays(-1); expiry.Time = new TimeSpan(now.Hour, now.Minute, 0); return 0; });
                // The Date field's error and the disabled Place are checked together, so the test
                // waits for both.
                Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => (expiry.Errors?["Date"], tab.PlaceOrderCommand.CanExecute())) ==
                    (Mobile.LocalizedStrings.MobileStrings.OrderWindow_PleaseEnterAValidDate, false)), "a past expiry was not refused");

                // An hour ahead is taken and goes to the server with the order, in UTC.
                var at = now.AddHours(1);
                _stand.OnMain(() => { expiry.Date = at.Date; expiry.Time = new TimeSpan(at.Hour, at.Minute, 0); return 0; });
                Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => !expiry.HasErrors && tab.PlaceOrderCommand.CanExecute())), "an expiry ahead was refused");
                // The app's own conversion from user time to UTC, applied to the minute-precise
                // value the fields hold.
                var utc = _stand.OnMain(() => time.UserTimeToUtc(at.Date + new TimeSpan(at.Hour, at.Minute, 0)));
                // Placed through the tab's command, as the Place button runs it.
                _stand.OnMain(() => { tab.PlaceOrderCommand.Execute(); return 0; });
                // The server stores the expiry as Unix milliseconds, so the UTC time is converted
                // the same way before comparing.
                Assert.True(TradingStandInFixture.WaitFor(() => _stand.Account.Orders.Any(o => o.ExpirationMs == new DateTimeOffset(utc).ToUnixTimeMilliseconds())),
                    "the order was not sent with its expiry");
            }
            finally
            {
                _stand.OnMain(() => { page.Dispose(); return 0; });
            }
        }

        /// <summary>
        /// Open at ask 1.08510, close at bid 1.08610; the details must show both.
        /// </summary>
        [Fact]
        public void AClosingDealsDetailsShowItsClosingAndEntryPrices()
        {
            var position = OpenEurUsd(TradeSide.Buy, 10_000m);
            _stand.Market.SetQuote(MarketData.EurUsd, 108_610, 108_620);
            // Closed at the bid of 1.08610.
            Assert.True(Run(() => Commands.ClosePositionCommand(new ClosePositionParameter(position, "test", VwapCalculationMode.Close))).Done);
            // Exactly one closing deal exists for a position closed in one go.
            var dealId = _stand.Account.Deals.Single(d => d.PositionId == position.Id && d.IsClosing).Id;

            // The deal details screen as the history opens it.
            var page = _stand.OnMain(() => Resolver.Instance.Resolve<Core.Container.IFactory<Mobile.ViewModels.Apps.TradeApp.History.DealDetails.DealDetailsViewModel>>().Create());
            try
            {
                // Initialized with the deal id, as the history passes it.
                Assert.True(_stand.OnMain(() => page.InitializeAsync(new Mobile.ViewModels.Apps.TradeApp.History.DealDetails.DealDetailsViewModelParameters { DealId = dealId }))
                    .Wait(TimeSpan.FromSeconds(20)), "the deal details did not load");
                var price = _stand.OnMain(() => page.PriceCardViewModel);
                // Both prices visible and formatted with EURUSD's five decimals: closing 1.08610
                // at the bid, entry 1.08510 at the ask.
                Assert.Equal((true, "1.08610", true, "1.08510"), _stand.OnMain(() => (price.IsClosingPriceVisible, price.ClosingPrice, price.IsEntryPriceVisible, price.EntryPrice)));
            }
            finally
            {
                _stand.OnMain(() => { page.Dispose(); return 0; });
            }
        }

        [Fact]
        public void AMarketOrderPlacedOnTheOrderScreenLeavesTheTradeAppOnPositions()
        {
            _stand.Market.SetQuote(MarketData.EurUsd, 108_500, 108_510);
            // The order screen makes its four tabs (market, limit, stop, stop limit), each listening to the trade commands.
            var (page, tab) = OpenEurUsdOrderScreen();
            var stack = Resolve<Mobile.ViewModels.Services.Navigation.BackStack.IMainThreadBackStack>();
            // The trade app in the back stack (the licence agreement may stand over it for this user).
            Mobile.ViewModels.Base.Tabs.ITabViewModel Shown() => _stand.OnMain(() =>
                stack.BackStack.Select(i => i.ViewModel).OfType<Mobile.ViewModels.Apps.TradeApp.TradeTabs.TradeAppViewModel>().LastOrDefault()?.SelectedTabViewModel);
            // The server's position count before placing, to detect the new one.
            var positions = _stand.Account.Positions.Count;
            try
            {
                // Place waits on quotes and validation, so it is polled until it turns enabled.
                Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => tab.PlaceOrderCommand.CanExecute())), "Place stayed disabled");
                // Executed on the main thread as the button's tap would run it.
                _stand.OnMain(() => { tab.PlaceOrderCommand.Execute(); return 0; });

                // Exactly one new position on the server.
                Assert.True(TradingStandInFixture.WaitFor(() => _stand.Account.Positions.Count == positions + 1), "no position was opened");
                // The trade app's selected tab becomes the positions tab once the fill arrives.
                Assert.True(TradingStandInFixture.WaitFor(() => Shown() is Mobile.ViewModels.Apps.TradeApp.Positions.IPositionsTabViewModel), "the trade app shows " + Shown());
                // The other tabs' navigations (to the orders) would come in the same turn as this one.
                System.Threading.Thread.Sleep(1000);
                // Checked again after the pause, so a later navigation to another tab would show
                // up here.
                Assert.IsAssignableFrom<Mobile.ViewModels.Apps.TradeApp.Positions.IPositionsTabViewModel>(Shown());
            }
            finally
            {
                _stand.OnMain(() => { page.Dispose(); return 0; });
            }
        }

        [Fact]
        public void AMarketOrderPlacedAsTheOrderScreenPlacesItShowsItsPopUpOnTheMainPagesPanel()
        {
            // The main page's panel, as its view model makes it.
            var panel = _stand.OnMain(() => Resolver.Instance.Resolve<Core.Container.IFactory<Mobile.ViewModels.Notifications.INotificationPanelViewModel>>().Create());
            // The market order fills at these prices.
            _stand.Market.SetQuote(MarketData.EurUsd, 108_500, 108_510);
            var symbol = Symbol(MarketData.EurUsd);

            _stand.OnMain(() =>
            {
                // Runs through the trading command service, which raises the pop-up when the order
                // fills.
                Resolver.Instance.Resolve<ITradingCommandService>().ExecuteCommandWithNotification(Commands.CreateMarketOrderCommand(
                    new MarketOrderParameter("test", TradeSide.Buy, symbol, Size.FromVolume(10_000m, symbol.LotSize), VwapCalculationMode.Base)));
                return 0;
            });

            // The aggregated success notification's caption and description are matched. The
            // description is "Buy 10,000 EUR EURUSD", with the volume formatted in the current
            // culture as the app formats it.
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => panel.Notifications
                .OfType<Mobile.ViewModels.Notifications.Aggregation.Trading.IAggregatedTradingNotificationViewModel>()
                .Any(n => (n.State, n.FirstNotification.Caption, n.FirstNotification.Description) ==
                          (Mobile.Domain.PopupNotifications.PopupNotificationState.Success, Mobile.LocalizedStrings.MobileStrings.NewOrder,
                           "Buy " + 10_000m.ToString("#,0", System.Globalization.CultureInfo.CurrentCulture) + " EUR EURUSD")))),
                "the panel shows no filled order");
            // Disposed after the check; it isn't in a finally block, so a failed wait leaves it
            // undisposed.
            _stand.OnMain(() => { panel.Dispose(); return 0; });
        }

        [Fact]
        public void ALimitOrdersFillShowsItsPopUpOnTheMainPagesPanel()
        {
            // Made before the order, so the fill's notification reaches it.
            var panel = _stand.OnMain(() => Resolver.Instance.Resolve<Core.Container.IFactory<Mobile.ViewModels.Notifications.INotificationPanelViewModel>>().Create());
            var orders = Resolve<IPendingOrderRepository>();
            _stand.Market.SetQuote(MarketData.EurUsd, 108_500, 108_510);
            var symbol = Symbol(MarketData.EurUsd);
            // A buy limit at 1.08300, under the current 1.08510 ask, so it waits.
            Assert.True(Run(() => Commands.CreateLimitPendingOrderCommand("test", symbol, Size.FromVolume(10_000m, symbol.LotSize), 1.08300m,
                TradeSide.Buy, null, null, null, null, null)).Done);
            var orderId = _stand.Account.Orders.Last().Id;
            // Waits until the app holds the order before the price moves, so the fill reaches an
            // order the app already knows.
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => orders.Items.Any(o => ((Mobile.Domain.Instrumentation.IDomainObjectWithId)o).Id == orderId))));

            // An ask of 1.08290 crosses the 1.08300 limit, so the order fills at 1.08290.
            _stand.Market.SetQuote(MarketData.EurUsd, 108_280, 108_290);

            // The caption is the app's filled-at format string with the fill price written to five
            // decimals.
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => panel.Notifications
                .OfType<Mobile.ViewModels.Notifications.Aggregation.Trading.IAggregatedTradingNotificationViewModel>()
                .Any(n => n.FirstNotification.Caption == string.Format(Mobile.LocalizedStrings.MobileStrings.Trading_OrderFilledAt_0, "1.08290")))),
                "the panel shows no filled limit order");
            // Disposed after the check, outside any finally block.
            _stand.OnMain(() => { panel.Dispose(); return 0; });
        }

        [Fact]
        public void TheSentimentOfASubscribedSymbolFollowsTheTradersOpenVolume()
        {
            // As the overview's sentiment card subscribes its symbol (USDJPY: no other test here trades it).
            var repository = Resolve<Mobile.Domain.CId.Sentiments.ILiveSentimentRepository>();
            // Subscribed first, then read, so the sentiment object is the one the subscription
            // updates.
            var sentiment = _stand.OnMain(() =>
            {
                repository.Subscribe("USDJPY");
                return repository.GetSentiment("USDJPY");
            });
            // Updated is raised on the main thread while the test thread reads the queue, so a
            // concurrent queue is used.
            var updates = new System.Collections.Concurrent.ConcurrentQueue<(decimal Buy, decimal Sell)>();
            _stand.OnMain(() =>
            {
                // Each update records both percentages at once, so a check can look for an exact
                // pair.
                sentiment.Updated += () => updates.Enqueue((sentiment.BuyPercentage, sentiment.SellPercentage));
                return 0;
            });

            // USDJPY at 151.20000/151.21000; a sell of 1,000 units first.
            Open(MarketData.UsdJpy, 15_120_000, 15_121_000, TradeSide.Sell, 1_000m);
            // A buy of 3,000, kept so it can be closed later.
            var buy = Open(MarketData.UsdJpy, 15_120_000, 15_121_000, TradeSide.Buy, 3_000m);

            // The hub's shares of the open volume: 3,000 bought and 1,000 sold.
            Assert.True(TradingStandInFixture.WaitFor(() => updates.Contains((75m, 25m))), "no update with 75% / 25%: " + string.Join(", ", updates));
            // Once data has arrived, the sentiment is marked as having data and not obsolete.
            Assert.True(_stand.OnMain(() => sentiment.HasData && !sentiment.IsObsolete));
            // Closing the 3,000 buy leaves only the 1,000 sold: 0 / 1,000 bought and 1,000 / 1,000
            // sold give 0% / 100%.
            Assert.True(Run(() => Commands.ClosePositionCommand(new ClosePositionParameter(buy, "test", VwapCalculationMode.Close))).Done);
            Assert.True(TradingStandInFixture.WaitFor(() => updates.Contains((0m, 100m))), "no update with 0% / 100%: " + string.Join(", ", updates));
            // The USDJPY subscription is dropped once the test has its updates.
            _stand.OnMain(() => { repository.Unsubscribe("USDJPY"); return 0; });
        }

        [Fact]
        public void AnOverviewOpenedAgainByALinkForAnotherSymbolShowsItsFirstTab()
        {
            // The same overview view model is initialized once per symbol, as a link reopens it.
            var overview = Resolve<Mobile.ViewModels.Apps.TradeApp.SymbolOverview.SymbolOverviewViewModel>();
            // Two symbols in turn, so the second pass reopens an overview already showing the
            // first.
            foreach (var symbolName in new[] { "EURUSD", "GBPUSD" })
            {
                // As a symbol link opens it (on its order form, which no overview tab is).
                Assert.True(_stand.OnMain(() => overview.InitializeAsync(new Mobile.ViewModels.Apps.TradeApp.SymbolOverview.SymbolOverviewViewModelParameters
                {
                    SymbolName = symbolName, DesiredTabKind = Mobile.ViewModels.Apps.TradeApp.SymbolOverview.SymbolOverviewTabs.OrderForm
                })).Wait(TimeSpan.FromSeconds(30)));

                // The selected tab has to be a main tab even though OrderForm was asked for.
                Assert.IsAssignableFrom<Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.ISymbolOverviewMainTabViewModelBase>(_stand.OnMain(() => overview.SelectedTabViewModel));
                // The title follows the symbol of the latest initialization.
                Assert.Equal(symbolName, _stand.OnMain(() => overview.Title));
            }
        }

        [Fact]
        public void AClosedPositionsDealDetailsShowItsClosingCardAndTheDealsClosedByItEachOpeningItsOwnDetails()
        {
            // Opened at 1.08510, closed at 1.08610.
            var position = OpenEurUsd(TradeSide.Buy, 10_000m);
            _stand.Market.SetQuote(MarketData.EurUsd, 108_610, 108_620);
            Assert.True(Run(() => Commands.ClosePositionCommand(new ClosePositionParameter(position, "test", VwapCalculationMode.Close))).Done);
            // The position's one opening deal.
            var opening = _stand.Account.Deals.Single(d => d.PositionId == position.Id && !d.IsClosing).Id;
            // The position's one closing deal; the page is opened on this one.
            var closing = _stand.Account.Deals.Single(d => d.PositionId == position.Id && d.IsClosing).Id;

            var page = _stand.OnMain(() => Resolver.Instance.Resolve<Core.Container.IFactory<Mobile.ViewModels.Apps.TradeApp.History.DealDetails.DealDetailsViewModel>>().Create());
            Mobile.ViewModels.Apps.TradeApp.History.DealDetails.IDealDetailsViewModel opened = null;
            try
            {
                Assert.True(_stand.OnMain(() => page.InitializeAsync(new Mobile.ViewModels.Apps.TradeApp.History.DealDetails.DealDetailsViewModelParameters { DealId = closing }))
                    .Wait(TimeSpan.FromSeconds(20)), "the deal details did not load");
                // The details view is shown for the page, so the checks read its text views.
                var view = Views.ScreenHost.Show<Mobile.Droid.miriNex.Views.Apps.TradeApp.History.DealDetailsView>(_stand.App, page).View;
                // Reads a view's text; called only from code already running on the UI thread.
                string Text(int id) => view.FindViewById<Android.Widget.TextView>(id).Text;
                // (1.08610 − 1.08510) / 0.0001 = 10 pips, shown as "10.0". The wait ends once the
                // pips text is no longer empty.
                Assert.Equal("10.0", _stand.App.WaitFor(() => Text(Mobile.Droid.miriNex.Resource.Id.DealDetailsClosingCardPipsTextView) is { Length: > 0 } pips ? pips : null));
                // The row's title is the id of the opening deal this closing deal closed.
                Assert.Equal(opening.ToString(), _stand.App.OnUIThread(() => Text(Mobile.Droid.miriNex.Resource.Id.TextRow_Title)));

                // The row's Details opens the opening deal's details, which list the deal that closed it.
                _stand.App.OnUIThread(() => view.FindViewById<Android.Widget.Button>(Mobile.Droid.miriNex.Resource.Id.TextRow_Button).PerformClick());
                // The opened page is found as the back stack's deal details page other than the
                // first one, whose info card lists at least one closed-by deal.
                Assert.True(TradingStandInFixture.WaitFor(() => (opened = _stand.OnMain(() => Resolver.Instance.Resolve<Mobile.ViewModels.Services.Navigation.BackStack.IMainThreadBackStack>().BackStack
                    .Select(item => item.ViewModel).OfType<Mobile.ViewModels.Apps.TradeApp.History.DealDetails.IDealDetailsViewModel>()
                    .FirstOrDefault(details => details != page && details.InfoCardViewModel?.ClosedByDealsViewModel.OffsetViewModels.Any() == true))) != null), "the opening deal's details did not open");
                // The opening deal was closed by exactly one deal, the closing one.
                Assert.Equal(closing, _stand.OnMain(() => opened.InfoCardViewModel.ClosedByDealsViewModel.OffsetViewModels.Single().Id));
                // The opened page is the opening deal's, so its title holds that deal's id.
                Assert.Contains(opening.ToString(), _stand.OnMain(() => opened.Title));
            }
            finally
            {
                // Closes the shown views, then disposes the page. A page pushed onto the back
                // stack is closed through navigation instead of being disposed directly.
                Views.ScreenHost.CloseAll(_stand.App);
                _stand.OnMain(() =>
                {
                    page.Dispose();
                    // Set only when the opened page was found, so there is nothing to close
                    // otherwise.
                    if (opened != null)
                        Resolver.Instance.Resolve<Mobile.ViewModels.Services.Navigation.INavigationService>().TryDisposeAndClose(opened);
                    return 0;
                });
            }
        }

        [Fact]
        public void TheHistoryPeriodIsSavedWhenTheAppIsLeft()
        {
            var storage = Resolve<Mobile.Domain.Trade.History.IHistoryFilterSettingsStorage>();
            // The current settings, put back in the finally block.
            var was = _stand.OnMain(() => storage.CurrentAllSymbolsSettings);
            // A custom period of 13 days from this start; the end date is what the saved file is
            // searched for.
            var from = new DateTime(2026, 12, 1, 0, 0, 0, DateTimeKind.Utc);
            // The file the history filter memento is saved to, in the app's settings folder.
            var file = System.IO.Path.Combine(Resolve<Mobile.Domain.Application.IApplicationSettingsFolderPathService>().GetSettingsDirectory(), "HistoryFilterSettingsMemento.json");
            try
            {
                // Keeps the sort settings and replaces only the period with a custom start and
                // end.
                _stand.OnMain(() => { storage.ApplyAllSymbolsSettings(new Mobile.Domain.Trade.History.ImmutableHistoryFilterSymbolSettings(Mobile.Domain.Trade.History.HistoryFilterPeriod.Custom, was.SortBy, was.SortingType, from, from.AddDays(13))); return 0; });
                // Leaving the app (as before its process ends) saves it, within the minute between the periodic saves.
                _stand.App.OnUIThread(() => { Android.App.ActivityThread.Leave(); return 0; });
                // Waits only 10 seconds, less than the minute between periodic saves, so the save
                // has to come from leaving.
                Assert.True(TradingStandInFixture.WaitFor(() => System.IO.File.Exists(file) && System.IO.File.ReadAllText(file).Contains("2026-12-14T00:00:00Z"), 10));
            }
            finally
            {
                // Brings the activity back before the settings are restored, so the app is in the
                // foreground for later tests.
                _stand.App.OnUIThread(() => { Android.App.ActivityThread.Return(); return 0; });
                // Restores the previous settings on the main thread.
                _stand.OnMain(() => { storage.ApplyAllSymbolsSettings(was); return 0; });
            }
        }

        [Fact]
        public void TheStatusPanelSwitchesThroughItsPagesWithTheirFiguresAndKeepsThePageShown()
        {
            // Waits until the main page's view model exists and has its balance line.
            var line = _stand.App.WaitFor(() => _stand.OnMain(() => Resolver.Instance.Resolve<Mobile.Droid.ViewModels.Main.IDroidMainPageViewModel>().BalanceLineViewModel));
            // The memento that keeps the selected page across screens.
            var kept = Resolve<Mobile.ViewModels.Persistence.Mementoes.BalanceLineStateMemento>();
            // Reads views from the top activity's window; has to run on the UI thread.
            Android.Views.View MainView(int id) => Android.App.ActivityThread.Top.Window.DecorView.FindViewById<Android.Views.View>(id);
            // Reads a view's visibility on the UI thread.
            Android.Views.ViewStates Shown(int id) => _stand.App.OnUIThread(() => MainView(id).Visibility);
            // The arrows go round the pages (balance, free margin, trading sessions for a USD account without bonuses).
            for (var taps = 0; taps < 5 && _stand.OnMain(() => line.State) != BalanceLineState.FreeMarginPage; taps++)
            {
                // Taps the main page's next-page arrow on the UI thread.
                _stand.App.OnUIThread(() => MainView(Mobile.Droid.miriNex.Resource.Id.MainPage_NextPageButton).PerformClick());
                Thread.Sleep(300);
            }

            // The memento holds the page the line now shows.
            Assert.Equal(BalanceLineState.FreeMarginPage, _stand.OnMain(() => kept.State));
            // The free margin page becomes visible, polled because the view follows the state
            // asynchronously.
            Assert.True(TradingStandInFixture.WaitFor(() => Shown(Mobile.Droid.miriNex.Resource.Id.MainPage_FreeMarginPage) == Android.Views.ViewStates.Visible));
            // While free margin shows, the balance text is gone.
            Assert.Equal(Android.Views.ViewStates.Gone, Shown(Mobile.Droid.miriNex.Resource.Id.MainPage_BalanceText));
            // The view model's formatted free margin, which must not be empty.
            var freeMargin = _stand.OnMain(() => line.FreeMarginPageViewModel.FreeMargin);
            Assert.False(string.IsNullOrEmpty(freeMargin));
            // The view shows exactly the view model's formatted free margin.
            Assert.Equal(freeMargin, _stand.App.OnUIThread(() => ((Android.Widget.TextView)MainView(Mobile.Droid.miriNex.Resource.Id.MainPage_FreeMarginText)).Text));

            // The previous-page arrow goes back from free margin to balance.
            _stand.App.OnUIThread(() => MainView(Mobile.Droid.miriNex.Resource.Id.MainPage_PreviousPageButton).PerformClick());
            // The balance text shows again.
            Assert.True(TradingStandInFixture.WaitFor(() => Shown(Mobile.Droid.miriNex.Resource.Id.MainPage_BalanceText) == Android.Views.ViewStates.Visible));
            // The memento goes back to the balance page, and the free margin page hides.
            Assert.Equal((BalanceLineState.BalancePage, Android.Views.ViewStates.Gone), (_stand.OnMain(() => kept.State), Shown(Mobile.Droid.miriNex.Resource.Id.MainPage_FreeMarginPage)));
        }

        [Fact]
        public void AnEurAccountsUsdPageBalanceFollowsTheEurUsdBid()
        {
            // The USD page of an account in euros: its balance in dollars at EURUSD's bid, anew at each quote.
            var assets = Resolve<Mobile.Domain.Repositories.Assets.IAssetRepository>();
            IAsset eur = null;
            // The asset lookup completes through an event, so the EUR asset is set from the
            // callback.
            _stand.OnMain(() => { assets.GetAssetByNameAsync("EUR").Completed += result => eur = result.Asset; return 0; });
            // Polled until the callback has delivered the EUR asset.
            Assert.True(TradingStandInFixture.WaitFor(() => eur != null));
            var deposit = Mobile.Tests.Apps.Fake.Of<Mobile.Domain.Assets.DepositAsset.IDepositAssetProvider>(("IsReady", true), ("DepositAsset", eur));
            // The page is built directly with the fake provider and the app's own USD asset,
            // account, formatter, calculated info and exchanger services.
            var page = _stand.OnMain(() => new BalanceInUsdPageViewModel(deposit, Resolver.Instance.Resolve<Mobile.Domain.Assets.IUsdAssetProvider>(),
                Resolver.Instance.Resolve<ITradingAccountInfoRepository>(), Resolver.Instance.Resolve<Mobile.ViewModels.Instrumentation.Formatting.IMoneyFormatter>(),
                Resolver.Instance.Resolve<IAccountCalculatedInfoProvider>(), Resolver.Instance.Resolve<Mobile.Domain.Symbols.Exchangers.IDeferExchangerFactory>()));
            try
            {
                // The app's account repository, whose balance the expected value is computed from.
                var account = Resolve<ITradingAccountInfoRepository>();
                // The balance has to be loaded and positive before the conversion is compared.
                Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => account.IsReady && account.TradingAccountInfo.Balance > 0)));
                // Parses the shown text with the leading "$" and any spaces removed. A text that
                // does not parse gives −1, which never matches a real expected value.
                decimal Shown() => decimal.TryParse(_stand.OnMain(() => page.Balance).TrimStart('$').Replace(" ", ""), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out var usd) ? usd : -1;
                // Balance × bid / 100000, rounded to cents. For a balance of 1,000.00 at a bid of
                // 108500 that is 1,085.00.
                decimal AtBid() => Math.Round(_stand.OnMain(() => account.TradingAccountInfo.Balance) * _stand.Market.GetQuote(MarketData.EurUsd).Bid / 100_000m, 2);
                // The shown dollars must equal the balance at EURUSD's current bid.
                Assert.True(TradingStandInFixture.WaitFor(() => Shown() == AtBid()), $"{Shown()} for {AtBid()}");
                // The value before the move, so the next check can require a change.
                var before = Shown();
                // The bid raised by 500, which is 0.00500.
                var bid = _stand.Market.GetQuote(MarketData.EurUsd).Bid + 500;
                _stand.Market.SetQuote(MarketData.EurUsd, bid, bid + 10);
                // The shown value must follow the new bid and differ from before, so a value that
                // never updated cannot pass.
                Assert.True(TradingStandInFixture.WaitFor(() => Shown() == AtBid() && Shown() != before), $"{Shown()} for {AtBid()}, {before} before");
            }
            finally
            {
                _stand.OnMain(() => { page.Dispose(); return 0; });
            }
        }

        [Fact]
        public void AUsdJpyPositionsProfitOnAnEurAccountIsInEurosThroughTheDollar()
        {
            // The server has no pair of yen and euro: the yen go to dollars by USDJPY's ask, the dollars to euros by EURUSD's.
            _stand.Account.DepositCurrency = "EUR";
            IPosition position = null;
            try
            {
                // A fresh sign-in, so the app reads the euro account.
                Assert.True(_stand.SignIn());
                var deposit = Resolve<Mobile.Domain.Assets.DepositAsset.IDepositAssetProvider>();
                // Waits until the app's deposit asset is EUR before any conversion.
                Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => deposit.IsReady ? deposit.DepositAsset.Name : null) == "EUR"));
                // EURUSD at 1.08500/1.08510, the rate the dollars go to euros at.
                _stand.Market.SetQuote(MarketData.EurUsd, 108_500, 108_510);
                // A sell of 20,000 at USDJPY's bid of 151.20000.
                position = Open(MarketData.UsdJpy, 15_120_000, 15_121_000, TradeSide.Sell, 20_000m);

                // The ask drops to 151.01000, so the sell is 0.190 yen per unit in profit.
                _stand.Market.SetQuote(MarketData.UsdJpy, 15_100_000, 15_101_000);
                // 0.190 × 20,000 = 3,800 yen; / 151.010 = 25.16 dollars; / 1.08510 = 23.19 euros.
                var euros = Math.Round(0.190m * 20_000m / 151.010m / 1.08510m, 2);
                Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => position.Profits.NetProfit) == euros),
                    $"{_stand.OnMain(() => position.Profits.NetProfit)} for {euros}");

                // When only EURUSD moves, the yen and dollars stay and the euros follow EURUSD's ask.
                _stand.Market.SetQuote(MarketData.EurUsd, 110_000, 110_010);
                // Same yen and dollars at EURUSD's new ask: 25.16 / 1.10010 = 22.87 euros.
                euros = Math.Round(0.190m * 20_000m / 151.010m / 1.10010m, 2);
                Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => position.Profits.NetProfit) == euros),
                    $"{_stand.OnMain(() => position.Profits.NetProfit)} for {euros}");
            }
            finally
            {
                // Closes the position when it was opened, so the shared account is left without
                // it.
                if (position != null)
                    Run(() => Commands.ClosePositionCommand(new ClosePositionParameter(position, "test", VwapCalculationMode.Close)));
                // Restores the dollar account and signs in again, then waits until the app's
                // deposit asset is USD once more.
                _stand.Account.DepositCurrency = "USD";
                _stand.SignIn();
                var deposit = Resolve<Mobile.Domain.Assets.DepositAsset.IDepositAssetProvider>();
                TradingStandInFixture.WaitFor(() => _stand.OnMain(() => deposit.IsReady ? deposit.DepositAsset.Name : null) == "USD");
            }
        }

        [Fact]
        public void ASparkChartPeriodPickedInTheSettingsChangesTheWatchlistsSparkCharts()
        {
            // The general settings tab's spark chart settings, cast to the concrete view model so
            // its options can be set.
            var sparkCharts = (Mobile.ViewModels.Settings.SparkChartSettingsViewModel)Resolve<Mobile.ViewModels.Settings.IGeneralSettingsTabViewModel>().SparkChartSettingsViewModel;
            // The period in use, put back in the finally block.
            var before = _stand.OnMain(() => sparkCharts.SelectedSparkChartPeriod);
            // The watchlist tab shown, so its rows draw their spark charts.
            var tab = Mobile.Tests.Views.ScreenHost.Show<Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlist.WatchlistTabView>(_stand.App,
                Mobile.Tests.Views.ScreenHost.Create<Mobile.ViewModels.Apps.TradeApp.Watchlist.IWatchlistTabViewModel>());
            try
            {
                // Each row's chart shows the stand-in's bars over the period: an hour of minute bars, a week of 3-hour bars.
                int Points() => _stand.App.OnUIThread(() => tab.View?.FindViewById<Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlist.SparkChartView>(
                    Mobile.Droid.miriNex.Resource.Id.WatchlistSymbolSparkChart)?.Points?.Count ?? 0);
                // Hour period: about 60 minute bars.
                _stand.OnMain(() => sparkCharts.SelectedSparkChartPeriod = sparkCharts.Options.Single(o => o.Value == Mobile.ViewModels.Settings.SparkChartPeriod.Hour));
                // More than 57 points is a test no week's chart can pass, since a week of 3-hour
                // bars is 7 × 24 / 3 = 56.
                Assert.True(TradingStandInFixture.WaitFor(() => Points() > 57), "an hour's chart has " + Points() + " points");
                // EURUSD's line ends at its bid as the live bars come.
                var bid = _stand.Market.GetQuote(MarketData.EurUsd).Bid + 7;
                _stand.Market.SetQuote(MarketData.EurUsd, bid, bid + 10);
                // The last point of the chart in the row whose name reads EURUSD.
                double Last() => _stand.App.OnUIThread(() => RowViews(tab.View.FindViewById<Android.Views.ViewGroup>(Mobile.Droid.miriNex.Resource.Id.WatchlistSymbolsRecyclerView))
                    .First(row => row.FindViewById<Android.Widget.TextView>(Mobile.Droid.miriNex.Resource.Id.WatchlistSymbolNameTextView).Text == "EURUSD")
                    .FindViewById<Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlist.SparkChartView>(Mobile.Droid.miriNex.Resource.Id.WatchlistSymbolSparkChart).Points.Last());
                // The line's last point must equal the bid divided by 100000, compared within 1e-9
                // because the points are doubles.
                Assert.True(TradingStandInFixture.WaitFor(() => Math.Abs(Last() - bid / 100000.0) < 1e-9), "the line ends at " + Last() + ", the bid is " + bid);
                // Week period: at most 56 bars, so at most 57 points.
                _stand.OnMain(() => sparkCharts.SelectedSparkChartPeriod = sparkCharts.Options.Single(o => o.Value == Mobile.ViewModels.Settings.SparkChartPeriod.Week));
                // Some points, but no more than a week's worth.
                Assert.True(TradingStandInFixture.WaitFor(() => Points() is > 0 and <= 57), "a week's chart has " + Points() + " points");
            }
            finally
            {
                // Restores the period before the screens close.
                _stand.OnMain(() => sparkCharts.SelectedSparkChartPeriod = before);
                Mobile.Tests.Views.ScreenHost.CloseAll(_stand.App);
            }
        }

        [Fact]
        public void AnAssetListLoadedAgainKeepsEachAssetsObject()
        {
            // The list comes at each connection (three times a start) while symbols and the account keep the assets they
            // took, and conversions match assets by reference: an EUR account's dollars by EURUSD's bid, not its ask upside down.
            Action<System.Collections.Generic.IEnumerable<IAsset>> loaded = null;
            // A fake loader whose add_Loaded accessor stores the handler it is given.
            var loader = Mobile.Tests.Apps.Fake.Of<Mobile.Infrastructure.Server.Symbol.IAssetLoader>(
                ("add_Loaded", (Func<object[], object>)(args => loaded = (Action<System.Collections.Generic.IEnumerable<IAsset>>)args[0])));
            // A new, equal asset object on each call, so two loads never share an instance.
            IAsset Eur() => new Asset(new AssetInfo(2, "EUR", 2), "EUR", "EUR", "Euro", AssetType.Currency, true, true, true);
            // The object the repository has to keep.
            var first = Eur();

            var found = _stand.OnMain(() =>
            {
                // The repository is built on the main thread with the fake loader; loaded is set
                // once it subscribes to Loaded.
                var assets = new Mobile.Infrastructure.Server.Symbol.MiriNexAssetRepository(loader, Resolver.Instance.Resolve<Mobile.Domain.Connection.IServerCommunicator>());
                // The first load hands over the first object.
                loaded(new[] { first });
                // A second load of an equal asset under a new object.
                loaded(new[] { Eur() });
                IAsset asset = null;
                // Subscribed and read in the same main-thread turn, so the test requires the
                // lookup to complete synchronously; otherwise asset stays null.
                assets.GetAssetByNameAsync("EUR").Completed += result => asset = result.Asset;
                return asset;
            });

            // The repository has to return the very object from the first load, not the later
            // copy.
            Assert.Same(first, found);
        }

        [Fact]
        public void EurUsdsOverviewShowsItsTradeStatisticsMarketHoursAndLeverageFromTheServer()
        {
            // Opened at 1.08510 and closed at 1.08610 so EURUSD has a closed trade.
            var position = OpenEurUsd(TradeSide.Buy, 10_000m);
            _stand.Market.SetQuote(MarketData.EurUsd, 108_610, 108_620);
            // Closed at the bid of 1.08610.
            Assert.True(Run(() => Commands.ClosePositionCommand(new ClosePositionParameter(position, "test", VwapCalculationMode.Close))).Done);
            // Each closed EURUSD position's volume at the euro's dollar price when it closed.
            var usdVolume = _stand.Account.Deals.Where(d => d.SymbolId == MarketData.EurUsd && d.IsClosing).Sum(d => (decimal)(d.ClosedVolume / 100.0 * d.BaseToUsdConversionRate));
            // 1,000,000 / 100 = 10,000 units × 1.08615 (the midpoint of 1.08610 and 1.08620) =
            // 10,861.5 dollars.
            Assert.Equal(10_861.5m, (decimal)(_stand.Account.Deals.Last().ClosedVolume / 100.0 * _stand.Account.Deals.Last().BaseToUsdConversionRate));

            var overview = Resolve<Mobile.ViewModels.Apps.TradeApp.SymbolOverview.SymbolOverviewViewModel>();
            // Initialized for EURUSD with no tab asked for, so it shows its default tab.
            Assert.True(_stand.OnMain(() => overview.InitializeAsync(new Mobile.ViewModels.Apps.TradeApp.SymbolOverview.SymbolOverviewViewModelParameters { SymbolName = "EURUSD" }))
                .Wait(TimeSpan.FromSeconds(30)));
            // The selected tab decides which of the two main tab views is shown.
            var tab = _stand.OnMain(() => overview.SelectedTabViewModel);
            try
            {
                // A quick-trade main tab gets its own view; any other main tab gets the regular
                // one.
                var view = (tab is Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.ISymbolOverviewQuickTradeMainTabViewModel
                    ? (AndroidX.Fragment.App.Fragment)Views.ScreenHost.Show<Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.SymbolOverviewQuickTradeMainTabView>(_stand.App, tab)
                    : Views.ScreenHost.Show<Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.SymbolOverviewRegularTradeMainTabView>(_stand.App, tab)).View;
                // Each row of a list as "title value", read on the UI thread.
                string[] Rows(int list) => Enumerable.Range(0, ((Android.Views.ViewGroup)view.FindViewById(list)).ChildCount)
                    .Select(i => ((Android.Views.ViewGroup)view.FindViewById(list)).GetChildAt(i))
                    .Select(row => row.FindViewById<Android.Widget.TextView>(Mobile.Droid.miriNex.Resource.Id.TextRow_Title).Text + " " + row.FindViewById<Android.Widget.TextView>(Mobile.Droid.miriNex.Resource.Id.TextRow_Value).Text)
                    .ToArray();

                // Every closed EURUSD position on the account, counting those from earlier tests.
                var trades = _stand.Account.Deals.Count(d => d.SymbolId == MarketData.EurUsd && d.IsClosing);
                string[] statistics = null;
                // The rows are saved to statistics as a side effect, so the failure message can
                // list them.
                Assert.True(TradingStandInFixture.WaitFor(() => (statistics = _stand.App.OnUIThread(() => Rows(Mobile.Droid.miriNex.Resource.Id.SymbolOverviewTradeStatisticsRecyclerView)))
                    .Contains("Total Trades " + trades)), string.Join("; ", statistics ?? new string[0]));
                // Parses the USD Volume Traded row with spaces removed and invariant culture.
                var shown = decimal.Parse(statistics.Single(row => row.StartsWith("USD Volume Traded ")).Substring("USD Volume Traded ".Length).Replace(" ", ""), System.Globalization.CultureInfo.InvariantCulture);
                // Within 1 of the computed total, allowing for the rounding of the shown number.
                Assert.InRange(shown, usdVolume - 1m, usdVolume + 1m);
                // The leverage list shows the server's three tiers, waited for until there are
                // exactly three rows.
                Assert.Equal(new[] { "1:500 ≤ 1M", "1:200 ≤ 5M", "1:100 > 5M" }, _stand.App.WaitFor(() => Rows(Mobile.Droid.miriNex.Resource.Id.SymbolOverviewLeverageRecyclerView) is { Length: 3 } tiers ? tiers : null));
                // The market hours card is visible.
                Assert.Equal(Android.Views.ViewStates.Visible, _stand.App.OnUIThread(() => view.FindViewById(Mobile.Droid.miriNex.Resource.Id.SymbolOverviewMarketHoursCard).Visibility));
                // Exactly one trading session row.
                Assert.Single(_stand.App.OnUIThread(() => Rows(Mobile.Droid.miriNex.Resource.Id.SymbolOverviewSessionsRecyclerView)));
            }
            finally
            {
                // Views are closed first, then the overview view model is disposed.
                Views.ScreenHost.CloseAll(_stand.App);
                _stand.OnMain(() => { overview.Dispose(); return 0; });
            }
        }

        [Fact]
        public void AnEmptiedEntryPriceSaysWhatIsWrong()
        {
            // The market tab is ignored; the stop tab is picked next.
            var (page, _) = OpenEurUsdOrderScreen();
            try
            {
                var stop = _stand.OnMain(() =>
                {
                    // Selects the stop tab by its interface type, as tapping its header does.
                    page.SetSelectedTab(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Stop.INewStopPendingOrderTabViewModel));
                    // The tab now selected is the stop tab.
                    return (Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Stop.INewStopPendingOrderTabViewModel)page.SelectedTabViewModel;
                });
                // An empty entry price, as an emptied field gives.
                _stand.OnMain(() => { stop.EntryPriceViewModel.Price = null; return 0; });
                string error = null;
                // The result isn't asserted here; the last error read is checked next so a failure
                // shows what was there.
                TradingStandInFixture.WaitFor(() => (error = _stand.OnMain(() => stop.EntryPriceViewModel.Errors?["Price"])) == "The value should not be empty");
                Assert.Equal("The value should not be empty", error);
            }
            finally
            {
                _stand.OnMain(() => { page.Dispose(); return 0; });
            }
        }

        [Fact]
        public void AWatchlistIsRenamedOnItsTabNotToAnEmptyNameAndDeleted()
        {
            // The view model is kept so its header can be read.
            var tabModel = Mobile.Tests.Views.ScreenHost.Create<Mobile.ViewModels.Apps.TradeApp.Watchlist.IWatchlistTabViewModel>();
            // Shown so its buttons and dialogs can be tapped.
            var tab = Mobile.Tests.Views.ScreenHost.Show<Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlist.WatchlistTabView>(_stand.App, tabModel);
            try
            {
                // A new list made on the tab is the one it shows.
                Assert.True(TradingStandInFixture.WaitFor(() => _stand.App.OnUIThread(() => tab.View.FindViewById(Mobile.Droid.miriNex.Resource.Id.WatchlistCreateButton).Enabled)));
                Tap(tab.View.FindViewById(Mobile.Droid.miriNex.Resource.Id.WatchlistCreateButton));
                // The first editable field shown, the new list's name field.
                var name = _stand.App.WaitFor(() => Shown<Android.Widget.EditText>(e => true));
                _stand.App.OnUIThread(() => name.Text = "Mine");
                // Confirms with the dialog's OK button.
                Tap(_stand.App.WaitFor(() => Shown<Android.Widget.Button>(b => b.Text == Mobile.LocalizedStrings.MobileStrings.OK)));
                // The new list has to be the selected one, named "Mine" and editable; its key is
                // kept to check the server later.
                var key = _stand.App.WaitFor(() => _stand.OnMain(() => tabModel.HeaderViewModel.SelectedWatchlist is { Name: "Mine", IsEditable: true } mine ? mine.Key : null));
                // The rename button turns enabled for an editable list.
                Assert.True(TradingStandInFixture.WaitFor(() => _stand.App.OnUIThread(() => tab.View.FindViewById(Mobile.Droid.miriNex.Resource.Id.WatchlistRenameButton).Enabled)));

                // The name is asked for in a dialog: an empty one is refused (the dialog comes again with the error), another is sent.
                Tap(tab.View.FindViewById(Mobile.Droid.miriNex.Resource.Id.WatchlistRenameButton));
                // The rename dialog's field opens holding the current name.
                var field = _stand.App.WaitFor(() => Shown<Android.Widget.EditText>(e => e.Text == "Mine"));
                // Empties the name field.
                _stand.App.OnUIThread(() => field.Text = "");
                Tap(_stand.App.WaitFor(() => Shown<Android.Widget.Button>(b => b.Text == Mobile.LocalizedStrings.MobileStrings.OK)));
                // The error text shows in the dialog that opens again.
                Assert.NotNull(_stand.App.WaitFor(() => Shown<Android.Widget.TextView>(t => t.Text == Mobile.LocalizedStrings.MobileStrings.ValueCannotBeNullOrEmpty)));
                // The field is found again, since the dialog shown is a new one.
                field = _stand.App.WaitFor(() => Shown<Android.Widget.EditText>(e => true));
                // A non-empty name that is accepted.
                _stand.App.OnUIThread(() => field.Text = "Minors");
                Tap(_stand.App.WaitFor(() => Shown<Android.Widget.Button>(b => b.Text == Mobile.LocalizedStrings.MobileStrings.OK)));
                // The selected list carries the new name.
                Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => tabModel.HeaderViewModel.SelectedWatchlist?.Name) == "Minors"));

                // Deleted once confirmed (the confirmation shows over the main activity, once the tab's is closed).
                Tap(tab.View.FindViewById(Mobile.Droid.miriNex.Resource.Id.WatchlistDeleteButton));
                // Closes the tab's screen, so the confirmation is the top activity's view.
                Mobile.Tests.Views.ScreenHost.CloseAll(_stand.App);
                // Taps the confirmation's OK, found by id.
                Tap(_stand.App.WaitFor(() => Shown<Android.Widget.Button>(b => b.Id == Mobile.Droid.miriNex.Resource.Id.ConfirmationOkButton)));
                // The list's key is gone from the user's hub cloud items on the server.
                Assert.True(TradingStandInFixture.WaitFor(() => _stand.Server.State.FindUser(TradingStandInFixture.Email).Hub.Cloud.All(item => item.Key != key)));
            }
            finally
            {
                // Closes any screen left open when an assertion fails.
                Mobile.Tests.Views.ScreenHost.CloseAll(_stand.App);
            }
        }

        /// <summary>
        /// The view is tapped on the UI thread.
        /// </summary>
        private void Tap(Android.Views.View view) => _stand.App.OnUIThread(() => view.PerformClick());

        /// <summary>The last shown view of that kind on the top activity (its dialogs included); on the UI thread.</summary>
        private static T Shown<T>(Func<T, bool> match) where T : Android.Views.View =>
            Descendants(Android.App.ActivityThread.Top.Window.DecorView).OfType<T>().LastOrDefault(match);

        /// <summary>
        /// Depth-first, parents before their children. A view that isn't Visible is skipped with
        /// its whole subtree, so hidden dialogs and gone rows are never matched.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Android.Views.View> Descendants(Android.Views.View view)
        {
            // Invisible or gone views yield nothing, not even their children.
            if (view.Visibility != Android.Views.ViewStates.Visible)
                return Array.Empty<Android.Views.View>();
            // Only groups have children to walk.
            var group = view as Android.Views.ViewGroup;
            // The view itself, then each child's subtree in order; Shown's LastOrDefault thus
            // takes the latest match in that order.
            return new[] { view }.Concat(group == null ? Array.Empty<Android.Views.View>() : Enumerable.Range(0, group.ChildCount).SelectMany(i => Descendants(group.GetChildAt(i))));
        }

        /// <summary>Aggregate shows a row per symbol and side with its total size, a tap opens it to its positions; Unaggregate shows the flat list again.</summary>
        [Fact]
        public void AggregateShowsAGroupPerSymbolWithItsTotalWhichOpensToItsPositionsAndUnaggregateTheFlatList()
        {
            // Two EURUSD buys of 10,000 and 20,000, and one GBPUSD buy of 10,000; all three are
            // closed in the finally block.
            var opens = new[] { OpenEurUsd(TradeSide.Buy, 10_000m), OpenEurUsd(TradeSide.Buy, 20_000m), Open(MarketData.GbpUsd, 127_000, 127_010, TradeSide.Buy, 10_000m) };
            // Every EURUSD buy on the account, including any left open by earlier tests, since the
            // group sums them all.
            var eurUsdBuys = _stand.Account.Positions.Where(p => p.SymbolId == MarketData.EurUsd && p.IsBuy).ToList();
            // The trade app's Positions tab; its toolbar's Aggregate and Unaggregate both read Aggregate, the one shown
            // switches the mode (run as a tap on it runs it).
            var tab = Views.ScreenHost.Create<Mobile.ViewModels.Apps.TradeApp.Positions.IMainPositionsTabViewModel>();
            // Runs the visible Aggregate item's command on the main thread, as tapping it does.
            // The same title is used for both modes, and the visible one switches.
            void TapAggregate() => _stand.OnMain(() =>
            {
                tab.TabToolbarItemViewModelCollection.Single(item => item.IsVisible && item.Title == "Aggregate").Command.Execute();
                return 0;
            });
            try
            {
                // Shown so the grouped and flat lists' visibility can be checked.
                var view = Views.ScreenHost.Show<Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.PositionsTabView>(_stand.App, tab).View;
                var grouped = view.FindViewById<Android.Views.ViewGroup>(Mobile.Droid.miriNex.Resource.Id.PositionsAggregatedRecyclerView);
                var flat = view.FindViewById<Android.Views.View>(Mobile.Droid.miriNex.Resource.Id.PositionsRecyclerView);
                // Waits until the tab holds every position on the server before grouping.
                Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => tab.PositionsCount) == _stand.Account.Positions.Count, 60));
                // Switches to the grouped view.
                TapAggregate();

                // One EURUSD buy row, its size their total; one GBPUSD row.
                string[] Row(Android.Views.View row) => new[] { Mobile.Droid.miriNex.Resource.Id.PositionSymbolTextView, Mobile.Droid.miriNex.Resource.Id.PositionSideTextView,
                    Mobile.Droid.miriNex.Resource.Id.PositionSizeTextView }.Select(id => row.FindViewById<Android.Widget.TextView>(id).Text).ToArray();
                // Waits until the grouped list shows, the flat one is gone, and more than one row
                // is drawn, with up to 60 seconds allowed.
                var groups = _stand.App.WaitFor(() => grouped.Visibility == Android.Views.ViewStates.Visible && flat.Visibility == Android.Views.ViewStates.Gone
                    ? RowViews(grouped).Select(Row).ToList() is { Count: > 1 } rows ? rows : null : null, 60);
                // Exactly one EURUSD Buy row for all the EURUSD buys.
                var eurUsd = Assert.Single(groups, row => row[0] == "EURUSD" && row[1] == "Buy");
                // GBPUSD has its own row.
                Assert.Contains(groups, row => row[0] == "GBPUSD");
                // The grouped row's view model, taken from the binding context of the view holder
                // at that row's index.
                var group = _stand.App.OnUIThread(() => (Mobile.ViewModels.Apps.TradeApp.Positions.Aggregated.IAggregatedPositionViewModel)((Core.Binding.BindingContext.IMvxBindingContextOwner)
                    ((AndroidX.RecyclerView.Widget.RecyclerView)grouped).FindViewHolderForAdapterPosition(groups.IndexOf(eurUsd))).BindingContext.DataContext);
                // The group's volume is the server volumes' total / 100: 1,000,000 + 2,000,000
                // gives 30,000 for these two. The shown size must equal the view model's formatted
                // size.
                Assert.Equal((eurUsdBuys.Sum(p => p.Volume) / 100m, eurUsd[2]), _stand.OnMain(() => (group.AggregatedPosition.Size.Volume, group.FormattedSize.Value)));

                // Tapping the group opens its positions under it.
                _stand.App.OnUIThread(() => RowViews(grouped).First(row => Row(row)[0] == "EURUSD" && Row(row)[1] == "Buy").PerformClick());
                // The list then has one more row for each EURUSD buy.
                Assert.NotNull(_stand.App.WaitFor(() => RowViews(grouped).Count() == groups.Count + eurUsdBuys.Count ? grouped : null));

                // The second tap switches back to the flat list.
                TapAggregate();
                // Grouped list gone, flat list visible again.
                Assert.NotNull(_stand.App.WaitFor(() => grouped.Visibility == Android.Views.ViewStates.Gone && flat.Visibility == Android.Views.ViewStates.Visible ? flat : null));
            }
            finally
            {
                Views.ScreenHost.CloseAll(_stand.App);
                // Each of the three opened positions is closed, whatever the outcome of the test.
                foreach (var opened in opens)
                {
                    Run(() => Commands.ClosePositionCommand(new ClosePositionParameter(opened, "test", VwapCalculationMode.Close)));
                }
            }
        }

        /// <summary>
        /// A symbol's page shows its selected tab's toolbar: History's filter opens the history filter for that symbol,
        /// Positions' Aggregate groups its positions; the market depth button has its text.
        /// </summary>
        [Fact]
        public void ASymbolsPageShowsItsTabsToolbarItemsAndItsMarketDepthButtonsText()
        {
            // The overview opens on its History tab, so History's toolbar shows first.
            var overview = Views.ScreenHost.Create<Mobile.ViewModels.Apps.TradeApp.SymbolOverview.SymbolOverviewViewModel>(
                new Mobile.ViewModels.Apps.TradeApp.SymbolOverview.SymbolOverviewViewModelParameters { SymbolName = "EURUSD", DesiredTabKind = Mobile.ViewModels.Apps.TradeApp.SymbolOverview.SymbolOverviewTabs.History });
            // Read after the filter opens to find the filter view model.
            var top = Resolve<Mobile.ViewModels.Services.Navigation.ITopViewModelService>();
            try
            {
                // Shown so the toolbar's item views can be found.
                var view = Views.ScreenHost.Show<Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.SymbolOverviewView>(_stand.App, overview).View;
                // The market depth button's text.
                Assert.Equal("Depth of market", _stand.App.OnUIThread(() => view.FindViewById<Android.Widget.Button>(Mobile.Droid.miriNex.Resource.Id.SymbolOverviewMarketDepthButton).Text));
                var toolbar = view.FindViewById<Android.Views.ViewGroup>(Mobile.Droid.miriNex.Resource.Id.TabbedPage_ToolbarItems);
                // A toolbar item found by its text, and only while it is visible.
                Android.Views.View Item(string text) => _stand.App.WaitFor(() => RowViews(toolbar).FirstOrDefault(item => ((Android.Widget.Button)item).Text == text && item.Visibility == Android.Views.ViewStates.Visible));

                // Taps the filter item on the UI thread.
                _stand.App.OnUIThread(Item("History filter").PerformClick);
                // The top view model has to become a history filter.
                var filter = TradingStandInFixture.WaitFor(() => _stand.OnMain(() => top.NavigatableViewModel) is Mobile.ViewModels.Apps.TradeApp.History.Filter.IHistoryFilterViewModel)
                    ? _stand.OnMain(() => top.NavigatableViewModel) : null;
                Assert.NotNull(filter);
                // Closes the filter through navigation, as closing its screen does.
                _stand.OnMain(() => { Resolver.Instance.Resolve<Mobile.ViewModels.Services.Navigation.INavigationService>().TryDisposeAndClose(filter); return 0; });

                // The overview's own positions tab.
                var positions = _stand.OnMain(() => overview.TabViewModelCollection.OfType<Mobile.ViewModels.Apps.TradeApp.Positions.ISymbolPositionsTabViewModel>().Single());
                // Selected as its header would select it, so its toolbar replaces History's.
                _stand.OnMain(() => { overview.SelectedTabViewModel = positions; return 0; });
                // Taps the Aggregate item now visible.
                _stand.App.OnUIThread(Item("Aggregate").PerformClick);
                // The tab switches to grouped positions.
                Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => positions.IsShowingAggregatedPositions)));
                // The flat list again for the other tests (the shown item switches back).
                _stand.OnMain(() => { positions.TabToolbarItemViewModelCollection.Single(item => item.IsVisible && item.Title == "Aggregate").Command.Execute(); return 0; });
                // Waits until the tab is back to the flat list.
                Assert.True(TradingStandInFixture.WaitFor(() => !_stand.OnMain(() => positions.IsShowingAggregatedPositions)));
            }
            finally
            {
                // The page's tabs share the app's repositories and services: the page is closed and left to the app.
                Views.ScreenHost.CloseAll(_stand.App);
            }
        }

        /// <summary>With more than a request's five events, the feed shown loads older ones until it holds the oldest.</summary>
        [Fact]
        public void TheEventsFeedShownLoadsOlderEventsUntilItsOldest()
        {
            // A note unique to this run, so an older run's deposits can't match.
            var note = "oldest " + Guid.NewGuid().ToString("N").Substring(0, 6);
            // Six deposits, one more than a request's five. The first and oldest carries the note,
            // so it is only shown once the feed loads an older page.
            foreach (var deposit in Enumerable.Range(1, 6))
            {
                // Amounts 1 to 6; only the first gets the unique note.
                DepositDemo(deposit, deposit == 1 ? note : "feed");
            }

            // The row whose value ends with the note has to appear.
            Assert.NotNull(FeedRows(rows => rows.FirstOrDefault(row => row[1]?.EndsWith(note) == true)));
        }

        /// <summary>A deposit's row in the feed shows its amount, the balance after it, the account and the note.</summary>
        [Fact]
        public void AFeedsDepositRowShowsItsAmountAndAccount()
        {
            // A note unique to this run, so the row can be matched by it.
            var note = "deposit " + Guid.NewGuid().ToString("N").Substring(0, 6);
            // A deposit of 12.34 with the note.
            DepositDemo(12.34m, note);

            // The row whose value ends with the note.
            var row = FeedRows(rows => rows.FirstOrDefault(row => row[1]?.EndsWith(note) == true));
            // The server keeps the balance in hundredths, so Balance / 100 formatted N2 is the
            // balance shown. The value joins the amount, that balance, the account's login and the
            // note.
            Assert.Equal(("Deposit", $"12.34 USD, balance {_stand.Account.Balance / 100m:N2} USD, {_stand.Account.Login}, {note}"), (row[0], row[1]));
        }

        /// <summary>
        /// A filled market order's row in the feed has its position's action as its button: the action's text (Modify
        /// position, or Switch to this account where the card's account is not the one traded on), shown while the action
        /// is offered, enabled as its command is.
        /// </summary>
        [Fact]
        public void AFilledOrdersFeedRowHasItsPositionsAction()
        {
            // The position whose feed row is looked for.
            var position = OpenEurUsd(TradeSide.Buy, 10_000m);

            // Once a Market order filled row exists, the list is searched for the row whose card
            // is this position's filled item; its button must match that card's action.
            Assert.NotNull(FeedRows(rows => rows.Any(row => row[0] == "Market order filled") ? rows : null, list => Assert.True(_stand.App.WaitFor(() =>
            {
                // Each row view is paired with its card, the data context of the row's view
                // holder.
                var row = RowViews(list).Select(view => (view, card: ((Core.Binding.BindingContext.IMvxBindingContextOwner)
                        ((AndroidX.RecyclerView.Widget.RecyclerView)list).FindViewHolderForAdapterPosition(list.IndexOfChild(view))).BindingContext.DataContext))
                    .FirstOrDefault(shown => shown.card is Mobile.ViewModels.Apps.Blotter.Items.Trade.IMarketOrderFilledItemViewModel filled && filled.PositionId == position.Id);
                // The position action of the matching card, or null when no row matches yet.
                var action = (row.card as Mobile.ViewModels.Apps.Blotter.Items.Trade.IMarketOrderFilledItemViewModel)?.PositionActionViewModel;
                var button = row.view?.FindViewById<Android.Widget.Button>(Mobile.Droid.miriNex.Resource.Id.TextRow_Button);
                // The button must be visible, read the action's text and be enabled exactly as the
                // action's command can execute, while the action is offered.
                return action != null && action.IsVisible && button.Visibility == Android.Views.ViewStates.Visible && button.Text == action.Text
                    && button.Enabled == action.Command.CanExecute() ? button : null;
            }) != null)));
        }

        /// <summary>An order refused for want of margin has its row in the feed, whose New order opens the order screen on its symbol and side.</summary>
        [Fact]
        public void ARejectedOrdersFeedRowsNewOrderOpensTheOrderScreenOnItsSymbolAndSide()
        {
            // Resolves Positions before the order goes out.
            Assert.NotNull(Positions);
            // The bid 1.08123 is what the rejected row quotes.
            _stand.Market.SetQuote(MarketData.EurUsd, 108_123, 108_133);
            // The symbol as the app holds it, at the new quote.
            var symbol = Symbol(MarketData.EurUsd);
            // 100 lots would take $108,123 of margin.
            Assert.False(Run(() => Commands.CreateMarketOrderCommand(new MarketOrderParameter("test", TradeSide.Sell, symbol, Size.FromVolume(10_000_000m, symbol.LotSize), VwapCalculationMode.Base))).Done);
            // A rejected-order row whose value holds the 1.08123 price.
            bool Rejected(string[] row) => row[0] == Mobile.LocalizedStrings.MobileStrings.PendingOrderRejected && row[1]?.Contains("1.08123") == true;

            // The rejected row must have a New order button; it is tapped until the order screen
            // is pushed.
            Assert.NotNull(FeedRows(rows => rows.FirstOrDefault(row => Rejected(row) && row[2] == Mobile.LocalizedStrings.MobileStrings.NewOrder),
                list => TappedUntilPushed<Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.CreateOrderViewModel>(() => _stand.App.OnUIThread(() => RowViews(list).First(view => Rejected(new[]
                    { Mobile.Droid.miriNex.Resource.Id.TextRow_Title, Mobile.Droid.miriNex.Resource.Id.TextRow_Value }.Select(id => view.FindViewById<Android.Widget.TextView>(id).Text).ToArray()))
                    .FindViewById(Mobile.Droid.miriNex.Resource.Id.TextRow_Button).PerformClick()))));
            // Used to read the screen the tap opened.
            var top = Resolve<Mobile.ViewModels.Services.Navigation.ITopViewModelService>();
            // The pushed page has to be the order screen.
            var page = _stand.App.WaitFor(() => _stand.OnMain(() => top.NavigatableViewModel as Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.CreateOrderViewModel), 30);
            try
            {
                Assert.NotNull(page);
                // The order screen has to show EURUSD with a Sell tab, the rejected order's symbol
                // and side.
                Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => (page.Title, (page.SelectedTabViewModel as Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.INewOrderTabViewModel)?.TradeSide))
                    == ("EURUSD", TradeSide.Sell)), "the order screen shows " + _stand.OnMain(() => page.Title));
            }
            finally
            {
                // Closed through navigation when it was found.
                _stand.OnMain(() => { if (page != null) Resolver.Instance.Resolve<Mobile.ViewModels.Services.Navigation.INavigationService>().TryDisposeAndClose(page); return 0; });
            }
        }

        /// <summary>The broker's trade idea places its order (Sell EURUSD, once confirmed) from its row in the feed and from its page.</summary>
        [Fact]
        public void ABrokersTradeIdeaPlacesItsOrderFromItsFeedRowAndFromItsPage()
        {
            // Resolves Positions before the idea places its order.
            Assert.NotNull(Positions);
            // The idea's order fills at these quotes.
            _stand.Market.SetQuote(MarketData.EurUsd, 108_500, 108_510);
            const string idea = "Trade idea: sell EURUSD";
            // The idea's row (or its button) tapped as it is shown then (the list is rebuilt as events come in).
            Android.Views.View TapIdea(Android.Views.ViewGroup list, int button = 0) => _stand.App.WaitFor(() =>
                RowViews(list).FirstOrDefault(view => view.FindViewById<Android.Widget.TextView>(Mobile.Droid.miriNex.Resource.Id.TextRow_Title).Text == idea) is { } row
                    && (button == 0 ? row : row.FindViewById(button)) is { Enabled: true } shown && shown.PerformClick() ? shown : null);
            // The confirmation shows over the app's own activity, once the feed's is closed.
            void Confirmed()
            {
                // The count before the confirmation, to find the new position.
                var positions = _stand.Account.Positions.Count;
                // Taps the confirmation's OK, found by id.
                Tap(_stand.App.WaitFor(() => Shown<Android.Widget.Button>(b => b.Id == Mobile.Droid.miriNex.Resource.Id.ConfirmationOkButton)));
                // Exactly one new position.
                Assert.True(TradingStandInFixture.WaitFor(() => _stand.Account.Positions.Count == positions + 1), "no position was opened");
                // The newest position has to be a EURUSD sell.
                var sold = _stand.Account.Positions.Last();
                Assert.Equal((MarketData.EurUsd, false), (sold.SymbolId, sold.IsBuy));
                // Closed through the app's own position once it holds it, leaving the account as
                // it was.
                _stand.App.WaitFor(() => _stand.OnMain(() => Positions.GetPositionById(sold.Id)) is { } held
                    && Run(() => Commands.ClosePositionCommand(new ClosePositionParameter(held, "test", VwapCalculationMode.Close))).Done ? held : null);
            }

            // The row's button (the idea's side), once the idea's quotes let it trade; the feed stays while it asks.
            Assert.NotNull(FeedRows(rows => rows.FirstOrDefault(row => row[0] == idea && row[2] == Mobile.LocalizedStrings.MobileStrings.Sell),
                list => Assert.NotNull(TapIdea(list, Mobile.Droid.miriNex.Resource.Id.TextRow_Button)), Confirmed));

            // A tap on the row opens its page, whose button places it the same way.
            var top = Resolve<Mobile.ViewModels.Services.Navigation.ITopViewModelService>();
            // Set once the idea's page opens, so the finally block can close it.
            Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages.Details.CreateOrderHtmlViewModel page = null;
            try
            {
                // Taps the row until the idea's page is pushed.
                FeedRows(rows => rows.FirstOrDefault(row => row[0] == idea), list => TappedUntilPushed<Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages.Details.CreateOrderHtmlViewModel>(() => TapIdea(list) != null));
                // The pushed page, read from the top view model.
                page = _stand.App.WaitFor(() => _stand.OnMain(() => top.NavigatableViewModel as Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages.Details.CreateOrderHtmlViewModel));
                Assert.True(page != null, "the idea's page was not opened");
                // The page's own Sell button, enabled.
                Tap(_stand.App.WaitFor(() => Shown<Android.Widget.Button>(b => b.Id == Mobile.Droid.miriNex.Resource.Id.HtmlViewer_Button && b.Text == Mobile.LocalizedStrings.MobileStrings.Sell && b.Enabled)));
                // Confirms and checks the order, then closes the position.
                Confirmed();
            }
            finally
            {
                // Closed through navigation when it opened.
                _stand.OnMain(() => { if (page != null) Resolver.Instance.Resolve<Mobile.ViewModels.Services.Navigation.INavigationService>().TryDisposeAndClose(page); return 0; });
            }
        }

        /// <summary>A demo deposit with its note, through the app's funds service.</summary>
        private void DepositDemo(decimal amount, string note)
        {
            // The app's funds service, which sends demo deposits to the server.
            var funds = Resolve<Mobile.ViewModels.Apps.FundsManagementApp.IFundsManagementRequestService>();
            // The service has to be ready before a deposit is sent.
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => funds.IsReady)));
            // Sent on the main thread; the result is waited for on the test thread.
            var sent = _stand.OnMain(() => funds.SendDepositDemoAsync(amount, note));
            // The send has to end within 20 seconds and succeed.
            Assert.True(sent.Wait(TimeSpan.FromSeconds(20)) && sent.Result);
        }

        /// <summary>
        /// The events feed shown from its newest events, its rows (title, value, button text) read until the check finds
        /// what it looks for; then what the test does with the list while the feed shows.
        /// </summary>
        private T FeedRows<T>(Func<string[][], T> find, Action<Android.Views.ViewGroup> then = null, Action closed = null) where T : class
        {
            // The feed's items load once its app has been selected (as the bottom menu's Blotter selects it), from the newest.
            _stand.OnMain(() =>
            {
                // The app that is shown, put back right after.
                var apps = Resolver.Instance.Resolve<Mobile.Domain.Services.Apps.ICurrentAppService>();
                var shown = apps.SelectedApp;
                // Selecting the feed's app and then the previous one again makes the feed load its
                // items.
                apps.SelectedApp = Mobile.Domain.Services.App.AppKind.Blotter;
                apps.SelectedApp = shown;
                // Reloads the feed's items from the newest.
                Resolver.Instance.Resolve<Mobile.Domain.Blotter.IBlotterItemRepository>().Refresh();
                return 0;
            });
            // The feed's view model, disposed at the end.
            var feed = Views.ScreenHost.Create<Mobile.ViewModels.Apps.Blotter.BlotterAppViewModel>();
            try
            {
                // The feed's item list.
                var list = Views.ScreenHost.Show<Mobile.Droid.miriNex.Views.Apps.Blotter.BlotterAppView>(_stand.App, feed).View
                    .FindViewById<Android.Views.ViewGroup>(Mobile.Droid.miriNex.Resource.Id.BlotterApp_Items);
                // Each row as its title, value and button text; a view the row lacks gives null.
                // The check is polled for up to 60 seconds.
                var found = _stand.App.WaitFor(() => find(RowViews(list).Select(row => new[] { Mobile.Droid.miriNex.Resource.Id.TextRow_Title, Mobile.Droid.miriNex.Resource.Id.TextRow_Value,
                    Mobile.Droid.miriNex.Resource.Id.TextRow_Button }.Select(id => row.FindViewById<Android.Widget.TextView>(id)?.Text).ToArray()).ToArray()), 60);
                // The action runs only when the check found something, while the feed still shows.
                if (found != null)
                {
                    then?.Invoke(list);
                }

                return found;
            }
            finally
            {
                // Closes the feed's screens first, so closed sees the app's own activity.
                Views.ScreenHost.CloseAll(_stand.App);
                try
                {
                    // Runs after the screens close.
                    closed?.Invoke();
                }
                finally
                {
                    // Disposed in an inner finally, so it runs even when closed throws.
                    _stand.OnMain(() => { feed.Dispose(); return 0; });
                }
            }
        }

        /// <summary>
        /// Taps (a view found and tapped in one turn of the UI thread, as the feed's list is rebuilt while events come in)
        /// until the tap's screen is in the app's back stack, as a user taps again when nothing opens. The tap's command
        /// runs on the main thread after it; the feed stays shown until then, as the app's own does.
        /// </summary>
        private void TappedUntilPushed<TViewModel>(Func<bool> tap)
        {
            // The back stack that the tapped screen is pushed onto.
            var stack = Resolve<Mobile.ViewModels.Services.Navigation.BackStack.IMainThreadBackStack>();
            // Retries the tap for up to 30 seconds. After each tap it waits up to 3 seconds for
            // the top of the back stack to be of TViewModel's type.
            Assert.True(TradingStandInFixture.WaitFor(() => tap() && TradingStandInFixture.WaitFor(() =>
                _stand.OnMain(() => typeof(TViewModel).IsAssignableFrom(stack.BackStack.LastOrDefault()?.ViewModelType)), 3), 30), "the tap opened no " + typeof(TViewModel).Name);
        }

        /// <summary>A list's row views (read on the UI thread).</summary>
        private static System.Collections.Generic.IEnumerable<Android.Views.View> RowViews(Android.Views.ViewGroup list) =>
            Enumerable.Range(0, list.ChildCount).Select(list.GetChildAt);

        [Fact]
        public void AMarketOrderWithATrailingStopLossTickedOnItsFormIsPlacedAndItsStopFollowsTheBid()
        {
            // Resolves Positions before the order.
            Assert.NotNull(Positions);
            // The order fills at these quotes.
            _stand.Market.SetQuote(MarketData.EurUsd, 108_500, 108_510);
            var (page, tab) = OpenEurUsdOrderScreen();
            try
            {
                // The market form as the order screen shows it: stop loss on (10 pips), trailing, placed.
                var form = ScreenHost.Show<NewMarketOrderTabView>(_stand.App, tab);
                // Ticks the stop loss and its trailing box, as taps do.
                Tick(form, Resource.Id.NewOrderStopLossCheckBox, Resource.Id.StopLossOptions_TrailingCheckBox);
                // Place turns enabled once the stop loss is valid.
                Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => tab.PlaceOrderCommand.CanExecute())), "Place stayed disabled");
                // The count before placing.
                var positions = _stand.Account.Positions.Count;
                // Taps Place on the UI thread.
                _stand.App.OnUIThread(() => form.View.FindViewById(Resource.Id.NewOrderPlaceButton).PerformClick());
                // Exactly one new position.
                Assert.True(TradingStandInFixture.WaitFor(() => _stand.Account.Positions.Count == positions + 1), "no position was opened");
                var onServer = _stand.Account.Positions.Last();
                // The server flags the stop loss as trailing.
                Assert.True(onServer.TrailingStopLoss, "the stop loss was not sent as trailing");
                IPosition position = null;
                // The app's own position, once it holds it.
                Assert.True(TradingStandInFixture.WaitFor(() => (position = _stand.OnMain(() => Positions.GetPositionById(onServer.Id))) != null));
                // The stop before the move.
                var stop = _stand.OnMain(() => position.StopLoss);

                // The bid 20 pips up: the stop follows it by as much.
                _stand.Market.SetQuote(MarketData.EurUsd, 108_700, 108_710);
                // The stop moves up by the same 0.00200.
                Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => position.StopLoss) == stop + 0.002m),
                    $"the stop stayed at {_stand.OnMain(() => position.StopLoss)} (from {stop})");
            }
            finally
            {
                // The page is disposed and then its views are closed.
                _stand.OnMain(() => { page.Dispose(); return 0; });
                ScreenHost.CloseAll(_stand.App);
            }
        }

        [Fact]
        public void TriggerSidesChosenForABuyStopAndItsStopLossAreSentAndShownWhenTheOrderIsOpenedAgain()
        {
            // A buy stop at 1.09000 sits above the 1.08510 ask.
            _stand.Market.SetQuote(MarketData.EurUsd, 108_500, 108_510);
            // The create-order page, built by its factory.
            var page = _stand.OnMain(() => Resolver.Instance.Resolve<Core.Container.IFactory<Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.CreateOrderViewModel>>().Create());
            // Set when the modify screen opens, so the finally block can dispose it.
            Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ModifyPendingOrderViewModel modify = null;
            try
            {
                // Opens on the Stop tab with an entry of 1.09000.
                Assert.True(_stand.OnMain(() => page.InitializeAsync(new Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.CreateOrderViewModelParameters
                    { SymbolName = "EURUSD", DesiredTabKind = Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.CreateOrderTabKind.Stop, EntryPrice = 1.09000m }))
                    .Wait(TimeSpan.FromSeconds(20)));
                // The cast holds because the Stop tab was asked for.
                var tab = (Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Stop.INewStopPendingOrderTabViewModel)_stand.OnMain(() => page.SelectedTabViewModel);
                // Shown so the trigger buttons' texts can be read.
                var form = ScreenHost.Show<NewStopOrderTabView>(_stand.App, tab);
                // As the pickers set them: the opposite side for the entry, double trade for the stop loss.
                _stand.OnMain(() =>
                {
                    // Opposite trade for the entry, as the entry's picker sets it.
                    tab.EntryPriceViewModel.SelectedTriggerMethod = tab.EntryPriceViewModel.TriggerMethods.Single(m => m.Value == OrderTriggerMethod.OppositeTrade);
                    // Double trade for the stop loss, set through the concrete stop loss view
                    // model's trigger methods.
                    tab.StopLossViewModel.SelectedTriggerMethod = ((Mobile.ViewModels.Controls.Base.StopLoss.SymbolStopLossViewModel)tab.StopLossViewModel).TriggerMethods.Single(m => m.Value == OrderTriggerMethod.DoubleTrade);
                    return 0;
                });
                // Ticks the stop loss so its options show.
                Tick(form, Resource.Id.NewOrderStopLossCheckBox);
                // Both buttons' texts, joined by "|".
                Assert.True(TradingStandInFixture.WaitFor(() => Texts(form, Resource.Id.EntryTriggerMethodButton, Resource.Id.StopLossOptions_TriggerMethodButton) ==
                    "Trigger side: OppositeTrade|Trigger side: DoubleTrade"), Texts(form, Resource.Id.EntryTriggerMethodButton, Resource.Id.StopLossOptions_TriggerMethodButton));
                // Place turns enabled.
                Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => tab.PlaceOrderCommand.CanExecute())), "Place stayed disabled");
                // The count before placing.
                var orders = _stand.Account.Orders.Count;
                // Taps Place.
                _stand.App.OnUIThread(() => form.View.FindViewById(Resource.Id.NewOrderPlaceButton).PerformClick());
                // Exactly one new order.
                Assert.True(TradingStandInFixture.WaitFor(() => _stand.Account.Orders.Count == orders + 1), "no order was placed");
                var onServer = _stand.Account.Orders.Last();
                // The server stores both triggers as nullable ints of the protocol's enum.
                Assert.Equal(((int?)ProtoOrderTriggerMethod.OppositeTrade, (int?)ProtoOrderTriggerMethod.DoubleTrade), (onServer.StopTriggerMethod, onServer.StopLossTriggerMethod));

                // Modify order, as the orders list opens it, shows both sides the server sent back.
                ModifyPendingOrderView shown;
                (modify, shown) = ShowModifyOrder(onServer.Id);
                // The buttons show both sides as the server returned them.
                Assert.True(TradingStandInFixture.WaitFor(() => Texts(shown, Resource.Id.EntryTriggerMethodButton, Resource.Id.StopLossOptions_TriggerMethodButton) ==
                    "Trigger side: OppositeTrade|Trigger side: DoubleTrade"), Texts(shown, Resource.Id.EntryTriggerMethodButton, Resource.Id.StopLossOptions_TriggerMethodButton));
            }
            finally
            {
                // The page and the modify screen are disposed, then the views closed.
                _stand.OnMain(() => { page.Dispose(); modify?.Dispose(); return 0; });
                ScreenHost.CloseAll(_stand.App);
            }
        }

        [Fact]
        public void ABuyLimitsTakeProfitIsAddedOnModifyOrderAWrongSideOneRefusedThenShownAndChangedWhenTheOrderIsOpenedAgain()
        {
            // The buy limit at 1.08000 sits under the 1.08510 ask.
            _stand.Market.SetQuote(MarketData.EurUsd, 108_500, 108_510);
            var symbol = Symbol(MarketData.EurUsd);
            // Placed through the domain factory.
            Assert.True(Run(() => Commands.CreateLimitPendingOrderCommand("test", symbol, Size.FromVolume(10_000m, symbol.LotSize), 1.08000m,
                TradeSide.Buy, null, null, null, null, null)).Done);
            // The newest order, the one just placed.
            var onServer = _stand.Account.Orders.Last();
            // The first time the take profit is ticked on, 5 pips below the entry refused, 20 above sent; the second time
            // the order shows 20, changed to 30.
            foreach (var (shownBefore, pips) in new[] { ("unchecked|10", 20), ("checked|20", 30) })
            {
                // Modify order opened afresh each pass.
                var (modify, shown) = ShowModifyOrder(onServer.Id);
                try
                {
                    // The check box's state and the pips text, joined by "|".
                    string TakeProfit() => _stand.App.OnUIThread(() => (shown.View.FindViewById<Android.Widget.CheckBox>(Resource.Id.ModifyOrderTakeProfitCheckBox).Checked ? "checked|" : "unchecked|")
                        + shown.View.FindViewById<Android.Widget.EditText>(Resource.Id.ModifyOrderTakeProfitPipsEditText).Text);
                    // The form starts as the pass expects.
                    Assert.True(TradingStandInFixture.WaitFor(() => TakeProfit() == shownBefore), TakeProfit());
                    // Ticks the take profit.
                    Tick(shown, Resource.Id.ModifyOrderTakeProfitCheckBox);
                    var field = shown.View.FindViewById<Android.Widget.EditText>(Resource.Id.ModifyOrderTakeProfitPipsEditText);
                    // −5 pips puts the take profit 5 pips under the entry, which a buy refuses.
                    _stand.App.OnUIThread(() => field.Text = "-5");
                    // The field shows the refusal.
                    Assert.Equal("Take profit level should be greater than entry price.", _stand.App.WaitFor(() => field.Error));
                    // Modify turns disabled.
                    Assert.True(TradingStandInFixture.WaitFor(() => !_stand.App.OnUIThread(() => shown.View.FindViewById(Resource.Id.ModifyOrderModifyButton).Enabled)), "Modify stayed enabled");

                    // The pass's valid pips.
                    _stand.App.OnUIThread(() => field.Text = pips.ToString());
                    // Modify turns enabled.
                    Assert.True(TradingStandInFixture.WaitFor(() => _stand.App.OnUIThread(() => shown.View.FindViewById(Resource.Id.ModifyOrderModifyButton).Enabled)), "Modify stayed disabled");
                    // Taps Modify.
                    _stand.App.OnUIThread(() => shown.View.FindViewById(Resource.Id.ModifyOrderModifyButton).PerformClick());
                    // The server keeps the relative take profit in points, 10 per pip: 20 pips is
                    // 200.
                    Assert.True(TradingStandInFixture.WaitFor(() => _stand.Account.Orders.Single(o => o.Id == onServer.Id).RelativeTakeProfit == pips * 10), "the take profit was not sent");
                    // The app's order reads the same pips back.
                    Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => Resolver.Instance.Resolve<IPendingOrderRepository>().Items
                        .Single(o => ((Mobile.Domain.Instrumentation.IDomainObjectWithId)o).Id == onServer.Id).TakeProfitInPips) == pips), "the app's order kept its take profit");
                }
                finally
                {
                    // Views are closed, then the modify screen disposed.
                    ScreenHost.CloseAll(_stand.App);
                    _stand.OnMain(() => { modify.Dispose(); return 0; });
                }
            }

            // Cancels the test's order, leaving the account as it found it.
            CancelOrder(onServer.Id);
        }

        [Fact]
        public void AStopLimitOrdersRangeIsShownOnModifyOrderRefusedAbove100PipsAndAChangedOneSent()
        {
            // The stop-limit order is placed at these quotes.
            _stand.Market.SetQuote(MarketData.EurUsd, 108_500, 108_510);
            var symbol = Symbol(MarketData.EurUsd);
            // A buy stop-limit at 1.09000 with a range of 5 pips.
            Assert.True(Run(() => Commands.CreateStopLimitPendingOrderCommand("test", symbol, Size.FromVolume(10_000m, symbol.LotSize), 1.09000m, null,
                TradeSide.Buy, 5m, null, null, null, null, null)).Done);
            // The newest order.
            var orderId = _stand.Account.Orders.Last().Id;
            // Opens modify order for it, shown.
            var (modify, shown) = ShowModifyOrder(orderId);
            try
            {
                // The range field.
                var range = shown.View.FindViewById<Android.Widget.EditText>(Resource.Id.ModifyOrderLimitRangeEditText);
                // Visible and showing 5.
                Assert.True(TradingStandInFixture.WaitFor(() => _stand.App.OnUIThread(() => (range.Visibility, range.Text)) == (Android.Views.ViewStates.Visible, "5")), range.Text);
                // 150 pips is over the 100-pip limit.
                _stand.App.OnUIThread(() => range.Text = "150");
                // The field shows the range message.
                Assert.Equal(Mobile.LocalizedStrings.MobileStrings.PleaseSetAMarketRangeBetween0And100Pips, _stand.App.WaitFor(() => range.Error));

                // 8 pips is within range.
                _stand.App.OnUIThread(() => range.Text = "8");
                // Modify turns enabled.
                Assert.True(TradingStandInFixture.WaitFor(() => _stand.App.OnUIThread(() => shown.View.FindViewById(Resource.Id.ModifyOrderModifyButton).Enabled)), "Modify stayed disabled");
                // Taps Modify.
                _stand.App.OnUIThread(() => shown.View.FindViewById(Resource.Id.ModifyOrderModifyButton).PerformClick());
                // The server keeps the range as points, 10 per pip: 8 pips is 80.
                Assert.True(TradingStandInFixture.WaitFor(() => _stand.Account.Orders.Single(o => o.Id == orderId).SlippageInPoints == 80), "the range was not sent");
            }
            finally
            {
                // Views closed, the modify screen disposed, then the order cancelled.
                ScreenHost.CloseAll(_stand.App);
                _stand.OnMain(() => { modify.Dispose(); return 0; });
                CancelOrder(orderId);
            }
        }

        [Fact]
        public void PositionDetailsShowItsLabelAndCommentItsCommissionAndItsProtectionsDistancesInPips()
        {
            // The position opens at the ask of 1.08510.
            _stand.Market.SetQuote(MarketData.EurUsd, 108_500, 108_510);
            var symbol = Symbol(MarketData.EurUsd);
            Assert.NotNull(Positions);
            // Placed with a label and a comment that the details must show.
            Assert.True(Run(() => Commands.CreateMarketOrderCommand(new MarketOrderParameter("test", TradeSide.Buy, symbol, Size.FromVolume(10_000m, symbol.LotSize),
                VwapCalculationMode.Base) { Label = "swing", Comment = "details note" })).Done);
            // The newest position.
            var id = _stand.Account.Positions.Last().Id;
            IPosition position = null;
            // The app's own position, once it holds it.
            Assert.True(TradingStandInFixture.WaitFor(() => (position = _stand.OnMain(() => Positions.GetPositionById(id))) != null));
            // Stop loss 1.08300 and take profit 1.08800.
            Assert.True(Run(() => Commands.ModifyPositionCommand(position, AbsoluteStopLoss.TryCreate(1.08300m, OrderTriggerMethod.Trade, false, false), 1.08800m)).Done);
            // The app has both levels.
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => position.TakeProfit) == 1.08800m));

            // The position's screen as its row opens it, on its Details tab.
            var page = _stand.OnMain(() => Resolver.Instance.Resolve<Core.Container.IFactory<Mobile.ViewModels.Apps.TradeApp.Positions.Modify.ModifyPositionTabbedViewModel>>().Create());
            try
            {
                // Opens on its Details tab.
                Assert.True(_stand.OnMain(() => page.InitializeAsync(new Mobile.ViewModels.Apps.TradeApp.Positions.Modify.ModifyPositionTabbedViewModelParameters
                    { PositionId = id, DesiredTabKind = Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.ModifyPositionTabs.Details })).Wait(TimeSpan.FromSeconds(30)));
                // The Details tab's view, shown for the selected tab.
                var details = ScreenHost.Show<Mobile.Droid.miriNex.Views.Apps.TradeApp.ModifyPosition.ModifyPositionDetailsTabView>(_stand.App,
                    _stand.OnMain(() => page.SelectedTabViewModel));
                // The bid at 1.08500: the stop loss 20 pips below it, the take profit 30 above; no commission on the stand-in.
                var ids = new[] { Resource.Id.PositionDetailsLabelTextView, Resource.Id.PositionDetailsCommentTextView, Resource.Id.PositionDetailsStopLossPipsTextView,
                    Resource.Id.PositionDetailsTakeProfitPipsTextView, Resource.Id.PositionDetailsCommissionTextView };
                // The five texts joined by "|", in the order of ids.
                Assert.True(TradingStandInFixture.WaitFor(() => Texts(details, ids) == "swing|details note|20|30|0.00"), Texts(details, ids));
            }
            finally
            {
                // Views closed, then the page disposed.
                ScreenHost.CloseAll(_stand.App);
                _stand.OnMain(() => { page.Dispose(); return 0; });
            }
        }

        /// <summary>A position's screen closed while it still loads its details leaves no trace: the screen opened for it next is closed when the position closes.</summary>
        [Fact]
        public void APositionsScreenIsClosedWithThePositionAfterAnEarlierOneWasClosedWhileLoading()
        {
            // The position both screens open for.
            var position = OpenEurUsd(TradeSide.Buy, 10_000m);
            // Shared by both screens.
            var parameters = new Mobile.ViewModels.Apps.TradeApp.Positions.Modify.ModifyPositionTabbedViewModelParameters { PositionId = position.Id, SymbolName = "EURUSD" };
            // The back stack the second screen is found in.
            var stack = Resolve<Mobile.ViewModels.Services.Navigation.BackStack.IMainThreadBackStack>();
            // The navigation used to push the second screen.
            var navigation = Resolve<Mobile.ViewModels.Services.Navigation.INavigationService>();
            // Set once the second screen loads, so the finally block can close it.
            Mobile.ViewModels.Apps.TradeApp.Positions.Modify.ModifyPositionTabbedViewModel second = null;
            try
            {
                // The first is closed in the main thread's first turn after it found the position (and asked for its details), before their reply.
                var closed = new TaskCompletionSource<(bool, bool)>();
                // The first screen is built and starts loading on the main thread.
                _stand.OnMain(() =>
                {
                    var first = Resolver.Instance.Resolve<Core.Container.IFactory<Mobile.ViewModels.Apps.TradeApp.Positions.Modify.ModifyPositionTabbedViewModel>>().Create();
                    var loading = first.InitializeAsync(parameters);
                    // Posts itself again on each main-thread turn until the position is found or
                    // loading has ended.
                    void CloseOnceFound(object _)
                    {
                        if (first.PositionViewModel == null && !loading.IsCompleted)
                        {
                            // Tried again on the next turn.
                            SynchronizationContext.Current.Post(CloseOnceFound, null);
                            return;
                        }
                        // Records whether the position was found and whether loading had finished.
                        closed.SetResult((first.PositionViewModel != null, first.IsInitialized));
                        // Disposed while its details are still loading.
                        first.Dispose();
                    }
                    // The first try, on the next main-thread turn.
                    SynchronizationContext.Current.Post(CloseOnceFound, null);
                    return 0;
                });
                // The first screen was closed within 30 seconds.
                Assert.True(closed.Task.Wait(TimeSpan.FromSeconds(30)));
                // The position was found, and loading had not finished.
                Assert.Equal((true, false), closed.Task.Result);

                // The second is opened as the position's row opens it, and loads.
                _stand.OnMain(() => { navigation.Push(typeof(Mobile.ViewModels.Apps.TradeApp.Positions.Modify.ModifyPositionTabbedViewModel), parameters); return 0; });
                // The screen of that type in the back stack that has finished loading.
                Assert.True(TradingStandInFixture.WaitFor(() => (second = _stand.OnMain(() => stack.BackStack.Select(item => item.ViewModel)
                    .OfType<Mobile.ViewModels.Apps.TradeApp.Positions.Modify.ModifyPositionTabbedViewModel>().FirstOrDefault(page => page.IsInitialized))) != null), "the second screen did not load");

                // Closing the position has to close its screen.
                Assert.True(Run(() => Commands.ClosePositionCommand(new ClosePositionParameter(position, "test", VwapCalculationMode.Close))).Done);
                // The second screen leaves the back stack.
                Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => stack.BackStack.All(item => item.ViewModel != second))), "the closed position's screen stayed open");
            }
            finally
            {
                // Closed through navigation if it is still in the back stack.
                _stand.OnMain(() => { if (second != null && stack.BackStack.Any(item => item.ViewModel == second)) navigation.TryDisposeAndClose(second); return 0; });
            }
        }

        /// <summary>Modify order for an order the app holds, as the orders list opens it (its row keeps the symbol's quotes coming), shown.</summary>
        private (Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ModifyPendingOrderViewModel, ModifyPendingOrderView) ShowModifyOrder(long orderId)
        {
            // The orders tab, whose row keeps the symbol's quotes coming.
            var orders = Resolve<Mobile.ViewModels.Apps.TradeApp.Orders.IMainOrdersTabViewModel>();
            // The order has to be listed in the tab first.
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => orders.Items.Any(row => row.OrderId == orderId))));
            // The modify screen, built by its factory.
            var modify = _stand.OnMain(() => Resolver.Instance.Resolve<Core.Container.IFactory<Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ModifyPendingOrderViewModel>>().Create());
            // Initialized with the order's id.
            Assert.True(_stand.OnMain(() => modify.InitializeAsync(new Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ModifyPendingOrderViewModelParameters { OrderId = orderId }))
                .Wait(TimeSpan.FromSeconds(20)));
            // Returns the view model and its shown view.
            return (modify, ScreenHost.Show<ModifyPendingOrderView>(_stand.App, modify));
        }

        /// <summary>Cancels an order the app holds (a test's own, left as it found the account).</summary>
        private void CancelOrder(long orderId)
        {
            // The order as the app holds it.
            var order = _stand.OnMain(() => Resolver.Instance.Resolve<IPendingOrderRepository>().Items.Single(o => ((Mobile.Domain.Instrumentation.IDomainObjectWithId)o).Id == orderId));
            // The result isn't checked; the order is only removed.
            Run(() => Commands.CancelOrderCommand(order));
        }

        [Fact]
        public void AGuaranteedStopLossIsOfferedForASymbolThatAllowsItAndSentWithTheOrder()
        {
            // The order fills at these quotes.
            _stand.Market.SetQuote(MarketData.EurUsd, 108_500, 108_510);
            // The market tab is placed from.
            var (page, tab) = OpenEurUsdOrderScreen();
            try
            {
                // EURUSD allows it (the stand-in's symbols do): the market form shows it, enabled.
                var form = ScreenHost.Show<NewMarketOrderTabView>(_stand.App, tab);
                // The guaranteed box shows enabled.
                Assert.NotNull(_stand.App.WaitFor(() => form.View.FindViewById(Resource.Id.StopLossOptions_GuaranteedCheckBox) is { Visibility: Android.Views.ViewStates.Visible, Enabled: true } box ? box : null));
                // Ticks the stop loss and its guaranteed box.
                Tick(form, Resource.Id.NewOrderStopLossCheckBox, Resource.Id.StopLossOptions_GuaranteedCheckBox);
                // Place turns enabled.
                Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => tab.PlaceOrderCommand.CanExecute())), "Place stayed disabled");
                // The count before placing.
                var positions = _stand.Account.Positions.Count;
                // Taps Place.
                _stand.App.OnUIThread(() => form.View.FindViewById(Resource.Id.NewOrderPlaceButton).PerformClick());
                // Exactly one new position.
                Assert.True(TradingStandInFixture.WaitFor(() => _stand.Account.Positions.Count == positions + 1), "no position was opened");
                // The server flags the stop loss as guaranteed.
                Assert.True(_stand.Account.Positions.Last().GuaranteedStopLoss, "the stop loss was not sent as guaranteed");
            }
            finally
            {
                // The page disposed, then views closed.
                _stand.OnMain(() => { page.Dispose(); return 0; });
                ScreenHost.CloseAll(_stand.App);
            }
        }

        /// <summary>Ticks check boxes of a shown form, as a tap does.</summary>
        private void Tick(AndroidX.Fragment.App.Fragment form, params int[] ids) =>
            _stand.App.OnUIThread(() => ids.Select(id => form.View.FindViewById<Android.Widget.CheckBox>(id).Checked = true).ToArray());

        /// <summary>The texts of views of a shown form, joined by "|".</summary>
        private string Texts(AndroidX.Fragment.App.Fragment form, params int[] ids) =>
            _stand.App.OnUIThread(() => string.Join("|", ids.Select(id => form.View.FindViewById<Android.Widget.TextView>(id).Text)));

        /// <summary>The order screen for EURUSD as the app opens it, and its market tab (the one it shows first).</summary>
        private (Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.CreateOrderViewModel, Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.INewMarketOrderTabViewModel) OpenEurUsdOrderScreen()
        {
            // The create-order page, built by its factory.
            var page = _stand.OnMain(() => Resolver.Instance.Resolve<Core.Container.IFactory<Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.CreateOrderViewModel>>().Create());
            // Initialized with the symbol name only.
            Assert.True(_stand.OnMain(() => page.InitializeAsync(new Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.CreateOrderViewModelParameters { SymbolName = "EURUSD" }))
                .Wait(TimeSpan.FromSeconds(20)));
            // Cast to the market tab, which is selected first.
            return (page, (Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.INewMarketOrderTabViewModel)_stand.OnMain(() => page.SelectedTabViewModel));
        }

        /// <summary>A market order at 1.08500/1.08510, and the position the app then holds.</summary>
        private IPosition OpenEurUsd(TradeSide side, decimal volume) => Open(MarketData.EurUsd, 108_500, 108_510, side, volume);

        /// <summary>A market order at the bid and ask given (× 100000), and the position the app then holds.</summary>
        private IPosition Open(long symbolId, long bid, long ask, TradeSide side, decimal volume)
        {
            // Resolves Positions before the order fills.
            Assert.NotNull(Positions);
            // The order fills at these quotes.
            _stand.Market.SetQuote(symbolId, bid, ask);
            // The symbol as the app holds it.
            var symbol = Symbol(symbolId);
            // A market order through the domain factory.
            var (done, error) = Run(() => Commands.CreateMarketOrderCommand(new MarketOrderParameter("test", side, symbol, Size.FromVolume(volume, symbol.LotSize), VwapCalculationMode.Base)));
            // Fails with the error's description when the order is refused.
            Assert.True(done, error?.Error?.Description);
            // A netted reversal's order is done with its closing fill, before the server adds the reversed position.
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.Account.Positions.LastOrDefault() is { } last && last.SymbolId == symbolId && last.IsBuy == (side == TradeSide.Buy)));
            // The newest position, which matches the symbol and side.
            var id = _stand.Account.Positions.Last().Id;
            IPosition position = null;
            // The app's own position, once it holds it.
            Assert.True(TradingStandInFixture.WaitFor(() => (position = _stand.OnMain(() => Positions.GetPositionById(id))) != null), "the app does not hold the new position");
            return position;
        }

        private ISymbol Symbol(long id)
        {
            // Completed from the repository's callback.
            var found = new TaskCompletionSource<ISymbol>();
            // The lookup starts on the main thread.
            _stand.OnMain(() =>
            {
                // Promise-based lookup by id.
                var promise = Resolver.Instance.Resolve<ISymbolRepository>().GetSymbolModelById(id, PublicCancellationToken.None);
                // TrySetResult, so a second completion doesn't throw.
                promise.Completed += result => found.TrySetResult(result.SymbolModel);
                return 0;
            });
            // Waits off the main thread so the callback can run there.
            return found.Task.Wait(TimeSpan.FromSeconds(20)) ? found.Task.Result : throw new TimeoutException("symbol " + id);
        }

        /// <summary>Executes a command on the main thread and waits for its Done or Error.</summary>
        private (bool Done, OrderErrorEventArgs Error) Run(Func<ITradeCommand> create)
        {
            // Completed by whichever of Done and Error comes first.
            var finished = new TaskCompletionSource<(bool, OrderErrorEventArgs)>();
            // The command is built and run on the main thread.
            _stand.OnMain(() =>
            {
                var command = create();
                // Subscribed before Execute, so an answer raised during Execute is still caught.
                command.Done += _ => finished.TrySetResult((true, null));
                // Carries the error arguments for the assertion's message.
                command.Error += (_, e) => finished.TrySetResult((false, e));
                command.Execute();
                return 0;
            });
            // Waits off the main thread, so the command's answer can arrive there.
            return finished.Task.Wait(TimeSpan.FromSeconds(20)) ? finished.Task.Result : throw new TimeoutException("the command got no answer");
        }
    }
}
