/*
 * Sends a forgot-password request over a CId connection that is created once in the constructor
 * and owned by this instance. Each call asks IForgotCIdPasswordRequestFactory for the message,
 * then uses a connect promise from ICIdConnectPromiseFactory. After connecting, it sends the
 * message, turns the server result into a ForgotPasswordResult with a domain error code, and calls
 * Disconnect in OnCompleted. Dispose releases the connection.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.CId;
using Mobile.Domain.CId.ELRONEX;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Promises;
using Mobile.Domain.Promises.Requests;
using Mobile.Connection;
using Mobile.Infrastructure.Server.Connections.CId;
using Mobile.Infrastructure.Server.Extensions;
using System;

namespace Mobile.Infrastructure.CId
{
    [Export(InstanceKind.Instance, typeof(IForgotCIdPasswordService))]
    public sealed class ForgotCIdPasswordService : IForgotCIdPasswordService, IDisposable
    {
        private readonly ICIdConnection _cidConnection;
        private readonly ICIdConnectPromiseFactory _cIdConnectPromiseFactory;
        private readonly IForgotCIdPasswordRequestFactory _forgotCIdPasswordRequestFactory;
        
        public ForgotCIdPasswordService(
            IFactory<ICIdConnection> cidConnectionFactory,
            ICIdConnectPromiseFactory cIdConnectPromiseFactory,
            IForgotCIdPasswordRequestFactory forgotCIdPasswordRequestFactory)
        {
            _cIdConnectPromiseFactory = cIdConnectPromiseFactory;
            _forgotCIdPasswordRequestFactory = forgotCIdPasswordRequestFactory;

            // Every call made through this instance reuses this one connection.
            _cidConnection = cidConnectionFactory.Create();
        }

        public IPromise<ForgotPasswordResult> SendForgotPasswordRequestAsync(string emailOrPellaRo, IPublicCancellationToken cancellationToken)
        {
            var forgotPasswordRequest = _forgotCIdPasswordRequestFactory.Create(emailOrPellaRo);
            return RunRequestAsync(forgotPasswordRequest, cancellationToken);
        }

        private IPromise<ForgotPasswordResult> RunRequestAsync(object request, IPublicCancellationToken cancellationToken)
        {
            // The steps run in order: connect, send the message, convert the ServerResult, and
            // finally disconnect. OnFailedToConnect supplies a ServerResult for the connect
            // outcome instead of the sent request.
            return _cIdConnectPromiseFactory.Create(_cidConnection, cancellationToken)
                .ContinueWith(_ => _cidConnection.SendRequestAsPromise(request), OnFailedToConnect)
                .ConvertResult(ToForgotPasswordResult)
                .OnCompleted(_ => _cidConnection.Disconnect());
        }

        private static ForgotPasswordResult ToForgotPasswordResult(ServerResult result)
        {
            // When Error is null, the null-conditional chain yields a null domain error code.
            return new ForgotPasswordResult(result, result.Error?.ErrorCode.TranslateToDomain());
        }

        private static ServerResult OnFailedToConnect(PromiseResult result)
        {
            // A successful connect gives a ServerResult with Succeed true and no error; a failed
            // one gives Succeed false and a CIdConnectionError.
            return new ServerResult(result.Succeed, result.Succeed ? null : new CIdConnectionError());
        }

        public void Dispose()
        {
            _cidConnection.Dispose();
        }
    }
}
