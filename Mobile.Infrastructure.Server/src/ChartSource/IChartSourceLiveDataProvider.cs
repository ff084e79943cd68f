/*
 * Raises an event for each live chart quote, paired with a string.
 */
using Mobile.Domain.ChartSource;
using System;

namespace Mobile.Infrastructure.Server.ChartSource
{
    public interface IChartSourceLiveDataProvider
    {
        event Action<string, ChartQuote> LiveQuoteReceived;
    }
}
