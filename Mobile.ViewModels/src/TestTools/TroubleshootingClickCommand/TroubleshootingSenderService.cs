/*
 * Shows a modal confirmation asking the user to submit troubleshooting information. On
 * confirmation it writes an error-level log entry with a fixed message, and builds whose
 * configuration enables test tools also get a toast. The last show time is kept in a field of a
 * singleton, so the time check applies across all callers.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Application.Configuration;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Time;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.TestTools.TroubleshootingClickCommand
{
    [Export(InstanceKind.Singleton, typeof(ITroubleshootingSenderService))]
    public class TroubleshootingSenderService : ITroubleshootingSenderService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(TroubleshootingSenderService));
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IDialogService _dialogService;
        private readonly TimeSpan _showTimeout = TimeSpan.FromSeconds(0);
        private readonly ILocalTimeService _localTimeService;
        private readonly IToastService _toastService;
        private DateTime? _lastShowTime;

        public TroubleshootingSenderService(
            ILocalTimeService localTimeService,
            IDialogService dialogService,
            IToastService toastService,
            IBuildConfiguration buildConfiguration)
        {
            _localTimeService = localTimeService;
            _dialogService = dialogService;
            _toastService = toastService;
            _buildConfiguration = buildConfiguration;
        }

        public async Task ShowDialogAndSendTroubleshootingInformationOnOK(IPublicCancellationToken cancellationToken)
        {
            // Returns without showing anything when the previous show was less than _showTimeout
            // ago. The time is recorded before the dialog is awaited, so it marks when the dialog
            // opened, not when it closed.
            if (_lastShowTime.HasValue && _localTimeService.LocalUtcNow - _lastShowTime.Value < _showTimeout) return;

            _lastShowTime = _localTimeService.LocalUtcNow;
            var result =
                await _dialogService.ShowModalConfirmationAsync(
                    MobileStrings.Troubleshooting_Title,
                    MobileStrings.Troubleshooting_ByPressingSubmitButtonYouWillSendTroubleshootingInformationToTheSupportTeam_,
                    MobileStrings.Troubleshooting_Submit,
                    MobileStrings.Cancel,
                    cancellationToken);
            // Any result other than a success carrying true ends here, with no log entry and no
            // toast.
            if (!result.SucceededWith(true)) return;

            // This fixed-text log entry is the only action taken on confirmation, apart from the
            // optional toast.
            _logger.Error("Troubleshooting information");
            // Casts the build configuration to IShowDevelopmentFeatures to read ShowTestTools. The
            // toast appears only when that flag is set.
            if (((IShowDevelopmentFeatures)_buildConfiguration).ShowTestTools) _toastService.ShowSingleToast("Troubleshooting was sent.");
        }
    }
}
