/*
 * Checks digit-based price arithmetic, and the pip and profit calculators, against values worked
 * by hand for a five-digit quote with a four-digit pip.
 */
using Mobile.Domain.Symbols;
using Mobile.Domain.Trade.Calculations;
using Mobile.Domain.Traders;
using Xunit;

namespace Mobile.Tests.Domain
{
    public class PriceAndPipsTests
    {
        /// <summary>
        /// Five price digits and four pip digits give a pip of 0.0001, a smallest change of
        /// 0.00001, and one point digit between them.
        /// </summary>
        private readonly DigitsInfo _eurUsd = new DigitsInfo(5, 4);
        private readonly PipsCalculationServiceImplementation _pips = new PipsCalculationServiceImplementation();

        [Fact]
        public void Pip_and_smallest_change_follow_the_digits()
        {
            Assert.Equal(0.0001m, _eurUsd.PipSize);
            Assert.Equal(0.00001m, _eurUsd.MinimumChange);
            Assert.Equal(1, _eurUsd.PointDigits);
            Assert.Equal(0.01m, new DigitsInfo(3, 2).PipSize);
        }

        [Fact]
        public void Prices_are_rounded_and_formatted_to_the_digits()
        {
            // 1.234565 rounds at the fifth decimal to 1.23457. A null price comes back as null,
            // and formatting pads 1.1 to five decimals.
            Assert.Equal(1.23457m, _eurUsd.RoundPrice(1.234565m));
            Assert.Null(_eurUsd.RoundPrice((decimal?)null));
            Assert.Equal("1.10000", _eurUsd.FormatPrice(1.1m));
        }

        [Fact]
        public void Profit_in_pips_depends_on_the_side()
        {
            // The price rose by 0.0025, which is 25 pips of 0.0001. A buy gains them, a sell loses
            // them, and the absolute distance ignores the order of the prices.
            Assert.Equal(25m, _pips.CalculateProfitInPips(TradeSide.Buy, 1.1000m, 1.1025m, _eurUsd.PipSize));
            Assert.Equal(-25m, _pips.CalculateProfitInPips(TradeSide.Sell, 1.1000m, 1.1025m, _eurUsd.PipSize));
            Assert.Equal(25m, _pips.CalculateAbsoluteDistanceInPips(1.1025m, 1.1000m, _eurUsd.PipSize));
        }

        [Fact]
        public void Pips_and_price_differences_convert_both_ways()
        {
            // 15 pips times 0.0001 is 0.0015, and dividing 0.0015 by 0.0001 gives 15 again.
            Assert.Equal(0.0015m, _pips.CalculatePriceFromPips(15m, _eurUsd.PipSize));
            Assert.Equal(15m, _pips.CalculatePipsFromPrice(0.0015m, _eurUsd.PipSize));
        }

        [Fact]
        public void Net_profit_adds_swap_commissions_and_fee_to_gross_profit()
        {
            var commissions = new Commissions(-3m, -1m, -0.5m, null);

            // Gross 100, swap -2, commissions -3, -1 and -0.5, and fee -0.25 give 100 - 2 - 4.5 -
            // 0.25 = 93.25. The null commission adds nothing.
            var net = new ProfitCalculationServiceImplementation().CalculateNetProfit(100m, -2m, commissions, -0.25m);

            Assert.Equal(93.25m, net);
        }
    }
}
