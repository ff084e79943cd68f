using Mobile.Domain.Application.Ready;
using System;

namespace Mobile.Domain.Trade.History
{
    public interface IHistoryFilterDateRangeService : IReadyStatusProvider
    {
    }
}
