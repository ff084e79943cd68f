/*
 * Converts a per-provider protobuf time-weighted ROI message into an ITimeWeightedRoi.
 */
using Core.Protobuf.JavaMirror.Messages;
using Mobile.Domain.Copy.Roi;

namespace Mobile.Infrastructure.Translators
{
    public interface IStrategyProviderTimeWeightedRoiTranslator
    {
        ITimeWeightedRoi ToDomain(ProtoJMTWRoiByProvider protoRoiByProvider);
    }
}
