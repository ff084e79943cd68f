/*
 * Analytic event with no fields; the type alone conveys its meaning.
 */
namespace Mobile.Domain.Analytic.Events
{
    public class KycStep2FilledAnalyticEvent : IAnalyticEvent
    {
        public KycStep2FilledAnalyticEvent()
        {
          
        }
    }
}
