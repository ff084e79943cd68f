/*
 * Builds the read-only Popular Markets watchlist from two sources. The per-country popular markets
 * give the symbol names; when they give none, the names of the lazy repository's enabled symbols
 * are used. Update recomputes both readiness and symbols whenever either source's readiness or the
 * enabled symbol set changes. The nested model owns the symbol array and tells listeners only when
 * the array really differs. Dispose detaches the three handlers that the constructor attached.
 */
using System;
using System.Linq;
using Core.Tools.Threading;
using Mobile.Domain.Application.Events;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Watchlist;
using Mobile.Domain.Repositories;

namespace Mobile.Infrastructure.Server.Connection.CId.Watchlist
{
    /// <summary>
    /// The read-only "Popular Markets" watchlist: the broker's popular symbols for the user's
    /// country, or the server's enabled symbols when the broker names none. Ready once both
    /// sources are; the symbols are read again at each change.
    /// </summary>
    public sealed class PopularMarketsWatchlistRepository : ReadyStatusProviderBase, IPopularMarketsWatchlistRepository, IDisposable
    {
        public const string WatchlistKey = "PopularMarkets";
        public const string WatchlistName = "Popular Markets";

        private readonly IPopularMarketsPerCountryRepository _popularMarketsPerCountryRepository;
        private readonly ILazyPopularLightSymbolRepository _lazyPopularLightSymbolRepository;
        private readonly PopularMarketsWatchlistModel _watchlistModel = new PopularMarketsWatchlistModel();

        public PopularMarketsWatchlistRepository(IPopularMarketsPerCountryRepository popularMarketsPerCountryRepository,
            ILazyPopularLightSymbolRepository lazyPopularLightSymbolRepository)
            : base(ThreadKind.Main)
        {
            _popularMarketsPerCountryRepository = popularMarketsPerCountryRepository;
            _lazyPopularLightSymbolRepository = lazyPopularLightSymbolRepository;
            // All three subscriptions call Update, so there is one place that decides readiness
            // and symbols.
            _popularMarketsPerCountryRepository.IsReadyChanged += Update;
            _lazyPopularLightSymbolRepository.IsReadyChanged += Update;
            _lazyPopularLightSymbolRepository.EnabledSymbols.Changed += Update;
            // Loading is requested here so the lazy repository can become ready later. The final
            // Update sets the initial state, which covers sources that are already ready.
            _lazyPopularLightSymbolRepository.LoadPopularSymbolsIfNeeded();
            Update();
        }

        public IWatchlistModel WatchlistModel => _watchlistModel;

        private void Update()
        {
            // Until both sources are ready, the model keeps its last symbols and the repository
            // reports not ready.
            if (!_popularMarketsPerCountryRepository.IsReady || !_lazyPopularLightSymbolRepository.IsReady)
            {
                IsReady = false;
                return;
            }

            var symbols = _popularMarketsPerCountryRepository.GetSymbolNames().ToArray();
            // Fallback example: when the per-country repository returns no names, the array is
            // empty, so every enabled symbol's Name is used instead.
            if (symbols.Length == 0)
            {
                symbols = _lazyPopularLightSymbolRepository.EnabledSymbols.Select(s => s.Name).ToArray();
            }

            _watchlistModel.SetSymbols(symbols);
            IsReady = true;
        }

        public void Dispose()
        {
            _popularMarketsPerCountryRepository.IsReadyChanged -= Update;
            _lazyPopularLightSymbolRepository.IsReadyChanged -= Update;
            _lazyPopularLightSymbolRepository.EnabledSymbols.Changed -= Update;
        }

        private sealed class PopularMarketsWatchlistModel : IWatchlistModel
        {
            private readonly Event<ISymbolsChangedEventListener> _symbolsChangedEvent = new Event<ISymbolsChangedEventListener>();

            public string Key => WatchlistKey;
            public string Name => WatchlistName;
            /// <summary>
            /// The array starts empty rather than null, so SequenceEqual in SetSymbols has
            /// something to compare against on the first call.
            /// </summary>
            public string[] Symbols { get; private set; } = new string[0];
            public bool IsEditable => false;
            public IEvent<ISymbolsChangedEventListener> SymbolsChangedEvent => _symbolsChangedEvent;

            public event Action SortOrderChanged;
            public event Action<string> NameChanged;

            public void SetSymbols(string[] symbols)
            {
                // SequenceEqual compares element order too: the same names in a new order still
                // notify listeners, while an identical array raises nothing.
                if (Symbols.SequenceEqual(symbols))
                    return;

                Symbols = symbols;
                // Listeners receive the model's fixed key, not the symbols; they read Symbols
                // afterwards.
                _symbolsChangedEvent.ForEachListener(listener => listener.OnSymbolsChanged(Key));
            }
        }
    }
}
