/*
 * Marker interface for broker selector view models; it declares nothing.
 */
namespace Mobile.ViewModels.CreateAccount
{
    public interface IBrokerSelectorViewModel
    {
    }
}
