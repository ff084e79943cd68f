/*
 * Validates the email text in the forgot-password dialog by passing it to the injected email
 * validator and returning that validator's message unchanged.
 */
using Core.Container.Attributes;

namespace Mobile.ViewModels.Validation.Dialogs
{
    /// <summary>
    /// Exported under its concrete type rather than the dialog validator interface.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(ForgotPasswordDialogEmailValidator))]
    public class ForgotPasswordDialogEmailValidator : IDialogTextValidator
    {
        private readonly IEmailValidator _emailValidator;

        public ForgotPasswordDialogEmailValidator(IEmailValidator emailValidator)
        {
            _emailValidator = emailValidator;
        }

        public string GetErrorMessage(string value) =>
            _emailValidator.TryToGetErrorMessage(value);
    }
}
