/*
 * Sealed analytic event whose only data is the skip method value, set once in the constructor and
 * read-only afterwards.
 */
namespace Mobile.Domain.Analytic.Events
{
    public sealed class ChartTutorialSkipped : IAnalyticEvent
    {
        public ChartTutorialSkipped(ChartTutorialSkippedMethod chartTutorialSkippedMethod)
        {
            ChartTutorialSkippedMethod = chartTutorialSkippedMethod;
        }

        public ChartTutorialSkippedMethod ChartTutorialSkippedMethod { get; }
    }
}
