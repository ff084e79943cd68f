/*
 * Base class for navigation commands, with two independent sensitivities fixed at construction. A
 * back-stack-sensitive command re-raises CanExecuteChanged after every back stack change, which
 * lets subclass conditions re-evaluate. A user-interaction-sensitive command tracks a navigating
 * flag between BeforeNavigate and NavigationEnded and is unavailable while it is set. Dispose
 * unsubscribes exactly what the constructor subscribed, using the same flags.
 */
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Commands.Navigation
{
    /// <summary>
    /// A back-stack sensitive command re-checks CanExecute after each back stack change; a user
    /// interaction sensitive one cannot run while a navigation is in progress.
    /// </summary>
    public abstract class NavigationCommandBase : MobileCommandBase, INavigationCommand
    {
        private readonly IUIBackStackMainThreadEventSource _uiBackStackMainThreadEventSource;
        private readonly INavigationService _navigationService;
        private readonly bool _isBackStackSensitive;
        private readonly bool _isUserInteractionSensitive;
        /// <summary>
        /// Set only by the navigation events. It stays false for commands that are not
        /// user-interaction sensitive, so CanExecuteForMainThread then always returns true.
        /// </summary>
        private bool _isNavigating;

        protected NavigationCommandBase(IUIBackStackMainThreadEventSource uiBackStackMainThreadEventSource,
            INavigationService navigationService, bool isBackStackSensitive = true, bool isUserInteractionSensitive = true)
        {
            _uiBackStackMainThreadEventSource = uiBackStackMainThreadEventSource;
            _navigationService = navigationService;
            _isBackStackSensitive = isBackStackSensitive;
            _isUserInteractionSensitive = isUserInteractionSensitive;
            if (_isBackStackSensitive)
            {
                // The method group is used here and in Dispose, so the same delegate is removed
                // later.
                _uiBackStackMainThreadEventSource.AfterUIBackStackChanged += RaiseCanExecuteChanged;
            }
            if (_isUserInteractionSensitive)
            {
                _navigationService.BeforeNavigate += OnBeforeNavigate;
                _navigationService.NavigationEnded += OnNavigationEnded;
            }
        }

        /// <summary>
        /// Exposes the navigation service to subclasses that need it in ExecuteNavigation.
        /// </summary>
        protected INavigationService NavigationService
        {
            get { return _navigationService; }
        }

        /// <summary>
        /// Subclasses put the actual navigation here; it is called through the dispatcher via
        /// ExecuteForMainThread.
        /// </summary>
        protected abstract void ExecuteNavigation();

        protected override void ExecuteForMainThread()
        {
            ExecuteNavigation();
        }

        /// <summary>
        /// Overrides should combine their own checks with this one so that the in-progress
        /// navigation block is kept.
        /// </summary>
        protected override bool CanExecuteForMainThread()
        {
            return !_isNavigating;
        }

        /// <summary>
        /// The flag is set before CanExecuteChanged is raised, so listeners that re-query see the
        /// command as unavailable.
        /// </summary>
        private void OnBeforeNavigate()
        {
            _isNavigating = true;
            RaiseCanExecuteChanged();
        }

        private void OnNavigationEnded()
        {
            _isNavigating = false;
            RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Both flags are readonly, so unsubscription matches the constructor's subscriptions.
        /// </summary>
        public override void Dispose()
        {
            if (_isBackStackSensitive)
            {
                _uiBackStackMainThreadEventSource.AfterUIBackStackChanged -= RaiseCanExecuteChanged;
            }
            if (_isUserInteractionSensitive)
            {
                _navigationService.BeforeNavigate -= OnBeforeNavigate;
                _navigationService.NavigationEnded -= OnNavigationEnded;
            }
            base.Dispose();
        }
    }
}
