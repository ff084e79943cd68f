/*
 * Gives the folder path for cached trade statistics.
 */
namespace Mobile.Domain.Application
{
    public interface ITradeStatisticCacheFolderPathService
    {
        string GetStatisticCacheFolder();
    }
}
