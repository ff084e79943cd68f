/*
 * The write side of a symbol, for whatever feeds it data. Update copies settings from another
 * symbol, each quote side and each daily value has its own setter, and a separate method raises
 * the quote-change notification. Unlike the read-only ISymbol, it is disposable.
 */
using System;
using System.Collections.Generic;
using Mobile.Domain.Application.Events;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Listeners;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Symbols.Trend;
using Mobile.Domain.Symbols.TradingSessions;
using Mobile.Domain.Time;
using Mobile.Domain.Equality;

namespace Mobile.Domain.Symbols
{
	/// <summary>
	/// An instrument whose settings and quotes the connection layer updates.
	/// </summary>
	public interface IWritableSymbol : ISymbol, IDisposable
	{
		void Update(ISymbol newSymbol);
		void SetQuotesUnsubscribed();
		void RaiseQuotesChangedEvent(IQuoteChangedFlags quoteChangedFlags);
		void UpdateAsk(Quote newValue, TrendDirection trendDirection);
		void UpdateBid(Quote newValue, TrendDirection trendDirection);
		void UpdateOpen(decimal newValue);
		void UpdateHigh(decimal newValue);
		void UpdateLow(decimal newValue);
		void UpdateIsReady();
	}
}
