// Stand-in server (stubs/Server/Hub): market sentiment. A hub connection subscribes a symbol by name
// (ProtoCHSubscribeMarketSentimentReq 1152/1153) and unsubscribes it (1154/1155); after the answer it gets the symbol's
// sentiment as a ProtoCHMarketSentimentEvent (1156), and again after each deal in the symbol. The sentiment is the buy
// and sell shares, in percent, of the open volume that the server's users hold in the symbol (both 0 with none).
using System.Collections.Generic;
using System.Linq;
using Core.Protobuf.CId.Messages;

namespace Server
{
    public sealed class SentimentModule : IServerModule
    {
        private readonly ServerState _state;
        private readonly Dictionary<Connection, HashSet<string>> _subscriptions = new Dictionary<Connection, HashSet<string>>();

        public SentimentModule(ServerState state)
        {
            _state = state;
            OrderEngine.Of(state).DealExecuted += (account, deal) => Publish(MarketData.Symbol(deal.SymbolId)?.Name);
        }

        public void Register(Dispatcher dispatcher)
        {
            dispatcher.On<ProtoCHSubscribeMarketSentimentReq>((connection, request, id) => CloudModule.Signed(connection, id, user =>
            {
                lock (_subscriptions)
                {
                    if (!_subscriptions.TryGetValue(connection, out var symbols))
                        _subscriptions[connection] = symbols = new HashSet<string>();
                    symbols.Add(request.SymbolName);
                }
                connection.Send(new ProtoCHSubscribeMarketSentimentRes(), id);
                lock (Market.Of(_state).Sync)
                {
                    connection.Send(Sentiment(request.SymbolName));
                }
            }));
            dispatcher.On<ProtoCHUnsubscribeMarketSentimentReq>((connection, request, id) => CloudModule.Signed(connection, id, user =>
            {
                lock (_subscriptions)
                {
                    if (_subscriptions.TryGetValue(connection, out var symbols))
                        symbols.Remove(request.SymbolName);
                }
                connection.Send(new ProtoCHUnsubscribeMarketSentimentRes(), id);
            }));
        }

        /// <summary>Sends a symbol's sentiment to the open connections that subscribed it (called holding the market's lock).</summary>
        private void Publish(string symbolName)
        {
            List<Connection> subscribers;
            lock (_subscriptions)
            {
                foreach (var closed in _subscriptions.Keys.Where(connection => !connection.IsOpen).ToList())
                    _subscriptions.Remove(closed);
                subscribers = _subscriptions.Where(pair => pair.Value.Contains(symbolName)).Select(pair => pair.Key).ToList();
            }
            if (subscribers.Count == 0)
                return;
            var sentiment = Sentiment(symbolName);
            foreach (var connection in subscribers)
                connection.Send(sentiment);
        }

        private ProtoCHMarketSentimentEvent Sentiment(string symbolName)
        {
            var symbol = MarketData.Symbols.FirstOrDefault(s => s.Name == symbolName);
            var positions = _state.Accounts.SelectMany(account => account.Positions).Where(position => position.SymbolId == symbol?.Id).ToList();
            double buy = positions.Where(position => position.IsBuy).Sum(position => position.Volume);
            double sell = positions.Where(position => !position.IsBuy).Sum(position => position.Volume);
            return new ProtoCHMarketSentimentEvent
            {
                SymbolName = symbolName,
                BuyPercentage = buy + sell == 0 ? 0 : 100 * buy / (buy + sell),
                SellPercentage = buy + sell == 0 ? 0 : 100 * sell / (buy + sell)
            };
        }
    }
}
