/*
 * Maps a server authentication error response to a domain AuthenticationError through a fixed
 * table, and codes missing from the table fall back to UnknownError.
 */
using System.Collections.Generic;
using Core.Protobuf.Server.Common;
using Core.Tools.Extensions;
using Mobile.Domain.Connection;

namespace Mobile.Connection.Extensions
{
    public static class ProtoResultToAuthenticationResultTranslator
    {
        private static readonly Dictionary<ProtoResultCode, AuthenticationError> _protoToDomainDictionary = new Dictionary<ProtoResultCode, AuthenticationError>
        {
            {ProtoResultCode.Directory_error, AuthenticationError.ServicesAreNotConfigured},
            {ProtoResultCode.Invalid_request, AuthenticationError.UnknownError},
            {ProtoResultCode.Authentication_failed, AuthenticationError.InvalidCredentials},
            {ProtoResultCode.Try_later, AuthenticationError.UnknownError},
            {ProtoResultCode.Try_again, AuthenticationError.UnknownError},
            {ProtoResultCode.Capacity_limit, AuthenticationError.ServerTooManyRequests}
        };

        public static AuthenticationError ToAuthenticationResult(this IProtoTraderAuthErrorResponse errorResponse)
        {
            // A failed token authentication gives AuthenticationNotFinished instead of bad
            // credentials; this check comes before the table, which would otherwise give
            // InvalidCredentials.
            if (errorResponse is ProtoTraderAuthTokenErrorRes tokenRes && tokenRes.ErrorCode == ProtoResultCode.Authentication_failed)
                return AuthenticationError.AuthenticationNotFinished;

            // Example: Capacity_limit gives ServerTooManyRequests, while Try_later, or any code
            // missing from the table, gives UnknownError.
            return _protoToDomainDictionary.GetItemOrDefault(errorResponse.ErrorCode, AuthenticationError.UnknownError);
        }
    }
}
