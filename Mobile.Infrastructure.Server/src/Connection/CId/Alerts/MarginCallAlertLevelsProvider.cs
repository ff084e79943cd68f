using System;
using System.Collections.Generic;
using Mobile.Domain.CId.EmailAlerts;

namespace Mobile.Infrastructure.Server.Connection.CId.Alerts
{
    /// <summary>
    /// The three margin-call levels (1 to 3), each an alert of its own type, as the margin call
    /// pushes name them (MARGIN_LEVEL_THRESHOLD_1 to _3).
    /// </summary>
    public class MarginCallAlertLevelsProvider : IMarginCallAlertLevelsProvider
    {
        private static readonly EmailAlertType[] Types =
            { EmailAlertType.MarginLevelThreshold1, EmailAlertType.MarginLevelThreshold2, EmailAlertType.MarginLevelThreshold3 };

        public IEnumerable<int> GetAllowedIndexes()
        {
            for (var index = 1; index <= Types.Length; index++)
            {
                yield return index;
            }
        }

        public EmailAlertType GetEmailAlertTypeByIndex(int index)
        {
            if (index < 1 || index > Types.Length)
            {
                throw new ArgumentOutOfRangeException(nameof(index), index, "No margin-call alert level has this index.");
            }

            return Types[index - 1];
        }
    }
}
