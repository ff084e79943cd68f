/*
 * Shared helpers for account display texts. The title shows the account name, or the login when
 * there is no name. Details helpers return the login only when a name exists, so the login never
 * appears twice. They also format leverage and flag limited-risk accounts.
 */
using Core.Tools.Extensions;
using Mobile.Domain.CId.Account;

namespace Mobile.ViewModels.Accounts.Selector;

public abstract class CIdTraderAccountDisplayTextProviderBase
{
    public string? GetTitleText(ICIdTraderAccount cIdTraderAccount)
    {
        return GetAccountNameOrLogin(cIdTraderAccount);
    }

    private static string? GetAccountNameOrLogin(ICIdTraderAccount cIdTraderAccount)
    {
        // A null or empty name falls back to the login, so the title is never a missing name.
        if (!cIdTraderAccount.AccountName.HasChars())
        {
            return cIdTraderAccount.TraderLogin.ToString();
        }
        return cIdTraderAccount.AccountName;
    }

    protected static string GetFormattedLeverage(ICIdTraderAccount cIdTraderAccount)
    {
        // For example, Leverage 100 gives "1:100".
        return $"1:{cIdTraderAccount.Leverage}";
    }

    protected static string? GetLoginOrNull(ICIdTraderAccount cIdTraderAccount)
    {
        // This is the inverse of the title rule. When the name is missing, the title already shows
        // the login, so the details leave it out.
        return cIdTraderAccount.AccountName.HasChars() ? cIdTraderAccount.TraderLogin.ToString() : null;
    }

    protected static string? GetLimitedRiskOrNull(ICIdTraderAccount cIdTraderAccount)
    {
        return cIdTraderAccount.IsLimitedRisk ? "LR" : null;
    }
}
