/*
 * Turns an authentication outcome into a TResult: one method for a response object, one for an
 * error.
 */
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Server.Connection.CId.Authentication.Promises.Strategies
{
    public interface ICIdAuthenticationPromiseStrategy<out TResult>
    {
        TResult CreateSuccessfulResult(object response);
        TResult CreateFailedResult(Error error);
    }
}
