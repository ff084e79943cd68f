/*
 * Analytic event with the anonymous and single-event markers, holding a registration method enum
 * and the mobile-input-shown string; its shape matches the sign-in event exactly.
 */
using Mobile.Domain.CId;

namespace Mobile.Domain.Analytic.Events
{
    public class SignUpClickedAnalyticEvent : IAnalyticAnonymousEvent, IAnalyticSingleEvent
    {
        public SignUpClickedAnalyticEvent(CIdAccountRegistrationMethod registrationMethod, string mobileInputShown)
        {
            RegistrationMethod = registrationMethod;
            MobileInputShown = mobileInputShown;
        }

        public CIdAccountRegistrationMethod RegistrationMethod { get; }
        public string MobileInputShown { get; }
       
    }
}
