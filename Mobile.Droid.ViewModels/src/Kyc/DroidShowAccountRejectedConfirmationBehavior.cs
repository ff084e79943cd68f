/*
 * Watches the KYC profile and, whenever it changes, reruns a check that may show the
 * account-rejected notification. The check itself is the shared ShowNotificationIfNeeded in
 * ShowAccountRejectedConfirmationInternalBehavior. This class only supplies its dependencies and
 * drives it through a named singular async operation. The operation is started once at
 * construction and again on each profile update, and Dispose unsubscribes before disposing the
 * operation.
 */
using Core.Tools.Cancellation;
using Mobile.Domain.CId.ProfileManagement;
using Mobile.Domain.Async;
using Mobile.Domain.Account;
using Mobile.Domain.ProfileManagement;
using Mobile.ViewModels.Dialogs.ProjectRejectedDialog;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.Droid.ViewModels.Kyc
{
    public class DroidShowAccountRejectedConfirmationBehavior : IShowAccountRejectedConfirmationBehavior
    {
        private readonly IDialogService _dialogService;
        private readonly IKycProfileRepository _kycProfileRepository;
        private readonly IKycSettingsProvider _kycSettingsProvider;
        private readonly IProfileRejectedDialogService _profileRejectedDialogService;
        private readonly ISingularAsyncOperation _singularAsyncOperation;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

        public DroidShowAccountRejectedConfirmationBehavior(
            IKycProfileRepository kycProfileRepository,
            ISingularAsyncOperationFactory singularAsyncOperationFactory,
            ITradingAccountInfoRepository tradingAccountInfoRepository,
            IKycSettingsProvider kycSettingsProvider,
            IDialogService dialogService,
            IProfileRejectedDialogService profileRejectedDialogService)
        {
            _kycProfileRepository = kycProfileRepository;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _dialogService = dialogService;
            _profileRejectedDialogService = profileRejectedDialogService;
            _kycSettingsProvider = kycSettingsProvider;
            
            // The operation is assigned before the Updated subscription below, so RestartOperation
            // always finds the field set when an update calls it.
            _singularAsyncOperation = singularAsyncOperationFactory.Create(nameof(DroidShowAccountRejectedConfirmationBehavior), ShowNotificationIfNeeded);

            _kycProfileRepository.KycProfile.Updated += RestartOperation;

            // Runs the check once right away, so a profile already present at construction is
            // handled without waiting for an update.
            RestartOperation();
        }

        private void RestartOperation() => _singularAsyncOperation.Start();

        private System.Threading.Tasks.Task ShowNotificationIfNeeded(IPublicCancellationToken publicCancellationToken) =>
            ShowAccountRejectedConfirmationInternalBehavior.ShowNotificationIfNeeded(_kycProfileRepository, _profileRejectedDialogService, _kycSettingsProvider, _tradingAccountInfoRepository, _dialogService, publicCancellationToken);
        
        /// <summary>
        /// Unsubscribing first means a later profile update cannot call Start on the operation once
        /// it has been disposed.
        /// </summary>
        public void Dispose()
        {
            _kycProfileRepository.KycProfile.Updated -= RestartOperation;
            _singularAsyncOperation.Dispose();
        }
    }
}
