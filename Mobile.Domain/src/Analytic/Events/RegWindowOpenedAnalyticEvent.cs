/*
 * Analytic event implementing the anonymous and single-event markers; it stores a first-open flag
 * and the mobile-input-shown string without checks.
 */
namespace Mobile.Domain.Analytic.Events
{
    public class RegWindowOpenedAnalyticEvent : IAnalyticAnonymousEvent, IAnalyticSingleEvent
    {
        public RegWindowOpenedAnalyticEvent(bool isFirstOpen, string mobileInputShown)
        {
            IsFirstOpen = isFirstOpen;
            MobileInputShown = mobileInputShown;
        }

        public bool IsFirstOpen { get; }
        public string MobileInputShown { get; }
    }
}
