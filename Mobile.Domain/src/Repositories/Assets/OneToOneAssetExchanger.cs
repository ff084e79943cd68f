/*
 * An exchanger of an asset into itself: it always reports that it can exchange and watches no
 * symbols. Both change events are fixed VoidEvent instances, created once per exchanger.
 */
using System.Collections.Generic;
using System.Linq;
using Mobile.Domain.Application.Events;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Exchangers;

namespace Mobile.Domain.Repositories.Assets
{
    /// <summary>
    /// Converts an asset to itself: amounts stay as they are.
    /// </summary>
    public sealed class OneToOneAssetExchanger : IAssetExchanger
    {
        public bool CanExchange => true;

        public IEnumerable<ISymbol> RelatedSymbols => Enumerable.Empty<ISymbol>();

        public decimal Exchange(decimal value)
        {
            // Example: 125.5 in gives 125.5 out.
            return value;
        }

        public IEvent<ICanExchangeChangedListener> CanExchangeChangedEvent { get; } = new VoidEvent<ICanExchangeChangedListener>();

        public IEvent<IExchangeRateChangedListener> ExchangeRateChangedEvent { get; } = new VoidEvent<IExchangeRateChangedListener>();
    }
}
