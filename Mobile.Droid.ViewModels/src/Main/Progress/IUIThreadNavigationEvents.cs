/*
 * UI-thread fragment transaction event, paired with the method that raises it.
 */
using System;

namespace Mobile.Droid.ViewModels.Main.Progress
{
    public interface IUIThreadNavigationEvents
    {
        event Action FragmentTransactionStarted;
        void RaiseFragmentTransactionStarted();
    }
}
