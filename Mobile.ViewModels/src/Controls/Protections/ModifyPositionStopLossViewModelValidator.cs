/*
 * Validates the PipsValue and Price of the modify-position stop loss view model. Both rules return
 * no error while the view model is disabled. Each rule first checks that a guaranteed stop loss is
 * not being moved to a worse level. Pips are then checked against minimum distances, and price
 * against price limits. Rules are re-raised whenever any distance source, limit source, the
 * worse-guaranteed validator or the position context signals a change. Dispose detaches those
 * handlers and disposes each source it created.
 */
using Core.Container;
using Core.Tools.Threading;
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Positions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.Protections.PriceLimitValueSource;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss;
using Mobile.ViewModels.Controls.Protections.Validation.Price;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Controls.Protections
{
    public class ModifyPositionStopLossViewModelValidator :
	    ThrottledRulesChangedViewModelValidator<IModifyPositionStopLossViewModel>,
	    IModifyPositionStopLossViewModelValidator
    {
	    /// <summary>
	    /// Price limit that applies when the stop loss is guaranteed, paired with the ordinary
	    /// limit below.
	    /// </summary>
	    readonly IPriceLimitValueSource _gslPriceLimitValueSource;
	    readonly IPriceLimitValueSource _stopLossPriceLimitValueSource;
	    /// <summary>
	    /// Minimum guaranteed stop loss distance, read by ValidatePips and paired with the ordinary
	    /// minimum distance.
	    /// </summary>
	    readonly Domain.ValueSources.IValueSourcePerDependency<decimal?> _guaranteedStopLossDistanceValueSource;
	    readonly IMinStopLossPipsValueValidator _minStopLossPipsValueValidator;
	    readonly IModifyPositionWorseGslValidator _modifyPositionWorseGslValidator;
	    readonly IPositionContext _positionContext;
	    readonly IStopLossBuySellPriceValidator _stopLossBuySellPriceValidator;
	    readonly Domain.ValueSources.IValueSourcePerDependency<decimal?> _stopLossDistanceValueSource;
	    readonly IContext<TradeSide> _tradeSideContext;

	    public ModifyPositionStopLossViewModelValidator(ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext, IPositionContext positionContext,
		    IDeferredEventsFactory deferredEventsFactory,
		    IMinStopLossPipsValueValidator minStopLossPipsValueValidator,
		    IStopLossBuySellPriceValidator stopLossBuySellPriceValidator,
		    IModifyMarketOrderMinDistanceValueSourcesFactory modifyMarketOrderMinDistanceValueSourcesFactory,
		    IGslPriceLimitValueSourceFactory gslPriceLimitValueSource,
		    IStopLossPriceLimitValueSourceFactory stopLossPriceLimitValueSourceFactory,
		    IFactory<IPositionContext, IModifyPositionWorseGslValidator> modifyPositionWorseGslValidatorFactory) :
			    base(deferredEventsFactory)
	    {
		    _tradeSideContext = tradeSideContext;
		    _positionContext = positionContext;
		    _minStopLossPipsValueValidator = minStopLossPipsValueValidator;
		    _stopLossBuySellPriceValidator = stopLossBuySellPriceValidator;

		    _guaranteedStopLossDistanceValueSource = modifyMarketOrderMinDistanceValueSourcesFactory
			    .CreateMinGuaranteedStopLossDistanceValueSource(symbolContext, positionContext);
		    _stopLossDistanceValueSource = modifyMarketOrderMinDistanceValueSourcesFactory
			    .CreateMinStopLossDistanceValueSource(symbolContext, positionContext);
		    // Both price limit sources are built for a market order from the symbol and trade side
		    // contexts.
		    _gslPriceLimitValueSource = gslPriceLimitValueSource.CreateForMarketOrder(symbolContext, tradeSideContext);
		    _stopLossPriceLimitValueSource =
			    stopLossPriceLimitValueSourceFactory.CreateForMarketOrder(symbolContext, tradeSideContext);
		    _modifyPositionWorseGslValidator = modifyPositionWorseGslValidatorFactory.Create(positionContext);

		    // Each rule's error is attached to the named property.
		    AddRule(nameof(IModifyPositionStopLossViewModel.PipsValue), ValidatePips);
		    AddRule(nameof(IModifyPositionStopLossViewModel.Price), ValidatePrice);

		    // Both rules read IsEnabled and IsGuaranteedStopLoss, so these are registered as
		    // dependent properties.
		    AddDependentProperty(nameof(IModifyPositionStopLossViewModel.IsEnabled));
		    AddDependentProperty(nameof(IModifyPositionStopLossViewModel.IsGuaranteedStopLoss));

		    // Any change in a distance, limit or the worse-guaranteed check re-raises the rules.
		    _guaranteedStopLossDistanceValueSource.Invalidated += Invalidate;
		    _stopLossDistanceValueSource.Invalidated += Invalidate;
		    _gslPriceLimitValueSource.Invalidated += Invalidate;
		    _stopLossPriceLimitValueSource.Invalidated += Invalidate;
		    _modifyPositionWorseGslValidator.Invalidated += Invalidate;

		    // Position updates and replacements change the stored stop loss the rules compare
		    // against.
		    _positionContext.PositionUpdated += Invalidate;
		    _positionContext.ValueChanged += Invalidate;
	    }

	    void Invalidate()
	    {
		    RaiseRulesChanged();
	    }

	    string ValidatePrice(IModifyPositionStopLossViewModel viewModel)
	    {
		    // A disabled stop loss is never reported as invalid.
		    if (!viewModel.IsEnabled)
		    {
			    return null;
		    }
		    var position = _positionContext.Value;

		    // Compares the new price with the position's stored stop loss and side. This check
		    // takes priority over the limit check below.
		    if (!_modifyPositionWorseGslValidator.IsValid(position.TradeSide, position.StopLoss,
			    viewModel.IsGuaranteedStopLoss,
			    viewModel.Price))
		    {
			    return MobileStrings.ModifyPosition_NotAllowedToIncreaseRiskForPositionsWithGuaranteedStopLoss;
		    }
		    // The trade side here comes from the trade side context, not from the position.
		    return _stopLossBuySellPriceValidator.GetErrorOrNull(_tradeSideContext.Value, viewModel.IsGuaranteedStopLoss,
			    viewModel.Price,
			    _gslPriceLimitValueSource.Value, _stopLossPriceLimitValueSource.Value);
	    }

	    string ValidatePips(IModifyPositionStopLossViewModel viewModel)
	    {
		    if (!viewModel.IsEnabled)
		    {
			    return null;
		    }

		    var position = _positionContext.Value;

		    // Uses the view model's Price rather than PipsValue, so both rules report the same
		    // guaranteed-stop-loss message together.
		    if (!_modifyPositionWorseGslValidator.IsValid(position.TradeSide, position.StopLoss,
			    viewModel.IsGuaranteedStopLoss,
			    viewModel.Price))
		    {
			    return MobileStrings.ModifyPosition_NotAllowedToIncreaseRiskForPositionsWithGuaranteedStopLoss;
		    }

		    // The guaranteed flag chooses between the two minimum distances passed in.
		    return _minStopLossPipsValueValidator.GetErrorOrNull(viewModel.IsGuaranteedStopLoss, viewModel.PipsValue,
			    _guaranteedStopLossDistanceValueSource.Value, _stopLossDistanceValueSource.Value);
	    }

	    public override void Dispose()
	    {
		    // Handlers are detached before the sources are disposed, mirroring the constructor's
		    // subscriptions.
		    _guaranteedStopLossDistanceValueSource.Invalidated -= Invalidate;
		    _stopLossDistanceValueSource.Invalidated -= Invalidate;
		    _gslPriceLimitValueSource.Invalidated -= Invalidate;
		    _stopLossPriceLimitValueSource.Invalidated -= Invalidate;
		    _modifyPositionWorseGslValidator.Invalidated -= Invalidate;

		    _positionContext.PositionUpdated -= Invalidate;
		    _positionContext.ValueChanged -= Invalidate;

		    _guaranteedStopLossDistanceValueSource.Dispose();
		    _stopLossDistanceValueSource.Dispose();
		    _gslPriceLimitValueSource.Dispose();
		    _stopLossPriceLimitValueSource.Dispose();
		    _modifyPositionWorseGslValidator.Dispose();

		    base.Dispose();
	    }
    }
}
