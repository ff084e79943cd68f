/*
 * Checks that a trade command from TradeCommandFactory sends a new-order request and counts as
 * done only after its own filled execution event. The server communicator, request, symbol and
 * channel provider are DispatchProxy stubs that answer by member name. Through them the tests
 * capture the request that is sent and the execution-event callback the command registers, then
 * replay server events by hand. The second test checks that a MarketOrderCommandListener switched
 * to another command inside its CommandDone handler goes on to report that command's completion.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Core.Protobuf.Server.Common;
using Mobile.Connection.Translators;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Connection;
using Mobile.Domain.Protection;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trade;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Parameters;
using Mobile.Domain.Trading.Protection;
using Mobile.Infrastructure.Server.Trading;
using Mobile.ViewModels.Symbols.Trade.QuickTrade;
using Xunit;

namespace Mobile.Tests.Server
{
    public class TradeCommandTests
    {
        /// <summary>An interface stand-in that answers each call through a function of the member name and arguments.</summary>
        public class Stub : DispatchProxy
        {
            /// <summary>
            /// Of sets this right after Create, so it must be set before any call reaches Invoke.
            /// </summary>
            private Func<string, object[], object> _answer;

            public static T Of<T>(Func<string, object[], object> answer) where T : class
            {
                var stub = Create<T, Stub>();
                ((Stub)(object)stub)._answer = answer;
                return stub;
            }

            /// <summary>
            /// Property reads arrive under their getter names such as "get_Id", which is why the
            /// answer functions match on "get_" strings.
            /// </summary>
            protected override object Invoke(MethodInfo targetMethod, object[] args) => _answer(targetMethod.Name, args);
        }

        [Fact]
        public void MarketOrderSendsItsSymbolSideVolumeAndProtectionAndIsDoneOnceFilled()
        {
            object sent = null;
            Action<ProtoExecutionEvent, string> onExecutionEvent = null;
            // Every request this command sends reports client message id "7", and the events
            // replayed below carry "7" so the command takes them as answers to its own request.
            var serverRequest = Stub.Of<IServerRequest>((name, args) => name == "get_ClientMessageId" ? "7" : null);
            // Keeps the callback passed to RegisterCallback and the last request passed to
            // SendRequest; every other member answers null.
            var serverCommunicator = Stub.Of<IServerCommunicator>((name, args) =>
            {
                if (name == "RegisterCallback")
                    onExecutionEvent = (Action<ProtoExecutionEvent, string>)args[0];
                if (name != "SendRequest")
                    return null;
                sent = args[0];
                return serverRequest;
            });
            // DigitsInfo(5, 4) gives the symbol five digits and pip position 4, which the
            // protection distances below depend on.
            var symbol = Stub.Of<ISymbol>((name, args) => name switch
            {
                "get_Id" => 42L, "get_Name" => "EURUSD", "get_DigitsInfo" => new DigitsInfo(5, 4), _ => null
            });
            var factory = new TradeCommandFactory(serverCommunicator, new ServerErrorTranslator(), new ProtoExecutionEventErrorExtractor(),
                Stub.Of<IChannelProvider>((name, args) => "app"));
            var command = factory.CreateMarketOrderCommand(new MarketOrderParameter("test", TradeSide.Sell, symbol,
                Size.FromVolume(10000m, 100000m), VwapCalculationMode.Base)
            {
                StopLoss = RelativeStopLoss.TryCreate(20m, OrderTriggerMethod.Trade, false, false),
                TakeProfitProtection = 30m
            });
            // Set by the Done event, so the test can check completion after each replayed event.
            var done = false;
            command.Done += _ => done = true;

            command.Execute();

            var request = Assert.IsType<ProtoNewOrderReq>(sent);
            Assert.Equal((42L, ProtoOrderType.Market, ProtoTradeSide.Sell, 1000000L), (request.SymbolId, request.OrderType, request.TradeSide, request.Volume));
            // 20 and 30 pips of a symbol with pip position 4, as quote distances (1/100000).
            Assert.Equal((200L, 300L, false, false), (request.RelativeStopLoss, request.RelativeTakeProfit, request.ShouldSerializeStopLoss(), request.ShouldSerializeTakeProfit()));
            // Accepted is an intermediate status, so the command must not raise Done yet.
            onExecutionEvent(new ProtoExecutionEvent { Order = new ProtoOrder { OrderStatus = ProtoOrderStatus.Accepted } }, "7");
            Assert.False(done);
            onExecutionEvent(new ProtoExecutionEvent { Order = new ProtoOrder { OrderStatus = ProtoOrderStatus.Filled } }, "7");
            Assert.True(done);
        }

        [Fact]
        public void TheQuickTradeListenerFollowsAMarketOrderAssignedWhenThePreviousOneIsDone()
        {
            var callbacks = new List<Action<ProtoExecutionEvent, string>>();
            var sent = 0;
            // Unlike the first test, each sent request gets its own message id, so the two
            // commands can be told apart by the events.
            var serverCommunicator = Stub.Of<IServerCommunicator>((name, args) =>
            {
                if (name == "RegisterCallback")
                    callbacks.Add((Action<ProtoExecutionEvent, string>)args[0]);
                // Ids count up per send: first executes before second, so first's request is "1"
                // and second's is "2".
                var id = name == "SendRequest" ? (++sent).ToString() : null;
                return id == null ? null : Stub.Of<IServerRequest>((member, _) => member == "get_ClientMessageId" ? id : null);
            });
            var symbol = Stub.Of<ISymbol>((name, args) => name switch { "get_Id" => 42L, "get_Name" => "EURUSD", "get_DigitsInfo" => new DigitsInfo(5, 4), _ => null });
            var factory = new TradeCommandFactory(serverCommunicator, new ServerErrorTranslator(), new ProtoExecutionEventErrorExtractor(),
                Stub.Of<IChannelProvider>((name, args) => "app"));
            var first = factory.CreateMarketOrderCommand(new MarketOrderParameter("test", TradeSide.Buy, symbol, Size.FromVolume(1000m, 100000m), VwapCalculationMode.Base));
            var second = factory.CreateMarketOrderCommand(new MarketOrderParameter("test", TradeSide.Buy, symbol, Size.FromVolume(1000m, 100000m), VwapCalculationMode.Base));
            first.Execute();
            second.Execute();
            // The listener starts on first, and its handler moves it to second only when first is
            // done.
            var listener = new MarketOrderCommandListener { Command = first };
            listener.CommandDone += () =>
            {
                if (listener.Command == first)
                    listener.Command = second;
            };

            // The event goes to every registered callback, but only the command whose request id
            // is "1" (first) completes. Its completion runs the handler, which reassigns the
            // listener.
            callbacks.ForEach(callback => callback(new ProtoExecutionEvent { Order = new ProtoOrder { OrderStatus = ProtoOrderStatus.Filled } }, "1"));
            Assert.Same(second, listener.Command);
            // The listener now reports second, whose "2" request has not been filled.
            Assert.False(listener.IsCommandComplete);
            callbacks.ForEach(callback => callback(new ProtoExecutionEvent { Order = new ProtoOrder { OrderStatus = ProtoOrderStatus.Filled } }, "2"));

            Assert.True(listener.IsCommandComplete);
        }
    }
}
