/*
 * Listens to the spot quote client from construction until Dispose and republishes each usable
 * quote as a ChartQuote keyed by symbol name. Quotes with no price on either side, or for a symbol
 * that is not loaded, are dropped without raising an event.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Time;
using Mobile.Domain.ChartSource;
using Mobile.Domain.Repositories;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Infrastructure.Server.Symbol.Quotes;

namespace Mobile.Infrastructure.Server.ChartSource
{
    /// <summary>
    /// Turns the spot quotes of loaded symbols into chart quotes. A quote with a server timestamp
    /// carries that time as trusted; one without gets the local time, untrusted.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IChartSourceLiveDataProvider))]
    public sealed class ChartSourceLiveDataProvider : IChartSourceLiveDataProvider, IDisposable
    {
        private readonly ISpotQuoteReceiveClient _spotQuoteReceiveClient;
        private readonly ILoadedSymbolStorage _loadedSymbolStorage;

        public ChartSourceLiveDataProvider(ISpotQuoteReceiveClient spotQuoteReceiveClient, ILoadedSymbolStorage loadedSymbolStorage)
        {
            _spotQuoteReceiveClient = spotQuoteReceiveClient;
            _loadedSymbolStorage = loadedSymbolStorage;
            _spotQuoteReceiveClient.QuoteReceived += OnQuoteReceived;
        }

        public event Action<string, ChartQuote> LiveQuoteReceived;

        private void OnQuoteReceived(ISpotQuote spotQuote)
        {
            // One side may still be null; such a quote passes with the missing price left as null.
            if (spotQuote.Bid == null && spotQuote.Ask == null)
                return;

            // A symbol id unknown to the loaded-symbol storage yields a null name, and the quote
            // is ignored.
            var symbolName = _loadedSymbolStorage.TryGetLoadedSymbolById(spotQuote.SymbolId)?.Name;
            if (symbolName == null)
                return;

            // The timestamp is in milliseconds since the epoch; the last argument below is true
            // only when it was present.
            var time = spotQuote.Timestamp?.GetDateTimeFromMilliseconds() ?? DateTime.UtcNow;
            var chartQuote = new ChartQuote(time, (double?)spotQuote.Bid, (double?)spotQuote.Ask, spotQuote.Timestamp.HasValue);
            LiveQuoteReceived?.Invoke(symbolName, chartQuote);
        }

        public void Dispose()
        {
            _spotQuoteReceiveClient.QuoteReceived -= OnQuoteReceived;
        }
    }
}
