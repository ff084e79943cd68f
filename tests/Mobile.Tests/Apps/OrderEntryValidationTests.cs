/*
 * Checks order-entry validation: pending entry prices against the market, conversion of minimal
 * distances to pips, stop-loss and take-profit limits, and the spread on the order screen.
 * Symbols, contexts and value sources are interface fakes. Bid 1.1 and ask 1.1002 serve as the
 * default market.
 */
using System.Linq;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Trade;
using Mobile.Domain.Traders;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Controls.Protections;
using Mobile.ViewModels.Controls.Protections.Validation.Price;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.Validation.Protection;
using Xunit;

namespace Mobile.Tests.Apps
{
    public class OrderEntryValidationTests
    {
        /// <summary>
        /// One digits value is shared by every fake symbol and every quote, so prices, distances
        /// and spreads are all measured on the same scale.
        /// </summary>
        private static readonly DigitsInfo EurUsdDigits = new DigitsInfo(5, 4);

        /// <summary>
        /// The distance type defaults to points. Only the percentage conversion test passes
        /// Percentage.
        /// </summary>
        private static ISymbol EurUsd(decimal bid, decimal ask, SymbolDistanceType distanceType = SymbolDistanceType.Points) =>
            Fake.Of<ISymbol>(
                ("Name", "EURUSD"),
                ("DigitsInfo", EurUsdDigits),
                ("DistanceType", distanceType),
                ("Bid", (Quote?)new Quote(EurUsdDigits, bid)),
                ("Ask", (Quote?)new Quote(EurUsdDigits, ask)));

        [Fact]
        public void Limit_and_stop_entry_prices_must_lie_on_their_side_of_the_market()
        {
            var validator = new EntryPriceValidator();
            // The market is bid 1.10000 and ask 1.10020, so 1.09 lies below it and 1.11 above it.
            var symbol = EurUsd(1.10000m, 1.10020m);

            // A buy limit must lie below the market, so 1.09 passes.
            Assert.Null(validator.GetErrorOrNull(symbol, TradeSide.Buy, PendingOrderType.Limit, 1.09000m));
            // A buy limit at 1.11, above the market, is rejected.
            Assert.NotNull(validator.GetErrorOrNull(symbol, TradeSide.Buy, PendingOrderType.Limit, 1.11000m));
            // A buy stop must lie above the market, so 1.11 passes.
            Assert.Null(validator.GetErrorOrNull(symbol, TradeSide.Buy, PendingOrderType.Stop, 1.11000m));
            // A buy stop at 1.09, below the market, is rejected.
            Assert.NotNull(validator.GetErrorOrNull(symbol, TradeSide.Buy, PendingOrderType.Stop, 1.09000m));
            // For sells the sides mirror: a sell limit at 1.11, above the market, passes.
            Assert.Null(validator.GetErrorOrNull(symbol, TradeSide.Sell, PendingOrderType.Limit, 1.11000m));
            // A sell stop-limit at 1.11, above the market, is rejected, so stop-limit follows the
            // stop side.
            Assert.NotNull(validator.GetErrorOrNull(symbol, TradeSide.Sell, PendingOrderType.StopLimit, 1.11000m));
        }

        [Fact]
        public void A_pending_order_without_a_price_is_rejected()
        {
            var validator = new EntryPriceValidator();

            // A limit order with a null price is rejected.
            Assert.NotNull(validator.GetErrorOrNull(EurUsd(1.1m, 1.1002m), TradeSide.Buy, PendingOrderType.Limit, null));
            // A market-on-open order needs no price, so null passes.
            Assert.Null(validator.GetErrorOrNull(EurUsd(1.1m, 1.1002m), TradeSide.Buy, PendingOrderType.MarketOnOpen, null));
        }

        [Fact]
        public void Minimal_distances_convert_to_pips_from_points_or_percent()
        {
            var service = new DistanceCalculationService();

            // 25 points of a 5-digit symbol are 2.5 pips.
            Assert.Equal(2.5m, service.CalculateMinDistanceInPips(EurUsd(1.1m, 1.1002m), 25m, 1.1m));
            // 0.1 % of 1.1 is 0.0011, 11 pips.
            Assert.Equal(11m, service.CalculateMinDistanceInPips(EurUsd(1.1m, 1.1002m, SymbolDistanceType.Percentage), 0.1m, 1.1m));
            Assert.Null(service.CalculateMinDistanceInPips(EurUsd(1.1m, 1.1002m, SymbolDistanceType.Percentage), 0.1m, null));
        }

        [Fact]
        public void A_stop_loss_on_the_wrong_side_is_refused_when_the_symbol_sets_no_minimal_distance()
        {
            // The symbol fake sets no minimal-distance members, so they return defaults. The
            // stop-loss limit then rests only on the market (bid 1.06540, ask 1.06560).
            var symbolContext = Fake.Of<ISymbolContext>(("Value", EurUsd(1.06540m, 1.06560m)));
            var buy = Fake.Of<IContext<TradeSide>>(("Value", TradeSide.Buy));
            var limits = new StopLossPriceLimitValueSourceFactory(new StopLossMinDistanceValueSourceFactory(new DistanceCalculationService()));
            var validator = new StopLossBuySellPriceValidator();

            // The limit is built for a market buy from the symbol and side contexts through the
            // real min-distance and distance-calculation factories.
            var limit = limits.CreateForMarketOrder(symbolContext, buy).Value;

            // For a buy, a stop loss at 1.075, above the market, is refused.
            Assert.NotNull(validator.GetErrorOrNull(TradeSide.Buy, false, 1.07500m, 0m, limit));
            // A stop loss at 1.06, below the market, passes.
            Assert.Null(validator.GetErrorOrNull(TradeSide.Buy, false, 1.06000m, 0m, limit));
        }

