using Core.Container.Attributes;
using Core.Protobuf.Common;
using Mobile.Connection;
using Mobile.Connection.Connection.CId.Translators;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Server.Connection.CId.Authentication
{
    /// <summary>
    /// Turns a rejected CId sign-in into a typed error. A result without an error response is a
    /// connection error; every error response is a failed sign-in with the server's message made
    /// user friendly.
    /// </summary>
    [Export(typeof(ICIdAuthenticationErrorTranslator))]
    public sealed class CIdAuthenticationErrorTranslator : ICIdAuthenticationErrorTranslator
    {
        private readonly ICIdErrorMessageTranslator _errorMessageTranslator;

        public CIdAuthenticationErrorTranslator(ICIdErrorMessageTranslator errorMessageTranslator)
        {
            _errorMessageTranslator = errorMessageTranslator;
        }

        public Error Translate(IResultWithResponse result)
        {
            if (!(result?.Response is IErrorResponse errorResponse))
            {
                return new CIdConnectionError();
            }

            return new CIdAuthenticationFailedError(errorResponse.ErrorCode, _errorMessageTranslator.GetUserFriendlyMessage(errorResponse));
        }
    }
}
