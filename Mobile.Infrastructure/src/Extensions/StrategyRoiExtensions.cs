/*
 * Converts an ROI filter option into a ProtoLongRange lower bound, or null when no ROI filter
 * applies.
 */
using System;
using Core.Protobuf.JavaMirror.Messages;
using Mobile.Domain.Copy.StrategyProviders.Filter.Options;

namespace Mobile.Infrastructure.Extensions
{
	public static class StrategyRoiExtensions
	{
		public static ProtoLongRange ToProtoLongRange(this StrategyRoi strategyRoi)
		{
			switch (strategyRoi)
			{
				// Returns null, so callers must handle a missing range. DontCheck in the other
				// filter mappers returns From 0 instead.
				case StrategyRoi.DontCheck:    return null;
				// From is set one above the threshold named by the option: More100 gives 101 and
				// More5000 gives 5001.
				case StrategyRoi.More100:      return new ProtoLongRange {From = 101};
				case StrategyRoi.More500:      return new ProtoLongRange {From = 501};
				case StrategyRoi.More1000:     return new ProtoLongRange {From = 1001};
				case StrategyRoi.More1500:     return new ProtoLongRange {From = 1501};
				case StrategyRoi.More2500:     return new ProtoLongRange {From = 2501};
				case StrategyRoi.More5000:     return new ProtoLongRange {From = 5001};

				default:
					throw new ArgumentOutOfRangeException(nameof(strategyRoi), strategyRoi, null);
			}
		}
	}
}
