/*
 * Card for a news article item. Construction and display come from the broker news base, and this
 * class changes only where the details lead. Its ShowDetails override pushes the HTML viewer with
 * the item's title and the HTML that the description provider builds for the item.
 */
using Core.Container.Attributes;
using Core.Container;
using Mobile.Domain.Analytic;
using Mobile.Domain.Blotter.Events.FxStreetNews;
using Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages;
using Mobile.ViewModels.Apps.Blotter.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.Autochartists;
using Mobile.ViewModels.Browser.HtmlViewer;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.Blotter.Items.FxStreetNews
{
    /// <summary>
    /// News article card; it shows like a plain broker message and its details open the article's
    /// HTML in the generic viewer.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(IFxStreetNewsItemViewModel))]
    public sealed class FxStreetNewsItemViewModel : BrokerNewsItemViewModelBase, IFxStreetNewsItemViewModel
    {
        /// <summary>
        /// Turns the news item into the HTML string the viewer shows. It is asked on every details
        /// tap, and nothing is cached here.
        /// </summary>
        private readonly IBlotterHtmlDescriptionProvider _htmlDescriptionProvider;
        private readonly INavigationService _navigationService;

        public FxStreetNewsItemViewModel(FxStreetNewsItem item,
            IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
            IFactory<string, IImageViewModel> imageViewModelFactory,
            INavigationService navigationService,
            INavigationCommandFactory navigationCommandFactory,
            IBlotterHtmlDescriptionProvider htmlDescriptionProvider,
            IAnalyticService analyticService)
            : base(item, blotterTimeValueSourceFactory, imageViewModelFactory, analyticService, navigationCommandFactory)
        {
            _navigationService = navigationService;
            _htmlDescriptionProvider = htmlDescriptionProvider;
        }

        protected override void ShowDetails()
        {
            // The HTML is built at tap time. The title and the HTML reach the viewer only through
            // its parameters object.
            _navigationService.Push(typeof(HtmlViewerViewModel),
                new HtmlViewerViewModelParameters { Title = BrokerMessageNewsItem.Title, Html = _htmlDescriptionProvider.GetHtml(BrokerMessageNewsItem) });
        }
    }
}
