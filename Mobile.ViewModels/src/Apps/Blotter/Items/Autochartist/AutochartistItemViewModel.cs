/*
 * Turns an Autochartist feed item into a card with a pattern view, a details command, and a
 * settings command that opens the Autochartist alias filter page. When the item has a symbol and
 * its pattern yields a trade side, the card also builds a trade panel for that symbol. The
 * visible-area flag is set from outside and drives the quote subscription. Becoming visible
 * subscribes to spot quotes for the symbol, and leaving the visible area or Dispose releases them.
 * Cards without a trade panel never subscribe.
 */
using Core.Container.Attributes;
using Core.Binding.Core;
using Core.Container;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Analytic;
using Mobile.Domain.Autochartist;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols.Quotes;
using Mobile.ViewModels.Apps.Blotter.Filter.SymbolAliases;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using Mobile.ViewModels.Apps.Blotter.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.Autochartists;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.Blotter.Items.Autochartist
{
    /// <summary>
    /// Card for an Autochartist pattern. With a known symbol and direction it holds a trade panel,
    /// whose quotes are subscribed only while the card is reported visible.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(IAutochartistItemViewModel))]
    public sealed class AutochartistItemViewModel : BlotterItemViewModelBase, IAutochartistItemViewModel
    {
        private readonly AutochartistBlotterItem _item;
        private readonly IMobileThreadSafeField<bool> _isInVisibleAreaField;
        private readonly INavigationService _navigationService;
        private readonly ISpotQuoteSubscriptionManager _spotQuoteSubscriptionManager;
        private readonly IBlotterAutochartistDetailsViewModelFactory _detailsViewModelFactory;
        private ISubscription _subscriptionToQuotes;

        public AutochartistItemViewModel(AutochartistBlotterItem item, IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
            IAnalyticService analyticService, IFactory<IAutochartist, IAutochartistViewModel> autochartistViewModelFactory,
            ISymbolContextFactoryWithoutLifetimeScope symbolContextFactory, ITradeViewModelFactory tradeViewModelFactory,
            ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager, IBlotterAutochartistDetailsViewModelFactory detailsViewModelFactory,
            INavigationService navigationService, INavigationCommandFactory navigationCommandFactory)
            : base(item, blotterTimeValueSourceFactory, analyticService)
        {
            _item = item;
            _navigationService = navigationService;
            _spotQuoteSubscriptionManager = spotQuoteSubscriptionManager;
            _detailsViewModelFactory = detailsViewModelFactory;
            // Uses a fixed caption when the item has no symbol.
            Title = item.Symbol?.Name ?? "Autochartist";
            AutochartistViewModel = autochartistViewModelFactory.Create(item.Autochartist);
            // Enabled only when there is a symbol, because ShowDetails reads the symbol's name.
            ShowDetailsCommand = navigationCommandFactory.Create(ShowDetails, () => item.Symbol != null);
            // Opens the alias filter page by its registered concrete type.
            ShowSettingsCommand = navigationCommandFactory.Create(typeof(AutochartistSymbolAliasesViewModel));
            // Starts false, so nothing is subscribed until the card is first reported visible; a
            // change of the value calls OnIsInVisibleAreaChanged.
            _isInVisibleAreaField = MobileThreadSafeFields.CreateMutable(this, false, OnIsInVisibleAreaChanged);
            // Without a symbol or a trade side, TradeViewModel stays null. That makes
            // IsSymbolApplicable false, and OnIsInVisibleAreaChanged then never subscribes.
            if (item.Symbol != null && item.Autochartist.TryToGetTradeSide(out var tradeSide))
            {
                TradeViewModel = tradeViewModelFactory.Create(symbolContextFactory.CreateForSymbol(item.Symbol), tradeSide.Value, "blotter_Autochartist");
            }
        }

        public string Title { get; }
        public IAutochartistViewModel AutochartistViewModel { get; }
        public IBlotterTradeViewModel TradeViewModel { get; }
        public bool IsSymbolApplicable => TradeViewModel != null;
        public IMobileCommand ShowDetailsCommand { get; }
        public IMobileCommand ShowSettingsCommand { get; }

        public bool IsInVisibleArea
        {
            get => _isInVisibleAreaField.Get();
            set => _isInVisibleAreaField.Set(value);
        }

        private void ShowDetails()
        {
            _navigationService.Push(_detailsViewModelFactory.Create(_item.Autochartist, _item.Symbol.Name, "blotter_Autochartist"));
        }

        /// <summary>
        /// Always releases the old subscription first, so two calls in a row never leave two
        /// subscriptions open. A new subscription is made only when the card is visible and has a
        /// trade panel; otherwise the field is left null.
        /// </summary>
        private void OnIsInVisibleAreaChanged(bool isInVisibleArea)
        {
            _subscriptionToQuotes?.Unsubscribe();
            _subscriptionToQuotes = isInVisibleArea && IsSymbolApplicable
                ? _spotQuoteSubscriptionManager.SubscribeToSymbols(_item.Symbol.AsArray())
                : null;
        }

        /// <summary>
        /// Releases the quote subscription before disposing the visible-area field that could
        /// otherwise open a new one, then disposes the owned view models and commands.
        /// </summary>
        public override void Dispose()
        {
            _subscriptionToQuotes?.Unsubscribe();
            _isInVisibleAreaField.Dispose();
            TradeViewModel?.Dispose();
            AutochartistViewModel.Dispose();
            ShowDetailsCommand.Dispose();
            ShowSettingsCommand.Dispose();
            base.Dispose();
        }
    }
}
