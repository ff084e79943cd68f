/*
 * Hides the soft keyboard ahead of navigation. On each BeforeNavigate event, if the keyboard is
 * reported visible, a hide call is queued on the UI thread at high priority. Dispose removes the
 * event subscription, so the monitor must be disposed to stop reacting.
 */
using System.Threading;
using Core.Tools.Threading;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.ValueSources;

namespace Mobile.Droid.Infrastructure.Navigation
{
    public class HideKeyboardOnNavigationMonitor : IHideKeyboardOnNavigationMonitor
    {
        private readonly IHideKeyboardUIThreadService _hideKeyboardUIThreadService;
        private readonly INavigationService _navigationService;
        private readonly ISoftKeyboardIsVisibleValueSource _softKeyboardIsVisibleValueSource;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        public HideKeyboardOnNavigationMonitor(
            INavigationService navigationService,
            IUIThreadDispatcher uiThreadDispatcher,
            ISoftKeyboardIsVisibleValueSource softKeyboardIsVisibleValueSource,
            IHideKeyboardUIThreadService hideKeyboardUIThreadService)
        {
            _navigationService = navigationService;
            _uiThreadDispatcher = uiThreadDispatcher;
            _softKeyboardIsVisibleValueSource = softKeyboardIsVisibleValueSource;
            _hideKeyboardUIThreadService = hideKeyboardUIThreadService;
            _navigationService.BeforeNavigate += NavigationServiceOnBeforeNavigate;
        }

        private void NavigationServiceOnBeforeNavigate()
        {
            // Visibility is read when the event fires, but the hide runs later on the UI thread.
            // The task is discarded, so navigation does not wait for the keyboard to close, and
            // errors from the hide are not observed here.
            if (_softKeyboardIsVisibleValueSource.Value)
                _ = _uiThreadDispatcher.ExecuteAsync(
                        () => _hideKeyboardUIThreadService.HideKeyboard(),
                        DispatcherPriority.High,
                        CancellationToken.None);
        }

        public void Dispose()
        {
            _navigationService.BeforeNavigate -= NavigationServiceOnBeforeNavigate;
        }
    }
}
