using Mobile.Domain.Symbols.Quotes;

namespace Mobile.Infrastructure.Server.Symbol.Quotes
{
	/// <summary>
	/// One spot event of a symbol. A price the event did not carry is null.
	/// </summary>
	public sealed class SpotQuote : ISpotQuote
	{
		public SpotQuote(long symbolId, decimal? ask, decimal? bid, decimal? sessionClose, decimal? high, decimal? low, long? timestamp)
		{
			SymbolId = symbolId;
			Ask = ask;
			Bid = bid;
			SessionClose = sessionClose;
			High = high;
			Low = low;
			Timestamp = timestamp;
		}

		public long SymbolId { get; }
		public decimal? Ask { get; }
		public decimal? Bid { get; }
		public decimal? SessionClose { get; }
		public decimal? High { get; }
		public decimal? Low { get; }
		public long? Timestamp { get; }
	}
}
