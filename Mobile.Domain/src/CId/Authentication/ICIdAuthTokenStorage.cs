/*
 * Contract for storing, reading and clearing an auth token per trader account.
 */
using Mobile.Domain.CId.Account;

namespace Mobile.Domain.CId.Authentication;

public interface ICIdAuthTokenStorage
{
    void SetAuthToken(ICIdTraderAccount cIdTraderAccount, string authToken);
    string? GetAuthToken(ICIdTraderAccount cIdTraderAccount);
    void ClearAuthToken(ICIdTraderAccount cIdTraderAccount);
}
