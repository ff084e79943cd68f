/*
 * Assembles take profit validators. Each call creates a pips range validator and a take profit
 * minimum distance source, then passes them, with the shared pips formatter, to a new
 * SymbolTakeProfitViewModelValidator. Unlike stop loss there is no guaranteed variant, so there is
 * only one distance source per validator.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Validation.Protection;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit
{
    /// <summary>
    /// Exported as a singleton: the factory keeps only shared services and creates every part of a
    /// validator per call, so one instance can serve all callers.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(ISymbolTakeProfitViewModelValidatorFactory))]
    public class SymbolTakeProfitViewModelValidatorFactory : ISymbolTakeProfitViewModelValidatorFactory
    {
        private readonly IFactory<Mobile.Domain.Context.IContext<TradeSide>, bool, ITakeProfitPipsRangeValidator> _pipsRangeValidatorFactory;
        private readonly ITakeProfitMinDistanceValueSourceFactory _takeProfitMinDistanceValueSourceFactory;
        private readonly IPipsFormatService _pipsFormatService;

        public SymbolTakeProfitViewModelValidatorFactory(
            IFactory<Mobile.Domain.Context.IContext<TradeSide>, bool, ITakeProfitPipsRangeValidator> pipsRangeValidatorFactory,
            ITakeProfitMinDistanceValueSourceFactory takeProfitMinDistanceValueSourceFactory,
            IPipsFormatService pipsFormatService)
        {
            _pipsRangeValidatorFactory = pipsRangeValidatorFactory;
            _takeProfitMinDistanceValueSourceFactory = takeProfitMinDistanceValueSourceFactory;
            _pipsFormatService = pipsFormatService;
        }

        /// <summary>
        /// Market variant: the range validator receives true, and the distance is measured from the
        /// market entry price of the side.
        /// </summary>
        public ISymbolTakeProfitViewModelValidator CreateValidatorForMarketOrder(ISymbolContext symbolContext, Mobile.Domain.Context.IContext<TradeSide> tradeSideContext)
        {
            return new SymbolTakeProfitViewModelValidator(symbolContext, tradeSideContext,
                _pipsRangeValidatorFactory.Create(tradeSideContext, true),
                _takeProfitMinDistanceValueSourceFactory.CreateForMarketOrder(symbolContext, tradeSideContext),
                _pipsFormatService);
        }

        /// <summary>
        /// Pending variant: the range validator receives false, and the distance is measured from
        /// the entry price context; the side context still goes to the validator and to the range
        /// validator.
        /// </summary>
        public ISymbolTakeProfitViewModelValidator CreateValidatorForPendingOrder(ISymbolContext symbolContext, Mobile.Domain.Context.IContext<TradeSide> tradeSideContext, IEntryPriceContext entryPriceContext)
        {
            return new SymbolTakeProfitViewModelValidator(symbolContext, tradeSideContext,
                _pipsRangeValidatorFactory.Create(tradeSideContext, false),
                _takeProfitMinDistanceValueSourceFactory.CreateForPendingOrder(symbolContext, entryPriceContext),
                _pipsFormatService);
        }
    }
}
