/*
 * Ways the user can skip the chart tutorial, for analytics.
 */
namespace Mobile.Domain.Analytic.Events
{
    public enum ChartTutorialSkippedMethod
    {
        Postponed, Canceled, Skipped,
        Close,
        NoThanks,
        Later
    }
}
