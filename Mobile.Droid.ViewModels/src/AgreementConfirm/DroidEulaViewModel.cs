/*
 * Backs the screen that asks the user to accept an updated EULA. The constructor takes a
 * dialog-postpone handle, and Dispose releases it, so it is held for the screen's whole lifetime.
 * The acknowledge command asks the agreement repository to confirm the EULA and disables itself
 * while that runs. It then re-reads the list of agreements still awaiting confirmation and closes
 * the screen only when the EULA is no longer in that list. The details command opens the
 * configured terms link in the system browser. Dispose cancels any pending confirmation, then
 * disposes both commands and the postpone handle.
 */
using System;
using Mobile.Domain.AgreementConfirmation;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Extensions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Dialogs;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Navigation;
using System.Linq;
using Core.Tools.Cancellation;
using Core.Binding.Core;

namespace Mobile.Droid.ViewModels.AgreementConfirm
{
    public class DroidEulaViewModel : ViewModel, IDroidEulaViewModel
    {
        public string AnalyticScreenId { get; } = @"Eula";


        private readonly IAgreementConfirmationRepository _agreementConfirmationRepository;
        private readonly IDisposable _dialogsPostponedOperation;
        private readonly INavigationService _navigationService;
        private readonly IPrivateCancellationToken _privateCancellationToken;

        private bool _isInProgress;

        public DroidEulaViewModel(
            IDialogPostponeService dialogPostponeService,
            INavigationService navigationService,
            IBuildConfiguration buildConfiguration,
            IBrowserService browserService,
            IAgreementConfirmationRepository agreementConfirmationRepository,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _navigationService = navigationService;
            _agreementConfirmationRepository = agreementConfirmationRepository;
            _privateCancellationToken = privateCancellationTokenFactory.Create();

            // The handle is released only in Dispose, so dialogs stay postponed for as long as
            // this view model is not disposed.
            _dialogsPostponedOperation = dialogPostponeService.PostponeDialogs();

            MoreDetailsCommand = new MobileRelayCommand(
                () => browserService.OpenSystemPreferredBrowser(buildConfiguration.ShareTermsLink),
                null,
                true);

            // Can-execute reads _isInProgress, so the button is disabled from the start of a
            // confirmation until the repository has been re-checked. RaiseCanExecuteChanged has to
            // follow each change of the flag, or the bound button keeps its old state.
            AcknowledgeAndContinueCommand = new MobileRelayCommand(
                AcknowledgeAndContinueCommandExecute, () => !_isInProgress, true);
        }

        public string Title => LocalizedStrings.MobileStrings.AgreementConfirm_OurEulaForMiriNexHasBeenUpdated;

        public IMobileCommand MoreDetailsCommand { get; }

        public IMobileCommand AcknowledgeAndContinueCommand { get; }

        /// <summary>
        /// The method is async void, so the command does not await it and cannot observe when it
        /// finishes.
        /// </summary>
        private async void AcknowledgeAndContinueCommandExecute()
        {
            // When the repository is not ready, the tap is ignored before the progress flag is
            // set, so the button stays enabled and can be pressed again.
            if (_agreementConfirmationRepository.IsNotReady())
            {
                return;
            }

            _isInProgress = true;
            AcknowledgeAndContinueCommand.RaiseCanExecuteChanged();

            // The call uses the private token, which Dispose cancels, so leaving the screen
            // mid-request ends the wait. The call's result is not read; success is judged
            // afterwards from the repository's pending list.
            await _agreementConfirmationRepository
                .ConfirmAgreementAsync(AgreementType.Eula, _privateCancellationToken.PublicToken)
                .HandleCancellation();

            // The check runs whatever the outcome of the confirmation. For example, if the EULA is
            // still pending after a failed or cancelled call, the flag is reset and the screen
            // stays open for another try.
            bool isEulaConfirmed = IsEulaConfirmed(_agreementConfirmationRepository);

            _isInProgress = false;
            AcknowledgeAndContinueCommand.RaiseCanExecuteChanged();

            if (isEulaConfirmed)
            {
                _navigationService.TryDisposeAndClose(this);
            }
        }

        private static bool IsEulaConfirmed(IAgreementConfirmationRepository agreementConfirmationRepository)
        {
            // Confirmed means absent from the pending list, so an empty list also counts as
            // confirmed.
            return !agreementConfirmationRepository.GetAgreementsForConfirmation().Contains(AgreementType.Eula);
        }

        public void Dispose()
        {
            // Cancelling first stops any in-flight confirmation before the commands it updates are
            // disposed.
            _privateCancellationToken.Cancel();
            MoreDetailsCommand.Dispose();
            AcknowledgeAndContinueCommand.Dispose();
            _dialogsPostponedOperation.Dispose();
        }
    }
}
