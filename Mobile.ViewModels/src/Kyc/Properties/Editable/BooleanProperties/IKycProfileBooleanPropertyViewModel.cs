
/*
 * Narrows the editable property view model contract to a bool value, adding no members.
 */
namespace Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties
{
    public interface IKycProfileBooleanPropertyViewModel : IKycProfileEditablePropertyViewModel<bool>
    {
    }
}
