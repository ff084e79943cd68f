/*
 * Main-thread events for a view being shown and for a fragment transaction starting.
 */
using System;

namespace Mobile.Droid.ViewModels.Main.Progress
{
    public interface IMainThreadNavigationEventSource
    {
        event Action ViewShown;
        event Action FragmentTransactionStarted;
    }
}
