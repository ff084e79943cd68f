/*
 * Creates the prototype of a new market position without keeping state between calls. First,
 * leverage data turns the saved symbol tradeability info into the info used for the order. Next,
 * one-shot order data gives an order combined for the symbol and combine direction.
 * NewPositionPrototypeProducerTools then builds the common prototype from quotes, info, order and
 * logging guard, and the result wraps it with the symbol and trading account.
 */
using Mobile.AlgoModel.Aggregators;
using Mobile.Domain.CId.ManualTradeAccounts;
using Mobile.Domain.Equality;
using Mobile.Domain.Orders.Caches.MarketOrders.NewPositionPrototypes;
using Mobile.Domain.Orders.Caches.MarketOrders.NewPositionPrototypes.Producing;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.BrokerLimitations.Leverage;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.BrokerLimitations.OneShotOrder;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.Logging;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.OneShotOrders.Combining.Direction;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market
{
    public interface INewPositionPrototypeFactory
    {
        NewPositionPrototype Execute
            (DataConsumer<AggregatedGroup> aggregatedQuotesConsumer
            , ITradeabilityInfo saveSymbolTradeabilityInfo
            , MtLeverageData mtLeverageData
            , MtOneShotOrderData mtOneShotOrderData
            , NewPositionPrototypeLoggingGuard loggingGuard
            , OneShotOrderCombineDirection combineDirection
            , ILightSymbol lightSymbol
            , ITradingAccount tradingAccount);
    }

    public class NewPositionPrototypeFactory : INewPositionPrototypeFactory
    {
        public NewPositionPrototype Execute
            (DataConsumer<AggregatedGroup> aggregatedQuotesConsumer
            , ITradeabilityInfo saveSymbolTradeabilityInfo
            , MtLeverageData mtLeverageData
            , MtOneShotOrderData mtOneShotOrderData
            , NewPositionPrototypeLoggingGuard loggingGuard
            , OneShotOrderCombineDirection combineDirection
            , ILightSymbol lightSymbol
            , ITradingAccount tradingAccount)
        {
            // The info from the leverage data replaces saveSymbolTradeabilityInfo for the rest of
            // the method.
            var tradeabilityInfo = mtLeverageData.GetInfo(saveSymbolTradeabilityInfo);

            // Combined in the direction the caller passes in.
            var combinedOneShotOrder = mtOneShotOrderData.GetCombinedOneShotOrder(lightSymbol, combineDirection);

            // Depends on the two values above, so it must follow them.
            var commonOneShotOrderPrototype = NewPositionPrototypeProducerTools.Execute
                (aggregatedQuotesConsumer
                , tradeabilityInfo
                , combinedOneShotOrder
                , loggingGuard);

            // The symbol and account are only added here; the producer does not receive them.
            var newPositionPrototype = new NewPositionPrototype
                (lightSymbol
                , tradingAccount
                , commonOneShotOrderPrototype);

            return newPositionPrototype;
        }
    }
}
