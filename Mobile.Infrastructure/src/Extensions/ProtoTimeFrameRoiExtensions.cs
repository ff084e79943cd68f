/*
 * Converts the server's ROI time frame into the domain StrategyRoiPeriod.
 * StrategyRoiPeriodExtensions performs the reverse mapping, so the two switches must be changed
 * together.
 */
using System;
using Core.Protobuf.JavaMirror.Messages;
using Mobile.Domain.Copy.Roi;

namespace Mobile.Infrastructure.Extensions
{
	public static class ProtoTimeFrameRoiExtensions
	{
		public static StrategyRoiPeriod ToStrategyRoiPeriod(this ProtoTimeFrameRoi protoTimeFrameRoi)
		{
			switch (protoTimeFrameRoi)
			{
				case ProtoTimeFrameRoi.Week:       return StrategyRoiPeriod.Week;
				case ProtoTimeFrameRoi.Month:      return StrategyRoiPeriod.Month;
				// Names differ across the boundary: ThreeMonth becomes Quarter and HalfYear
				// becomes Half.
				case ProtoTimeFrameRoi.ThreeMonth: return StrategyRoiPeriod.Quarter;
				case ProtoTimeFrameRoi.HalfYear:   return StrategyRoiPeriod.Half;
				case ProtoTimeFrameRoi.Year:       return StrategyRoiPeriod.Year;
				case ProtoTimeFrameRoi.AllLife:    return StrategyRoiPeriod.AllLife;
				case ProtoTimeFrameRoi.Day:        return StrategyRoiPeriod.Day;

				// Unmapped time frames throw ArgumentOutOfRangeException.
				default:
					throw new ArgumentOutOfRangeException(nameof(protoTimeFrameRoi), protoTimeFrameRoi, null);
			}
		}
	}
}
