/*
 * Validator contract for the contact form that adds nothing to IAbstractValidator.
 */
namespace Mobile.ViewModels.Settings.ContactForm
{
    public interface IContactFormViewModelValidator : Mobile.ViewModels.Validation.IAbstractValidator
    {
    }
}
