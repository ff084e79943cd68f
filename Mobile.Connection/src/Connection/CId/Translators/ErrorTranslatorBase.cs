/*
 * Template for turning a request result into an Error: success gives null, a failure without an
 * IErrorResponse gives the subclass default, and an error response goes to the subclass Translate.
 */
using Core.Protobuf.Common;
using Mobile.Domain.Connection;

namespace Mobile.Connection.Connection.CId.Translators
{
    public abstract class ErrorTranslatorBase<TError> where TError : Error
    {
        protected abstract Error CreateDefaultError();

        protected abstract TError Translate(IErrorResponse errorResponse);

        public Error Translate(IResultWithResponse result)
        {
            if (result.Succeed)
            {
                return null;
            }

            if (!(result.Response is IErrorResponse errorResponse))
            {
                return CreateDefaultError();
            }

            return Translate(errorResponse);
        }
    }
}
