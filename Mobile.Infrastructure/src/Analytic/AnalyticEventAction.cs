/*
 * Holds action strings for application start events: plain, silent, hot and cold start.
 */
namespace Mobile.Infrastructure.Analytic
{
    public static class AnalyticEventAction
    {
        public const string ApplicationStart = "Start";
        public const string ApplicationSilentStart = "Silent start";
        public const string ApplicationHotStart = "Hot start";
        public const string ApplicationColdStart = "Cold start";
    }
}
