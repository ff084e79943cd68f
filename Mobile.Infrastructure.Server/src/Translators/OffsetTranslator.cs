/*
 * Maps a deal offset message to an Offset: the execution price is passed through as given, while
 * the timestamp is converted from milliseconds.
 */
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.Server.Common;
using Core.Tools.Time;
using Mobile.Domain.Deals;

namespace Mobile.Infrastructure.Server.Translators
{
    /// <summary>Volumes arrive in cents.</summary>
    public sealed class OffsetTranslator : IOffsetTranslator
    {
        public IOffset Translate(ProtoDealOffset protoOffset)
        {
            return new Offset(protoOffset.DealId, protoOffset.Volume.ToMoneyFromCents(), protoOffset.ExecutionPrice,
                UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoOffset.ExecutionTimestamp));
        }
    }
}
