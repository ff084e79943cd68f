/*
 * Single entry point for connection actions. CId login (by token, external token or credentials),
 * sign-up and logout run as tasks. Trading-server login with a created or existing account returns
 * promises instead. It also disconnects or resets the server connection and exposes the server and
 * CId status providers, so callers can watch what these calls lead to.
 */
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Promises;
using System;
using System.Threading.Tasks;

namespace Mobile.Domain.Connection
{
    public interface IConnectionManager
    {
        void DisconnectFromCId(DisconnectReason disconnectReason);
        void ResetServerConnection();
        void ReconnectToAnotherAccountIfNeeded(long removedAccountId);
        void DisconnectFromServer(DisconnectReason disconnectReason);
        IPromise<AuthenticationActionResult> LoginToServerWithCreatedAccount(Mobile.Domain.CId.Account.ICIdTraderAccount cIdTraderAccount);
        IPromise<AuthenticationActionResult> LoginToServerWithExistingAccount(Mobile.Domain.CId.Account.ICIdTraderAccount cIdTraderAccount);
        Task<CIdTokenAuthenticationResult> LoginToCId(string authToken);
        Task<CIdExternalTokenAuthenticationResult> LoginToCIdWithExternalToken(string externalToken, ExternalTokenType externalTokenType, bool keepLoggedIn);
        Task<CIdCredentialsAuthenticationResult> LoginToCIdWithCredentials(string login, string password, bool keepLoggedIn);
        Task<CIdSignUpResult> SignUpToCId(string email, string password, bool reconnectAutomatically);
        Task LogOutFromCId(DisconnectReason reason);
        IServerConnectionStatusProvider Server { get; }
        ICIdMainConnectionStatusProvider CId { get; }
    }
}
