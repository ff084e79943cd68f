/*
 * Sends a registration event tagged with its registration method, and arbitrary named events that
 * carry string key-value data.
 */
using System.Collections.Generic;

using Mobile.Domain.CId;

namespace Mobile.ViewModels.Services.Analytic
{
    public interface IFacebookAppEventsLogger
    {
        void SendRegistrationEvent(CIdAccountRegistrationMethod registrationMethod);

        void LogEvent(string eventName,
                      Dictionary<string, string> data);
    }
}
