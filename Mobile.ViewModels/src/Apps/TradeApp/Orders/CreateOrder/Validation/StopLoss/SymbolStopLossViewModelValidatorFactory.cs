/*
 * Assembles stop loss validators. Each call creates a pips range validator, a plain minimum
 * distance source and a guaranteed minimum distance source, then passes them, with the shared pips
 * formatter, to a new SymbolStopLossViewModelValidator. The market and pending variants differ
 * only in the base price the two sources measure from and in the flag given to the range validator
 * factory. Every call builds fresh sources, so two validators never share a source. The guaranteed
 * source is disposed by the validator's Dispose.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Validation.Protection;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss
{
    /// <summary>
    /// Each call builds a validator the stop loss editor owns; its distances are measured from the
    /// market price of the side, or from the pending order's entry price.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(ISymbolStopLossViewModelValidatorFactory))]
    public class SymbolStopLossViewModelValidatorFactory : ISymbolStopLossViewModelValidatorFactory
    {
        /// <summary>
        /// Creates a range validator from the side context and a flag; this factory passes true for
        /// market orders and false for pending orders.
        /// </summary>
        private readonly IFactory<Mobile.Domain.Context.IContext<TradeSide>, bool, IStopLossPipsRangeValidator> _pipsRangeValidatorFactory;
        private readonly IStopLossMinDistanceValueSourceFactory _stopLossMinDistanceValueSourceFactory;
        private readonly IGuaranteedStopLossMinDistanceValueSourceFactory _guaranteedStopLossMinDistanceValueSourceFactory;
        private readonly IPipsFormatService _pipsFormatService;

        public SymbolStopLossViewModelValidatorFactory(
            IFactory<Mobile.Domain.Context.IContext<TradeSide>, bool, IStopLossPipsRangeValidator> pipsRangeValidatorFactory,
            IStopLossMinDistanceValueSourceFactory stopLossMinDistanceValueSourceFactory,
            IGuaranteedStopLossMinDistanceValueSourceFactory guaranteedStopLossMinDistanceValueSourceFactory,
            IPipsFormatService pipsFormatService)
        {
            _pipsRangeValidatorFactory = pipsRangeValidatorFactory;
            _stopLossMinDistanceValueSourceFactory = stopLossMinDistanceValueSourceFactory;
            _guaranteedStopLossMinDistanceValueSourceFactory = guaranteedStopLossMinDistanceValueSourceFactory;
            _pipsFormatService = pipsFormatService;
        }

        /// <summary>
        /// Both distance sources receive the same symbol and side contexts, so the plain minimum
        /// and the guaranteed minimum are measured from the same market entry price.
        /// </summary>
        public ISymbolStopLossViewModelValidator CreateMarketOrderValidator(ISymbolContext symbolContext, Mobile.Domain.Context.IContext<TradeSide> tradeSideContext)
        {
            return new SymbolStopLossViewModelValidator(symbolContext, tradeSideContext,
                _pipsRangeValidatorFactory.Create(tradeSideContext, true),
                _stopLossMinDistanceValueSourceFactory.CreateForMarketOrder(symbolContext, tradeSideContext),
                _guaranteedStopLossMinDistanceValueSourceFactory.CreateForMarketOrder(symbolContext, tradeSideContext),
                _pipsFormatService);
        }

        /// <summary>
        /// Here the side context feeds only the validator and the range validator; both distance
        /// sources measure from the entry price context instead.
        /// </summary>
        public ISymbolStopLossViewModelValidator CreateNewPendingOrderValidator(ISymbolContext symbolContext, Mobile.Domain.Context.IContext<TradeSide> tradeSideContext, IEntryPriceContext entryPriceContext)
        {
            return new SymbolStopLossViewModelValidator(symbolContext, tradeSideContext,
                _pipsRangeValidatorFactory.Create(tradeSideContext, false),
                _stopLossMinDistanceValueSourceFactory.CreateForPendingOrder(symbolContext, entryPriceContext),
                _guaranteedStopLossMinDistanceValueSourceFactory.CreateForPendingOrder(symbolContext, entryPriceContext),
                _pipsFormatService);
        }
    }
}
