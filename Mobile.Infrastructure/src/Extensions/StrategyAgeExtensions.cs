/*
 * Turns a strategy age filter option into the minimum TimeSpan it stands for. It uses fixed day
 * counts rather than calendar months or years.
 */
using System;
using Mobile.Domain.Copy.StrategyProviders.Filter.Options;

namespace Mobile.Infrastructure.Extensions
{
	public static class StrategyAgeExtensions
	{
		/// <summary>
		/// Months count as 30 days and a year as 365, so three months is 90 days and six months is
		/// 180. Each value is created once, when the class is initialised.
		/// </summary>
		private static readonly TimeSpan _moreThenOneWeekTimeSpan    = TimeSpan.FromDays(7);
		private static readonly TimeSpan _moreThenOneMonthTimeSpan   = TimeSpan.FromDays(30);
		private static readonly TimeSpan _moreThenThreeMonthsTimeSpan = TimeSpan.FromDays(90);
		private static readonly TimeSpan _moreThenSixMonthsTimeSpan  = TimeSpan.FromDays(180);
		private static readonly TimeSpan _moreThenOneYearTimeSpan   = TimeSpan.FromDays(365);
			
		public static TimeSpan ToTimeSpan(this StrategyAge strategyAge)
		{
			switch (strategyAge)
			{
				// Any means no minimum, so it maps to zero instead of throwing.
				case StrategyAge.Any:               return TimeSpan.Zero;
				case StrategyAge.MoreThenOneWeek:   return _moreThenOneWeekTimeSpan;
				case StrategyAge.MoreThenOneMonth:  return _moreThenOneMonthTimeSpan;
				case StrategyAge.MoreThenThreeMonth:return _moreThenThreeMonthsTimeSpan;
				case StrategyAge.MoreThenSixMonth:  return _moreThenSixMonthsTimeSpan;
				case StrategyAge.MoreThenOneYear:   return _moreThenOneYearTimeSpan;
					
				// Unknown options throw ArgumentOutOfRangeException.
				default:
					throw new ArgumentOutOfRangeException(nameof(strategyAge), strategyAge, null);
			}
		}
	}
}
