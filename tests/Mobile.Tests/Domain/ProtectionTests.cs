/*
 * Checks stop-loss and take-profit values. A missing distance gives no protection, and a created
 * protection keeps its pips or price and its options. The price calculator places levels by trade
 * side. The stop-loss and take-profit contexts turn an entered price into pips and give a
 * protection only while enabled.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Protection;
using Mobile.Domain.Symbols;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Protection;
using Xunit;

namespace Mobile.Tests.Domain
{
    public class ProtectionTests
    {
        [Fact]
        public void No_distance_means_no_protection()
        {
            // With null pips every factory returns null rather than a protection with no level.
            Assert.Null(RelativeStopLoss.TryCreate(null, OrderTriggerMethod.Trade, false, false));
            Assert.Null(AbsoluteStopLoss.TryCreate(null, OrderTriggerMethod.Trade, false, false));
            Assert.Null(TakeProfitProtection.FromRelativeTakeProfit(null));
        }

        [Fact]
        public void A_protection_keeps_its_level_and_options()
        {
            // The first flag comes back as IsTrailing. The take-profit factories return a nullable
            // value, which is why .Value is read.
            var stopLoss = RelativeStopLoss.TryCreate(12.5m, OrderTriggerMethod.OppositeTrade, true, false);
            var takeProfit = TakeProfitProtection.FromRelativeTakeProfit(30m).Value;
            var absolute = TakeProfitProtection.FromAbsoluteTakeProfit(1.2m).Value;

            Assert.Equal(12.5m, stopLoss.Pips);
            Assert.True(stopLoss.IsTrailing);
            Assert.Equal(OrderTriggerMethod.OppositeTrade, stopLoss.TriggerMethod);
            Assert.True(takeProfit.IsRelative);
            Assert.Equal(30m, takeProfit.Pips);
            Assert.False(absolute.IsRelative);
            Assert.Equal(1.2m, absolute.Price);
        }

        [Fact]
        public void Protection_levels_sit_on_the_profit_or_loss_side_of_the_entry()
        {
            var digits = new DigitsInfo(5, 4);
            var prices = new PriceCalculationService();

            // 20 pips of 0.0001 is 0.0020. A buy puts the level above 1.1 at 1.10200 and a sell
            // puts it below at 1.09800. Negative pips move a buy level below the entry.
            Assert.Equal(1.10200m, prices.CalculatePrice(20m, TradeSide.Buy, digits, 1.1m));
            Assert.Equal(1.09800m, prices.CalculatePrice(20m, TradeSide.Sell, digits, 1.1m));
            Assert.Equal(1.09800m, prices.CalculatePrice(-20m, TradeSide.Buy, digits, 1.1m));
            // 1.10155 is 15.5 pips above 1.1, which is the loss side for a sell, so the result is
            // -15.5.
            Assert.Equal(-15.5m, prices.CalculatePips(1.10155m, TradeSide.Sell, digits, 1.1m));
            // Without an entry price no level can be worked out, and the result is null.
            Assert.Null(prices.CalculatePrice(20m, TradeSide.Buy, digits, null));
        }

        [Fact]
        public void A_protection_context_turns_a_price_into_the_protection_sent()
        {
            var digits = new DigitsInfo(5, 4);
            var stopLoss = new StopLossContext(new PriceCalculationService());
            var takeProfit = new TakeProfitContext(new PriceCalculationService());

            // 1.0985 is 15 pips below a buy entry of 1.1, and 1.1030 is 30 pips above it.
            stopLoss.SetPips(1.0985m, TradeSide.Buy, digits, 1.1m);
            takeProfit.SetPips(1.1030m, TradeSide.Buy, digits, 1.1m);

            // A disabled context gives no protection even with its pips set.
            Assert.Null(stopLoss.CreateProtection());
            Assert.Null(takeProfit.CreateProtection());
            stopLoss.IsEnabled = true;
            takeProfit.IsEnabled = true;
            Assert.Equal(15m, stopLoss.CreateProtection().Pips);
            Assert.Equal(30m, takeProfit.CreateProtection().Value.Pips);
            // Converting back gives the entered price, rounded to five digits.
            Assert.Equal(1.09850m, stopLoss.GetPrice(TradeSide.Buy, digits, 1.1m));
        }
    }
}
