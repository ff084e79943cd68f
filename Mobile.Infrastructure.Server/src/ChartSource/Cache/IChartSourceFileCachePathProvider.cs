/*
 * Gives the folder path that holds cached chart data for one symbol.
 */
namespace Mobile.Infrastructure.Server.ChartSource.Cache
{
    public interface IChartSourceFileCachePathProvider
    {
        string GetSymbolFolderPath(string symbolName);
    }
}
