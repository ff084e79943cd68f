/*
 * A read-only dialog view model for a suspended broker: the title and content are fixed when it is
 * built, the analytics screen id is constant, and both the cancel and submit commands return null.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Dialogs.Base;

namespace Mobile.ViewModels.Dialogs.BrokerIsSuspendedDialog
{
    public sealed class BrokerIsSuspendedDialogViewModel : ViewModel, IBrokerIsSuspendedDialogViewModel
    {
        public BrokerIsSuspendedDialogViewModel(string title, string content)
        {
            Title = title;
            Content = content;
        }

        public string Title { get; }

        public string Content { get; }

        public string AnalyticScreenId => "BrokerIsSuspendedDialog";

        public IAsyncMobileRelayCommand CancelCommand => null;

        public IAsyncMobileRelayCommand SubmitCommand => null;
    }
}
