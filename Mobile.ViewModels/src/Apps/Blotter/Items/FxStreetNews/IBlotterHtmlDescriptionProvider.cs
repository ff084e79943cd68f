/*
 * Produces HTML text describing one blotter news item.
 */
using Mobile.Domain.Blotter.Events.FxStreetNews;

namespace Mobile.ViewModels.Apps.Blotter.Items.FxStreetNews
{
    public interface IBlotterHtmlDescriptionProvider
    {
        string GetHtml(IBlotterNewsItem fxStreetNewsItem);
    }
}
