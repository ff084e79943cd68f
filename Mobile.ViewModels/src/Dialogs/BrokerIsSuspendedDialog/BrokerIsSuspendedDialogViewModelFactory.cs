/*
 * Creates a new suspended-broker dialog view model on every call and keeps no state of its own.
 */
using Core.Container.Attributes;

namespace Mobile.ViewModels.Dialogs.BrokerIsSuspendedDialog
{
    [Export(typeof(IBrokerIsSuspendedDialogViewModelFactory))]
    public sealed class BrokerIsSuspendedDialogViewModelFactory : IBrokerIsSuspendedDialogViewModelFactory
    {
        /// <summary>
        /// The subtitle argument is stored as the dialog's Content.
        /// </summary>
        public IBrokerIsSuspendedDialogViewModel Create(string title, string subtitle)
        {
            return new BrokerIsSuspendedDialogViewModel(title, subtitle);
        }
    }
}
