/*
 * Exchanger that reports it cannot exchange, has no related symbols and converts every amount to
 * zero.
 */
using System.Collections.Generic;
using System.Linq;
using Mobile.Domain.Application.Events;

namespace Mobile.Domain.Symbols.Exchangers
{
    public sealed class AssetExchangerWithZeroValue : IAssetExchanger
    {
        public bool CanExchange => false;

        public IEnumerable<ISymbol> RelatedSymbols => Enumerable.Empty<ISymbol>();

        /// <summary>
        /// Unlike AssetExchangerBase, this returns zero rather than throwing while CanExchange is
        /// false.
        /// </summary>
        public decimal Exchange(decimal value)
        {
            return decimal.Zero;
        }

        public IEvent<ICanExchangeChangedListener> CanExchangeChangedEvent { get; } = new VoidEvent<ICanExchangeChangedListener>();

        public IEvent<IExchangeRateChangedListener> ExchangeRateChangedEvent { get; } = new VoidEvent<IExchangeRateChangedListener>();
    }
}
