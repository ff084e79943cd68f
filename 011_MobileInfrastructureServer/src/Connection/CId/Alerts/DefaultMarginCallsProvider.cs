using System.Collections.Generic;
using System.Linq;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.EmailAlerts;

namespace Mobile.Infrastructure.Server.Connection.CId.Alerts
{
    /// <summary>
    /// No default margin-call level is defined (MarginCallAlertLevelsProvider allows none), so no
    /// margin call is ever missing.
    /// </summary>
    public class DefaultMarginCallsProvider : ReadyStatusProviderBase, IDefaultMarginCallsProvider
    {
        public DefaultMarginCallsProvider()
        {
            IsReady = true;
        }

        public IEnumerable<CIdMarginCall> GetMissingMarginCalls(IEnumerable<CIdMarginCall> marginCalls)
        {
            return Enumerable.Empty<CIdMarginCall>();
        }
    }
}
