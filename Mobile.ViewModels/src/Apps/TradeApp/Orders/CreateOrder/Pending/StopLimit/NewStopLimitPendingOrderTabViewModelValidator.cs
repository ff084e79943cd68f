/*
 * Validates a stop-limit tab's LimitRange as a slippage in pips, measured against the entry price
 * and the symbol's digit info.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Controls.Base.MarketRange;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.StopLimit
{
    [Export(InstanceKind.PerDependency, typeof(INewStopLimitPendingOrderTabViewModelValidator))]
    public class NewStopLimitPendingOrderTabViewModelValidator : MobileValidatorBase<INewStopLimitPendingOrderTabViewModel>, INewStopLimitPendingOrderTabViewModelValidator
    {
        private readonly ISlippageInPipsValidator _slippageInPipsValidator;
        private readonly ISymbolContext _symbolContext;

        public NewStopLimitPendingOrderTabViewModelValidator(ISymbolContext symbolContext,
            IFactory<ISymbolContext, IPointSizeValidator> pointSizeValidator,
            IFactory<ISymbolContext, IPointSizeValidator, ISlippageInPipsValidator> slippageInPipsValidatorFactory)
        {
            _symbolContext = symbolContext;

            // Built once per validator from the same symbol context, with a point size validator
            // for that context nested inside it.
            _slippageInPipsValidator = slippageInPipsValidatorFactory.Create(_symbolContext, pointSizeValidator.Create(_symbolContext));

            AddRule(nameof(INewStopLimitPendingOrderTabViewModel.LimitRange), LimitRangeIsValid);
        }

        private string LimitRangeIsValid(INewStopLimitPendingOrderTabViewModel viewModel)
        {
            // Reads _symbolContext.Value on each validation, so the digits used follow the current
            // symbol.
            return _slippageInPipsValidator.SlippageInPipsIsValid(viewModel.LimitRange,
                viewModel.EntryPriceViewModel.Price,
                _symbolContext.Value.DigitsInfo);
        }
    }
}
