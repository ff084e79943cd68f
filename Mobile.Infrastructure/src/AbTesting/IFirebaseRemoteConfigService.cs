/*
 * Declares a string lookup by key and a fetch call that returns nothing to await.
 */
namespace Mobile.Infrastructure.AbTesting
{
    public interface IFirebaseRemoteConfigService
    {
        string GetStringValue(string key);
        void FetchConfigAsync();
    }
}
