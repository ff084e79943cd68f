/*
 * Computes the list index of the earliest event that has not yet started, so the timeline can
 * scroll to it. It recomputes whenever the news collection changes or the time service's readiness
 * changes.
 */
using System;
using System.Linq;
using Mobile.Domain.EconomicCalendar.TimeFilter;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Time;
using Mobile.Domain.ValueSources;
using Core.Container.Attributes;
using Mobile.Domain.EconomicCalendar;
using Mobile.Domain.Extensions;

namespace Mobile.ViewModels.Apps.TradeApp.News.Timeline
{
    [Export(InstanceKind.MultipleInstance, typeof(INextNewsItemIndexValueSource))]
    public class NextNewsItemIndexValueSource : ValueSourcePerDependency<int?>, INextNewsItemIndexValueSource
    {
        private readonly IRepositoryItemsCollection<IEconomicCalendarItemInfo> _news;
        private readonly ITimeService _timeService;

        public NextNewsItemIndexValueSource(IRepositoryItemsCollection<IEconomicCalendarItemInfo> news, ITimeService timeService)
        {
            _news = news;
            _timeService = timeService;
            _news.Changed += Invalidate;
            _timeService.IsReadyChanged += Invalidate;
        }

        public override void Dispose()
        {
            _news.Changed -= Invalidate;
            _timeService.IsReadyChanged -= Invalidate;
            base.Dispose();
        }

        /// <summary>
        /// Returns null when server time is unavailable or no event is at or after now. For
        /// example, events at 10:00, 12:00 and 14:00 with now at 11:30 give 12:00. Its index is
        /// taken in the full list, so header items before it are counted.
        /// </summary>
        protected override int? CalculateValue()
        {
            if (_timeService.IsNotReady())
            {
                return null;
            }

            var now = _timeService.ServerUtcNow;
            if (now == null)
            {
                return null;
            }

            var events = _news.Where(n => n is IEconomicEventInfo).Cast<IEconomicEventInfo>().ToList();

            var nextNewsDateTime = events
                .Where(n => n.UtcDateTime >= now)
                .Select(n => n.UtcDateTime)
                .DefaultIfEmpty()
                .Min();

            // DefaultIfEmpty turns the case of no future events into DateTime.MinValue, which is
            // how the empty case is detected here.
            if (nextNewsDateTime == DateTime.MinValue)
            {
                return null;
            }

            var nextNewsEventInfo = events.First(n => n.UtcDateTime == nextNewsDateTime);

            return _news.IndexOf(nextNewsEventInfo);
        }
    }
}
