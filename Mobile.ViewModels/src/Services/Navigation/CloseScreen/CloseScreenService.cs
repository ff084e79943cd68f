/*
 * Closes one full-screen view model at most once. Initialize must set the target before the first
 * Close call. After that, Close passes the target to TryDisposeAndClose, and any later Close call
 * returns without doing anything.
 */
using Mobile.ViewModels.Base;
using System;

namespace Mobile.ViewModels.Services.Navigation.CloseScreen
{
    public sealed class CloseScreenService : ICloseScreenService
    {
        private readonly INavigationService _navigationService;
        private bool _isClosed;
        private INavigatableViewModel _navigatableViewModel;

        public CloseScreenService(INavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        public void Initialize(INavigatableViewModel fullScreenViewModel)
        {
            _navigatableViewModel = fullScreenViewModel;
        }

        public void Close()
        {
            // Calling Close before Initialize is a usage error and throws.
            if (_navigatableViewModel == null)
            {
                throw new InvalidOperationException("CloseScreenService is not initialized yet");
            }

            if (_isClosed)
            {
                return;
            }

            _navigationService.TryDisposeAndClose(_navigatableViewModel);
            // The flag is set only after the call returns, so if TryDisposeAndClose throws, a
            // later Close tries again. Calling Initialize again does not reset this flag.
            _isClosed = true;
        }
    }
}
