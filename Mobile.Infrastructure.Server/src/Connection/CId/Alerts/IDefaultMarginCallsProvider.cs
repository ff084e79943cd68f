/*
 * Given existing margin calls, yields the margin calls missing from them, and reports readiness
 * through IReadyStatusProviderExtended.
 */
using System.Collections.Generic;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.EmailAlerts;

namespace Mobile.Infrastructure.Server.Connection.CId.Alerts
{
    public interface IDefaultMarginCallsProvider : IReadyStatusProviderExtended
    {
        IEnumerable<CIdMarginCall> GetMissingMarginCalls(IEnumerable<CIdMarginCall> marginCalls);
    }
}
