/*
 * Maps the domain StrategyRoiPeriod to the server's ProtoTimeFrameRoi. It is the inverse of
 * ProtoTimeFrameRoiExtensions.ToStrategyRoiPeriod for all seven periods.
 */
using System;
using Core.Protobuf.JavaMirror.Messages;
using Mobile.Domain.Copy.Roi;

namespace Mobile.Infrastructure.Extensions
{
	public static class StrategyRoiPeriodExtensions
	{
		public static ProtoTimeFrameRoi ToProtoTimeFrameRoi(this StrategyRoiPeriod strategyRoiPeriod)
		{
			switch (strategyRoiPeriod)
			{
				case StrategyRoiPeriod.Day:     return ProtoTimeFrameRoi.Day;
				case StrategyRoiPeriod.Week:    return ProtoTimeFrameRoi.Week;
				case StrategyRoiPeriod.Month:   return ProtoTimeFrameRoi.Month;
				// Quarter and Half are renamed to ThreeMonth and HalfYear on the wire.
				case StrategyRoiPeriod.Quarter: return ProtoTimeFrameRoi.ThreeMonth;
				case StrategyRoiPeriod.Half:    return ProtoTimeFrameRoi.HalfYear;
				case StrategyRoiPeriod.Year:    return ProtoTimeFrameRoi.Year;
				case StrategyRoiPeriod.AllLife: return ProtoTimeFrameRoi.AllLife;

				// Unmapped periods throw ArgumentOutOfRangeException.
				default:
					throw new ArgumentOutOfRangeException(nameof(strategyRoiPeriod), strategyRoiPeriod, null);
			}
		}
	}
}
