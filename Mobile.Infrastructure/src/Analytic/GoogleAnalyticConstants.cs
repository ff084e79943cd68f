/*
 * Holds the dispatch interval as the integer 5, with no unit given.
 */
namespace Mobile.Infrastructure.Analytic
{
    public static class GoogleAnalyticConstants
    {
        public const int DispatchInterval = 5;
    }
}
