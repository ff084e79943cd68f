/*
 * Detail page for an order-suggesting broker message: it shows the message HTML in a web view and,
 * when a symbol is given, an embedded trade view model with live spot quotes. All content arrives
 * through InitializeAsync parameters; until then Html and Title are unset despite their
 * non-nullable types. Unlike the blotter item, the quote subscription is opened once at
 * initialization and held until Dispose, regardless of visibility. Back-navigation state is kept
 * in a thread-safe flag exposed through CanGoBack, alongside a go-back view interaction.
 */
using System;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Binding.Interaction;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.WebView;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages.Details
{
    [Export(typeof(CreateOrderHtmlViewModel), InstanceKind.SingleInstancePerContainerInstance)]
    public sealed class CreateOrderHtmlViewModel : PageViewModel<CreateOrderHtmlViewerViewModelParameters>, IWebViewContainer
    {
        private readonly IMobileThreadSafeField<bool> _canGoBack;
        private readonly ISpotQuoteSubscriptionManager _spotQuoteSubscriptionManager;
        private readonly ISymbolContextFactoryWithoutLifetimeScope _symbolContextFactory;
        private readonly ITradeViewModelFactory _tradeViewModelFactory;
        private ISubscription? _subscriptionToQuotes;
        private string? _title;
        private IBlotterTradeViewModel? _tradeViewModel;

        public CreateOrderHtmlViewModel(
            IMainThreadDispatcher mainThreadDispatcher,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            ISymbolContextFactoryWithoutLifetimeScope symbolContextFactory,
            ITradeViewModelFactory tradeViewModelFactory,
            ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager,
            IValidationAdapterFactory validationAdapterFactory,
            IFactory<IViewInteraction> viewInteractionFactory
        ) : base(mainThreadDispatcher, privateCancellationTokenFactory, validationAdapterFactory)
        {
            _symbolContextFactory = symbolContextFactory;
            _tradeViewModelFactory = tradeViewModelFactory;
            _spotQuoteSubscriptionManager = spotQuoteSubscriptionManager;
            GoBackViewInteraction = viewInteractionFactory.Create();
            // Starts false and changes only through the CanGoBack setter.
            _canGoBack = MobileThreadSafeFields.CreateMutable(this, false);
        }

        public string Html { get; private set; } = null!;
        /// <summary>
        /// Private, so the view cannot bind to it; it only decides applicability and the quote
        /// subscription.
        /// </summary>
        private ISymbol? Symbol { get; set; }

        public bool IsSymbolApplicable => Symbol is not null;

        public IBlotterTradeViewModel? TradeViewModel
        {
            get => _tradeViewModel;
            private set => SetProperty(ref _tradeViewModel, value);
        }

        public override string AnalyticScreenId => "BrokerNews";

        public override string Title => _title!;

        public bool CanGoBack
        {
            get => _canGoBack.Get();
            set => _canGoBack.Set(value);
        }

        public IViewInteraction GoBackViewInteraction { get; }

        protected override async Task InitializeAsync(
            CreateOrderHtmlViewerViewModelParameters parameters,
            IPublicCancellationToken cancellationToken
        )
        {
            await base.InitializeAsync(parameters, cancellationToken);

            // A canceled initialization leaves the page empty: no title, HTML, trade view model or
            // subscription.
            if (cancellationToken.IsCanceled)
                return;

            _title = parameters.Title;
            Html = parameters.Html;
            Symbol = parameters.Symbol;
            // Raised before the trade view model is built; TradeViewModel then raises its own
            // change through SetProperty.
            RaiseAllPropertiesChanged();
            TryToCreateTradeViewModel(parameters);
            // The subscription is opened after the trade view model exists, and only when a symbol
            // was passed.
            TryToSubscribeToSymbol();
        }

        private void TryToCreateTradeViewModel(CreateOrderHtmlViewerViewModelParameters parameters)
        {
            if (!IsSymbolApplicable)
                return;

            // Reads the symbol from the parameters, which is the same value just stored in Symbol.
            var symbolContext = _symbolContextFactory.CreateForSymbol(parameters.Symbol);
            TradeViewModel = _tradeViewModelFactory.Create(symbolContext, parameters.TradeSide, "blotter_BrokerMessage");
        }

        private void TryToSubscribeToSymbol()
        {
            if (!IsSymbolApplicable)
                return;

            _subscriptionToQuotes = _spotQuoteSubscriptionManager.SubscribeToSymbols(Symbol.AsArray());
        }

        private void TryToUnsubscribeFromSymbol()
        {
            _subscriptionToQuotes?.Unsubscribe();
            _subscriptionToQuotes = null;
        }

        public override void Dispose()
        {
            // Releases quotes before disposing the trade view model and the back flag, and
            // disposes the base last.
            TryToUnsubscribeFromSymbol();
            TradeViewModel?.Dispose();
            _canGoBack.Dispose();
            base.Dispose();
        }
    }
}
