/*
 * Maps a per-trader time-weighted ROI message to a TimeWeightedRoi, turning the millisecond
 * timestamp into a DateTime and converting the value with ToPercentFromServerPercent.
 */
using Core.Container.Attributes;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.JavaMirror.Messages;
using Core.Tools.Time;
using Mobile.Domain.Copy.Roi;

namespace Mobile.Infrastructure.Translators
{
	[Export(InstanceKind.Singleton, "Copy", typeof(IFollowerTimeWeightedRoiTranslator))]
	public class FollowerTimeWeightedRoiTranslator : IFollowerTimeWeightedRoiTranslator
	{
		public ITimeWeightedRoi ToDomain(ProtoJMTWRoiByTrader protoJmtwRoiByTrader)
		{
			return new TimeWeightedRoi(
				UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoJmtwRoiByTrader.Timestamp),
				protoJmtwRoiByTrader.TraderTimeWeightedRoi.ToPercentFromServerPercent());
		}
	}
}
