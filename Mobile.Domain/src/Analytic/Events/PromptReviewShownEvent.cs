/*
 * Immutable analytic event holding a USD profit decimal and a review-opened flag; neither value is
 * validated.
 */
namespace Mobile.Domain.Analytic.Events
{
    public class PromptReviewShownEvent : IAnalyticEvent
    {
        public PromptReviewShownEvent(decimal profitInUsd, bool reviewOpened)
        {
            ProfitInUsd = profitInUsd;
            ReviewOpened = reviewOpened;
        }
        
        public decimal ProfitInUsd { get; }
        public bool ReviewOpened { get; }
    }
}
