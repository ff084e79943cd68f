/*
 * Settable flag for whether fragment transactions are enabled, together with a Changed event.
 */
using System;

namespace Mobile.Droid.ViewModels.Navigation.BackStack
{
    public interface IFragmentTransactionAvailabilityService
    {
        bool IsEnabled { get; set; }

        event Action Changed;
    }
}
