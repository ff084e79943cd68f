/*
 * Builds navigation commands that all share one back-stack event source and one navigation
 * service, so every command created here is wired to the same navigation state. The overloads
 * either wrap an action supplied by the caller or build one that pushes a view model type with an
 * optional parameter.
 */
using System;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Droid.ViewModels.Commands
{
    public class NavigationCommandFactory : INavigationCommandFactory
    {
        private readonly IUIBackStackMainThreadEventSource _backStackMainThreadEventSource;
        private readonly INavigationService _navigationService;

        public NavigationCommandFactory(IUIBackStackMainThreadEventSource backStackMainThreadEventSource, INavigationService navigationService)
        {
            _backStackMainThreadEventSource = backStackMainThreadEventSource;
            _navigationService = navigationService;
        }

        public INavigationCommand Create(Action execute, Func<bool> canExecute) =>
            new NavigationRelayCommand(execute, canExecute, _backStackMainThreadEventSource, _navigationService);

        public INavigationCommand Create(Action execute) =>
            new NavigationRelayCommand(execute, _backStackMainThreadEventSource, _navigationService);

        /// <summary>
        /// The push is deferred inside a lambda: viewModelType and parameter are captured now and
        /// used only when the command executes.
        /// </summary>
        public INavigationCommand Create(Type viewModelType, object parameter = null) =>
            new NavigationRelayCommand(() => _navigationService.Push(viewModelType, parameter), _backStackMainThreadEventSource, _navigationService);

        /// <summary>
        /// Same as the overload above but with a canExecute guard, and here parameter has no
        /// default, so callers must pass it.
        /// </summary>
        public INavigationCommand Create(Type viewModelType, Func<bool> canExecute, object parameter) =>
            new NavigationRelayCommand(() => _navigationService.Push(viewModelType, parameter), canExecute, _backStackMainThreadEventSource, _navigationService);
    }
}
