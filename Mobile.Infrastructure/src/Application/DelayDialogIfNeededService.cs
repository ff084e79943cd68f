/*
 * Shows a message box immediately when every condition in CanShowDialog holds; otherwise it stores
 * the request as one cached dialog and subscribes to four readiness and navigation events. Each of
 * those events only starts the async operation created in the constructor. That operation rechecks
 * the cache and the conditions, detaches the handlers, shows the dialog and then clears the cache.
 * Dispose detaches the handlers and disposes the operation.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.AgreementConfirmation;
using Mobile.Domain.Async;
using Mobile.Domain.Broker;
using Mobile.Domain.Repositories.Account;
using Mobile.Infrastructure.Services.UsaResidency;
using Mobile.Infrastructure.Services.WhatsNew;
using Mobile.ViewModels.Services.Dialogs;
using Core.Tools.Extensions;
using System.Linq;
using Mobile.Domain.Application.Ready;
using Mobile.ViewModels.Services.Navigation;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Application
{
    [Export(InstanceKind.Single, typeof(IDelayDialogIfNeededService))]
    public class DelayDialogIfNeededService : IDelayDialogIfNeededService, IDisposable
    {
        /// <summary>
        /// Captured arguments of a postponed ShowMessageBoxAsync call.
        /// </summary>
        private record DialogInfo(string Title, string Content, string Button);
        
        private readonly IAgreementConfirmationRepository _agreementConfirmationRepository;
        private readonly IBrokerIsSuspendedProvider _brokerIsSuspendedProvider;
        private readonly IDialogService _dialogService;
        private readonly IWhatsNewService _whatsNewService;
        private readonly ILoginableLinkedAccountRepository _loginableLinkedAccountRepository;
        private readonly INavigationService _navigationService;
        private readonly IUsaResidentConfirmationService _usaResidentConfirmationService;
        /// <summary>
        /// Wraps the cancellable TryShowCachedDialog overload; event handlers start it rather than
        /// showing the dialog themselves.
        /// </summary>
        private readonly ISingularAsyncOperation _tryShowDialogsAsyncOperation;
        /// <summary>
        /// Holds at most one postponed dialog, and null means nothing is waiting. Each deferred
        /// call overwrites it, and it is cleared only after the dialog has been shown.
        /// </summary>
        private DialogInfo? _cachedDialog;

        public DelayDialogIfNeededService(IDialogService dialogService,
            IWhatsNewService whatsNewService,
            IUsaResidentConfirmationService usaResidentConfirmationService,
            IAgreementConfirmationRepository agreementConfirmationRepository,
            ILoginableLinkedAccountRepository loginableLinkedAccountRepository,
            INavigationService navigationService, 
            IBrokerIsSuspendedProvider brokerIsSuspendedProvider,
            ISingularAsyncOperationFactory singularAsyncOperationFactory)
        {
            _dialogService = dialogService;
            _whatsNewService = whatsNewService;
            _usaResidentConfirmationService = usaResidentConfirmationService;
            _agreementConfirmationRepository = agreementConfirmationRepository;
            _loginableLinkedAccountRepository = loginableLinkedAccountRepository;
            _navigationService = navigationService;
            _brokerIsSuspendedProvider = brokerIsSuspendedProvider;

            _tryShowDialogsAsyncOperation = singularAsyncOperationFactory.Create(nameof(DelayDialogIfNeededService), TryShowCachedDialog);
        }
        
        public async Task ShowMessageBoxAsync(string title, string content, string button, IPublicCancellationToken cancellationToken)
        {
            // When the dialog can be shown now the caller awaits it; otherwise the call returns at
            // once without waiting for the deferred display.
            if (CanShowDialog())
            {
                await _dialogService.ShowMessageBoxAsync(title, content, button, cancellationToken);
            }
            else
            {
                // Replaces any earlier cached dialog, so only the latest postponed request is ever
                // shown.
                _cachedDialog = new DialogInfo(title, content, button);
                SubscribeToEvents();
            }
        }

        private void SubscribeToEvents()
        {
            // Detaching first keeps repeated deferrals from attaching each handler more than once.
            UnsubscribeFromEvents();
            
            _agreementConfirmationRepository.IsReadyChanged += TryShowCachedDialog;
            _usaResidentConfirmationService.IsReadyChanged += TryShowCachedDialog;
            _loginableLinkedAccountRepository.Accounts.Changed += TryShowCachedDialog;
            _navigationService.NavigationEnded += TryShowCachedDialog;
        }
        
        private void UnsubscribeFromEvents()
        {
            _agreementConfirmationRepository.IsReadyChanged -= TryShowCachedDialog;
            _usaResidentConfirmationService.IsReadyChanged -= TryShowCachedDialog;
            _loginableLinkedAccountRepository.Accounts.Changed -= TryShowCachedDialog;
            _navigationService.NavigationEnded -= TryShowCachedDialog;
        }

        /// <summary>
        /// Parameterless overload that matches the event signatures; it starts the operation with a
        /// null argument.
        /// </summary>
        private void TryShowCachedDialog()
            => _tryShowDialogsAsyncOperation.Start(null);

        private async Task TryShowCachedDialog(IPublicCancellationToken cancellationToken)
        {
            // Events can arrive when nothing is queued or after the cached dialog was already
            // shown, so this exits quietly.
            if (_cachedDialog is null)
                return;

            if (!CanShowDialog())
                return;

            // Handlers are removed before awaiting so that events raised while the box is open
            // cannot start a second display of the same cached dialog.
            UnsubscribeFromEvents();

            await _dialogService.ShowMessageBoxAsync(_cachedDialog.Title,
                _cachedDialog.Content,
                _cachedDialog.Button,
                cancellationToken);

            // Reached only when the await completes normally; if showing throws, the dialog stays
            // cached with no handlers attached until the next deferral subscribes again.
            _cachedDialog = null;
        }

        /// <summary>
        /// All six checks must pass: the broker is not suspended, residency confirmation is ready,
        /// the what's-new screen has been shown, agreements are ready, no NotificationNeeded
        /// agreement is pending, and at least one loginable linked account exists.
        /// </summary>
        private bool CanShowDialog()
        {
            if (_brokerIsSuspendedProvider.IsCurrentBrokerSuspended())
                return false;

            if (!_usaResidentConfirmationService.IsReady)
                return false;

            if (!_whatsNewService.IsScreenShown)
                return false;
            
            if (!_agreementConfirmationRepository.IsReady)
                return false;
            
            if (_agreementConfirmationRepository.GetAgreementsForConfirmation().Any(agreementType => agreementType == AgreementType.NotificationNeeded))
                return false;
                
            if (_loginableLinkedAccountRepository.Accounts.IsEmpty())
                return false;
            
            return true;
        }

        public void Dispose()
        {
            UnsubscribeFromEvents();
            _tryShowDialogsAsyncOperation.Dispose();
        }
    }
}
