/*
 * Decides whether the stop-loss price currently in the price source is acceptable for the
 * position. A null price counts as valid. Otherwise two checks run in order. The first is the
 * worse-guaranteed-stop-loss validator, given the position's current stop loss, the guarantee flag
 * and the candidate price. The second is the buy/sell price validator against the normal and
 * guaranteed limits. The result is true only if the first passes and the second returns no error.
 */
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Protection;
using Mobile.Domain.Traders;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Controls.Protections;
using Mobile.ViewModels.Controls.Protections.PriceLimitValueSource;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection
{
    public class StopLossPositionProtectionIsValidValueSource : ValueSourcePerDependency<bool>, IProtectionIsValidValueSource
    {
        public StopLossPositionProtectionIsValidValueSource(IStopLossPositionProtection stopLossPositionProtection,
            IContext<TradeSide> tradeSideContext,
            IPriceLimitValueSource stopLossPriceLimitValueSource,
            IPriceLimitValueSource guaranteedStopLossPriceLimitValueSource,
            IProtectionPriceValueSource protectionPriceValueSource,
            IModifyPositionWorseGslValidator modifyPositionWorseGslValidator,
            IStopLossBuySellPriceValidator stopLossBuySellPriceValidator)
        {
            _guaranteedStopLossPriceLimitValueSource = guaranteedStopLossPriceLimitValueSource;
            _modifyPositionWorseGslValidator = modifyPositionWorseGslValidator;
            _protectionPriceValueSource = protectionPriceValueSource;
            _stopLossBuySellPriceValidator = stopLossBuySellPriceValidator;
            _stopLossPositionProtection = stopLossPositionProtection;
            _stopLossPriceLimitValueSource = stopLossPriceLimitValueSource;
            _tradeSideContext = tradeSideContext;
        }

        protected override bool CalculateValue()
        {
            // Trade side and both limits are read before the null check below, so they are read
            // even when the result is true because the price is empty.
            var tradeSide = _tradeSideContext.Value;
            var protectionPrice = _protectionPriceValueSource.Value;
            var stopLossPriceLimit = _stopLossPriceLimitValueSource.Value;
            var guaranteedStopLossPriceLimit = _guaranteedStopLossPriceLimitValueSource.Value;

            // An empty price means no stop loss is set, which is accepted.
            if (!protectionPrice.HasValue)
                return true;

            // The existing Position.StopLoss is compared with the candidate price, so the outcome
            // depends on what the position already has.
            if (
                !_modifyPositionWorseGslValidator.IsValid(tradeSide, _stopLossPositionProtection.Position.StopLoss,
                    _stopLossPositionProtection.IsGuaranteed, (decimal?) protectionPrice)) return false;

            // Both limits go to the validator together with IsGuaranteed. Any non-null error makes
            // the price invalid.
            return
                _stopLossBuySellPriceValidator.GetErrorOrNull(tradeSide, _stopLossPositionProtection.IsGuaranteed,
                    (decimal) protectionPrice.Value, guaranteedStopLossPriceLimit, stopLossPriceLimit) == null;
        }

        private readonly IPriceLimitValueSource _guaranteedStopLossPriceLimitValueSource;

        private readonly IModifyPositionWorseGslValidator _modifyPositionWorseGslValidator;

        private readonly IProtectionPriceValueSource _protectionPriceValueSource;

        private readonly IStopLossBuySellPriceValidator _stopLossBuySellPriceValidator;

        private readonly IStopLossPositionProtection _stopLossPositionProtection;

        private readonly IPriceLimitValueSource _stopLossPriceLimitValueSource;

        private readonly IContext<TradeSide> _tradeSideContext;
    }
}
