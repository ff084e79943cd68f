/*
 * Navigation command built from delegates. It uses the base defaults, so it is both back-stack and
 * user-interaction sensitive. Execution calls the given action, and availability also consults an
 * optional predicate.
 */
using System;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Commands.Navigation
{
    public class NavigationRelayCommand : NavigationCommandBase
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        /// <summary>
        /// Without a predicate, availability depends only on whether a navigation is in progress.
        /// </summary>
        public NavigationRelayCommand(Action execute, IUIBackStackMainThreadEventSource uiBackStackMainThreadEventSource,
            INavigationService navigationService)
            : this(execute, null, uiBackStackMainThreadEventSource, navigationService)
        {
        }

        public NavigationRelayCommand(Action execute, Func<bool> canExecute,
            IUIBackStackMainThreadEventSource uiBackStackMainThreadEventSource, INavigationService navigationService)
            : base(uiBackStackMainThreadEventSource, navigationService)
        {
            // A null action is rejected at construction, so execution never has to check for it.
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        protected override void ExecuteNavigation()
        {
            _execute();
        }

        protected override bool CanExecuteForMainThread()
        {
            // The navigation check runs first, so while navigating the predicate is not called. A
            // null predicate counts as true.
            return base.CanExecuteForMainThread() && (_canExecute == null || _canExecute());
        }
    }
}
