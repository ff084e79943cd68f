/*
 * Exposes a web proxy as an untyped object.
 */
namespace Mobile.Connection.Connection
{
    public interface IWebProxyWrapper
    {
        object WebProxy { get; }
    }
}
