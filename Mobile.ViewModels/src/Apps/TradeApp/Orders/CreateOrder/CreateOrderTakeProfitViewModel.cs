/*
 * Take profit editor of a new order that adds nothing to its base: the constructor only forwards
 * its arguments, and all behaviour comes from SymbolTakeProfitViewModel.
 */
using Core.Container;
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit;
using Mobile.ViewModels.Apps.TradeApp.Orders.Protections;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.Base.TakeProfit;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.ValueSources.Profit;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    /// <summary>
    /// Take profit editor of a new order; the validator and the entry price source come from the
    /// ticket, as for the stop loss editor.
    /// </summary>
    public sealed class CreateOrderTakeProfitViewModel : SymbolTakeProfitViewModel, ICreateOrderTakeProfitViewModel
    {
        /// <summary>
        /// The argument order here differs from the base's. The base takes trade side, validator
        /// and entry price first, and puts the size context after the digits factory. Callers such
        /// as CreateOrderTakeProfitViewModelFactory follow this constructor's order, not the
        /// base's.
        /// </summary>
        public CreateOrderTakeProfitViewModel(ISymbolContext symbolContext,
            ISizeContext sizeContext,
            IContext<TradeSide> tradeSideContext,
            ITakeProfitContext takeProfitContext,
            ISymbolTakeProfitViewModelValidator validator,
            IEntryPriceValueSource entryPriceValueSource,
            IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory,
            IProfitValuesFactory profitValuesFactory,
            ITakeProfitPipsDefaultValueService takeProfitPipsDefaultValueService,
            IEstimatedPriceValueSourceFactory estimatedPriceValueSourceFactory,
            IValidationAdapterFactory validationAdapterFactory)
            : base(tradeSideContext, validator, entryPriceValueSource, symbolContext, digitsInfoValueSourceFactory,
                sizeContext, profitValuesFactory, takeProfitPipsDefaultValueService, estimatedPriceValueSourceFactory,
                takeProfitContext, validationAdapterFactory)
        {
        }
    }
}
