/*
 * Immutable watchlist row built from plain cached numbers rather than from a live symbol. The
 * prices are turned into quotes using the given digits and pip position, and the daily change is
 * fixed. Both trend directions start as Same, and there is no symbol model behind the row.
 */
using System;
using Mobile.Domain.Extensions;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Symbols.Trend;
using Mobile.Domain.Symbols.Quotes.ValueSources;
using Mobile.Domain.ValueSources;

namespace Mobile.Domain.Watchlist
{
	public sealed class CachedWatchlistSymbolItem : IWatchlistSymbolItem
	{
		public CachedWatchlistSymbolItem(
			string name,
			SymbolState symbolState,
			int digits,
			int pipPosition,
			decimal dailyChangeInPips,
			decimal dailyChangeInPercentage,
			decimal high,
			decimal low,
			decimal bid,
			decimal ask,
			int sortOrder)
		{
			Name = name;
			// DigitsInfo must be assigned first, because the four ToQuote conversions below read
			// it.
			DigitsInfo = new DigitsInfo(digits, pipPosition);
			High = high.ToQuote(DigitsInfo);
			Low = low.ToQuote(DigitsInfo);
			Ask = ask.ToQuote(DigitsInfo);
			Bid = bid.ToQuote(DigitsInfo);
			// The daily change is a constant source, so it reports the same pips and percentage
			// for the item's whole lifetime.
			DailyChange = new ConstantValueSource<PriceDeviation?>(new PriceDeviation(dailyChangeInPips, dailyChangeInPercentage));
			SymbolState = symbolState;

			// There is no earlier quote to compare against, so both directions are Same.
			AskDirection = TrendDirection.Same;
			BidDirection = TrendDirection.Same;
			SortOrder = sortOrder;
		}

		public event Action<IQuoteChangedFlags> QuotesChanged;
		public event Action AskDirectionChanged;
		public event Action BidDirectionChanged;

		/// <summary>
		/// Always returns null; callers must cope with having no symbol model for a cached row.
		/// </summary>
		public ISymbol TryGetSymbolModel() => null;

		public void Dispose()
		{
		}

		public Quote? Bid { get; }
		public Quote? Ask { get; }
		public Quote? High { get; }
		public Quote? Low { get; }
		public string Name { get; }
		public IValueSourcePerDependency<PriceDeviation?> DailyChange { get; }
		public SymbolState SymbolState { get; }
		public event Action SymbolStateChanged;
		public TrendDirection AskDirection { get; }
		public TrendDirection BidDirection { get; }
		public DigitsInfo DigitsInfo { get; }
		/// <summary>
		/// The only mutable member, so the list order can be changed after construction.
		/// </summary>
		public int SortOrder { get; set; }
	}
}
