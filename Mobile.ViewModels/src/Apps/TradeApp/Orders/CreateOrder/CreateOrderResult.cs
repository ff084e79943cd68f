using Mobile.Domain.Promises;
using System;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Context;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Protection;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    /// <summary>
    /// What the order form ended with: whether an order was sent, on which tab, and the values
    /// of the form, so that the screen that opened it can take them over.
    /// </summary>
    public record CreateOrderResult(
        bool DidCreateOrder,
        CreateOrderTabKind TabKind,
        long SymbolId,
        Size Size,
        TradeSide TradeSide,
        EntryPrice EntryPrice,
        OrderTriggerMethod? EntryTriggerMethod,
        bool IsExpiryEnabled,
        DateTime ExpiryDateTime,
        string Comment,
        bool IsStopLossEnabled,
        decimal? StopLossPips,
        bool IsStopLossTrailing,
        OrderTriggerMethod StopLossTriggerMethod,
        bool IsStopLossGuaranteed,
        bool IsTakeProfitEnabled,
        decimal? TakeProfitPips,
        decimal StopLimitRange)
    {
        /// <summary>
        /// Writes the form's values into the given contexts. The symbol comes first, looked up by
        /// id; when it cannot be found, nothing is written.
        /// </summary>
        public async Task TrySetDataInContexts(ISymbolRepository symbolRepository,
            ISymbolContext symbolContext,
            ISizeContext sizeContext,
            IContext<TradeSide> tradeSideContext,
            IEntryPriceContext entryPriceContext,
            IOrderExpiryContext orderExpiryContext,
            ICommentContext commentContext,
            IStopLossContext stopLossContext,
            ITakeProfitContext takeProfitContext,
            IStopLimitRangeContext stopLimitRangeContext,
            IPublicCancellationToken cancellationToken)
        {
            var symbolResult = await symbolRepository.GetSymbolModelById(SymbolId, cancellationToken);
            cancellationToken.SystemThreadingToken.ThrowIfCancellationRequested();

            if (!symbolResult.Succeed)
            {
                return;
            }

            symbolContext.Value = symbolResult.SymbolModel;
            sizeContext.Value = Size;
            tradeSideContext.Value = TradeSide;
            entryPriceContext.Value = EntryPrice;
            entryPriceContext.OrderTriggerMethod = EntryTriggerMethod;
            orderExpiryContext.IsEnabled = IsExpiryEnabled;
            orderExpiryContext.ExpiryDateTime = ExpiryDateTime;
            commentContext.Value = Comment;
            stopLossContext.IsEnabled = IsStopLossEnabled;
            stopLossContext.PipsValue = StopLossPips;
            stopLossContext.IsTrailing = IsStopLossTrailing;
            stopLossContext.TriggerMethod = StopLossTriggerMethod;
            stopLossContext.IsGuaranteed = IsStopLossGuaranteed;
            takeProfitContext.IsEnabled = IsTakeProfitEnabled;
            takeProfitContext.PipsValue = TakeProfitPips;
            stopLimitRangeContext.Value = StopLimitRange;
        }
    }
}
