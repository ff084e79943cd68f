/*
 * Shows the create-first-account dialog. Each call creates a fresh view model and hands it as
 * state to a singular async operation. That operation waits for dialog postponement to finish
 * before pushing the view model onto navigation. ShowDialog returns the view model's ResultTask at
 * once, so callers await the user's choice rather than the display. HideDialog cancels a pending
 * display and closes the dialog if it is the current top view model. Dispose tears down the
 * operation.
 */
using System;
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Async;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Dialogs.CreateFirstAccountInBrowserDialog
{
    [Export(typeof(ICreateFirstAccountInBrowserDialogService), InstanceKind.SingleInstance)]
    public class CreateFirstAccountInBrowserDialogService : ICreateFirstAccountInBrowserDialogService, IDisposable
    {
        private readonly IFactory<ICreateFirstAccountInBrowserDialogViewModel> _createFirstAccountInBrowserDialogViewModelFactory;
        private readonly IDialogPostponeService _dialogPostponeService;
        private readonly INavigationService _navigationService;
        private readonly ISingularAsyncOperation _showDialogAsyncOperation;
        private readonly ITopViewModelService _topViewModelService;

        public CreateFirstAccountInBrowserDialogService(INavigationService navigationService,
            ITopViewModelService topViewModelService,
            IDialogPostponeService dialogPostponeService,
            ISingularAsyncOperationFactory singularAsyncOperationFactory,
            IFactory<ICreateFirstAccountInBrowserDialogViewModel> createFirstAccountInBrowserDialogViewModelFactory)
        {
            _navigationService = navigationService;
            _topViewModelService = topViewModelService;
            _dialogPostponeService = dialogPostponeService;
            _createFirstAccountInBrowserDialogViewModelFactory = createFirstAccountInBrowserDialogViewModelFactory;

            // The operation runs ShowDialogInternal, receiving whatever Start was given as its
            // state.
            _showDialogAsyncOperation = singularAsyncOperationFactory.Create(nameof(CreateFirstAccountInBrowserDialogService), ShowDialogInternal);
        }

        public Task<CreateFirstAccountInBrowserDialogResult> ShowDialog()
        {
            var viewModel = _createFirstAccountInBrowserDialogViewModelFactory.Create();

            _showDialogAsyncOperation.Start(viewModel);
            // The task completes from the view model's commands, or is canceled when the view
            // model is disposed.
            return viewModel.ResultTask;
        }

        public void HideDialog()
        {
            _showDialogAsyncOperation.Cancel();

            // Only a dialog that is the top navigatable view model is closed; a canceled,
            // not-yet-pushed one is handled in ShowDialogInternal.
            if (_topViewModelService.NavigatableViewModel is ICreateFirstAccountInBrowserDialogViewModel viewModel)
            {
                _navigationService.TryDisposeAndClose(viewModel);
            }
        }

        private async Task ShowDialogInternal(object state, IPublicCancellationToken cancellationToken)
        {
            // Cancellation is checked after this wait, so a HideDialog call during postponement
            // stops the push.
            await _dialogPostponeService.PostponeFinished();

            // Any state that is not the dialog view model ends the operation without pushing.
            if (!(state is ICreateFirstAccountInBrowserDialogViewModel viewModel))
            {
                return;
            }

            // Disposing the shown view model cancels its ResultTask, so a caller awaiting
            // ShowDialog sees cancellation instead of waiting forever.
            if (cancellationToken.IsCanceled)
            {
                (viewModel as IDisposable)?.Dispose();
                return;
            }

            _navigationService.Push(viewModel);
        }

        public void Dispose()
        {
            _showDialogAsyncOperation.Dispose();
        }
    }
}
