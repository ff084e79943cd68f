/*
 * Asks the user once to acknowledge that an account could not be logged in to, and raises
 * Confirmed once they press OK. RequestConfirmation sets the pending flag, subscribes to
 * NavigationEnded and makes a first attempt. Each attempt is skipped while the back stack holds an
 * authentication or dialog view model, and is retried after every later navigation. The dialog
 * runs through a single async operation built in the constructor. Only a positive result clears
 * the flag, which raises Confirmed and removes the navigation handler.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Async;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Services;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.Services
{
    [Export(InstanceKind.SingleInstancePerApplication, new[] { typeof(IFirstAvailableAccountLoggedInService) })]
    public class FirstAvailableAccountLoggedInService : IFirstAvailableAccountLoggedInService
    {
        // Static, so every instance writes to the same class logger.
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(FirstAvailableAccountLoggedInService));
        private readonly IBackStackInformationService _backStackInformationService;
        private readonly IDialogService _dialogService;
        private readonly INavigationService _navigationService;
        // Wraps ShowConfirmation, so showing the dialog always goes through Start on this
        // operation rather than a direct call.
        private readonly ISingularAsyncOperation _showConfirmationOperation;
        // Backing field for NeedsConfirmation; it is true from RequestConfirmation until the user
        // confirms.
        private bool _needsConfirmation;

        public FirstAvailableAccountLoggedInService(IDialogService dialogService, IBackStackInformationService backStackInformationService,
            INavigationService navigationService, ISingularAsyncOperationFactory singularAsyncOperationFactory)
        {
            _dialogService = dialogService;
            _backStackInformationService = backStackInformationService;
            _navigationService = navigationService;
            _showConfirmationOperation = singularAsyncOperationFactory.Create(nameof(FirstAvailableAccountLoggedInService), ShowConfirmation);
        }

        public bool NeedsConfirmation
        {
            get => _needsConfirmation;
            // Only a change of value does anything, and only a true-to-false change raises
            // Confirmed. Setting false while already false raises nothing.
            private set
            {
                if (_needsConfirmation == value)
                {
                    return;
                }

                _needsConfirmation = value;
                if (!_needsConfirmation)
                {
                    Confirmed.Raise();
                }
            }
        }

        public void RequestConfirmation()
        {
            _logger.Info("Confirmation requested");
            // Set before the first attempt, because TryShowConfirmation returns at once while the
            // flag is false.
            NeedsConfirmation = true;
            // The handler stays attached while confirmation is pending, so a dialog blocked by the
            // current screen gets another chance after each navigation.
            SubscribeToEvents();
            TryShowConfirmation();
        }

        public event Action Confirmed;

        private void SubscribeToEvents()
        {
            _navigationService.NavigationEnded += TryShowConfirmation;
        }

        // Runs both directly and as the NavigationEnded handler. It returns early when nothing is
        // pending or an authentication or dialog view model is on the back stack.
        private void TryShowConfirmation()
        {
            if (!NeedsConfirmation)
            {
                _logger.Info("No need to show confirmation");
                return;
            }

            // While an authentication or dialog view model is anywhere on the back stack, showing
            // this modal is postponed until a later navigation.
            if (_backStackInformationService.ContainsAnyAssignableType(typeof(IAuthenticationViewModelBase)))
            {
                _logger.Info("On IAuthenticationViewModelBase screen");
                return;
            }

            if (_backStackInformationService.ContainsAnyAssignableType(typeof(IDialogViewModel)))
            {
                _logger.Info("On IDialogVM screen");
                return;
            }

            _showConfirmationOperation.Start();
        }

        // The OK button text is the positive choice, and the fourth argument is an empty string.
        private async Task ShowConfirmation(IPublicCancellationToken cancellationToken)
        {
            var dialogResult = await _dialogService
                .ShowModalConfirmationAsync(LocalizedStrings.MobileStrings.UnableToLogInToAccountTitle,
                    LocalizedStrings.MobileStrings.UnableToLogInToAccountText, LocalizedStrings.MobileStrings.OK, string.Empty, cancellationToken);
            // Any result other than success with true (for example, a cancelled token) leaves the
            // flag set and the handler attached, so the dialog can appear again after the next
            // navigation.
            if (dialogResult.SucceededWith(true))
            {
                // Clearing the flag raises Confirmed through the setter before the handler is
                // detached.
                NeedsConfirmation = false;
                UnsubscribeFromEvents();
            }
        }

        private void UnsubscribeFromEvents()
        {
            _navigationService.NavigationEnded -= TryShowConfirmation;
        }

        // Disposes the pending dialog operation and detaches from navigation, whether or not the
        // user has confirmed.
        public void Dispose()
        {
            _showConfirmationOperation.Dispose();
            UnsubscribeFromEvents();
        }
    }
}
