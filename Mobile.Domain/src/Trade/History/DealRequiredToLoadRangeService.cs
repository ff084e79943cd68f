using System;
using System.Collections.Generic;
using System.Linq;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Time;

namespace Mobile.Domain.Trade.History
{
    /// <summary>
    /// The UTC range covering the date ranges of all given filter settings, so one request loads the deals
    /// that every history view needs. Ready with the date range service.
    /// </summary>
    public class DealRequiredToLoadRangeService : ReadyStatusWrapper, IDealRequiredToLoadRangeService
    {
        private readonly IHistoryFilterDateRangeService _historyFilterDateRangeService;
        private readonly IUserTimeService _userTimeService;

        public DealRequiredToLoadRangeService(IHistoryFilterDateRangeService historyFilterDateRangeService, IUserTimeService userTimeService)
            : base(historyFilterDateRangeService)
        {
            _historyFilterDateRangeService = historyFilterDateRangeService;
            _userTimeService = userTimeService;
        }

        public (DateTime from, DateTime to) CalculateRangeForRequestIncludingCache(IEnumerable<IHistoryFilterSymbolSettings> symbolSettings)
        {
            var ranges = symbolSettings.Select(settings => _historyFilterDateRangeService.CalculateRangeInUserTime(settings)).ToArray();
            if (ranges.Length == 0)
            {
                var now = DateTime.UtcNow;
                return (now, now);
            }

            return (_userTimeService.UserTimeToUtc(ranges.Min(range => range.From)),
                _userTimeService.UserTimeToUtc(ranges.Max(range => range.To)));
        }
    }
}
