/*
 * Flattens events into a timeline where each calendar day, in the user's time zone, starts with a
 * group header from the factory. The header is followed by that day's events in UTC order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.EconomicCalendar;
using Mobile.Domain.Time;

namespace Mobile.Infrastructure.News {
	[Export(typeof(ITimeLineNewsProvider))]
	public class TimeLineNewsProvider : ReadyStatusWrapper, ITimeLineNewsProvider {
		private readonly IFactory<DateTime, IEconomicEventGroupInfo> _newsGroupFactory;
		private readonly IUserTimeService _userTimeService;

		public TimeLineNewsProvider(IUserTimeService userTimeService, IFactory<DateTime, IEconomicEventGroupInfo> newsGroupFactory) : base(userTimeService) {
			_userTimeService = userTimeService;
			_newsGroupFactory = newsGroupFactory;
		}

		public IEconomicCalendarItemInfo[] GetNewsWithGroups(IEnumerable<IEconomicEventInfo> news) {
			if (!IsReady) {
				throw new InvalidOperationException("ITimeLineNewsProvider is not ready.");
			}
			// Sorting first keeps both the groups and the events inside them chronological, since
			// GroupBy keeps first-appearance order. With a +2 hour user offset, events at 23:30
			// UTC and at 00:30 UTC the next day share one user date. Empty input gives an empty
			// array.
			var query = news.OrderBy(info => info.UtcDateTime).GroupBy(n => _userTimeService.UtcToUserTime(n.UtcDateTime).Date, (n) => n,
				(key, g) => new {
					UserTimeDate = key,
					News = g.ToList()
				});
			var result = new List<IEconomicCalendarItemInfo>();
			foreach (var group in query) {
				var userTimeDate = group.UserTimeDate;
				var groupInfo = _newsGroupFactory.Create(userTimeDate);
				result.Add(groupInfo);
				result.AddRange(group.News);
			}
			return result.ToArray();
		}
	}
}
