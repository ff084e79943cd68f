/*
 * Declares a contract that turns a request result with its response into a domain Error.
 */
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Server.Connection.CId.Authentication
{
    public interface ICIdAuthenticationErrorTranslator
    {
        Error Translate(IResultWithResponse result);
    }
}
