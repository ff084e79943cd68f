/*
 * Pairs a parameterless Raised event with a Raise method that fires it.
 */
using System;

namespace Mobile.ViewModels.Services.Analytic.Events
{
    public interface IKycScreenOpenEventSource
    {
        event Action Raised;

        void Raise();
    }
}
