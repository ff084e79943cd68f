/*
 * Converts a per-trader protobuf time-weighted ROI message into an ITimeWeightedRoi.
 */
using Core.Protobuf.JavaMirror.Messages;
using Mobile.Domain.Copy.Roi;

namespace Mobile.Infrastructure.Translators
{
    public interface IFollowerTimeWeightedRoiTranslator
    {
        ITimeWeightedRoi ToDomain(ProtoJMTWRoiByTrader protoJmtwRoiByTrader);
    }
}
