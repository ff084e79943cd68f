/*
 * Contract for requesting an auth token for a trader account id as a cancellable promise.
 */
using System.Threading;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Promises;

namespace Mobile.Domain.CId;

public interface ICIdAuthTokenService
{
    IPromise<CIdAuthTokenResult> RequestAuthToken(long pellaroTraderAccountId, CancellationToken cancellationToken);
}
