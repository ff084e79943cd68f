/*
 * Contract for creating an IWebProxyWrapper instance.
 */
namespace Mobile.Connection.Connection
{
    public interface IHttpProxyProvider
    {
        IWebProxyWrapper Create();
    }
}
