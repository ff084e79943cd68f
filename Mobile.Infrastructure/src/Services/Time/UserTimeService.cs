/*
 * Combines server time from ITimeService with the user's offset from IUserTimeOffsetService behind
 * one IUserTimeService. Most members forward unchanged to one of the two services. UserNow is the
 * only member that mixes them, adding the user offset to the server UTC time. Readiness comes from
 * the time service through the base class.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Application.Events;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Time;
using Mobile.Domain.User;

namespace Mobile.Infrastructure.Services.Time
{
	[Export(InstanceKind.PerThread, typeof (IUserTimeService))]
	public sealed class UserTimeService : ReadyStatusWrapper, IUserTimeService
	{
		private readonly ITimeService _timeService;
		private readonly IUserTimeOffsetService _userTimeOffsetService;

		/// <summary>
		/// Passing timeService to the base ties this service's ready status to the time service,
		/// not to the offset service.
		/// </summary>
		public UserTimeService(ITimeService timeService, IUserTimeOffsetService userTimeOffsetService)
			: base(timeService)
		{
			_timeService = timeService;
			_userTimeOffsetService = userTimeOffsetService;
		}

		public DateTime? ServerUtcNow
		{
			get { return _timeService.ServerUtcNow; }
		}

		public DateTimeWithTimeZone? GetServerNowInTimeZone(TimeZoneInfo timeZoneInfo)
		{
			return _timeService.GetServerNowInTimeZone(timeZoneInfo);
		}

		public IEvent<IUserTimeOffsetChangedEventListener> UserTimeOffsetChangedEvent
		{
			get { return _userTimeOffsetService.UserTimeOffsetChangedEvent; }
		}

		public TimeSpan UserTimeOffset
		{
			get { return _userTimeOffsetService.UserTimeOffset; }
			set { _userTimeOffsetService.UserTimeOffset = value; }
		}

		/// <summary>
		/// Handlers are attached to the offset service's own event, so that service raises them.
		/// </summary>
		public event Action TimeOffsetChanged
		{
			add { _userTimeOffsetService.TimeOffsetChanged += value; }
			remove { _userTimeOffsetService.TimeOffsetChanged -= value; }
		}

		public TimeSpan LocalMachineTimeOffset
		{
			get { return _userTimeOffsetService.LocalMachineTimeOffset; }
		}

		public DateTime UserTimeToUtc(DateTime userTime)
		{
			return _userTimeOffsetService.UserTimeToUtc(userTime);
		}

		public DateTime UtcToUserTime(DateTime utcTime)
		{
			return _userTimeOffsetService.UtcToUserTime(utcTime);
		}

		public DateTime ConvertToUserTime(DateTimeWithTimeZone dateTimeWithTimeZone)
		{
			return _userTimeOffsetService.ConvertToUserTime(dateTimeWithTimeZone);
		}

		/// <summary>
		/// Null until server time is known. Example: server UTC 12:00 with offset +03:00 gives
		/// 15:00, marked DateTimeKind.Local so later code does not treat it as UTC.
		/// </summary>
		public DateTime? UserNow
		{
			get
			{
				var serverUtcNow = ServerUtcNow;
				if (serverUtcNow == null)
					return null;

				var localNow = serverUtcNow.Value.Add(_userTimeOffsetService.UserTimeOffset);
				var localNowWithKind = DateTime.SpecifyKind(localNow, DateTimeKind.Local);

				return localNowWithKind;
			}
		}

		/// <summary>
		/// Converts both values independently through the offset service and returns them in
		/// argument order.
		/// </summary>
		public (DateTime, DateTime) UserTimeToUtc(DateTime userTime1, DateTime userTime2)
		{
			var utcTime1 = _userTimeOffsetService.UserTimeToUtc(userTime1);
			var utcTime2 = _userTimeOffsetService.UserTimeToUtc(userTime2);

			return (utcTime1, utcTime2);
		}
	}
}
