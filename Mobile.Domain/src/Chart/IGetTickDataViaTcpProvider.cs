/*
 * Loads tick data for a symbol and quote type, either over a range or at one time. Ticks or a
 * failure are reported through events that pass the sending provider.
 */
using System;
using Mobile.Domain.Symbols;
using Mobile.Domain.TickData;

namespace Mobile.Domain.Chart
{
    public interface IGetTickDataViaTcpProvider
    {
        void GetTickData( DateTime startDateTime, DateTime endDateTime, ISymbol symbol, QuoteType quoteType );

        void StopLoading();

        void GetTickData( DateTime dateTime, ISymbol symbol, QuoteType quoteType );

        event Action<IGetTickDataViaTcpProvider, ITickData[]> Loaded;
        event Action<IGetTickDataViaTcpProvider> LoadingError;
    }
}
