/*
 * Converts through a sequence of exchangers, feeding each result into the next. It can exchange
 * only while every inner exchanger can, and it re-publishes their availability changes through the
 * base class.
 */
using Core.Tools.Extensions;
using Mobile.Domain.Symbols.Quotes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.Domain.Symbols.Exchangers
{
    public sealed class ChainedAssetExchanger : AssetExchangerBase, ICanExchangeChangedListener
    {
        private readonly IList<IAssetExchanger> _exchangers;

        public ChainedAssetExchanger(IList<IAssetExchanger> exchangers)
            : base(exchangers.SelectMany(exchanger => exchanger.RelatedSymbols))
        {
            _exchangers = exchangers;

            foreach (var exchanger in _exchangers)
            {
                exchanger.CanExchangeChangedEvent.AddListener(this);
            }
        }

        public void OnCanExchangeChanged()
        {
            RaiseCanExchangeChanged();
        }

        protected override bool CalculateCanExchange()
        {
            // An empty list makes this true, and Exchange then returns the amount unchanged.
            return _exchangers.All(exchanger => exchanger.CanExchange);
        }

        protected override decimal ExchangeImpl(decimal value)
        {
            var exchangedValue = value;
            // For example, rates of 1.1 and then 150 turn 100 into 110 and then 16500; order
            // matters because each exchanger takes the previous one's output.
            for (var i = 0; i < _exchangers.Count; ++i)
            {
                exchangedValue = _exchangers[i].Exchange(exchangedValue);
            }

            return exchangedValue;
        }

        public override void Dispose()
        {
            foreach (var exchanger in _exchangers)
            {
                exchanger.CanExchangeChangedEvent.RemoveListener(this);
            }

            // Inner exchangers are disposed too, so this chain owns them; base.Dispose then drops
            // the quote subscriptions.
            _exchangers.OfType<IDisposable>().DisposeAll();
            base.Dispose();
        }
    }
}
