/*
 * Navigation parameters for the affected-symbols HTML page, adding a required currency and an
 * optional item id.
 */
using Mobile.Domain.Blotter.Events.FxStreetNews;
using Mobile.ViewModels.Browser.HtmlViewer;

namespace Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages.Details
{
    public record ShowAffectedSymbolsHtmlViewModelParameters : HtmlViewerViewModelParameters
    {
        public string Currency { get; init; } = null!;
        public long? ItemId { get; init; }
    }
}
