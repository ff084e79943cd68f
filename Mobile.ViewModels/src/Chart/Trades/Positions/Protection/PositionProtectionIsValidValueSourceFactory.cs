/*
 * Builds the validity value source for a position's protection line by matching the runtime type
 * of the protection. Both stop-loss types get a StopLossPositionProtectionIsValidValueSource built
 * from new market-order stop-loss and GSL limit sources, the given price source, a worse-GSL
 * validator over a new PositionContext and a buy/sell price validator. Both take-profit types get
 * a TakeProfitPositionProtectionIsValidValueSource built from a take-profit limit source, the
 * price source and a take-profit buy/sell validator. The factory holds only its four injected
 * sub-factories. Every call creates fresh sub-sources, validators and contexts, and nothing is
 * shared between results.
 */
using System;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Protection;
using Mobile.Domain.Protection.StopLoss;
using Mobile.Domain.Protection.TakeProfit;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market;
using Mobile.ViewModels.Controls.Protections;
using Mobile.ViewModels.Controls.Protections.Validation.Price;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection
{
    /// <summary>
    /// Chooses the validity source by the concrete protection type. Stop-losses also get GSL price
    /// limits and a worse-GSL validator; take-profits do not.
    /// </summary>
    [Export(InstanceKind.Default, "Chart", new[] { typeof(IPositionProtectionIsValidValueSourceFactory) })]
    public class PositionProtectionIsValidValueSourceFactory : IPositionProtectionIsValidValueSourceFactory
    {
        private readonly IGslPriceLimitValueSourceFactory _gslPriceLimitValueSourceFactory;
        // The key type is IPositionContext, and each stop-loss call passes it a new
        // PositionContext wrapped around the protection's position.
        private readonly IFactory<IPositionContext, IModifyPositionWorseGslValidator> _modifyPositionWorseGslValidatorFactory;
        private readonly IStopLossPriceLimitValueSourceFactory _stopLossPriceLimitValueSourceFactory;
        private readonly ITakeProfitPriceLimitValueSourceFactory _takeProfitPriceLimitValueSourceFactory;

        // The constructor only stores the sub-factories. Nothing is created until Create is
        // called.
        public PositionProtectionIsValidValueSourceFactory(ITakeProfitPriceLimitValueSourceFactory takeProfitPriceLimitValueSourceFactory,
                                                           IStopLossPriceLimitValueSourceFactory stopLossPriceLimitValueSourceFactory,
                                                           IGslPriceLimitValueSourceFactory gslPriceLimitValueSourceFactory,
                                                           IFactory<IPositionContext, IModifyPositionWorseGslValidator> modifyPositionWorseGslValidatorFactory)
        {
            _takeProfitPriceLimitValueSourceFactory = takeProfitPriceLimitValueSourceFactory;
            _stopLossPriceLimitValueSourceFactory = stopLossPriceLimitValueSourceFactory;
            _gslPriceLimitValueSourceFactory = gslPriceLimitValueSourceFactory;
            _modifyPositionWorseGslValidatorFactory = modifyPositionWorseGslValidatorFactory;
        }

        // Any protection type without a case here throws ArgumentOutOfRangeException, so a new
        // protection type needs its own case.
        public IProtectionIsValidValueSource Create(ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext,
                                                    IPositionProtection positionProtection, IProtectionPriceValueSource protectionPriceValueSource)
        {
            // Cases are tested from top to bottom against the runtime type. A null protection
            // matches no type pattern, so it reaches the default case and throws there, before
            // anything is dereferenced.
            switch (positionProtection)
            {
                // Existing positions and position prototypes share the same stop-loss validation;
                // only the protection object passed in differs. The worse-GSL check reads the
                // protection's own position.
                case StopLossPositionProtection stopLossPositionProtection:
                {
                    // Both limit sources come from the CreateForMarketOrder methods with the same
                    // symbol and trade-side contexts. That means a position's stop-loss is checked
                    // against market-order limits.
                    return new StopLossPositionProtectionIsValidValueSource(stopLossPositionProtection, tradeSideContext,
                                                                            _stopLossPriceLimitValueSourceFactory.CreateForMarketOrder(symbolContext, tradeSideContext),
                                                                            _gslPriceLimitValueSourceFactory.CreateForMarketOrder(symbolContext, tradeSideContext),
                                                                            protectionPriceValueSource, _modifyPositionWorseGslValidatorFactory.Create(new PositionContext(positionProtection.Position)),
                                                                            new StopLossBuySellPriceValidator());
                }

                // Kept as a separate case because each pattern binds a differently typed variable
                // for the constructor.
                case PositionPrototypeStopLoss positionPrototypeStopLoss:
                {
                    // The body is identical to the case above. Only the variable passed as the
                    // protection differs.
                    return new StopLossPositionProtectionIsValidValueSource(positionPrototypeStopLoss, tradeSideContext,
                                                                            _stopLossPriceLimitValueSourceFactory.CreateForMarketOrder(symbolContext, tradeSideContext),
                                                                            _gslPriceLimitValueSourceFactory.CreateForMarketOrder(symbolContext, tradeSideContext),
                                                                            protectionPriceValueSource, _modifyPositionWorseGslValidatorFactory.Create(new PositionContext(positionProtection.Position)),
                                                                            new StopLossBuySellPriceValidator());
                }

                // Both take-profit types share one body because the take-profit source does not
                // take the protection itself.
                case TakeProfitPositionProtection takeProfitPositionProtection:
                // The variables bound by these two patterns are never used. The labels only route
                // both types into the same body.
                case PositionPrototypeTakeProfit positionPrototypeTakeProfit:
                {
                    // The limit source comes from the same market-order factory method family as
                    // the stop-loss limits, with the same symbol and trade-side contexts.
                    return new TakeProfitPositionProtectionIsValidValueSource(tradeSideContext,
                                                                              _takeProfitPriceLimitValueSourceFactory.CreateForMarketOrder(symbolContext, tradeSideContext),
                                                                              protectionPriceValueSource, new TakeProfitBuySellPriceValidator());
                }

                default:
                {
                    // Thrown without a parameter name or message, so the caller gets no indication
                    // of which protection type was rejected.
                    throw new ArgumentOutOfRangeException();
                }
            }
        }
    }
}
