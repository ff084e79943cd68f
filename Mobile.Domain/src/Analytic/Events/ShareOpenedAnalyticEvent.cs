/*
 * Payload-free analytic event; only its type distinguishes it from others.
 */
namespace Mobile.Domain.Analytic.Events
{
    public class ShareOpenedAnalyticEvent : IAnalyticEvent
    {
        public ShareOpenedAnalyticEvent()
        {
          
        }
    }
}
