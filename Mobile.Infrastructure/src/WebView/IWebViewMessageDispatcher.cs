/*
 * Calls the service that matches a route and passes the raw message on.
 */
namespace Mobile.Infrastructure.WebView
{
    public interface IWebViewMessageDispatcher
    {
        void CallServiceByMessageRoute(WebViewPostMessageRoute route, string message);
    }
}
