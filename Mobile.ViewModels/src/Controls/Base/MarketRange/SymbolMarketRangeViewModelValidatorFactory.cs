/*
 * Builds a new market-range validator for each symbol context from two shared factories, so every
 * symbol gets its own point-size and slippage validators. The factory itself is a singleton that
 * holds no state apart from these two factories.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Controls.Base.MarketRange
{
    [Export(InstanceKind.Singleton, typeof(ISymbolMarketRangeViewModelValidatorFactory))]
    public sealed class SymbolMarketRangeViewModelValidatorFactory : ISymbolMarketRangeViewModelValidatorFactory
    {
        private readonly IFactory<ISymbolContext, IPointSizeValidator> _pointSizeValidatorFactory;
        private readonly IFactory<ISymbolContext, IPointSizeValidator, ISlippageInPipsValidator> _slippageInPipsValidatorFactory;

        public SymbolMarketRangeViewModelValidatorFactory(IFactory<ISymbolContext, IPointSizeValidator> pointSizeValidatorFactory,
                                                          IFactory<ISymbolContext, IPointSizeValidator, ISlippageInPipsValidator> slippageInPipsValidatorFactory)
        {
            _pointSizeValidatorFactory = pointSizeValidatorFactory;
            _slippageInPipsValidatorFactory = slippageInPipsValidatorFactory;
        }

        /// <summary>
        /// Each call returns a separate validator, so any rules and validators it holds are not
        /// shared between callers.
        /// </summary>
        public ISymbolMarketRangeViewModelValidator Create(ISymbolContext symbolContext)
        {
            return new SymbolMarketRangeViewModelValidator(symbolContext,
                                                           _pointSizeValidatorFactory,
                                                           _slippageInPipsValidatorFactory);
        }
    }
}
