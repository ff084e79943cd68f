/*
 * Mutable struct describing a tick request by minimum count, end time, symbol and quote type;
 * copies are independent, so HistoricalTicksProvider changes its own copy as batches arrive.
 */
using System;
using Mobile.Domain.Symbols;

namespace Mobile.Domain.Chart;

public struct LoadTickDataTask
{
	public long TicksMinimumQuantity { get; set; }

	public DateTime EndDateTime { get; set; }

	public ISymbol Symbol { get; set; }

	public QuoteType QuoteType { get; set; }

	public LoadTickDataTask(long ticksQuantity, DateTime endDateTime, ISymbol symbol, QuoteType quoteType)
	{
		TicksMinimumQuantity = ticksQuantity;
		EndDateTime = endDateTime;
		Symbol = symbol;
		QuoteType = quoteType;
	}
}
