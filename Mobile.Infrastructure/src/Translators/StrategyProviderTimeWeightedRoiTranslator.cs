/*
 * Turns a per-provider time-weighted ROI message into a domain TimeWeightedRoi. The millisecond
 * timestamp is converted to a DateTime, and the server percent value is converted through
 * ToPercentFromServerPercent.
 */
using Mobile.Domain.Copy.Roi;
using Core.Container.Attributes;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.JavaMirror.Messages;
using Core.Tools.Time;

namespace Mobile.Infrastructure.Translators
{
    [Export(InstanceKind.Singleton, "Copy", typeof(IStrategyProviderTimeWeightedRoiTranslator))]
    public class StrategyProviderTimeWeightedRoiTranslator : IStrategyProviderTimeWeightedRoiTranslator
    {
        public ITimeWeightedRoi ToDomain(ProtoJMTWRoiByProvider protoRoiByProvider) =>
            new TimeWeightedRoi(protoRoiByProvider.Timestamp.GetDateTimeFromMilliseconds(),
                protoRoiByProvider.ProviderTimeWeightedRoi.ToPercentFromServerPercent());
    }
}
