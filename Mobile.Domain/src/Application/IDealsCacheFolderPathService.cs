/*
 * Gives the light deals cache folder path, or null when there is none.
 */
namespace Mobile.Domain.Application
{
    public interface IDealsCacheFolderPathService
    {
        string? GetLightDealsCacheFolder();
    }
}
