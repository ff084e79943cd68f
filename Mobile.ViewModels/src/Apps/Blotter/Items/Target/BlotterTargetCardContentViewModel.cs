/*
 * Builds the blotter card for a trading-signal target. The constructor reads the blotter item once
 * and turns it into fixed display text, an image, navigation commands and, only when the item
 * carries a symbol, a trade panel. Live quotes for that symbol are subscribed only while the view
 * reports the card as visible: setting IsInVisibleArea runs the callback registered on the
 * thread-safe field, which opens or drops the subscription. The target context created here is
 * shared by the trading data provider, the trade panel and the details screen. Dispose releases
 * the subscription first and then everything the constructor created.
 */
using Mobile.ViewModels.Chart.Targets.TradingCentral;
using Core.Container;
using Core.Container.Attributes;
using Core.Container.Lifetime;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Trading.Signals.Common;
using Mobile.ViewModels.Apps.Blotter.Filter.SymbolAliases;
using Mobile.ViewModels.Apps.TradeApp.Autochartists;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Chart.Targets.Common;
using Mobile.ViewModels.Chart.Targets.Common.Context;
using Mobile.ViewModels.Chart.Targets.Common.Trade;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Navigation;
using Core.Tools.Extensions;
using Mobile.ViewModels.Chart.Targets.Common.Trade.DataProvider;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Trade.DataProvider;

namespace Mobile.ViewModels.Apps.Blotter.Items.Target
{
    [Export(InstanceKind.ResolvingAndLifetimeScoped, As = typeof(IBlotterTargetCardContentViewModel))]
    public sealed class BlotterTargetCardContentViewModel : ViewModel, IBlotterTargetCardContentViewModel
    {
        /// <summary>
        /// Holds the visibility flag. It starts as false and calls OnIsInVisibleAreaChanged when
        /// set, so quotes are not subscribed until the view first marks the card visible.
        /// </summary>
        private readonly IMobileThreadSafeField<bool> _isInVisibleAreaField;
        private readonly INavigationService _navigationService;
        private readonly ISpotQuoteSubscriptionManager _spotQuoteSubscriptionManager;
        /// <summary>
        /// Stays null when the blotter item has no symbol model. Every symbol-dependent step checks
        /// for that.
        /// </summary>
        private readonly ISymbolContext _symbolContext;
        private readonly ITargetConstantContext<ITradingCentralTarget> _targetContext;
        private readonly IBlotterTargetDetailsViewModelFactory _targetDetailsViewModelFactory;
        private readonly ITargetTradingDataProvider _targetTradingDataProvider;
        /// <summary>
        /// The live quote subscription. It is non-null only between a visible-true callback and the
        /// next hide or Dispose.
        /// </summary>
        private ISubscription _subscriptionToQuotes;

