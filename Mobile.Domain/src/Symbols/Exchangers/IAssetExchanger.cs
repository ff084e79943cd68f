/*
 * Converts an amount from one asset into another. It also exposes events for when conversion
 * becomes possible or impossible and for when the rate moves, plus the symbols the conversion
 * depends on.
 */
using Mobile.Domain.Application.Events;
using Mobile.Domain.Symbols.Quotes;
using System.Collections.Generic;
using System.Linq;
using System;

namespace Mobile.Domain.Symbols.Exchangers
{
    public interface IAssetExchanger
    {
        decimal Exchange(decimal value);
        bool CanExchange { get; }
        IEvent<ICanExchangeChangedListener> CanExchangeChangedEvent { get; }
        IEvent<IExchangeRateChangedListener> ExchangeRateChangedEvent { get; }
        IEnumerable<ISymbol> RelatedSymbols { get; }
    }
}
