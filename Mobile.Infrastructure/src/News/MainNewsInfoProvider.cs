/*
 * Finds the single most relevant economic event for a symbol's base and quote assets. It requires
 * the ready state and takes server time from ITimeService. It asks the repository, with caching,
 * for events from 15 minutes before to 24 hours after that moment. It returns null when server
 * time is unknown or no events come back.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.EconomicCalendar;
using Mobile.Domain.EconomicCalendar.Repositories;
using Mobile.Domain.EconomicCalendar.TimeFilter;
using Mobile.Domain.Symbols;
using Mobile.Domain.Time;

namespace Mobile.Infrastructure.News {
	[Export(typeof(IMainNewsInfoProvider))]
	public class MainNewsInfoProvider : ReadyStatusWrapper, IMainNewsInfoProvider {
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("MainNewsInfoProvider");
		private readonly IEconomicCalendarRepository _economicCalendarRepository;
		private readonly ITimeService _timeService;

		public MainNewsInfoProvider(IEconomicCalendarRepository economicCalendarRepository, ITimeService timeService) : base(economicCalendarRepository, timeService) {
			_economicCalendarRepository = economicCalendarRepository;
			_timeService = timeService;
		}

		public async Task<IEconomicEventInfo> GetAsync(ISymbol symbolModel, IPublicCancellationToken cancellationToken) {
			// Readiness comes from the base wrapper built over the repository and the time
			// service.
			if (!IsReady) {
				throw new InvalidOperationException("MainNewsInfoProvider is not Ready");
			}
			var currentServerTime = _timeService.ServerUtcNow;
			if (currentServerTime == null) {
				_logger.Info("ServerUtcNow in TimeService is null");
				return null;
			}
			var from = currentServerTime.Value.AddMinutes(-MobileEconomicCalendarConstants.IntervalInMinutesForNewsInPast);
			var end = currentServerTime.Value.AddMinutes(MobileEconomicCalendarConstants.IntervalInMinutesForNewsInFuture);
			var newsResult = await _economicCalendarRepository.GetAsync(symbolModel.BaseAsset.CalendarAliasOrName, symbolModel.QuoteAsset.CalendarAliasOrName,
				new DateTimeInterval(from, end), useCache: true, cancellationToken);
			var news = newsResult.Events;
			if (news == null || news.Length == 0) {
				_logger.Info("NewsLoader returns empty news collection");
				return null;
			}
			// The highest volatility wins, and ties are broken by distance from now in either
			// direction. Example at 12:00: events A at 11:50 and B at 14:00, both at top
			// volatility, pick A (10 versus 120 minutes away). OrderBy is stable, so equal
			// distances keep repository order.
			var maxVolatility = news.Max(n => n.Volatility);
			var maxVolatilityNews = news.Where(n => n.Volatility == maxVolatility);
			var resultNews = maxVolatilityNews.OrderBy(n => Math.Abs((currentServerTime.Value - n.UtcDateTime).Ticks)).FirstOrDefault();
			_logger.Info("Main news info is: " + resultNews?.Name);
			return resultNews;
		}
	}
}
