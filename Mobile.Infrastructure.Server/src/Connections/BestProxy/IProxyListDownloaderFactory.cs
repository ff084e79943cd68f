/*
 * Creates proxy list downloaders.
 */
namespace Mobile.Infrastructure.Server.Connections.BestProxy
{
    public interface IProxyListDownloaderFactory
    {
        IProxyListDownloader Create();
    }
}
