/*
 * Creates the view model for the stop-limit tab of a new pending order. The one-shot order data is
 * combined for the symbol without a direction. A logging guard is built with a no-op writer and
 * the buy stop-limit title, and a prototype producer is built from that guard, the tradeability
 * info, the quotes consumer and the combined order. The view model receives that producer together
 * with a fresh buy-order-type event set, the symbol and the account.
 */
using System;
using Mobile.AlgoModel.Aggregators;
using Mobile.AlgoModel.Values.Updates;
using Mobile.Domain.CId.ManualTradeAccounts;
using Mobile.Domain.Equality;
using Mobile.Domain.Orders.Caches.MarketOrders.NewPositionPrototypes.Producing;
using Mobile.Domain.Symbols;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.BuySell.OrderType.Events;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Logging;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.BrokerLimitations;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.BrokerLimitations.OneShotOrder;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.Logging;
using Mobile.ViewModels.Tools.NotifyPropertyChangedTools.emit_uNotifyPropertyChanged;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.StopLimit
{
    public interface INewStopLimitPendingOrderTabViewModelFactory
    {
        INewStopLimitPendingOrderTabViewModel Execute
            (DataConsumer<AggregatedGroup> aggregatedQuotesConsumer
            , ITradeabilityInfo saveSymbolTradeabilityInfo
            , MtOneShotOrderData mtOneShotOrderData
            , ILightSymbol lightSymbol
            , ITradingAccount tradingAccount);
    }

    public class NewStopLimitPendingOrderTabViewModelFactory : INewStopLimitPendingOrderTabViewModelFactory
    {
        public INewStopLimitPendingOrderTabViewModel Execute
            (DataConsumer<AggregatedGroup> aggregatedQuotesConsumer
            , ITradeabilityInfo tradeabilityInfo
            , MtOneShotOrderData mtOneShotOrderData
            , ILightSymbol lightSymbol
            , ITradingAccount tradingAccount)
        {
            // Only the symbol is passed; no combine direction is supplied here.
            var combinedOneShotOrder = mtOneShotOrderData.GetCombinedOneShotOrder(lightSymbol);

            // Uses NoOpOrderLogWriter, so the guard writes no log. The title is supplied as a
            // lambda over Texts.BuyStopLimitTitleText.
            var createOrderModelGuard = new StopLimitPendingOrderLoggingGuard(new NoOpOrderLogWriter(), new VariableText(() => Texts.BuyStopLimitTitleText));

            // The producer's error handler; whichever error value it receives, it throws
            // NotSupportedException.
            void OnError(NewStopLimitPendingOrderPrototypeProducingError error)
            {
                throw new NotSupportedException();
            }

            var createModel = new NewStopLimitPendingOrderPrototypeProducer
                (createOrderModelGuard
                , tradeabilityInfo
                , aggregatedQuotesConsumer
                , combinedOneShotOrder
                , OnError);

            // Made new on each call, so every tab gets its own set of buy-order-type
            // notifications.
            var notifyDirectionSelected = new NotifyEventSetWithValue<BuyOrderTypeSelectedEvent>();

            // The interface calls this parameter saveSymbolTradeabilityInfo; the same object goes
            // to both the producer and the view model.
            return new NewStopLimitPendingOrderTabViewModel
                (tradeabilityInfo
                , createModel
                , notifyDirectionSelected
                , lightSymbol
                , tradingAccount);
        }
    }
}
