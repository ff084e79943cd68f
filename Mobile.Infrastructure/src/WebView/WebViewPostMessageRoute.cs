/*
 * The values are implicit, so Automate is 0 and is the default, not Unknown.
 */
namespace Mobile.Infrastructure.WebView
{
    public enum WebViewPostMessageRoute
    {
        Automate,
        Invite,
        Unknown
    }
}
