/*
 * Ways the chart tutorial can start, for analytics.
 */
namespace Mobile.Domain.Analytic.Events
{
    public enum ChartTutorialStartedMethod
    {
        Automatically, Manual,
        ClickFromSheet,
        Start,
        Menu
    }
}
