/*
 * Navigation parameters for the create-order HTML page, adding an optional symbol, an optional id
 * and a trade side to title and HTML.
 */
using Mobile.Domain.Symbols;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Browser.HtmlViewer;

namespace Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages.Details
{
    public record CreateOrderHtmlViewerViewModelParameters : HtmlViewerViewModelParameters
    {
        public ISymbol? Symbol { get; init; }
        public long? DynamicAndNotUniqueId { get; init; }
        public TradeSide TradeSide { get; init; }
    }
}
