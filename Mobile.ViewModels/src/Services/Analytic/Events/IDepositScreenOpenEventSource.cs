/*
 * Declares a parameterless Raised event, paired with a Raise method that triggers it.
 */
using System;

namespace Mobile.ViewModels.Services.Analytic.Events
{
    public interface IDepositScreenOpenEventSource
    {
        event Action Raised;

        void Raise();
    }
}
