/*
 * Keeps one live sentiment subscription for the context's current symbol and turns it into rounded
 * percentages and a visibility choice. Subscribe and Unsubscribe must run as a pair. On a symbol
 * change, the card first releases the old name and handler, then subscribes the new symbol and
 * refreshes all bindings. Dispose detaches the context and quick trade handlers before releasing
 * the subscription.
 */
using System;
using Mobile.Domain.CId.Sentiments;
using Mobile.Domain.Context;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.QuickTrade;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    /// <summary>
    /// Buy and sell shares of traders in the context's symbol. The card is hidden while the
    /// sentiment has no current data; otherwise it sits under the quick trade panel when quick
    /// trade is on and under the chart when it is off.
    /// </summary>
    public class SymbolOverviewSentimentsCardViewModel : ViewModel, ISymbolOverviewSentimentsCardViewModel, IDisposable
    {
        private readonly ILiveSentimentRepository _liveSentimentRepository;
        private readonly IQuickTradeService _quickTradeService;
        private readonly ISymbolContext _symbolContext;
        private ISymbolSentiment _sentiment;
        /// <summary>
        /// Cached because the context already holds the new symbol when the change handler runs, so
        /// unsubscribing must use this stored name.
        /// </summary>
        private string _symbolName;

        public SymbolOverviewSentimentsCardViewModel(ISymbolContext symbolContext,
            ILiveSentimentRepository liveSentimentRepository,
            IQuickTradeService quickTradeService)
        {
            _symbolContext = symbolContext;
            _liveSentimentRepository = liveSentimentRepository;
            _quickTradeService = quickTradeService;

            Subscribe();
            _symbolContext.ValueChanged += OnSymbolChanged;
            _quickTradeService.IsQuickTradeModeEnabledChanged += OnQuickTradeChanged;
        }

        /// <summary>
        /// Math.Round rounds halves to even: 62.5 gives 62 and 63.5 gives 64. Without current data,
        /// both percentages read 0.
        /// </summary>
        public int BuyPercentage => HasCurrentData ? (int)Math.Round(_sentiment.BuyPercentage) : 0;

        public int SellPercentage => HasCurrentData ? (int)Math.Round(_sentiment.SellPercentage) : 0;

        public SymbolSentimentVisibility Visibility
        {
            get
            {
                if (!HasCurrentData)
                    return SymbolSentimentVisibility.Gone;

                return _quickTradeService.IsQuickTradeEnabled
                    ? SymbolSentimentVisibility.VisibleUnderQuickTrade
                    : SymbolSentimentVisibility.VisibleUnderChart;
            }
        }

        /// <summary>
        /// Current data means a sentiment exists, has data and is not obsolete; if any check fails,
        /// the card is hidden and both percentages are 0.
        /// </summary>
        private bool HasCurrentData => _sentiment != null && _sentiment.HasData && !_sentiment.IsObsolete;

        private void Subscribe()
        {
            _symbolName = _symbolContext.Value?.Name;
            // A null name leaves no subscription and no sentiment, so the card stays gone until a
            // change handler brings a named symbol.
            if (_symbolName == null)
                return;

            _liveSentimentRepository.Subscribe(_symbolName);
            _sentiment = _liveSentimentRepository.GetSentiment(_symbolName);
            if (_sentiment != null)
                _sentiment.Updated += OnSentimentUpdated;
        }

        private void Unsubscribe()
        {
            if (_sentiment != null)
                _sentiment.Updated -= OnSentimentUpdated;
            if (_symbolName != null)
                _liveSentimentRepository.Unsubscribe(_symbolName);

            _sentiment = null;
            _symbolName = null;
        }

        private void OnSymbolChanged()
        {
            Unsubscribe();
            Subscribe();
            RaiseAllPropertiesChanged();
        }

        private void OnSentimentUpdated() => RaiseAllPropertiesChanged();

        /// <summary>
        /// Only visibility depends on quick trade, so the percentages are not re-announced.
        /// </summary>
        private void OnQuickTradeChanged() => RaisePropertyChanged(nameof(Visibility));

        public void Dispose()
        {
            _symbolContext.ValueChanged -= OnSymbolChanged;
            _quickTradeService.IsQuickTradeModeEnabledChanged -= OnQuickTradeChanged;
            Unsubscribe();
        }
    }
}
