using System.Net;
using Mobile.Domain.Blotter.Events.FxStreetNews;

namespace Mobile.ViewModels.Apps.Blotter.Items.FxStreetNews
{
    /// <summary>
    /// Title, then the image when there is one, then the article's HTML content, or the plain
    /// summary for items without content (broker messages).
    /// </summary>
    public class BlotterHtmlDescriptionProvider : IBlotterHtmlDescriptionProvider
    {
        public string GetHtml(IBlotterNewsItem fxStreetNewsItem)
        {
            var image = string.IsNullOrWhiteSpace(fxStreetNewsItem.ImageUrl)
                ? string.Empty
                : $"<img src=\"{WebUtility.HtmlEncode(fxStreetNewsItem.ImageUrl)}\" style=\"width:100%\"/>";
            var body = fxStreetNewsItem is FxStreetNewsItem { Content: { Length: > 0 } content }
                ? content
                : $"<p>{WebUtility.HtmlEncode(fxStreetNewsItem.Summary)}</p>";
            return $"<html><head><meta name=\"viewport\" content=\"width=device-width\"/></head><body>" +
                   $"<h2>{WebUtility.HtmlEncode(fxStreetNewsItem.Title)}</h2>{image}{body}</body></html>";
        }
    }
}
