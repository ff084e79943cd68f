using System;
using System.Collections.Generic;
using System.Linq;
using Mobile.Domain.CId.EmailAlerts;

namespace Mobile.Infrastructure.Server.Connection.CId.Alerts
{
    /// <summary>
    /// Neither EmailAlertType nor the notification types of the protocol hold a margin-call level,
    /// so no level index is allowed.
    /// </summary>
    public class MarginCallAlertLevelsProvider : IMarginCallAlertLevelsProvider
    {
        public IEnumerable<int> GetAllowedIndexes()
        {
            return Enumerable.Empty<int>();
        }

        public EmailAlertType GetEmailAlertTypeByIndex(int index)
        {
            throw new ArgumentOutOfRangeException(nameof(index), index, "No margin-call alert level has this index.");
        }
    }
}
