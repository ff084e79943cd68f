/*
 * Checks an edited take-profit price through the buy/sell price validator, against a limit built
 * from the symbol and trade side contexts. Price is the only rule. IsEnabled is registered as a
 * dependent property because ValidatePrice reads it. Limit and position events all lead to
 * RaiseRulesChanged in the throttled base.
 */
using Core.Tools.Threading;
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Controls.Protections.PriceLimitValueSource;
using Mobile.ViewModels.Controls.Protections.Validation.Price;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Controls.Protections
{
    /// <summary>
    /// Validates the take-profit price against the current price limit of the trade side. Rules re-run
    /// when the limit or the position changes.
    /// </summary>
    public class ModifyPositionTakeProfitViewModelValidator :
        ThrottledRulesChangedViewModelValidator<IModifyPositionTakeProfitViewModel>,
        IModifyPositionTakeProfitViewModelValidator
    {
        private readonly IPositionContext _positionContext;
        private readonly ITakeProfitBuySellPriceValidator _takeProfitBuySellPriceValidator;
        /// <summary>
        /// Owned by this validator: created in the constructor and disposed in Dispose.
        /// </summary>
        private readonly IPriceLimitValueSource _takeProfitPriceLimitValueSource;
        private readonly IContext<TradeSide> _tradeSideContext;

        public ModifyPositionTakeProfitViewModelValidator(ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext,
            IPositionContext positionContext, IDeferredEventsFactory deferredEventsFactory,
            ITakeProfitBuySellPriceValidator takeProfitBuySellPriceValidator,
            ITakeProfitPriceLimitValueSourceFactory takeProfitPriceLimitValueSourceFactory)
            : base(deferredEventsFactory)
        {
            _tradeSideContext = tradeSideContext;
            _positionContext = positionContext;
            _takeProfitBuySellPriceValidator = takeProfitBuySellPriceValidator;
            // Uses the market-order price limit built for the symbol and trade side contexts.
            _takeProfitPriceLimitValueSource = takeProfitPriceLimitValueSourceFactory.CreateForMarketOrder(symbolContext, tradeSideContext);

            AddRule(nameof(IModifyPositionTakeProfitViewModel.Price), ValidatePrice);
            AddDependentProperty(nameof(IModifyPositionTakeProfitViewModel.IsEnabled));

            // A change to the limit or to the position only signals that the rules changed;
            // nothing is recomputed here.
            _takeProfitPriceLimitValueSource.Invalidated += Invalidate;
            _positionContext.PositionUpdated += Invalidate;
            _positionContext.ValueChanged += Invalidate;
        }

        /// <summary>
        /// Adapts the parameterless events to RaiseRulesChanged.
        /// </summary>
        private void Invalidate()
        {
            RaiseRulesChanged();
        }

        private string ValidatePrice(IModifyPositionTakeProfitViewModel viewModel)
        {
            // A disabled take profit never shows an error.
            if (!viewModel.IsEnabled)
            {
                return null;
            }

            // The trade side and the limit are both read at validation time, so a changed side or
            // limit applies to the next check.
            return _takeProfitBuySellPriceValidator.GetErrorOrNull(_tradeSideContext.Value, viewModel.Price,
                _takeProfitPriceLimitValueSource.Value);
        }

        public override void Dispose()
        {
            // Unsubscribes before disposing the owned limit source, then disposes the base.
            _takeProfitPriceLimitValueSource.Invalidated -= Invalidate;
            _positionContext.PositionUpdated -= Invalidate;
            _positionContext.ValueChanged -= Invalidate;
            _takeProfitPriceLimitValueSource.Dispose();

            base.Dispose();
        }
    }
}
