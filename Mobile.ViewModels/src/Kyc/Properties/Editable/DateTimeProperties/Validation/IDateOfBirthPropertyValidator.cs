/*
 * A validator contract with no members beyond IAbstractValidator, used for the date-of-birth
 * field.
 */
namespace Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties.Validation
{
    public interface IDateOfBirthPropertyValidator : Mobile.ViewModels.Validation.IAbstractValidator
    {
    }
}
