using System;

namespace Mobile.Domain.Trade.History
{
    public interface IDealRequiredToLoadRangeService : Mobile.Domain.Application.Ready.IReadyStatusProviderBase
    {
        /// <summary>The time range whose deals the history needs for these filter settings, cached ones included.</summary>
        (DateTime from, DateTime to) CalculateRangeForRequestIncludingCache(System.Collections.Generic.IEnumerable<IHistoryFilterSymbolSettings> symbolSettings);
    }
}
