/*
 * A Raise method and a matching parameterless Raised event for subscribers.
 */
using System;

namespace Mobile.ViewModels.Services.Analytic.Events
{
    public interface IKycScreenSubmittedEventSource
    {
        event Action Raised;

        void Raise();
    }
}
