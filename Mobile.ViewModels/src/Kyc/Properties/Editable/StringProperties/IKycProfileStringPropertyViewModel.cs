/*
 * An editable string-valued KYC property that also reports which StringPropertyKind it is.
 */
namespace Mobile.ViewModels.Kyc.Properties.Editable.StringProperties
{
    public interface IKycProfileStringPropertyViewModel : IKycProfileEditablePropertyViewModel<string>
    {
        StringPropertyKind Kind { get; }
    }
}
