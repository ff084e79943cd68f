/*
 * Checks a date property against a minimum age and supplies the matching error message.
 */
namespace Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties.Validation
{
    public interface IKycProfileMinAgeValidator
    {
        string ErrorMessage { get; }
        bool HasError(IKycProfileDatePropertyViewModel viewModel);
    }
}
