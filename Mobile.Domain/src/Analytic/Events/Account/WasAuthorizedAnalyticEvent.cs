/*
 * Analytics event with no data, marking that authorization happened.
 */
namespace Mobile.Domain.Analytic.Events.Account
{
    public class WasAuthorizedAnalyticEvent : IAnalyticAnonymousEvent
    {
        public WasAuthorizedAnalyticEvent()
        {
        }
    }
}
