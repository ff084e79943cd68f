/*
 * Exposes a navigation in-progress flag for binding. The flag turns true when the main-thread
 * event source reports a fragment transaction starting and false when it reports a view shown.
 */
using Mobile.ViewModels.Base;

namespace Mobile.Droid.ViewModels.Main.Progress
{
    public class NavigationProgressViewModel : ViewModel, INavigationProgressViewModel
    {
        private readonly IMainThreadNavigationEventSource _navigationEventSource;
        private bool _isInProgress;

        public NavigationProgressViewModel(IMainThreadNavigationEventSource navigationEventSource)
        {
            _navigationEventSource = navigationEventSource;

            _navigationEventSource.FragmentTransactionStarted += OnFragmentTransactionStarted;
            _navigationEventSource.ViewShown += OnViewShown;
        }

        public bool IsInProgress
        {
            get => _isInProgress;
            private set => SetProperty(ref _isInProgress, value);
        }

        /// <summary>
        /// There is no counting: a single ViewShown clears the flag even if several transactions
        /// started before it.
        /// </summary>
        private void OnViewShown() => IsInProgress = false;

        private void OnFragmentTransactionStarted() => IsInProgress = true;

        public void Dispose()
        {
            _navigationEventSource.FragmentTransactionStarted -= OnFragmentTransactionStarted;
            _navigationEventSource.ViewShown -= OnViewShown;
        }
    }
}
