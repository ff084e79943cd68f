/*
 * Exported factory that builds NewPositionPrototype instances and supplies the deposit defer
 * exchanger wrapper factory, so callers pass only the symbol and the form contexts.
 */
using Core.Container.Attributes;
using Mobile.Domain.Exchangers;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trading;
using Mobile.Domain.Context;
using Mobile.Domain.Traders;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market
{
    [Export(typeof(INewPositionPrototypeFactory))]
    public sealed class NewPositionPrototypeFactory : INewPositionPrototypeFactory
    {
        private readonly IDepositDeferExchangerWrapperFactory _depositDeferExchangerWrapperFactory;

        public NewPositionPrototypeFactory(IDepositDeferExchangerWrapperFactory depositDeferExchangerWrapperFactory)
        {
            _depositDeferExchangerWrapperFactory = depositDeferExchangerWrapperFactory;
        }

        /// <summary>
        /// Each call makes a new prototype subscribed to the given contexts. The caller must
        /// Dispose it to detach those subscriptions.
        /// </summary>
        public INewPositionPrototype Create(ISymbol symbol, IContext<TradeSide> tradeSideContext, ISizeContext sizeContext, IStopLossContext stopLossContext, ITakeProfitContext takeProfitContext, ICommentContext commentContext)
        {
            return new NewPositionPrototype(symbol, tradeSideContext, sizeContext, _depositDeferExchangerWrapperFactory, stopLossContext, takeProfitContext, commentContext);
        }
    }
}
