/*
 * Bindable surface of the email-confirmation panel: the confirmed flag, texts, error and the
 * send-link command, with change notification and disposal.
 */
namespace Mobile.ViewModels.Accounts.EmailConfirmation
{
    using System;
    using System.ComponentModel;
    using Core.Binding.Core;

    public interface IEmailConfirmationViewModel : INotifyPropertyChanged, IDisposable
    {
        IMobileCommand SendConfirmationLinkCommand { get; }
        string SendConfirmationLinkButtonTitle { get; }
        string InformationText { get; }
        string ErrorMessage { get; }
        bool IsEmailConfirmed { get; }
    }
}
