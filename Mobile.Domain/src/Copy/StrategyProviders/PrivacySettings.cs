/*
 * Lists the two privacy settings; an uninitialized value equals Public.
 */
namespace Mobile.Domain.Copy.StrategyProviders
{
    public enum PrivacySettings
    {
        Public,
        Anonymous
    }
}
