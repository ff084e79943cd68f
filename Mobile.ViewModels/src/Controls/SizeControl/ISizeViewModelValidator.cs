/*
 * Validator for the size view model; it adds no members.
 */
namespace Mobile.ViewModels.Controls.SizeControl
{
    public interface ISizeViewModelValidator : Mobile.ViewModels.Validation.IAbstractValidator
    {
    }
}
