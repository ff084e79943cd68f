/*
 * Immutable analytic event holding a trade-result string and a total step count; the count is not
 * checked for zero or negative values.
 */
namespace Mobile.Domain.Analytic.Events.Tutorial
{
    public class TutorialFinishedEvent : IAnalyticEvent
    {
        public TutorialFinishedEvent(string tradeResult, int totalStepsInFlow)
        {
            TradeResult = tradeResult;
            TotalStepsInFlow = totalStepsInFlow;
        }

        public string TradeResult { get; }
        public int TotalStepsInFlow { get; }
    }
}
