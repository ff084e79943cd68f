using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;

namespace Mobile.Domain.CId.EmailAlerts
{
    /// <summary>
    /// The user's e-mail and push alert subscriptions, one per alert type.
    /// </summary>
    public interface ICIdEmailAlertRepository : IReadyStatusProvider
    {
        IReadOnlyCollection<ICIdEmailAlert> Notifications { get; }

        bool TryGetEmailAlert(EmailAlertType alertType, out ICIdEmailAlert alert);

        Task UpdateAsync(ICIdEmailAlert alert, bool sendEmail, bool sendPush, IPublicCancellationToken cancellationToken);
    }
}
