/*
 * Shows a blocking update-required confirmation once the app version is reported as unsupported,
 * then either sends the user to the platform store or kills the app. ShowDialog raises a flag and
 * starts a singular async operation that runs ShowConfirmation. Orientation changes and foreground
 * activation start that operation again, so the dialog comes back while the flag stays set. When
 * the build configuration disables the version consistency check, no operation is created and no
 * events are subscribed, so ShowDialog only sets the flag.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Application;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Async;
using Mobile.Domain.Services;
using Mobile.Infrastructure.Application.States;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using JetBrains.Annotations;
using Mobile.ViewModels.Services.DeviceOrientation;

namespace Mobile.Infrastructure.Monitors
{
    [UsedImplicitly]
    [Export(InstanceKind.SingleInstance, typeof(IShowDialogOnAppVersionMismatchService))]
    public class ShowDialogOnAppVersionMismatchService : IShowDialogOnAppVersionMismatchService, IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ShowDialogOnAppVersionMismatchService));
        private readonly IDeviceOrientationProvider _deviceOrientationProvider;
        private readonly IDialogService _dialogService;
        private readonly IForegroundApplicationState _foregroundApplicationState;
        private readonly IKillApplicationService _killApplicationService;
        private readonly IPlatformStoreService _platformStoreService;
        /// <summary>
        /// This is null when the version check is disabled, which is why every use goes through the
        /// null-conditional operator.
        /// </summary>
        private readonly ISingularAsyncOperation? _singularAsyncOperation;

        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        /// <summary>
        /// Set by the first ShowDialog call and never cleared. Once it is set, every later start of
        /// the operation shows the dialog again.
        /// </summary>
        private bool _needShowConfirmation;

        public ShowDialogOnAppVersionMismatchService(
            IDialogService dialogService,
            IKillApplicationService killApplicationService,
            IPlatformStoreService platformStoreService,
            IUIThreadDispatcher uiThreadDispatcher,
            IDeviceOrientationProvider deviceOrientationProvider,
            IForegroundApplicationState foregroundApplicationState,
            ISingularAsyncOperationFactory singularAsyncOperationFactory,
            IBuildConfiguration buildConfiguration)
        {
            _dialogService = dialogService;
            _killApplicationService = killApplicationService;
            _platformStoreService = platformStoreService;
            _uiThreadDispatcher = uiThreadDispatcher;
            _deviceOrientationProvider = deviceOrientationProvider;
            _foregroundApplicationState = foregroundApplicationState;

            if (!buildConfiguration.IsApplicationVersionConsistencyCheckEnabled)
            {
                return;
            }

            _singularAsyncOperation = singularAsyncOperationFactory.Create(
                nameof(ShowDialogOnAppVersionMismatchService),
                ShowConfirmation);

            // These handlers only restart the operation. Until ShowDialog sets the flag,
            // ShowConfirmation returns without showing anything.
            _deviceOrientationProvider.OrientationChanged += StartSingularOperation;
            _foregroundApplicationState.Activated += StartSingularOperation;
        }

        public void ShowDialog()
        {
            // Repeated calls are ignored once the flag is set. Showing the dialog again is driven
            // by the orientation and activation events instead.
            if (_needShowConfirmation)
            {
                return;
            }

            _needShowConfirmation = true;
            _singularAsyncOperation?.Start();
        }

        /// <summary>
        /// This adapter lets the parameterless start subscribe to OrientationChanged. The
        /// orientation value itself is ignored.
        /// </summary>
        private void StartSingularOperation(DeviceOrientation obj)
        {
            StartSingularOperation();
        }

        private void StartSingularOperation()
        {
            _singularAsyncOperation?.Start();
        }

        private async Task ShowConfirmation(IPublicCancellationToken cancellationToken)
        {
            if (!_needShowConfirmation)
            {
                return;
            }

            var shouldStartUpdateResult = await _dialogService
                .ShowModalConfirmationWithNavigationLockAsync(
                    MobileStrings.UpdateRequired,
                    MobileStrings.OldAppVersionIsNotSupportedAnymorePleaseUpdate,
                    MobileStrings.Update,
                    MobileStrings.CloseApp,
                    cancellationToken);

            // Only a successful result equal to true starts the update. Any other outcome closes
            // the app.
            if (shouldStartUpdateResult.SucceededWith(true))
            {
                UpdateApplication();
            }
            else
            {
                _logger.Info("Kill Application. Application version mismatch: update rejected");
                ExitApplication();
            }
        }

        private void ExitApplication()
        {
            // The kill is dispatched to the UI thread rather than run on whichever thread finished
            // the dialog.
            _uiThreadDispatcher.ExecuteAsync(() => { _killApplicationService.KillApplication(); });
        }

        private void UpdateApplication()
        {
            // The result of TryGoToStore is not checked, and the app is not killed on this path.
            _platformStoreService.TryGoToStore();
        }

        public void Dispose()
        {
            // Unsubscribing does no harm when the check was disabled and nothing was subscribed.
            _deviceOrientationProvider.OrientationChanged -= StartSingularOperation;
            _foregroundApplicationState.Activated -= StartSingularOperation;
            _singularAsyncOperation?.Dispose();
        }
    }
}
