/*
 * Converts a protobuf GSL schedule message into the domain GslSchedule.
 */
using Core.Protobuf.Server.Common;
using Mobile.Domain.Symbols.GuaranteedStopLoss;

namespace Mobile.Infrastructure.Symbols
{
    public interface IGslScheduleTranslator
    {
        GslSchedule ToDomain(ProtoGSLSchedule protoObject);
    }
}
