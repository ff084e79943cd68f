/*
 * Hands out one cached depth model per symbol id and side. It creates the model on first request
 * from the underlying repository's model through the factory, then reuses it. When the underlying
 * repository reports it is ready again, the cache is emptied, so later requests build models over
 * fresh underlying ones.
 */
using System;
using System.Collections.Generic;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using JetBrains.Annotations;

namespace Mobile.Domain.Symbols.MarketDepth.Cached
{
    [UsedImplicitly, Export(InstanceKind.Singleton, As = typeof(IMarketDepthCachedRepository))]
    public class MarketDepthCachedRepository : IMarketDepthCachedRepository
    {
        private readonly IFactory<IMarketDepthModel, MarketDepthQuoteType, IMarketDepthCachedModel> _cachedModelsFactory;
        private readonly IMarketDepthRepository _marketDepthRepository;
        /// <summary>
        /// Lazily filled; entries live until the next ready transition of the underlying
        /// repository.
        /// </summary>
        private readonly Dictionary<CachedMarketDepthKey, IMarketDepthCachedModel> _cachedModels
            = new Dictionary<CachedMarketDepthKey, IMarketDepthCachedModel>();

        public MarketDepthCachedRepository(IMarketDepthRepository marketDepthRepository, IFactory<IMarketDepthModel, MarketDepthQuoteType, IMarketDepthCachedModel> cachedModelsFactory)
        {
            _marketDepthRepository = marketDepthRepository;
            _cachedModelsFactory = cachedModelsFactory;
        
            marketDepthRepository.IsReadyChanged += OnMarketDepthRepositoryIsReadyChanged;
        }

        public IMarketDepthCachedModel GetMarketDepthForSymbol(ISymbol symbol, MarketDepthQuoteType marketDepthQuoteType)
        {
            // Keyed by symbol id rather than the symbol object, so two symbol instances with the
            // same id share one cached model.
            return _cachedModels.GetOrCreateItem(new CachedMarketDepthKey(symbol.Id, marketDepthQuoteType), () =>
            {
                var marketDepthModel = _marketDepthRepository.GetMarketDepthForSymbol(symbol, marketDepthQuoteType);
                return _cachedModelsFactory.Create(marketDepthModel, marketDepthQuoteType);
            });
        }
    
        private void OnMarketDepthRepositoryIsReadyChanged()
        {
            // Only the transition to ready clears the cache; going not-ready leaves the cached
            // models in place.
            if (_marketDepthRepository.IsReady)
            {
                _cachedModels.Clear();
            }
        }
    
        /// <summary>
        /// Value key combining symbol id and side. Equals and GetHashCode both use exactly these
        /// two fields, so dictionary lookups match by value.
        /// </summary>
        private readonly struct CachedMarketDepthKey : IEquatable<CachedMarketDepthKey>
        {
            public long SymbolId { get; }

            public MarketDepthQuoteType MarketDepthQuoteType { get; }

            public CachedMarketDepthKey(long symbolId, MarketDepthQuoteType marketDepthQuoteType)
            {
                SymbolId = symbolId;
                MarketDepthQuoteType = marketDepthQuoteType;
            }

            public bool Equals(CachedMarketDepthKey other)
            {
                return SymbolId == other.SymbolId && MarketDepthQuoteType == other.MarketDepthQuoteType;
            }

            public override bool Equals(object obj)
            {
                if (ReferenceEquals(null, obj))
                {
                    return false;
                }

                return obj is CachedMarketDepthKey key && Equals(key);
            }

            public override int GetHashCode()
            {
                return HashCode.Combine(SymbolId, MarketDepthQuoteType);
            }
        }
    }
}
