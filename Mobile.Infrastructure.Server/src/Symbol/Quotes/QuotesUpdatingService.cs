/*
 * Applies each quote from the spot quote receive client to the loaded writable symbol with the
 * same id. Every price present in the quote is written, and bid, ask, high and low also set their
 * changed flags. The symbol then refreshes its ready state and raises one quotes-changed event
 * carrying all the flags. No quote is applied until EnsureInitialized has attached the handler.
 */
using Core.Container.Attributes;
using Mobile.Domain.Extensions;
using Mobile.Domain.Repositories;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Symbols.Trend;

namespace Mobile.Infrastructure.Server.Symbol.Quotes
{
	/// <summary>
	/// Writes every received spot quote into its loaded symbol. Quotes of symbols that are not
	/// loaded are dropped.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(IQuotesUpdatingService))]
	public sealed class QuotesUpdatingService : IQuotesUpdatingService
	{
		private readonly ILoadedSymbolStorage _loadedSymbolStorage;
		private readonly ISpotQuoteReceiveClient _spotQuoteReceiveClient;
		/// <summary>
		/// Stops the handler from being attached twice, which would apply every quote twice.
		/// </summary>
		private bool _isInitialized;

		public QuotesUpdatingService(ISpotQuoteReceiveClient spotQuoteReceiveClient, ILoadedSymbolStorage loadedSymbolStorage)
		{
			_spotQuoteReceiveClient = spotQuoteReceiveClient;
			_loadedSymbolStorage = loadedSymbolStorage;
		}

		public void EnsureInitialized()
		{
			if (_isInitialized)
			{
				return;
			}

			_isInitialized = true;
			_spotQuoteReceiveClient.QuoteReceived += OnQuoteReceived;
		}

		private void OnQuoteReceived(ISpotQuote spotQuote)
		{
			if (!(_loadedSymbolStorage.TryGetLoadedSymbolById(spotQuote.SymbolId) is IWritableSymbol symbol))
			{
				return;
			}

			var flags = new QuoteChangedFlags();

			if (spotQuote.Bid.HasValue)
			{
				// Arguments are evaluated before UpdateBid runs, so the direction compares against
				// the bid the symbol still holds; 1.2000 after 1.1995 gives Up.
				symbol.UpdateBid(spotQuote.Bid.Value.ToQuote(symbol.DigitsInfo), GetDirection(symbol.Bid, spotQuote.Bid.Value));
				flags.WasBidChanged = true;
			}

			if (spotQuote.Ask.HasValue)
			{
				symbol.UpdateAsk(spotQuote.Ask.Value.ToQuote(symbol.DigitsInfo), GetDirection(symbol.Ask, spotQuote.Ask.Value));
				flags.WasAskChanged = true;
			}

			if (spotQuote.High.HasValue)
			{
				symbol.UpdateHigh(spotQuote.High.Value);
				flags.WasHighChanged = true;
			}

			if (spotQuote.Low.HasValue)
			{
				symbol.UpdateLow(spotQuote.Low.Value);
				flags.WasLowChanged = true;
			}

			if (spotQuote.SessionClose.HasValue)
			{
				// The session close is stored as the open value and sets no changed flag.
				symbol.UpdateOpen(spotQuote.SessionClose.Value);
			}

			symbol.UpdateIsReady();
			symbol.RaiseQuotesChangedEvent(flags);
		}

		/// <summary>
		/// The first quote of a side has no direction to compare with.
		/// </summary>
		private static TrendDirection GetDirection(Quote? previous, decimal current)
		{
			if (!previous.HasValue)
			{
				return TrendDirection.Invariable;
			}

			// An unchanged price gives Same, which differs from the Invariable of a first quote.
			return current > previous.Value.Value ? TrendDirection.Up : current < previous.Value.Value ? TrendDirection.Down : TrendDirection.Same;
		}
	}
}
