/*
 * Reference-counts subscriptions per symbol name and keeps one shared sentiment object per
 * subscribed symbol, which callers read with GetSentiment and watch through its Updated event. The
 * hub sentiment callback and the readiness handler are attached only while at least one symbol is
 * tracked. The first Subscribe attaches them, and the Unsubscribe that empties the map detaches
 * them. Both dictionaries hold the same keys, so the sentiment count equals the number of
 * subscribed symbols.
 */
using System;
using System.Collections.Generic;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.CId.Sentiments;

namespace Mobile.Infrastructure.Server.Connection.CId.Sentiment
{
    /// <summary>
    /// Live sentiment per symbol name, kept while the symbol has subscribers: the first subscriber subscribes the
    /// symbol at the hub (again each time the hub connection is ready), the last one unsubscribes it. The hub's
    /// market sentiment events set the buy and sell shares; both 0 means nobody holds the symbol, so there is no
    /// data. While the hub connection is down a sentiment is obsolete until the hub sends it again.
    /// </summary>
    public sealed class LiveSentimentRepository : ILiveSentimentRepository
    {
        private readonly ICIdCommunicator _cIdCommunicator;
        /// <summary>
        /// Holds one entry per symbol with at least one subscriber; GetSentiment returns null for
        /// any other name.
        /// </summary>
        private readonly Dictionary<string, SymbolSentiment> _sentiments = new Dictionary<string, SymbolSentiment>();
        /// <summary>
        /// A key is present only while its count is at least 1.
        /// </summary>
        private readonly Dictionary<string, int> _subscribers = new Dictionary<string, int>();

        public LiveSentimentRepository(ICIdCommunicator cIdCommunicator)
        {
            _cIdCommunicator = cIdCommunicator;
        }

        public ISymbolSentiment GetSentiment(string symbolName)
        {
            return _sentiments.TryGetValue(symbolName, out var sentiment) ? sentiment : null;
        }

        public void Subscribe(string symbolName)
        {
            _subscribers.TryGetValue(symbolName, out var count);
            _subscribers[symbolName] = count + 1;
            // Example: a second Subscribe("X") finds count 1, stores 2 and returns here, so only
            // the first subscriber sends a hub request.
            if (count > 0)
            {
                return;
            }

            // Checked before the new entry is added, so an empty map means this is the first
            // symbol and the handlers are not attached yet.
            if (_sentiments.Count == 0)
            {
                _cIdCommunicator.RegisterCallback<ProtoCHMarketSentimentEvent>(OnSentimentEvent);
                _cIdCommunicator.IsReadyChanged += OnIsReadyChanged;
            }

            // A fresh sentiment has both shares at 0, so it has no data and is not obsolete until
            // the hub sends values.
            _sentiments[symbolName] = new SymbolSentiment();
            // While not ready nothing is sent; OnIsReadyChanged subscribes the symbol once
            // readiness returns.
            if (_cIdCommunicator.IsReady)
            {
                _cIdCommunicator.SendRequest(new ProtoCHSubscribeMarketSentimentReq { SymbolName = symbolName });
            }
        }

        public void Unsubscribe(string symbolName)
        {
            // Unsubscribing an unknown symbol does nothing, so extra calls can never push a count
            // below one.
            if (!_subscribers.TryGetValue(symbolName, out var count))
            {
                return;
            }
            if (count > 1)
            {
                _subscribers[symbolName] = count - 1;
                return;
            }
            _subscribers.Remove(symbolName);
            _sentiments.Remove(symbolName);
            if (_cIdCommunicator.IsReady)
            {
                _cIdCommunicator.SendRequest(new ProtoCHUnsubscribeMarketSentimentReq { SymbolName = symbolName });
            }

            // Once the last symbol is gone the handlers are detached; the next Subscribe attaches
            // them again.
            if (_sentiments.Count == 0)
            {
                _cIdCommunicator.UnregisterCallback<ProtoCHMarketSentimentEvent>(OnSentimentEvent);
                _cIdCommunicator.IsReadyChanged -= OnIsReadyChanged;
            }
        }

        private void OnSentimentEvent(ProtoCHMarketSentimentEvent sentimentEvent, string cmdId)
        {
            // Events for symbols that are no longer tracked are dropped.
            if (sentimentEvent.SymbolName != null && _sentiments.TryGetValue(sentimentEvent.SymbolName, out var sentiment))
            {
                // Both shares are converted to decimal. For example, 60 and 40 give HasData true,
                // while 0 and 0 leave HasData false.
                sentiment.Set((decimal)sentimentEvent.BuyPercentage, (decimal)sentimentEvent.SellPercentage);
            }
        }

        private void OnIsReadyChanged()
        {
            // When the connection becomes ready, every tracked symbol is subscribed again; when it
            // is lost, each one is marked obsolete but keeps its last values.
            foreach (var pair in _sentiments)
            {
                if (_cIdCommunicator.IsReady)
                {
                    _cIdCommunicator.SendRequest(new ProtoCHSubscribeMarketSentimentReq { SymbolName = pair.Key });
                }
                else
                {
                    pair.Value.MarkObsolete();
                }
            }
        }

        private sealed class SymbolSentiment : ISymbolSentiment
        {
            public bool HasData => BuyPercentage + SellPercentage > 0;
            public decimal SellPercentage { get; private set; }
            public decimal BuyPercentage { get; private set; }
            public bool IsObsolete { get; private set; }

            public event Action Updated;

            public void Set(decimal buyPercentage, decimal sellPercentage)
            {
                BuyPercentage = buyPercentage;
                SellPercentage = sellPercentage;
                IsObsolete = false;
                Updated?.Invoke();
            }

            public void MarkObsolete()
            {
                // Because the flag is set only once, repeated losses raise Updated a single time
                // until new data clears it.
                if (IsObsolete)
                {
                    return;
                }

                IsObsolete = true;
                Updated?.Invoke();
            }
        }
    }
}
