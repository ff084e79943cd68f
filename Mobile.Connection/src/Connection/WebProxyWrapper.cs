/*
 * Holds an untyped proxy object, unchanged, behind IWebProxyWrapper.
 */
namespace Mobile.Connection.Connection
{
    public class WebProxyWrapper : IWebProxyWrapper
    {
        public WebProxyWrapper(object webProxy)
        {
            WebProxy = webProxy;
        }

        public object WebProxy { get; }
    }
}
