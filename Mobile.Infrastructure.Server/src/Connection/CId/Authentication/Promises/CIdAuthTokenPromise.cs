/*
 * Requests a trader-account auth token over the CId connection and exposes the outcome as a
 * promise of CIdAuthTokenResult. The constructor sends the request, wraps it in a timeout and
 * converts the raw response. It then completes this promise, so the object finishes itself with no
 * further calls. A response becomes a token result, and a failure becomes an error result: a
 * timeout maps to Timeout, and other errors are mapped by their server error code.
 */
using System;
using System.Threading;
using Core.Protobuf.CId.Messages;
using Core.Tools.Threading.Timers.PowerConsuming;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Promises;

namespace Mobile.Infrastructure.Server.Connection.CId.Authentication.Promises
{
	public class CIdAuthTokenPromise : Domain.Promises.Promise<CIdAuthTokenResult>
    {
        /// <summary>
        /// A reply must arrive within 30 seconds; otherwise WrapWithTimeout fails the request and
        /// GetError reports Timeout.
        /// </summary>
        public static readonly TimeSpan ResponseTimeout = TimeSpan.FromSeconds(30);

        private readonly long _pellaroTraderAccountId;

        public CIdAuthTokenPromise(
            ICIdCommunicator icIdCommunicator,
            IPowerConsumingMainThreadTimerFactory timeoutTimerFactory,
            long pellaroTraderAccountId,
            CancellationToken cancellationToken)
            : base(cancellationToken)
        {
            // This must be set before the next statement, because CreateRequest reads it while the
            // constructor is still running.
            _pellaroTraderAccountId = pellaroTraderAccountId;
            icIdCommunicator
                .SendRequestAsPromise(CreateRequest(), cancellationToken)
                .WrapWithTimeout(timeoutTimerFactory, ResponseTimeout)
                .ConvertResult(OnSuccess, OnFailed)
                .Complete(this);
        }

        private static CIdAuthTokenResult OnFailed(PromiseResultWithResponse promiseResult)
        {
            return new CIdAuthTokenResult(GetError(promiseResult));
        }

        private static CIdAuthTokenRequestError GetError(PromiseResultWithResponse promiseResult)
        {
            if (promiseResult.Error is TimeoutError)
            {
                return CIdAuthTokenRequestError.Timeout;
            }
            // Any error that is not a timeout is classified only by its ErrorCode string.
            return GetErrorByCode(promiseResult.Error.ErrorCode);
        }

        private static CIdAuthTokenRequestError GetErrorByCode(string errorCode)
        {
            // Only these three codes get a specific error. Any other code goes to Other, and so
            // does a null string, which matches no case.
            switch (errorCode)
            {
                case "CH_PELLARO_AUTH_FAILURE":
                    return CIdAuthTokenRequestError.WrongCIdCredentials;
                case "CH_TRADER_ACCOUNT_NOT_FOUND":
                    return CIdAuthTokenRequestError.TraderAccountNotFound;
                case "CH_SERVER_NOT_REACHABLE":
                    return CIdAuthTokenRequestError.ServerNotReachable;
                default:
                    return CIdAuthTokenRequestError.Other;
            }
        }

        private static CIdAuthTokenResult OnSuccess(PromiseResultWithResponse response)
        {
            // The response is cast directly, so a reply of any other message type throws
            // InvalidCastException instead of giving an error result.
            return new CIdAuthTokenResult(((ProtoCHGetTraderAccountAuthTokenRes)response.Response).AuthToken);
        }

        private ProtoCHGetTraderAccountAuthTokenReq CreateRequest()
        {
            return new ProtoCHGetTraderAccountAuthTokenReq
            {
                PellaroTraderAccountId = _pellaroTraderAccountId
            };
        }
    }
}
