/*
 * Keeps login state: OnAuthenticated stores the auth token, auto-login flag, in-app token and user
 * profile, ClearValues clears stored values, and an event reports auto-login flag changes.
 */
using Mobile.Domain.CId.Account;
using Mobile.Domain.CId.Authentication;

namespace Mobile.Infrastructure.Server.Connection.CId
{
    public interface ICIdLoginPersistenceManager : ICIdLoginPersistenceService
    {
        void OnAuthenticated(string authToken, bool isAutoLoginNeededOnNextStart, string inAppToken, ICIdUserProfile userProfile);
        void ClearValues();
        bool TryGetInAppToken(out string inAppToken);
        bool IsAutoLoginNeededOnStart { get; }
        ICIdUserProfile UserProfile { get; }
        event System.Action IsAutoLoginNeededOnStartChanged;
    }
}
