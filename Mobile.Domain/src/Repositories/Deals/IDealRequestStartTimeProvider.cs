using System;
using Mobile.Domain.Application.Ready;

namespace Mobile.Domain.Repositories.Deals
{
    /// <summary>
    /// The UTC time from which deal history is requested; read only when ready.
    /// </summary>
    public interface IDealRequestStartTimeProvider : IReadyStatusProvider
    {
        DateTime GetDealRequestStartTime();
    }
}
