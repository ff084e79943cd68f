/*
 * Sealed analytic event whose only data is the start method value, set once in the constructor and
 * read-only afterwards.
 */
namespace Mobile.Domain.Analytic.Events
{
    public sealed class ChartTutorialStarted : IAnalyticEvent
    {
        public ChartTutorialStarted(ChartTutorialStartedMethod chartTutorialStartedMethod)
        {
            ChartTutorialStartedMethod = chartTutorialStartedMethod;
        }

        public ChartTutorialStartedMethod ChartTutorialStartedMethod { get; }
    }
}
