/*
 * Payload-free analytic event; only the type itself carries information.
 */
namespace Mobile.Domain.Analytic.Events
{
    public class PartnerRequestSentEvent : IAnalyticEvent
    {
        public PartnerRequestSentEvent()
        {
          
        }
    }
}
