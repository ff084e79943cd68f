/*
 * Decides whether the take-profit price currently in the price source is acceptable. A null price
 * counts as valid. Otherwise the buy/sell price validator checks the price against the trade side
 * and the take-profit limit. The result is true only when it returns no error.
 */
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Controls.Protections;
using Mobile.ViewModels.Controls.Protections.PriceLimitValueSource;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection
{
    public class TakeProfitPositionProtectionIsValidValueSource : ValueSourcePerDependency<bool>,
        IProtectionIsValidValueSource
    {
        public TakeProfitPositionProtectionIsValidValueSource(IContext<TradeSide> tradeSideContext,
            IPriceLimitValueSource takeProfitPriceLimitValueSource, 
            IProtectionPriceValueSource protectionPriceValueSource,
            ITakeProfitBuySellPriceValidator takeProfitBuySellPriceValidator)
        {
            _tradeSideContext = tradeSideContext;
            _protectionPriceValueSource = protectionPriceValueSource;
            _takeProfitBuySellPriceValidator = takeProfitBuySellPriceValidator;
            _takeProfitPriceLimitValueSource = takeProfitPriceLimitValueSource;
        }

        protected override bool CalculateValue()
        {
            var tradeSide = _tradeSideContext.Value;
            var protectionPrice = _protectionPriceValueSource.Value;
            var takeProfitPriceLimit = _takeProfitPriceLimitValueSource.Value;

            // An empty price means no take profit is set, which is accepted.
            if (!protectionPrice.HasValue)
                return true;

            // Converting to decimal throws OverflowException when the double is NaN, infinite or
            // outside the decimal range. Any non-null error makes the price invalid.
            return _takeProfitBuySellPriceValidator.GetErrorOrNull(tradeSide, (decimal)protectionPrice.Value,
                takeProfitPriceLimit) == null;
        }

        private readonly IProtectionPriceValueSource _protectionPriceValueSource;
        private readonly ITakeProfitBuySellPriceValidator _takeProfitBuySellPriceValidator;
        private readonly IPriceLimitValueSource _takeProfitPriceLimitValueSource;
        private readonly IContext<TradeSide> _tradeSideContext;
    }
}
