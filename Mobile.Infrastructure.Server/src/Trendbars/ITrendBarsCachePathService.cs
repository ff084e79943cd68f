namespace Mobile.Infrastructure.Server.Trendbars
{
    public interface ITrendBarsCachePathService
    {
        /// <summary>
        /// The folder that holds the cached bars of every symbol; it exists once returned.
        /// </summary>
        string GetTrendBarsCacheFolder();
    }
}
