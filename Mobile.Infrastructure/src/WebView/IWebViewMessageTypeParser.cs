/*
 * Maps a web view message string to a WebViewPostMessageRoute.
 */
namespace Mobile.Infrastructure.WebView
{
    public interface IWebViewMessageTypeParser
    {
        WebViewPostMessageRoute Parse(string message);
    }
}
