/*
 * Asks the user to confirm leaving the app and, on yes, saves persisted state and then kills the
 * app on the UI thread. The constructor wraps ShowConfirmation in a singular async operation,
 * which Start runs and Dispose disposes. The constructor asserts that it runs on the main thread.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application;
using Mobile.Domain.Async;
using Mobile.Domain.Persistence;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Services.Navigation
{
    [Export(InstanceKind.MemberPerInstance, typeof(IConfirmApplicationExitService))]
    public sealed class ConfirmApplicationExitService : IConfirmApplicationExitService
    {
        private readonly IDialogService _dialogService;
        private readonly IKillApplicationService _killApplicationService;
        private readonly IPersistenceService _persistenceService;
        private readonly ISingularAsyncOperation _singularAsyncOperation;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ConfirmApplicationExitService));

        public ConfirmApplicationExitService(
            IDialogService dialogService,
            IUIThreadDispatcher uiThreadDispatcher,
            ISingularAsyncOperationFactory singularAsyncOperationFactory,
            IKillApplicationService killApplicationService,
            IPersistenceService persistenceService)
        {
            ThreadAssert.IsMain();

            _dialogService = dialogService;
            _uiThreadDispatcher = uiThreadDispatcher;
            _killApplicationService = killApplicationService;
            _persistenceService = persistenceService;
            _singularAsyncOperation = singularAsyncOperationFactory.Create(nameof(ConfirmApplicationExitService), ShowConfirmation);
        }

        public void Start()
        {
            _singularAsyncOperation.Start();
        }

        private async Task ShowConfirmation(IPublicCancellationToken arg)
        {
            var taskCompletionSource = new TaskCompletionSource<DialogResult<bool>>();
            // The dialog gets PublicCancellationToken.None rather than the operation's token
            // argument.
            taskCompletionSource.SetResult(await _dialogService.ShowConfirmationAsync(
                title: MobileStrings.ExitApplication,
                content: MobileStrings.AreYouSureYouWantToExitApplication,
                okButton: MobileStrings.Yes,
                cancelButton: MobileStrings.No,
                cancellationToken: PublicCancellationToken.None));
            var result = await taskCompletionSource.Task;

            // Logs either "Exit was confirmed" or "Exit was not confirmed".
            _logger.Info($"Exit was {(result.SucceededWith(true) ? string.Empty : "not ")}confirmed");

            // Only a dialog result that succeeded with true continues; a No answer or any other
            // outcome leaves the app running.
            if (!result.SucceededWith(true))
            {
                return;
            }

            _logger.Info("Saving mementoes before exit.");
            // Saving is awaited before the kill is dispatched, so the kill is reached only after
            // SaveAsync completes.
            await _persistenceService.SaveAsync();

            // The kill is queued on the UI thread at high priority and is given
            // PublicCancellationToken.None.
            await _uiThreadDispatcher.ExecuteAsync(() => _killApplicationService.KillApplication(), DispatcherPriority.High, PublicCancellationToken.None);
        }

        public void Dispose()
        {
            _singularAsyncOperation.Dispose();
        }
    }
}
