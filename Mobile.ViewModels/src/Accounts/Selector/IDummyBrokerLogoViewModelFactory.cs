/*
 * Creates a logo view model that is not tied to any account, given only its visibility.
 */
namespace Mobile.ViewModels.Accounts.Selector
{
    public interface IDummyBrokerLogoViewModelFactory
    {
        IBrokerLogoViewModel Create(bool isVisible);
    }
}
