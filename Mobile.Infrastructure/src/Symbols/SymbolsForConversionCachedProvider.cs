/*
 * Caches the promise from an inner conversion provider for each from/to asset pair, so repeated
 * requests for the same pair share one promise. Any change in the inner provider's ready status
 * clears the cache, and later requests go back to the inner provider. The base wrapper exposes the
 * ready status of that same provider.
 */
using Core.Container.Attributes;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Exchangers;
using System;
using System.Collections.Concurrent;

namespace Mobile.Infrastructure.Symbols
{
    [Export(InstanceKind.Singleton, typeof(ISymbolsForConversionCachedProvider))]
    public class SymbolsForConversionCachedProvider : ReadyStatusWrapper, ISymbolsForConversionCachedProvider
    {
        private readonly ISymbolsForConversionProvider _symbolsForConversionProvider;
        private readonly ConcurrentDictionary<SymbolConversionKey, IPromise<GetSymbolsForConversionResult>> _promisesMap = new ConcurrentDictionary<SymbolConversionKey, IPromise<GetSymbolsForConversionResult>>();

        /// <summary>
        /// Pair key. Equality uses == on IAsset references, so pairs match only for the same asset
        /// objects in the same direction: (A, B) and (B, A) are different keys.
        /// </summary>
        private sealed class SymbolConversionKey : IEquatable<SymbolConversionKey>
        {
            public SymbolConversionKey(IAsset from, IAsset to)
            {
                From = from;
                To = to;
            }

            public IAsset From { get; }
            public IAsset To { get; }

            public bool Equals(SymbolConversionKey other)
            {
                if (other == null)
                {
                    return false;
                }

                return From == other.From && To == other.To;
            }
            public override bool Equals(object obj)
            {
                return Equals(obj as SymbolConversionKey);
            }
            public override int GetHashCode()
            {
                unchecked
                {
                    // A null asset hashes as 0; the multiply-then-xor keeps the direction of the
                    // pair in the hash.
                    return ((From?.GetHashCode() ?? 0) * 397) ^ (To?.GetHashCode() ?? 0);
                }
            }
        }

        public SymbolsForConversionCachedProvider(ISymbolsForConversionProvider symbolsForConversionProvider) : base(symbolsForConversionProvider)
        {
            _symbolsForConversionProvider = symbolsForConversionProvider;
            _symbolsForConversionProvider.IsReadyChanged += OnInnerProviderIsReadyChanged;
        }

        public IPromise<GetSymbolsForConversionResult> Get(IAsset from, IAsset to)
        {
            // Under concurrent calls for a new pair, ConcurrentDictionary may run the factory more
            // than once, but only one promise is stored and returned.
            return _promisesMap.GetOrAdd(new SymbolConversionKey(from, to), PromiseFactory);
        }

        private void OnInnerProviderIsReadyChanged()
        {
            // Promises already handed out stay with their callers; only later Get calls see fresh
            // ones.
            _promisesMap.Clear();
        }
        private IPromise<GetSymbolsForConversionResult> PromiseFactory(SymbolConversionKey key)
        {
            return _symbolsForConversionProvider.Get(key.From, key.To);
        }

        public override void Dispose()
        {
            _symbolsForConversionProvider.IsReadyChanged -= OnInnerProviderIsReadyChanged;
            base.Dispose();
        }
    }
}
