/*
 * Window bounds, in minutes, around server time for fetching economic news.
 */
namespace Mobile.Infrastructure.News {
	public class MobileEconomicCalendarConstants {
		public const int IntervalInMinutesForNewsInFuture = 1440; // 24 hours
		public const int IntervalInMinutesForNewsInPast = 15;
	}
}
