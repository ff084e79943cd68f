/*
 * Assembles stop-loss validators for modifying a position. The factory keeps only shared
 * collaborators, which it receives once through its constructor. On each Create it passes them,
 * with the symbol, position and trade side contexts of that call, into a new
 * ModifyPositionStopLossViewModelValidator. Nothing is cached, so every call returns a separate
 * disposable instance.
 */
using Core.Container;
using Core.Tools.Threading;
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss;
using Mobile.ViewModels.Controls.Protections.Validation.Price;

namespace Mobile.ViewModels.Controls.Protections
{
    public class ModifyPositionStopLossViewModelValidatorFactory : IModifyPositionStopLossViewModelValidatorFactory
    {
        private readonly IDeferredEventsFactory _deferredEventsFactory;
        /// <summary>
        /// Shared pips minimum check, applied with either the guaranteed or the ordinary minimal
        /// distance.
        /// </summary>
        private readonly IMinStopLossPipsValueValidator _minStopLossPipsValueValidator;
        private readonly IStopLossBuySellPriceValidator _stopLossBuySellPriceValidator;
        /// <summary>
        /// Lets each validator build its own minimal stop-loss and guaranteed-stop-loss distance
        /// sources for its own contexts.
        /// </summary>
        private readonly IModifyMarketOrderMinDistanceValueSourcesFactory _modifyMarketOrderMinDistanceValueSourcesFactory;
        /// <summary>
        /// The validator receives factories rather than built sources, so the limit sources it
        /// needs are created for its own contexts.
        /// </summary>
        private readonly IGslPriceLimitValueSourceFactory _gslPriceLimitValueSourceFactory;
        private readonly IStopLossPriceLimitValueSourceFactory _stopLossPriceLimitValueSourceFactory;
        /// <summary>
        /// Builds an IModifyPositionWorseGslValidator from a position context.
        /// </summary>
        private readonly IFactory<IPositionContext, IModifyPositionWorseGslValidator> _modifyPositionWorseGslValidatorFactory;

        public ModifyPositionStopLossViewModelValidatorFactory(IDeferredEventsFactory deferredEventsFactory,
            IMinStopLossPipsValueValidator minStopLossPipsValueValidator,
            IStopLossBuySellPriceValidator stopLossBuySellPriceValidator,
            IModifyMarketOrderMinDistanceValueSourcesFactory modifyMarketOrderMinDistanceValueSourcesFactory,
            IGslPriceLimitValueSourceFactory gslPriceLimitValueSourceFactory,
            IStopLossPriceLimitValueSourceFactory stopLossPriceLimitValueSourceFactory,
            IFactory<IPositionContext, IModifyPositionWorseGslValidator> modifyPositionWorseGslValidatorFactory)
        {
            _deferredEventsFactory = deferredEventsFactory;
            _minStopLossPipsValueValidator = minStopLossPipsValueValidator;
            _stopLossBuySellPriceValidator = stopLossBuySellPriceValidator;
            _modifyMarketOrderMinDistanceValueSourcesFactory = modifyMarketOrderMinDistanceValueSourcesFactory;
            _gslPriceLimitValueSourceFactory = gslPriceLimitValueSourceFactory;
            _stopLossPriceLimitValueSourceFactory = stopLossPriceLimitValueSourceFactory;
            _modifyPositionWorseGslValidatorFactory = modifyPositionWorseGslValidatorFactory;
        }

        /// <summary>
        /// Argument order differs: the validator constructor takes the trade side context before
        /// the position context, unlike this method's signature.
        /// </summary>
        public IModifyPositionStopLossViewModelValidator Create(ISymbolContext symbolContext, IPositionContext positionContext,
            Mobile.Domain.Context.IContext<TradeSide> tradeSideContext)
        {
            return new ModifyPositionStopLossViewModelValidator(symbolContext, tradeSideContext, positionContext, _deferredEventsFactory,
                _minStopLossPipsValueValidator, _stopLossBuySellPriceValidator, _modifyMarketOrderMinDistanceValueSourcesFactory,
                _gslPriceLimitValueSourceFactory, _stopLossPriceLimitValueSourceFactory, _modifyPositionWorseGslValidatorFactory);
        }
    }
}
