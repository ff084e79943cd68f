/*
 * Implements the anonymous and single-event markers and keeps the mobile-input-shown string
 * exactly as passed.
 */
namespace Mobile.Domain.Analytic.Events
{
    public class LoginOpenedAnalyticEvent : IAnalyticAnonymousEvent, IAnalyticSingleEvent
    {
        public LoginOpenedAnalyticEvent(string mobileInputShown)
        {
            MobileInputShown = mobileInputShown;
        }
        public string MobileInputShown { get; }
        
    }
}
