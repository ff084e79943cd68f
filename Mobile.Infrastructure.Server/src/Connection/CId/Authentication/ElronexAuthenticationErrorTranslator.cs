/*
 * Turns a failed CId authentication result into a domain Error with a localized message. Only a
 * response that is an IErrorResponse yields a specific error: a wrong-credentials marker in its
 * description, otherwise an unknown-code or known-code error. Any other response gets a generic
 * technical error.
 */
using System;
using Core.Protobuf.Common;
using Mobile.Domain.Connection;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Application.Configuration;
using Mobile.Infrastructure.Server.Extensions;
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Server.Connection.CId.Authentication
{
    public static class ElronexAuthenticationErrorTranslator
    {
        private const string InvalidCredentialsErrorCode = "INVALID_GRANT_WRONG_CREDENTIALS";

        public static Error Translate(IResultWithResponse result, IBuildConfiguration buildConfiguration)
        {
            var errorResponse = result.Response as IErrorResponse;

            if (errorResponse != null)
            {
                // The code is matched as a substring of Description, which may be null; the
                // null-conditional check makes a missing description skip this branch.
                if (errorResponse.Description?.Contains(InvalidCredentialsErrorCode) == true)
                {
                    return new CIdAuthenticationFailedError(InvalidCredentialsErrorCode,
                        string.Format(MobileStrings.ElronexLoginView_Invalid_0_OrPassword, buildConfiguration.MiriNexIdName));
                }

                // A code that translates to UnknownError gets CIdAuthenticationUnknownError; any
                // other code keeps its value but shows the generic retry message.
                return errorResponse.ErrorCode.TranslateToDomain() == Domain.Trading.ErrorCode.UnknownError  
                    ? new CIdAuthenticationUnknownError(errorResponse.ErrorCode, MobileStrings.TechnicalErrorCode4Description) 
                    : new Error(errorResponse.ErrorCode, MobileStrings.ElronexLoginView_TechnicalErrorPleaseTryAgainLater);
            }

            return new Error(MobileStrings.ElronexLoginView_TechnicalErrorPleaseTryAgainLater);
        }
    }
}
