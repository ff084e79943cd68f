/*
 * Analytic event implementing the anonymous and single-event markers; it stores the registration
 * method enum and the mobile-input-shown string as passed. It has the same shape as the sign-up
 * event.
 */
using Mobile.Domain.CId;

namespace Mobile.Domain.Analytic.Events
{
    public class SignInClickedAnalyticEvent : IAnalyticAnonymousEvent, IAnalyticSingleEvent
    {
        public SignInClickedAnalyticEvent(CIdAccountRegistrationMethod registrationMethod, string mobileInputShown)
        {
            RegistrationMethod = registrationMethod;
            MobileInputShown = mobileInputShown;
        }

        public CIdAccountRegistrationMethod RegistrationMethod { get; }
        public string MobileInputShown { get; }
        
    }
}
