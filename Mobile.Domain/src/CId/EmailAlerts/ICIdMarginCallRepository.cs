/*
 * Exposes the user's margin call notifications and lets one be updated with a new margin level
 * threshold, reporting readiness through the inherited ready status and the server's answer as a
 * ServerResult.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection.Promises;

namespace Mobile.Domain.CId.EmailAlerts
{
    /// <summary>
    /// The user's margin call notifications, one per alert type.
    /// </summary>
    public interface ICIdMarginCallRepository : IReadyStatusProvider
    {
        IReadOnlyCollection<CIdMarginCall> Notifications { get; }

        Task<ServerResult> UpdateNotification(CIdMarginCall marginCall, decimal marginLevelThreshold, IPublicCancellationToken cancellationToken);
    }
}
