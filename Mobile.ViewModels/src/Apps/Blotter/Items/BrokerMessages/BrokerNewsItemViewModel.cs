/*
 * Blotter item for a plain broker news message: everything shown in the list comes from the shared
 * base, and this class only decides what tapping details opens. It pushes a generic HTML viewer
 * page with the message title and the HTML produced by the description provider, with no symbol or
 * trade controls.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Analytic;
using Mobile.Domain.Blotter.Events.BrokerMessages;
using Mobile.ViewModels.Apps.Blotter.Items.FxStreetNews;
using Mobile.ViewModels.Apps.Blotter.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.Autochartists;
using Mobile.ViewModels.Browser.HtmlViewer;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages
{
    [Export(typeof(IBrokerNewsItemViewModel), InstanceKind.SingleInstancePerContainerInstance)]
    public sealed class BrokerNewsItemViewModel : BrokerNewsItemViewModelBase, IBrokerNewsItemViewModel
    {
        private readonly IBlotterHtmlDescriptionProvider _brokerMessageHtmlDescriptionProvider;
        private readonly INavigationService _navigationService;

        public BrokerNewsItemViewModel(
            IBrokerMessageNewsItem brokerMessageNewsItem,
            IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
            IFactory<string, IImageViewModel> imageViewModelFactory,
            INavigationService navigationService,
            INavigationCommandFactory navigationCommandFactory,
            IBlotterHtmlDescriptionProvider brokerMessageHtmlDescriptionProvider,
            IAnalyticService analyticService
        ) : base(brokerMessageNewsItem, blotterTimeValueSourceFactory, imageViewModelFactory, analyticService, navigationCommandFactory)
        {
            _navigationService = navigationService;
            _brokerMessageHtmlDescriptionProvider = brokerMessageHtmlDescriptionProvider;
        }

        protected override void ShowDetails()
        {
            var title = BrokerMessageNewsItem.Title;
            // The HTML is produced at tap time from the stored message, not at construction, so
            // each open asks the provider again.
            var html = _brokerMessageHtmlDescriptionProvider.GetHtml(BrokerMessageNewsItem);
            var parameters = new HtmlViewerViewModelParameters
            {
                Title = title,
                Html = html
            };
            // Pushes the page by type; the parameters object carries only the title and HTML.
            _navigationService.Push(typeof(HtmlViewerViewModel), parameters);
        }
    }
}
