/*
 * Holds one label string, equal in value to AnalyticEventAction.ApplicationStart.
 */
namespace Mobile.Infrastructure.Analytic
{
    public static class AnalyticEventLabel
    {
        public const string Start = "Start";
    }
}
