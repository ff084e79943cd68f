/*
 * Re-raises UI-thread navigation events on the main thread. Fragment-transaction-started and
 * view-shown notifications from two UI-thread sources are each queued to the main thread
 * dispatcher at medium priority and raised there as this class's own events. A private
 * cancellation token goes with each queued call. Dispose unsubscribes from both sources and then
 * cancels and disposes the token source.
 */
using System;
using System.Threading;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Droid.ViewModels.Main.Progress
{
    public class MainThreadNavigationEventSource : IMainThreadNavigationEventSource
    {
        private readonly CancellationToken _cancellationToken;
        private readonly CancellationTokenSource _cancellationTokenSource;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IUIThreadNavigationEvents _uiThreadNavigationEvents;
        private readonly IUIThreadViewShownEventSource _uiThreadViewShownEventSource;

        public MainThreadNavigationEventSource(
            IUIThreadNavigationEvents uiThreadNavigationEvents,
            IUIThreadViewShownEventSource uiThreadViewShownEventSource,
            IMainThreadDispatcher mainThreadDispatcher)
        {
            _uiThreadNavigationEvents = uiThreadNavigationEvents;
            _uiThreadViewShownEventSource = uiThreadViewShownEventSource;
            _mainThreadDispatcher = mainThreadDispatcher;

            // Cached because reading Token from a disposed CancellationTokenSource throws, so
            // queued work keeps using this copy.
            _cancellationTokenSource = new CancellationTokenSource();
            _cancellationToken = _cancellationTokenSource.Token;

            _uiThreadNavigationEvents.FragmentTransactionStarted += OnFragmentTransactionStarted;
            _uiThreadViewShownEventSource.ViewShown += OnViewShown;
        }

        public event Action FragmentTransactionStarted;

        public event Action ViewShown;

        private void OnViewShown()
        {
            // ExecuteAsync is not awaited, so the UI-thread handler returns at once and ViewShown
            // is raised later on the main thread.
            _mainThreadDispatcher.ExecuteAsync(() => { ViewShown.Raise(); }, DispatcherPriority.Medium, _cancellationToken);
        }

        private void OnFragmentTransactionStarted()
        {
            _mainThreadDispatcher.ExecuteAsync(() => { FragmentTransactionStarted.Raise(); }, DispatcherPriority.Medium, _cancellationToken);
        }

        public void Dispose()
        {
            _uiThreadNavigationEvents.FragmentTransactionStarted -= OnFragmentTransactionStarted;
            _uiThreadViewShownEventSource.ViewShown -= OnViewShown;

            // Cancelling after unsubscribing means no new work is queued, and any raise already
            // queued holds a cancelled token.
            _cancellationTokenSource.CancelAndDispose();
        }
    }
}
