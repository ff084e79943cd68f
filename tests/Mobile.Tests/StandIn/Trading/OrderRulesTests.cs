/*
 * Tests the order engine's rules directly, without the app. The static checks IsTriggered,
 * HitProtection and ProtectionIsValid take raw prices in units of 0.00001. The other tests add
 * orders or positions to an account and then push quotes with Market.SetQuote; the engine reacts
 * inside that call, so the asserts can follow it at once. Each test instance gets its own
 * temporary folder, market and account, and Dispose deletes the folder with everything the server
 * state wrote there.
 */
using System;
using System.IO;
using System.Linq;
using Core.Protobuf.Server.Common;
using Server;
using Xunit;

namespace Mobile.Tests.StandIn.Trading
{
    /// <summary>The stand-in trading server's rules that the trade jobs rest on: when a pending order fills, when a
    /// stop loss or take profit closes a position, and what a close adds to the balance.</summary>
    public class OrderRulesTests : IDisposable
    {
        /// <summary>
        /// A new GUID in the folder name keeps each test instance's server files apart, so runs
        /// never read each other's state; Dispose deletes the folder recursively.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "s21-rules-" + Guid.NewGuid().ToString("N"));
        private readonly Market _market = new Market(DateTime.UtcNow);
        /// <summary>
        /// The balance is in cents: 1_000_000 is 10,000.00 USD. The stop-loss test subtracts 2_200,
        /// which is 22.00.
        /// </summary>
        private readonly TraderAccount _account = new TraderAccount { Id = 5, Login = 5, Balance = 1_000_000, DepositCurrency = "USD", Leverage = 100 };
        private readonly OrderEngine _engine;

        public OrderRulesTests()
        {
            // The server state is built on the per-test folder and given the account through a
            // user, so the engine can find the account's orders and positions.
            var state = new ServerState(_folder, "127.1.0.2");
            state.Users.Add(new User { Id = 4, Email = "rules@example.com", Accounts = { _account } });
            // The engine gets the same Market instance the tests push quotes into, which is how
            // each SetQuote reaches it.
            _engine = new OrderEngine(state, _market);
        }

        public void Dispose() => Directory.Delete(_folder, true);

        /// <summary>
        /// A buy limit fills when the ask falls to the limit price, and a buy stop fills when the
        /// ask rises to it. Sells use the bid the other way round. For example, a buy limit at
        /// 108_000 with an ask of 108_010 stays pending, and with an ask of 108_000 it fills.
        /// </summary>
        [Theory]
        [InlineData(ProtoOrderType.Limit, true, 108_010, false)]
        [InlineData(ProtoOrderType.Limit, true, 108_000, true)]
        [InlineData(ProtoOrderType.Limit, false, 107_990, false)]
        [InlineData(ProtoOrderType.Limit, false, 108_000, true)]
        [InlineData(ProtoOrderType.Stop, true, 107_990, false)]
        [InlineData(ProtoOrderType.Stop, true, 108_000, true)]
        [InlineData(ProtoOrderType.Stop, false, 108_010, false)]
        [InlineData(ProtoOrderType.Stop, false, 108_000, true)]
        public void PendingOrderIsReachedByTheAskForABuyAndTheBidForASell(ProtoOrderType type, bool isBuy, long price, bool triggered)
        {
            // A buy is filled at the ask and a sell at the bid, so each side watches its own price (spread 10 here).
            var order = new TradeOrder { Type = (int)type, IsBuy = isBuy, LimitPrice = 108_000, StopPrice = 108_000 };
            // The quote is built so that the side's own price equals the given price, and the
            // other side is 10 away. A buy gets ask = price and a sell gets bid = price.
            var (bid, ask) = isBuy ? (price - 10, price) : (price, price + 10);

            Assert.Equal(triggered, OrderEngine.IsTriggered(order, bid, ask));
        }

        /// <summary>
        /// A buy closes at the bid, so its stop loss at 108_000 is hit by a bid of 108_000 even
        /// though the ask is 108_010. A sell closes at the ask, so a bid of 107_990, below its take
        /// profit of 108_000, hits nothing until the ask gets there.
        /// </summary>
        [Theory]
        [InlineData(true, 108_000, 108_010, "SL")]
        [InlineData(true, 109_000, 109_010, "TP")]
        [InlineData(true, 108_500, 109_500, null)]
        [InlineData(false, 107_990, 109_000, "SL")]
        [InlineData(false, 107_990, 108_000, "TP")]
        public void ProtectionIsHitByThePriceThePositionClosesAt(bool isBuy, long bid, long ask, string hit)
        {
            var position = isBuy
                ? new TradePosition { IsBuy = true, StopLoss = 108_000, TakeProfit = 109_000 }
                : new TradePosition { IsBuy = false, StopLoss = 109_000, TakeProfit = 108_000 };

            Assert.Equal(hit, OrderEngine.HitProtection(position, bid, ask));
        }

        [Fact]
        public void ProtectionOnTheWrongSideOfThePriceIsRefused()
        {
            // The arguments are the side, the reference price, the stop loss and the take profit.
            // A buy needs its stop loss below 108_500 and its take profit above it; a sell needs
            // its stop loss above.
            Assert.True(OrderEngine.ProtectionIsValid(true, 108_500, 108_000, 109_000));
            Assert.False(OrderEngine.ProtectionIsValid(true, 108_500, 108_600, null));
            Assert.False(OrderEngine.ProtectionIsValid(true, 108_500, null, 108_400));
            Assert.False(OrderEngine.ProtectionIsValid(false, 108_500, 108_400, null));
        }

