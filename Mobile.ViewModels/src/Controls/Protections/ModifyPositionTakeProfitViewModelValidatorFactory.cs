/*
 * Creates take-profit validators for modifying a position. It keeps the deferred events factory,
 * the buy/sell price validator and the price limit factory. It combines them with each call's
 * contexts into a new validator that builds its own limit source.
 */
using Core.Tools.Threading;
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Controls.Protections.Validation.Price;

namespace Mobile.ViewModels.Controls.Protections
{
    public class ModifyPositionTakeProfitViewModelValidatorFactory : IModifyPositionTakeProfitViewModelValidatorFactory
    {
        private readonly IDeferredEventsFactory _deferredEventsFactory;
        private readonly ITakeProfitBuySellPriceValidator _takeProfitBuySellPriceValidator;
        /// <summary>
        /// Passed on as a factory, so that each validator creates and disposes its own limit
        /// source.
        /// </summary>
        private readonly ITakeProfitPriceLimitValueSourceFactory _takeProfitPriceLimitValueSourceFactory;

        public ModifyPositionTakeProfitViewModelValidatorFactory(IDeferredEventsFactory deferredEventsFactory,
            ITakeProfitBuySellPriceValidator takeProfitBuySellPriceValidator,
            ITakeProfitPriceLimitValueSourceFactory takeProfitPriceLimitValueSourceFactory)
        {
            _deferredEventsFactory = deferredEventsFactory;
            _takeProfitBuySellPriceValidator = takeProfitBuySellPriceValidator;
            _takeProfitPriceLimitValueSourceFactory = takeProfitPriceLimitValueSourceFactory;
        }

        /// <summary>
        /// Takes the position before the trade side, but passes the trade side first to match the
        /// validator constructor.
        /// </summary>
        public IModifyPositionTakeProfitViewModelValidator Create(ISymbolContext symbolContext, IPositionContext positionContext,
            IContext<TradeSide> tradeSideContext)
        {
            return new ModifyPositionTakeProfitViewModelValidator(symbolContext, tradeSideContext, positionContext, _deferredEventsFactory,
                _takeProfitBuySellPriceValidator, _takeProfitPriceLimitValueSourceFactory);
        }
    }
}