        public BlotterTargetCardContentViewModel(ITargetBlotterItem blotterItem,
            ITargetTradeViewModelFactory tradeViewModelFactory,
            ITargetConstantContextFactory targetConstantContextFactory,
            ISymbolContextFactoryWithoutLifetimeScope symbolContextFactory,
            IFactory<string, IImageViewModel> imageViewModelFactory,
            IBlotterTargetDetailsViewModelFactory targetDetailsViewModelFactory,
            INavigationService navigationService,
            INavigationCommandFactory navigationCommandFactory,
            ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager,
            ITradingCentralTargetTradingDataProviderFactory targetTradingDataProviderFactory)
        {
            // The card can exist without a symbol. In that case it still shows the story, image
            // and term, but it gets no trade panel and no quote subscription.
            if(blotterItem.SymbolModel != null)
            {
                _symbolContext = symbolContextFactory.CreateForSymbol(blotterItem.SymbolModel);
            }
            
            var tradingCentralTarget = blotterItem.TradingCentralTarget;
            _targetContext = targetConstantContextFactory.Create(tradingCentralTarget);
            _targetDetailsViewModelFactory = targetDetailsViewModelFactory;
            _navigationService = navigationService;
            _spotQuoteSubscriptionManager = spotQuoteSubscriptionManager;
            StoryTitle = tradingCentralTarget.Story.Title;
            StorySummary = tradingCentralTarget.Story.Summary;
            ImageViewModel = imageViewModelFactory.Create(tradingCentralTarget.ImageUrl);
            Term = tradingCentralTarget.Term.ToDisplayString();
            _targetTradingDataProvider = targetTradingDataProviderFactory.Create(_targetContext);
            ShowDetailsCommand = navigationCommandFactory.Create(ShowDetails);
            ShowSettingsCommand = navigationCommandFactory.Create(ShowSettings);
            // The field is created after the symbol context and target context are set, because
            // its change callback relies on them.
            _isInVisibleAreaField = MobileThreadSafeFields.CreateMutable<bool>(this,
                false,
                OnIsInVisibleAreaChanged);

            // An item without a symbol leaves TradeViewModel null, which is why Dispose uses a
            // null-conditional call on it.
            if (_symbolContext == null)
            {
                return;
            }

            // The trade panel shares the card's symbol and target data. It trades with
            // confirmation and passes a fixed source tag and display label.
            TradeViewModel = tradeViewModelFactory.Create(_symbolContext,
                _targetTradingDataProvider,
                null,
                TapTradeMode.WithConfirmation,
                "blotter_Target",
                Mobile.LocalizedStrings.MobileStrings.TradingCentral);
            // The panel is activated immediately, whether or not the card is currently visible.
            TradeViewModel.Activate();
        }

        public INavigationCommand ShowSettingsCommand { get; }

        public INavigationCommand ShowDetailsCommand { get; }

        public string Term { get; }

        public IImageViewModel ImageViewModel { get; }

        public string StoryTitle { get; }

        public ITargetTradeViewModel TradeViewModel { get; }

        public string StorySummary { get; }

        public bool IsInVisibleArea
        {
            get { return _isInVisibleAreaField.Get(); }
            set { _isInVisibleAreaField.Set(value); }
        }

        /// <summary>
        /// true subscribes to quotes and false unsubscribes, so visibility alone decides whether
        /// this card receives prices.
        /// </summary>
        private void OnIsInVisibleAreaChanged(bool latestValue)
        {
            if (latestValue)
            {
                TryToSubscribeToSymbol();
            }
            else
            {
                TryToUnsubscribeFromSymbol();
            }
        }

        private void TryToSubscribeToSymbol()
        {
            if (_symbolContext == null)
            {
                return;
            }

            // Subscribes to a one-element array that holds just this card's symbol. The returned
            // handle is kept so the subscription can be released later.
            _subscriptionToQuotes = _spotQuoteSubscriptionManager.SubscribeToSymbols(_symbolContext.Value.AsArray());
        }

        private void TryToUnsubscribeFromSymbol()
        {
            // The null-conditional call and the reset to null let this run repeatedly, for example
            // on a hide followed by Dispose, without releasing the same subscription twice.
            _subscriptionToQuotes?.Unsubscribe();
            _subscriptionToQuotes = null;
        }

        private void ShowDetails()
        {
            // The details screen gets the same symbol and target contexts the card already holds,
            // so no new target context is built for it.
            var blotterTargetDetailsViewModel = _targetDetailsViewModelFactory.Create(_symbolContext, _targetContext);
            _navigationService.Push(blotterTargetDetailsViewModel);
        }

        private void ShowSettings()
        {
            // Navigates by type only and passes no card state to the aliases screen.
            _navigationService.Push(typeof(TradingCentralSymbolAliasesViewModel));
        }

        public void Dispose()
        {
            // Quotes are released first, then the data provider, which was built from the target
            // context, and then the context itself.
            TryToUnsubscribeFromSymbol();
            _targetTradingDataProvider.Dispose();
            _targetContext.Dispose();
            _isInVisibleAreaField.Dispose();
            TradeViewModel?.Dispose();
            ImageViewModel.Dispose();
            ShowDetailsCommand.Dispose();
        }
    }
}