        [Fact]
        public void LimitOrderFillsIntoAPositionWithItsRelativeProtectionWhenAQuoteReachesIt()
        {
            // The first quote has an ask of 108_510, above the 108_300 limit, so adding the order
            // does not fill it.
            _market.SetQuote(MarketData.EurUsd, 108_500, 108_510);
            _account.Orders.Add(new TradeOrder
            {
                Id = 1, SymbolId = MarketData.EurUsd, Type = (int)ProtoOrderType.Limit, IsBuy = true, Volume = 10_000_00,
                LimitPrice = 108_300, RelativeStopLoss = 200, RelativeTakeProfit = 300
            });

            // An ask of 108_320 is still above the limit, so the order stays pending.
            _market.SetQuote(MarketData.EurUsd, 108_310, 108_320);
            Assert.Single(_account.Orders);

            // An ask of 108_290 is at or below the limit, so the order fills at that ask rather
            // than at the limit. The relative protection is then set from the fill price: 108_290
            // − 200 = 108_090 for the stop loss and 108_290 + 300 = 108_590 for the take profit.
            _market.SetQuote(MarketData.EurUsd, 108_280, 108_290);
            Assert.Empty(_account.Orders);
            var position = Assert.Single(_account.Positions);
            Assert.Equal((true, 10_000_00L, 108_290L, 108_090L, 108_590L),
                (position.IsBuy, position.Volume, position.Price, position.StopLoss, position.TakeProfit));
            // The fill writes one deal, linked to the new position's id.
            Assert.Equal(position.Id, Assert.Single(_account.Deals).PositionId);
        }

        [Fact]
        public void StopLossClosesTheWholePositionAtTheBidAndTheLossGoesToTheBalance()
        {
            _market.SetQuote(MarketData.EurUsd, 108_500, 108_510);
            // A buy of 10,000 units (volume is in hundredths) opened at 108_510, with its stop
            // loss at 108_300.
            _account.Positions.Add(new TradePosition { Id = 2, SymbolId = MarketData.EurUsd, IsBuy = true, Volume = 10_000_00, Price = 108_510, StopLoss = 108_300 });

            // A bid of 108_290 is past the stop, so the position closes at that bid, not at the
            // stop level.
            _market.SetQuote(MarketData.EurUsd, 108_290, 108_300);

            Assert.Empty(_account.Positions);
            var deal = Assert.Single(_account.Deals);
            // 10,000 units from 1.08510 down to 1.08290: -22.00 USD.
            Assert.Equal((true, -2_200L, 108_290L), (deal.IsClosing, deal.GrossProfit, deal.ExecutionPrice));
            Assert.Equal(1_000_000 - 2_200, _account.Balance);
        }

        [Fact]
        public void TrailingStopFollowsThePriceUpButNotDown()
        {
            _market.SetQuote(MarketData.EurUsd, 108_500, 108_510);
            _account.Positions.Add(new TradePosition
            {
                Id = 3, SymbolId = MarketData.EurUsd, IsBuy = true, Volume = 10_000_00, Price = 108_510,
                StopLoss = 108_300, TrailingStopLoss = true, TrailingDistance = 200
            });

            // The bid rises to 108_700, which moves the stop to 108_700 − 200 = 108_500. The bid
            // then falls to 108_600, and the stop stays at 108_500.
            _market.SetQuote(MarketData.EurUsd, 108_700, 108_710);
            _market.SetQuote(MarketData.EurUsd, 108_600, 108_610);

            Assert.Equal(108_500, Assert.Single(_account.Positions).StopLoss);
        }

        [Fact]
        public void ExpiredOrderIsRemovedAndAStopLimitPastItsSlippageWaitsAsALimit()
        {
            _market.SetQuote(MarketData.EurUsd, 108_500, 108_510);
            // A limit at 100_000 is never reached by these quotes, so only its expiry, one
            // millisecond before the market's clock, can remove it.
            _account.Orders.Add(new TradeOrder
            {
                Id = 4, SymbolId = MarketData.EurUsd, Type = (int)ProtoOrderType.Limit, IsBuy = true, Volume = 10_000_00,
                LimitPrice = 100_000, ExpirationMs = Market.ToMilliseconds(DateTime.UtcNow) - 1
            });
            // A buy stop limit at 108_600 with a slippage of 5 points, which gives a limit of
            // 108_605.
            _account.Orders.Add(new TradeOrder
            {
                Id = 5, SymbolId = MarketData.EurUsd, Type = (int)ProtoOrderType.StopLimit, IsBuy = true, Volume = 10_000_00,
                StopPrice = 108_600, SlippageInPoints = 5
            });

            // An ask of 108_710 passes the 108_600 stop but is above 108_605. The order therefore
            // becomes a Limit at 108_605 instead of filling, and the expired order goes in the
            // same quote.
            _market.SetQuote(MarketData.EurUsd, 108_700, 108_710);

            var order = Assert.Single(_account.Orders);
            Assert.Equal((5L, (int)ProtoOrderType.Limit, 108_605L), (order.Id, order.Type, order.LimitPrice));
            Assert.Empty(_account.Positions);
        }

        [Fact]
        public void ProfitInAnotherQuoteCurrencyIsConvertedToTheDepositCurrency()
        {
            _market.SetQuote(MarketData.UsdJpy, 15_130_000, 15_131_000);
            // 100,000 units bought at 151.200 and valued at the 151.300 bid. The result is in the
            // deposit currency's cents, so 6_609 is 66.09 USD.
            var position = new TradePosition { SymbolId = MarketData.UsdJpy, IsBuy = true, Volume = 100_000_00, Price = 15_120_000 };

            // 100,000 units × 0.100 JPY = 10,000 JPY, at 151.305 JPY a dollar.
            Assert.Equal(6_609, _engine.Profit(_account, position, position.Volume, 15_130_000));
        }
    }
}
