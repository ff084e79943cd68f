/*
 * Caches the comma-joined names of the open sessions. On each tick of the clock service it
 * recomputes that string and compares it with the cache, and this string comparison alone decides
 * whether MarketSessionChanged fires. IsMarketActive and MarketStartsIn are not cached and read
 * the clock on every access. Time comes from the server clock when the user time service has one,
 * else from the device's UTC clock.
 */
using System;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Time;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Controls.BalanceLine.MarketSessions
{
	/// <summary>
	/// Which of the four main forex sessions work now (by server time, else the device clock), checked
	/// every second. StateChanged fires every second; MarketSessionChanged only when the set of working
	/// sessions changes.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IMarketSessionInfoService))]
	public sealed class MarketSessionInfoService : IMarketSessionInfoService, IDisposable
	{
		private static readonly IMarketSession[] Sessions =
		{
			new MarketSession("Sydney", 21, 6),
			new MarketSession("Tokyo", 0, 9),
			new MarketSession("London", 8, 17),
			new MarketSession("New York", 13, 22)
		};

		private readonly IActiveStateClockService _activeStateClockService;
		private readonly IUserTimeService _userTimeService;
		private string _currentSessionName;

		public MarketSessionInfoService(IActiveStateClockService activeStateClockService, IUserTimeService userTimeService)
		{
			_activeStateClockService = activeStateClockService;
			_userTimeService = userTimeService;
			// Seeded before subscribing so that the first tick compares against the real current
			// state. Otherwise a null cache would differ from any result and report a change that
			// did not happen.
			_currentSessionName = CalculateSessionName();
			_activeStateClockService.SecondPassed += OnSecondPassed;
		}

		public event Action MarketSessionChanged;

		public event Action StateChanged;

		public bool IsMarketActive => Sessions.Any(session => session.WorksAt(UtcNow));

		/// <summary>
		/// Shortest wait over all four sessions, and zero while any session works. Each access
		/// reads the clock again, so it is judged at a slightly later instant than a separate
		/// IsMarketActive call.
		/// </summary>
		public TimeSpan MarketStartsIn => IsMarketActive ? TimeSpan.Zero : Sessions.Min(session => session.TimeTillActive(UtcNow));

		private DateTime UtcNow => _userTimeService.ServerUtcNow ?? DateTime.UtcNow;

		public string GetCurrentMarketSessionPrefix()
		{
			return IsMarketActive ? MobileStrings.MarketSession_OpenPrefix : MobileStrings.MarketSession_ClosedPrefix;
		}

		public string GetCurrentMarketSessionName()
		{
			return _currentSessionName;
		}

		private string CalculateSessionName()
		{
			// Read once so that all four sessions are judged at the same instant.
			var now = UtcNow;
			// Names follow the order of the Sessions array, e.g. "London, New York" when both
			// work. The result is an empty string when none work.
			return string.Join(", ", Sessions.Where(session => session.WorksAt(now)).Select(session => session.Name));
		}

		private void OnSecondPassed()
		{
			var sessionName = CalculateSessionName();
			if (sessionName != _currentSessionName)
			{
				_currentSessionName = sessionName;
				MarketSessionChanged.Raise();
			}

			StateChanged.Raise();
		}

		public void Dispose()
		{
			_activeStateClockService.SecondPassed -= OnSecondPassed;
		}
	}
}
