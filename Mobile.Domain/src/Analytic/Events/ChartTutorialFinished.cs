/*
 * Sealed, empty analytic event type that records no data beyond its type.
 */
namespace Mobile.Domain.Analytic.Events
{
    public sealed class ChartTutorialFinished : IAnalyticEvent
    {
    }
}
