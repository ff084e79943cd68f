/*
 * A typed view of a list property that exposes the selection as TValue. Because the parameter is
 * covariant, a list of ICountry can be read as a list of object.
 */
namespace Mobile.ViewModels.Kyc.Properties.Selectable
{
    public interface IKycProfileListPropertyViewModel<out TValue> : IKycProfileListPropertyViewModel
    {
        TValue SelectedValue { get; }
    }
}
