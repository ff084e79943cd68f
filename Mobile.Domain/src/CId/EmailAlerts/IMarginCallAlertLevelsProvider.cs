/*
 * Maps allowed margin-call level indexes to their email alert types.
 */
using System.Collections.Generic;

namespace Mobile.Domain.CId.EmailAlerts
{
    public interface IMarginCallAlertLevelsProvider
    {
        IEnumerable<int> GetAllowedIndexes();

        EmailAlertType GetEmailAlertTypeByIndex(int index);
    }
}
