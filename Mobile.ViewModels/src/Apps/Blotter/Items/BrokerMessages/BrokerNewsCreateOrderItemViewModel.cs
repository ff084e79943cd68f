/*
 * Blotter item for a broker message that carries an order suggestion: besides the shared title,
 * summary and image from the base, it builds an inline trade view model for the message's symbol
 * and side. Live spot quotes for that symbol are subscribed while the view reports the item as
 * inside the visible area, and released when it leaves or when the item is disposed. When the
 * message has no symbol, no trade view model is built and visibility changes subscribe nothing.
 * Tapping details pushes a create-order HTML page that receives the same symbol, side and id.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Analytic;
using Mobile.Domain.Blotter.Events.BrokerMessages;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages.Details;
using Mobile.ViewModels.Apps.Blotter.Items.FxStreetNews;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using Mobile.ViewModels.Apps.Blotter.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.Autochartists;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages
{
    [Export(typeof(IBrokerNewsCreateOrderItemViewModel), InstanceKind.SingleInstancePerContainerInstance)]
    public sealed class BrokerNewsCreateOrderItemViewModel : BrokerNewsItemViewModelBase, IBrokerNewsCreateOrderItemViewModel
    {
        private readonly IBlotterHtmlDescriptionProvider _brokerMessageHtmlDescriptionProvider;
        private readonly IBrokerMessageCreateNewOrderItem _brokerMessageNewsItem;
        /// <summary>
        /// Visibility flag; each change it reports runs OnIsInVisibleAreaChanged, which drives the
        /// quote subscription.
        /// </summary>
        private readonly IMobileThreadSafeField<bool> _isInVisibleAreaField;
        private readonly INavigationService _navigationService;
        private readonly ISpotQuoteSubscriptionManager _spotQuoteSubscriptionManager;
        private readonly ISymbolContextFactoryWithoutLifetimeScope _symbolContextFactory;
        /// <summary>
        /// Captured once from the message in the constructor; null means the item has no symbol and
        /// skips all trade and quote work.
        /// </summary>
        private readonly ISymbol? _symbolModel;
        private readonly ITradeViewModelFactory _tradeViewModelFactory;
        /// <summary>
        /// Current quote subscription, non-null only between a subscribe on becoming visible and
        /// the matching unsubscribe.
        /// </summary>
        private ISubscription? _subscriptionToQuotes;
        private IBlotterTradeViewModel? _tradeViewModel;

        public BrokerNewsCreateOrderItemViewModel(
            IBrokerMessageCreateNewOrderItem brokerMessageNewsItem,
            IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
            IFactory<string, IImageViewModel> imageViewModelFactory,
            INavigationService navigationService,
            INavigationCommandFactory navigationCommandFactory,
            IBlotterHtmlDescriptionProvider brokerMessageHtmlDescriptionProvider,
            IAnalyticService analyticService,
            ISymbolContextFactoryWithoutLifetimeScope symbolContextFactory,
            ITradeViewModelFactory tradeViewModelFactory,
            ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager
        ) : base(brokerMessageNewsItem, blotterTimeValueSourceFactory, imageViewModelFactory, analyticService, navigationCommandFactory)
        {
            _brokerMessageNewsItem = brokerMessageNewsItem;
            _navigationService = navigationService;
            _brokerMessageHtmlDescriptionProvider = brokerMessageHtmlDescriptionProvider;
            _symbolContextFactory = symbolContextFactory;
            _tradeViewModelFactory = tradeViewModelFactory;
            _spotQuoteSubscriptionManager = spotQuoteSubscriptionManager;
            _symbolModel = brokerMessageNewsItem.SymbolModel;

            _isInVisibleAreaField = MobileThreadSafeFields.CreateMutable(this, false, OnIsInVisibleAreaChanged);

            // Built in the constructor, so TradeViewModel is already set, or left null, before the
            // view binds to it.
            TryToCreateTradeViewModel();
        }

        public bool IsSymbolApplicable => _symbolModel is not null;

        public IBlotterTradeViewModel? TradeViewModel
        {
            get => _tradeViewModel;
            private set => SetProperty(ref _tradeViewModel, value);
        }

        public bool IsInVisibleArea
        {
            get => _isInVisibleAreaField.Get();
            set => _isInVisibleAreaField.Set(value);
        }

        protected override void ShowDetails()
        {
            // The details page receives the symbol and side so it can build its own trade view
            // model from them.
            var parameters = new CreateOrderHtmlViewerViewModelParameters
            {
                Title = _brokerMessageNewsItem.Title,
                Html = _brokerMessageHtmlDescriptionProvider.GetHtml(_brokerMessageNewsItem),
                Symbol = _brokerMessageNewsItem.SymbolModel,
                DynamicAndNotUniqueId = _brokerMessageNewsItem.DynamicAndNotUniqueId,
                TradeSide = _brokerMessageNewsItem.TradeSide
            };
            _navigationService.Push(typeof(CreateOrderHtmlViewModel), parameters);
        }

        private void OnIsInVisibleAreaChanged(bool latestValue)
        {
            if (latestValue)
                TryToSubscribeToSymbol();
            else
                TryToUnsubscribeFromSymbol();
        }

        private void TryToSubscribeToSymbol()
        {
            if (!IsSymbolApplicable)
                return;

            // Subscribes with a one-element array holding just this item's symbol; the returned
            // handle is the only way to release it.
            _subscriptionToQuotes = _spotQuoteSubscriptionManager.SubscribeToSymbols(_symbolModel.AsArray());
        }

        private void TryToUnsubscribeFromSymbol()
        {
            // When no subscription exists this only clears the field, so Dispose can call it after
            // the item has already left the visible area.
            _subscriptionToQuotes?.Unsubscribe();
            _subscriptionToQuotes = null;
        }

        private void TryToCreateTradeViewModel()
        {
            if (!IsSymbolApplicable)
                return;

            var symbolContext = _symbolContextFactory.CreateForSymbol(_symbolModel);
            // The side comes from the message, so the trade view model opens preset to the
            // message's TradeSide.
            TradeViewModel = _tradeViewModelFactory.Create(symbolContext, _brokerMessageNewsItem.TradeSide, "blotter_BrokerMessage");
        }

        public override void Dispose()
        {
            // Releases the quote subscription before disposing the visibility field and the trade
            // view model, and leaves the base to release the shared command and image last.
            TryToUnsubscribeFromSymbol();
            _isInVisibleAreaField.Dispose();
            TradeViewModel?.Dispose();
            base.Dispose();
        }
    }
}
