/*
 * Formats an account into display texts of several lengths: a title, short details, long details
 * that include a caller-supplied broker short title, and a variant for copying.
 */
namespace Mobile.ViewModels.Accounts.Selector
{
    using Domain.CId.Account;

    public interface ICIdTraderAccountDisplayTextProvider
    {
        string GetTitleText(ICIdTraderAccount cIdTraderAccount);
        string GetShortDetailsText(ICIdTraderAccount cIdTraderAccount);
        string GetLongDetailsText(ICIdTraderAccount cIdTraderAccount, string brokerShortTitle);
        string GetDetailsTextForCopy(ICIdTraderAccount cIdTraderAccount);
    }
}
