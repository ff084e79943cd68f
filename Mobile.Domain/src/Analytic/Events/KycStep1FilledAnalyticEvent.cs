/*
 * Analytic event without data; its type is all it conveys.
 */
namespace Mobile.Domain.Analytic.Events
{
    public class KycStep1FilledAnalyticEvent : IAnalyticEvent
    {
        public KycStep1FilledAnalyticEvent()
        {
          
        }
    }
}
