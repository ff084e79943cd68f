/*
 * Analytic event with no data; its type is the entire signal.
 */
namespace Mobile.Domain.Analytic.Events
{
    public class ShareLinkCopiedAnalyticEvent : IAnalyticEvent
    {
        public ShareLinkCopiedAnalyticEvent()
        {
          
        }
    }
}
