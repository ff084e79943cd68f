/*
 * Validates a take profit edit with the shared protection checks of its base class. It supplies
 * only the take profit range check and the minimum distance message. Unlike the stop loss
 * validator it keeps the base GetMinDistance, so the single minimum distance source passed to the
 * base always applies.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.Domain.ValueSources;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Validation.Protection;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit
{
    /// <summary>
    /// Take profit pips are positive (in favour of the trade) and keep the symbol's minimal take
    /// profit distance.
    /// </summary>
    public class SymbolTakeProfitViewModelValidator : SymbolProtectionViewModelValidatorBase, ISymbolTakeProfitViewModelValidator
    {
        private readonly ITakeProfitPipsRangeValidator _pipsRangeValidator;

        public SymbolTakeProfitViewModelValidator(ISymbolContext symbolContext, Mobile.Domain.Context.IContext<TradeSide> tradeSideContext,
            ITakeProfitPipsRangeValidator pipsRangeValidator,
            IValueSourcePerDependency<decimal?> minDistanceValueSource,
            IPipsFormatService pipsFormatService)
            : base(symbolContext, tradeSideContext, minDistanceValueSource, pipsFormatService)
        {
            _pipsRangeValidator = pipsRangeValidator;
        }

        protected override string MinDistanceMessageFormat => MobileStrings.StopLossProtectionView_TheMinimumDistanceForTakeProfitIs_0;

        /// <summary>
        /// Delegates to the range validator and returns its result unchanged as the error text.
        /// </summary>
        protected override string GetRangeError(decimal pipsValue)
        {
            return _pipsRangeValidator.GetErrorFor(pipsValue);
        }
    }
}
