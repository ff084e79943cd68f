/*
 * Holds the single category string for startup analytic events.
 */
namespace Mobile.Infrastructure.Analytic
{
    public static class AnalyticEventCategory
    {
        public const string Startup = "Startup";
    }
}
