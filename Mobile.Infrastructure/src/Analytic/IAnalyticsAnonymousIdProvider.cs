/*
 * Declares a method returning the anonymous id as a string.
 */
namespace Mobile.Infrastructure.Analytic
{
    public interface IAnalyticsAnonymousIdProvider
    {
        string GetAnonymousId();
    }
}
