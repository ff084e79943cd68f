/*
 * Backs the contact form page, where the user enters an email, a comment and a consent flag. The
 * validator checks each field on every property change, and the send command is enabled only while
 * there are no errors. Each field's change callback raises CanExecuteChanged so the command
 * re-reads HasErrors. A successful send shows a confirmation dialog, then disposes and closes the
 * page.
 */
using System;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Tasks;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Settings.ContactForm
{
    [Export(InstanceKind.Transient, typeof(ContactFormViewModel))]
    public class ContactFormViewModel : PageViewModelBase, IContactFormViewModel
    {
        private readonly IMobileThreadSafeField<string> _comment;
        private readonly IMobileThreadSafeField<bool> _consent;
        private readonly IContactFormService _contactFormService;
        private readonly IDialogService _dialogService;
        private readonly IMobileThreadSafeField<string> _email;
        private readonly INavigationService _navigationService;

        public ContactFormViewModel(IDialogService dialogService, INavigationService navigationService, IMobileRelayCommandFactory commandFactory, IContactFormService contactFormService,
            IFactory<IContactFormViewModelValidator> validatorFactory, IValidationAdapterFactory validationAdapterFactory)
            : base(validatorFactory.Create(), validationAdapterFactory, ValidationMode.OnPropertyChanged)
        {
            _dialogService = dialogService;
            _navigationService = navigationService;
            _contactFormService = contactFormService;

            // Each callback runs when its field changes and funnels into
            // OnEditablePropertyChanged, so the send button's enabled state follows every edit.
            _email = MobileThreadSafeFields.CreateMutable<string>(this, OnEmailChanged);   
            _comment = MobileThreadSafeFields.CreateMutable<string>(this, OnCommentChanged);
            _consent = MobileThreadSafeFields.CreateMutable<bool>(this, OnConsentChanged);

            SendCommand = commandFactory.Create(Send, () => !HasErrors);
            OpenPrivacyPolicyCommand = commandFactory.Create(OpenPrivacyPolicy);
            // Validating at construction sets HasErrors for the empty form. With the shown
            // validator, an empty email, an empty comment and false consent all fail, so Send
            // starts disabled.
            RefreshErrors();
        }

        public override string AnalyticScreenId => "ContactForm";

        public override string Title => MobileStrings.ContactUsTitle;

        public string Email
        {
            get => _email.Get();
            set => _email.Set(value, nameof(Email));
        }

        public string Comment
        {
            get => _comment.Get();
            set => _comment.Set(value, nameof(Comment));
        }

        public bool Consent
        {
            get => _consent.Get();
            set => _consent.Set(value, nameof(Consent));
        }

        public IMobileCommand SendCommand { get; }
        public IMobileCommand OpenPrivacyPolicyCommand { get; }

        private void OpenPrivacyPolicy() => _contactFormService.OpenPrivacyPolicy();

        private async void Send()
        {
            // Repeats the CanExecute condition so that no request is sent while any error remains.
            if (HasErrors)
                return;

            var result = await _contactFormService.SendAsync(Email, Comment);
            // Only an Ok result shows the dialog and closes the page. Any other result returns and
            // leaves the form open with its values kept.
            if (result is Ok)
            {
                await _dialogService.ShowDialogAsync(string.Empty, MobileStrings.MessageSent, MobileStrings.OK);
                // Closing waits until the dialog task completes, so the page is disposed only
                // after the message step ends.
                _navigationService.TryDisposeAndClose(this);
            }
        }

        private void OnEditablePropertyChanged() => SendCommand.RaiseCanExecuteChanged();
        private void OnConsentChanged() => OnEditablePropertyChanged();
        private void OnCommentChanged() => OnEditablePropertyChanged();
        private void OnEmailChanged() => OnEditablePropertyChanged();

        public override void Dispose()
        {
            // Base disposal runs first, then the fields and commands that this class created are
            // disposed.
            base.Dispose();

            _email.Dispose();
            _comment.Dispose();
            _consent.Dispose();
            SendCommand.Dispose();
            OpenPrivacyPolicyCommand.Dispose();
        }
    }
}
