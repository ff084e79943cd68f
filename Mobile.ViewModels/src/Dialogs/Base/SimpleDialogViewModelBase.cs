/*
 * Base for simple dialogs built on overridable steps: subclasses implement OnSubmit, OnCancel and
 * the title, and may restrict CanSubmit. Each command runs its step and then closes the dialog
 * through the navigation service.
 */
using System.Threading.Tasks;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Dialogs.Base
{
    public abstract class SimpleDialogViewModelBase : ViewModel, ISimpleDialogViewModel
    {
        private readonly INavigationService _navigationService;

        protected SimpleDialogViewModelBase(IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory, INavigationService navigationService)
        {
            _navigationService = navigationService;

            CancelCommand = asyncMobileRelayCommandFactory.Create(OnCancelInternal);
            // CanSubmit is handed to the command factory as the command's enabling condition.
            SubmitCommand = asyncMobileRelayCommandFactory.Create(OnSubmitInternal, CanSubmit);
        }

        public IAsyncMobileRelayCommand CancelCommand { get; }
        public IAsyncMobileRelayCommand SubmitCommand { get; }

        private async Task OnSubmitInternal()
        {
            // Close runs only after OnSubmit finishes; if OnSubmit throws, the dialog stays open.
            await OnSubmit();
            Close();
        }

        private Task OnCancelInternal()
        {
            OnCancel();
            Close();
            return Task.CompletedTask;
        }

        protected void Close() => _navigationService.TryDisposeAndClose(this);

        public abstract string AnalyticScreenId { get; }
        public abstract string Title { get; }

        protected abstract void OnCancel();
        protected abstract Task OnSubmit();

        protected virtual bool CanSubmit() => true;

        public virtual void Dispose()
        {
            CancelCommand.Dispose();
            SubmitCommand.Dispose();
        }
    }
}
