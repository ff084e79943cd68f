/*
 * Holds the UI-thread fragment-transaction-started event and raises it on request, after asserting
 * that the caller is on the UI thread.
 */
using System;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;

namespace Mobile.Droid.ViewModels.Main.Progress
{
    public class UIThreadNavigationEvents : IUIThreadNavigationEvents
    {
        public event Action FragmentTransactionStarted;

        public void RaiseFragmentTransactionStarted()
        {
            ThreadAssert.IsUI();

            FragmentTransactionStarted.Raise();
        }
    }
}
