/*
 * Builds logo view models from an account, from an account with explicit visibility, or from a
 * broker's simplified name and title.
 */
namespace Mobile.ViewModels.Accounts.Selector
{
    using Domain.CId.Account;

    public interface IBrokerLogoViewModelFactory
    {
        IBrokerLogoViewModel Create(ICIdTraderAccount cIdTraderAccount);
        IBrokerLogoViewModel Create(ICIdTraderAccount cIdTraderAccount, bool isVisible);
        IBrokerLogoViewModel Create(string immutableSimplifiedName, string brokerTitle);
    }
}
