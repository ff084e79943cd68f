/*
 * Hands out auth-token requests for a CId trader account. Each call builds a CIdAuthTokenPromise
 * from the shared main connection manager and the timer factory.
 */
using System.Threading;
using Core.Container.Attributes;
using Core.Tools.Threading.Timers.PowerConsuming;
using Mobile.Domain.CId;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Promises;
using Mobile.Infrastructure.Server.Connection.CId.Authentication.Promises;

namespace Mobile.Infrastructure.Server.Connection.CId.Authentication
{
    [Export(InstanceKind.Shared, typeof(ICIdAuthTokenService))]
	public class IcIdAuthTokenService : ICIdAuthTokenService
    {
        private readonly ICIdMainConnectionManager _cIdMainCommunicator;
        private readonly IPowerConsumingMainThreadTimerFactory _timerFactory;

		public IcIdAuthTokenService(ICIdMainConnectionManager cIdMainCommunicator, IPowerConsumingMainThreadTimerFactory timerFactory)
        {
            _cIdMainCommunicator = cIdMainCommunicator;
            _timerFactory = timerFactory;
        }

        public IPromise<CIdAuthTokenResult> RequestAuthToken(long pellaroTraderAccountId, CancellationToken cancellationToken)
        {
            // Building the promise sends the request in its constructor, so every call starts a
            // new request at once. The connection manager is passed where the promise expects an
            // ICIdCommunicator.
            return new CIdAuthTokenPromise(_cIdMainCommunicator, _timerFactory, pellaroTraderAccountId, cancellationToken);   
        }
    }
}
