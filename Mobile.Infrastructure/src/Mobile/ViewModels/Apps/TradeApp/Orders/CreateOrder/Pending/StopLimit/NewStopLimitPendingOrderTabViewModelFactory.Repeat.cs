/*
 * Builds the tab view model for a new stop-limit pending order. It combines the symbol's one-shot
 * order data with no direction argument. It then creates a logging guard that writes to a no-op
 * log writer and carries the buy stop-limit title, and passes guard, tradeability info, quotes and
 * combined order to a prototype producer. The producer and a new buy-order-type event set go into
 * the view model along with the symbol and account. Each call builds all of these afresh.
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
            , ILightSymbol lightSymbol, ITradingAccount tradingAccount);
    }

    public class NewStopLimitPendingOrderTabViewModelFactory : INewStopLimitPendingOrderTabViewModelFactory
    {
        public INewStopLimitPendingOrderTabViewModel Execute
            (DataConsumer<AggregatedGroup> aggregatedQuotesConsumer
            , ITradeabilityInfo tradeabilityInfo
            , MtOneShotOrderData mtOneShotOrderData
            , ILightSymbol lightSymbol, ITradingAccount tradingAccount)
        {
            // Unlike the market position factory, no combine direction is passed here.
            var combinedOneShotOrder = mtOneShotOrderData.GetCombinedOneShotOrder(lightSymbol);

            // The guard's log writer is NoOpOrderLogWriter, so nothing goes to a log. The title is
            // given as a lambda over Texts.BuyStopLimitTitleText rather than as a fixed string.
            var createOrderModelGuard = new StopLimitPendingOrderLoggingGuard(new NoOpOrderLogWriter(), new VariableText(() => Texts.BuyStopLimitTitleText));

            // The producer's error handler throws NotSupportedException whenever it is called, for
            // any error value.
            void OnError(NewStopLimitPendingOrderPrototypeProducingError error) => throw new NotSupportedException();

            var createModel = new NewStopLimitPendingOrderPrototypeProducer
                (createOrderModelGuard
                , tradeabilityInfo
                , aggregatedQuotesConsumer
                , combinedOneShotOrder
                , OnError);

            // A new event set is made on each call, so two tabs never share one.
            var notifyDirectionSelected = new NotifyEventSetWithValue<BuyOrderTypeSelectedEvent>();

            var newStopLimitPendingOrderTabViewModel = new NewStopLimitPendingOrderTabViewModel
                (tradeabilityInfo
                , createModel
                , notifyDirectionSelected
                , lightSymbol
                , tradingAccount);

            return newStopLimitPendingOrderTabViewModel;
        }
    }
}
