/*
 * Computes the date range a chart loads for a given frame period. The start is the end date minus
 * the period's loading span, clamped to UnixTimeFormatHelper.Min and then moved to the start of
 * its period in UTC. The initial start uses the server's current UTC time and the initial end uses
 * the time service's Future value; both throw InvalidOperationException until the service is ready
 * and the time is known.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Time;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.Time;

namespace Mobile.Domain.Chart;

[Export(InstanceKind.Singleton, typeof(ITimeFramePeriodsService))]
public class TimeFramePeriodsService : ReadyStatusWrapper, ITimeFramePeriodsService, IReadyStatusProvider, IReadyStatusProviderBase
{
	private readonly ITimeService _timeService;

	public TimeFramePeriodsService(ITimeService timeService)
		: base(timeService)
	{
		_timeService = timeService;
	}

	public DateTime GetStartDateByEndDate(ChartFramePeriod chartFramePeriod, DateTime endDate)
	{
		DateTime dateTime = endDate.Add(-GetLoadingTimeSpan(chartFramePeriod));
		// Keeps the start from falling below the earliest time that UnixTimeFormatHelper allows
		// before it is aligned to a period boundary.
		if (dateTime < UnixTimeFormatHelper.Min)
		{
			dateTime = UnixTimeFormatHelper.Min;
		}
		return dateTime.GetStartOfPeriodInUtc(chartFramePeriod);
	}

	/// <summary>
	/// Callers must wait for readiness; before that, or while server time is unknown, this throws
	/// rather than guess a start.
	/// </summary>
	public DateTime GetInitialStartDateFor(ChartFramePeriod chartFramePeriod)
	{
		if (!IsReady || !_timeService.ServerUtcNow.HasValue)
		{
			throw new InvalidOperationException();
		}
		return GetStartDateByEndDate(chartFramePeriod, _timeService.ServerUtcNow.Value);
	}

	public DateTime GetInitialEndDate()
	{
		if (!IsReady || !_timeService.Future.HasValue)
		{
			throw new InvalidOperationException();
		}
		return _timeService.Future.Value;
	}

	private static TimeSpan GetLoadingTimeSpan(ChartFramePeriod chartFramePeriod)
	{
		return chartFramePeriod.ToLoadingTimeSpan();
	}
}
