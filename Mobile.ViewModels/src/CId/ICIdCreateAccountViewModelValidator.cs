/*
 * Validator contract that adds nothing beyond the shared abstract validator interface.
 */
namespace Mobile.ViewModels.CId
{
    public interface ICIdCreateAccountViewModelValidator : Mobile.ViewModels.Validation.IAbstractValidator
    {
    }
}
