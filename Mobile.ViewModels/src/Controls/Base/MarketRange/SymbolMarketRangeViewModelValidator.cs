/*
 * Validates the market-range view model's Value by passing it, together with the spot price and
 * digits, to a slippage validator created for the symbol. The same rule is registered for both
 * Value and IsEnabled, so switching the range on or off triggers validation again.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Controls.Base.MarketRange
{
    [Export(InstanceKind.PerResolve, typeof(ISymbolMarketRangeViewModelValidator))]
    public class SymbolMarketRangeViewModelValidator : MobileValidatorBase<ICreateOrderMarketRangeViewModel>, ISymbolMarketRangeViewModelValidator
    {
        private readonly ISlippageInPipsValidator _slippageInPipsValidator;

        public SymbolMarketRangeViewModelValidator(ISymbolContext symbolContext,
                                                   IFactory<ISymbolContext, IPointSizeValidator> pointSizeValidatorFactory,
                                                   IFactory<ISymbolContext, IPointSizeValidator, ISlippageInPipsValidator> slippageInPipsValidatorFactory)
        {                                                   
            var pointSizeValidator = pointSizeValidatorFactory.Create(symbolContext);
            // The point-size validator is created here and handed to the slippage validator
            // factory along with the symbol context.
            _slippageInPipsValidator = slippageInPipsValidatorFactory.Create(symbolContext, pointSizeValidator);

            AddRule(nameof(ICreateOrderMarketRangeViewModel.Value), ValidateValue);
            AddRule(nameof(ICreateOrderMarketRangeViewModel.IsEnabled), ValidateValue);
        }

        private string ValidateValue(ICreateOrderMarketRangeViewModel viewModel)
        {
            // A disabled range is never reported as invalid.
            if (!viewModel.IsEnabled)
            {
                return null;
            }
            // With no spot price, both price and digits are null, so only the sign check in
            // SlippageInPipsIsValid applies.
            return _slippageInPipsValidator.SlippageInPipsIsValid(viewModel.Value, viewModel.SpotPrice?.Value, viewModel.SpotPrice?.DigitsInfo);
        }
    }
}
