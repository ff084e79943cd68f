/*
 * Builds a NewPositionPrototype for a market order in three steps. The leverage data yields
 * tradeability info from the saved symbol info, and the one-shot order data yields an order
 * combined for the symbol in the given direction. The shared producer tool then turns the quotes
 * consumer, that info and that order into the common prototype under the logging guard. The result
 * ties that prototype to the symbol and trading account. Nothing is stored between calls.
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
            // The producer receives the info returned by the leverage data, not
            // saveSymbolTradeabilityInfo itself.
            var tradeabilityInfo = mtLeverageData.GetInfo(saveSymbolTradeabilityInfo);

            // The direction given by the caller decides how the symbol's one-shot orders are
            // combined.
            var combinedOneShotOrder = mtOneShotOrderData.GetCombinedOneShotOrder(lightSymbol, combineDirection);

            // Comes after both lookups above, since it takes their results as input.
            var commonOneShotOrderPrototype = NewPositionPrototypeProducerTools.Execute
                (aggregatedQuotesConsumer
                , tradeabilityInfo
                , combinedOneShotOrder
                , loggingGuard);

            // Symbol and account are attached only here; the producer never sees them.
            var newPositionPrototype = new NewPositionPrototype(lightSymbol, tradingAccount, commonOneShotOrderPrototype);

            return newPositionPrototype;
        }
    }
}
