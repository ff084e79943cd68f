/*
 * Builds a broker-news blotter card tied to one currency, on top of BrokerNewsItemViewModelBase.
 * It has two ways to navigate. The base class's details action, overridden as ShowDetails, pushes
 * the HTML page with the affected-symbols button. ShowAffectedSymbolsCommand records an analytic
 * tap and then pushes the list of symbols for the currency. The currency is fixed in the
 * constructor and both paths use it. Dispose releases the command this class created before the
 * base class releases its own resources.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Analytic;
using Mobile.Domain.Blotter.Events.BrokerMessages;
using Mobile.ViewModels.Apps.Blotter.Analytic.Events;
using Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages.Details;
using Mobile.ViewModels.Apps.Blotter.Items.FxStreetNews;
using Mobile.ViewModels.Apps.Blotter.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.Autochartists;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Symbols.AffectedSymbols;

namespace Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages
{
    // No server message carries a broker message's currency: the creator hands it in (IFactory<IBrokerMessageNewsItem, string, ...>).
    /// <summary>
    /// Broker news item tied to a currency. Its details open the HTML page with the affected-symbols
    /// button, and its own command opens the list of symbols trading that currency.
    /// </summary>
    [Export(typeof(IBrokerNewsAffectedSymbolsItemViewModel), InstanceKind.Transient)]
    public sealed class BrokerNewsAffectedSymbolsItemViewModel : BrokerNewsItemViewModelBase, IBrokerNewsAffectedSymbolsItemViewModel
    {
        private readonly IBlotterHtmlDescriptionProvider _brokerMessageHtmlDescriptionProvider;
        /// <summary>
        /// Set once from the creator's argument; both the HTML page and the symbol list receive
        /// this same value.
        /// </summary>
        private readonly string _currency;
        private readonly INavigationService _navigationService;

        public BrokerNewsAffectedSymbolsItemViewModel(
            IBrokerMessageNewsItem brokerMessageNewsItem,
            string currency,
            IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
            IFactory<string, IImageViewModel> imageViewModelFactory,
            INavigationService navigationService,
            INavigationCommandFactory navigationCommandFactory,
            IBlotterHtmlDescriptionProvider brokerMessageHtmlDescriptionProvider,
            IAnalyticService analyticService
        ) : base(brokerMessageNewsItem, blotterTimeValueSourceFactory, imageViewModelFactory, analyticService, navigationCommandFactory)
        {
            _currency = currency;
            _navigationService = navigationService;
            _brokerMessageHtmlDescriptionProvider = brokerMessageHtmlDescriptionProvider;
            // The command is created here through the factory, so this class owns it and must
            // dispose it in Dispose.
            ShowAffectedSymbolsCommand = navigationCommandFactory.Create(ShowAffectedSymbols);
        }

        public INavigationCommand ShowAffectedSymbolsCommand { get; }

        protected override void ShowDetails()
        {
            // The HTML is requested from the provider each time details open, not once in the
            // constructor. ItemId goes along with the parameters.
            var parameters = new ShowAffectedSymbolsHtmlViewModelParameters
            {
                Title = BrokerMessageNewsItem.Title,
                Html = _brokerMessageHtmlDescriptionProvider.GetHtml(BrokerMessageNewsItem),
                Currency = _currency,
                ItemId = ItemId
            };
            _navigationService.Push(typeof(ShowAffectedSymbolsHtmlViewModel), parameters);
        }

        private void ShowAffectedSymbols()
        {
            // The tap is tracked before the push, so each command run is recorded with this item's
            // id and analytic type.
            AnalyticService.Track(new BrokerNewsAffectedSymbolsTapAnalyticEvent(ItemId, AnalyticItemType));
            _navigationService.Push(typeof(AffectedSymbolListViewModel), new AffectedSymbolListViewModelParameters { Currency = _currency });
        }

        public override void Dispose()
        {
            // This class's own command is released first; then the base class's resources are
            // released.
            ShowAffectedSymbolsCommand.Dispose();
            base.Dispose();
        }
    }
}
