/*
 * Payload-free analytic event; only its type carries any information.
 */
namespace Mobile.Domain.Analytic.Events
{
    public class KycScreenSubmittedAnalyticEvent : IAnalyticEvent
    {
        public KycScreenSubmittedAnalyticEvent()
        {
          
        }
    }
}
