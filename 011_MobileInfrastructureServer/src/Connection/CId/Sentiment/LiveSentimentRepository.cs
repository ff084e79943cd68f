using System;
using System.Collections.Generic;
using Mobile.Domain.CId.Sentiments;

namespace Mobile.Infrastructure.Server.Connection.CId.Sentiment
{
    /// <summary>
    /// Live sentiment per symbol name, kept while the symbol has subscribers. The market sentiment
    /// messages here carry no symbol and no percentages, so no sentiment ever has data yet.
    /// </summary>
    public sealed class LiveSentimentRepository : ILiveSentimentRepository
    {
        private readonly Dictionary<string, SymbolSentiment> _sentiments = new Dictionary<string, SymbolSentiment>();
        private readonly Dictionary<string, int> _subscribers = new Dictionary<string, int>();

        public ISymbolSentiment GetSentiment(string symbolName)
        {
            return _sentiments.TryGetValue(symbolName, out var sentiment) ? sentiment : null;
        }

        public void Subscribe(string symbolName)
        {
            _subscribers.TryGetValue(symbolName, out var count);
            _subscribers[symbolName] = count + 1;
            if (count == 0)
            {
                _sentiments[symbolName] = new SymbolSentiment();
            }
        }

        public void Unsubscribe(string symbolName)
        {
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
        }

        private sealed class SymbolSentiment : ISymbolSentiment
        {
            public bool HasData => false;
            public decimal SellPercentage => 0;
            public decimal BuyPercentage => 0;
            public bool IsObsolete => false;

            public event Action Updated
            {
                add { }
                remove { }
            }
        }
    }
}
