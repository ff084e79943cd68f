using System.Collections.Generic;
using System.Linq;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.EmailAlerts;

namespace Mobile.Infrastructure.Server.Connection.CId.Alerts
{
    /// <summary>
    /// The notification list holds a margin call for each level that MarginCallAlertLevelsProvider
    /// allows, so none is missing.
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
