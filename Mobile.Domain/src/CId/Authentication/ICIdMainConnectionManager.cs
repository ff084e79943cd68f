/*
 * Declares the manager of the main CId connection, joining its status and communicator with the
 * login lifecycle. Each sign-in and sign-up call returns a typed result task. LoggedIn, LoginError
 * and ProfileUpdated events are declared for listeners, and LoggedInUser gives the current
 * profile.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Disposables;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Extensions;
using Mobile.Domain.Promises;
using Mobile.Domain.ValueSources;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Mobile.Domain.CId.Authentication
{
    public interface ICIdMainConnectionManager : ICIdMainConnectionStatusProvider, ICIdCommunicator
    {
        event Action<CIdLoggedInEventArgs> LoggedIn;
        event Action<Error> LoginError;
        event Action ProfileUpdated;
        event Action<long> VerifyCreatedAccountIsReadyRequested;
        /// <summary>
        /// The returned IDisposable stands for the registration; each callback receives the typed
        /// response and a string.
        /// </summary>
        IDisposable RegisterCallback<TResponse>(Action<TResponse, string> callback);
        Task<CIdTokenAuthenticationResult> LoginWithToken(string authToken);
        Task<CIdTokenAuthenticationResult> LoginWithOAuthTokenAsync(string externalToken, IPublicCancellationToken cancellationToken);
        /// <summary>
        /// keepLoggedIn is passed per call, as it is for the external-token sign-in.
        /// </summary>
        Task<CIdCredentialsAuthenticationResult> SignInWithCredentials(string login, string password, bool keepLoggedIn);
        Task<CIdSignUpResult> SignUp(string email, string password, bool reconnectAutomatically);
        Task<CIdExternalTokenAuthenticationResult> SignInWithExternalToken(string externalToken, ExternalTokenType externalTokenType, bool keepLoggedIn);
        void VerifyCreatedAccountIsReadyAndSetAsDesired(long cidTraderAccountId);
        Task LogOut();
        /// <summary>
        /// Synchronous and takes an explicit reason, while LogOut returns a task and takes none.
        /// </summary>
        void Disconnect(DisconnectReason disconnectReason);
        IVariableValueSource<ICIdConnectionStatus> Status { get; }
        /// <summary>
        /// Declared nullable, so callers must handle null.
        /// </summary>
        ICIdUserProfile? LoggedInUser { get; }
    }
}