        /// <summary>
        /// Wraps a fixed minimal distance in pips as a value source, so a validator reads it
        /// through Value.
        /// </summary>
        private static IValueSourcePerDependency<decimal?> Distance(decimal? pips) =>
            Fake.Of<IValueSourcePerDependency<decimal?>>(("Value", pips));

        private static ISymbolContext SymbolContext() => Fake.Of<ISymbolContext>(("Value", EurUsd(1.1m, 1.1002m)));

        private static IPipsFormatService Pips() => new PipsFormatService();

        [Fact]
        public void Take_profit_closer_than_the_minimal_distance_is_rejected_only_while_enabled()
        {
            // The range validator fake returns an empty string. The asserts below show that an
            // empty string counts as no range error.
            var rangeValidator = Fake.Of<ITakeProfitPipsRangeValidator>(("GetErrorFor", string.Empty));
            var validator = new SymbolTakeProfitViewModelValidator(SymbolContext(), Fake.Of<Mobile.Domain.Context.IContext<TradeSide>>(),
                rangeValidator, Distance(10m), Pips());

            // 5 pips is closer than the minimal 10, so one error is reported.
            Assert.Single(validator.GetErrors(Fake.Of<IProtectionViewModel>(("IsEnabled", true), ("PipsValue", 5m))));
            // Exactly 10 pips passes, so the minimal distance is inclusive.
            Assert.Empty(validator.GetErrors(Fake.Of<IProtectionViewModel>(("IsEnabled", true), ("PipsValue", 10m))));
            // A disabled take profit is not checked at all.
            Assert.Empty(validator.GetErrors(Fake.Of<IProtectionViewModel>(("IsEnabled", false), ("PipsValue", 5m))));
        }

        [Fact]
        public void Guaranteed_stop_loss_keeps_the_guaranteed_minimal_distance()
        {
            var rangeValidator = Fake.Of<IStopLossPipsRangeValidator>(("GetErrorFor", string.Empty));
            // Two minimal distances are given: 5 pips and 20 pips. The asserts below show the
            // guaranteed stop loss is held to the 20.
            var validator = new SymbolStopLossViewModelValidator(SymbolContext(), Fake.Of<Mobile.Domain.Context.IContext<TradeSide>>(),
                rangeValidator, Distance(5m), Distance(20m), Pips());

            // Both editors sit 10 pips away; the value is negative, as for a loss. Only the
            // guaranteed flag differs between them.
            var plain = Fake.Of<ISymbolStopLossAndProtection>(("IsEnabled", true), ("PipsValue", -10m), ("IsGuaranteedStopLoss", false));
            var guaranteed = Fake.Of<ISymbolStopLossAndProtection>(("IsEnabled", true), ("PipsValue", -10m), ("IsGuaranteedStopLoss", true));

            // 10 pips meets the plain minimum of 5.
            Assert.Empty(validator.GetErrors(plain));
            // The same 10 pips falls short of the guaranteed minimum of 20.
            Assert.Single(validator.GetErrors(guaranteed));
        }

        [Fact]
        public void A_stop_loss_on_the_wrong_side_reports_the_range_error_first()
        {
            var rangeValidator = Fake.Of<IStopLossPipsRangeValidator>(("GetErrorFor", "wrong side"));
            var validator = new SymbolStopLossViewModelValidator(SymbolContext(), Fake.Of<Mobile.Domain.Context.IContext<TradeSide>>(),
                rangeValidator, Distance(5m), Distance(20m), Pips());

            // 10 pips meets the 5-pip minimum, so the only error left is the one from the range
            // validator.
            var errors = validator.GetErrors(Fake.Of<IProtectionViewModel>(("IsEnabled", true), ("PipsValue", 10m)));

            // Single() also proves the range error is the only error, not just the first.
            Assert.Equal("wrong side", errors.Single().ErrorMessage);
        }

        [Fact]
        public void The_order_screens_spread_shows_with_the_first_quotes_of_a_symbol()
        {
            // The getters below are closures over these locals, so each read of Bid or Ask sees
            // their current values.
            Quote? bid = null, ask = null;
            // QuotesChangedEvent gets a fake event so that the factory can subscribe the view
            // model while the quotes are still null.
            var symbol = Fake.Of<ISymbol>(("Bid", (System.Func<object[], object>)(_ => bid)), ("Ask", (System.Func<object[], object>)(_ => ask)),
                ("QuotesChangedEvent", Fake.Of<Mobile.Domain.Application.Events.IEvent<IQuotesChangedListener>>()));
            var quotes = new ThreadSafeSymbolQuotesViewModelFactory().Create(symbol);
            // With no quotes yet, there is no spread.
            Assert.Null(quotes.Spread);

            (bid, ask) = (new Quote(EurUsdDigits, 1.10000m), new Quote(EurUsdDigits, 1.10020m));
            ((IQuotesChangedListener)quotes).OnQuotesChanged(symbol, null);

            // The new ask minus bid is 0.00020, which is 20 points. At 10 points per pip (25
            // points are 2.5 pips above), that makes a spread of 2 pips.
            Assert.Equal(2m, quotes.Spread);
        }

        /// <summary>A stop loss editor as the validator sees it.</summary>
        public interface ISymbolStopLossAndProtection : IProtectionViewModel, ISymbolStopLossViewModel
        {
        }
    }
}
