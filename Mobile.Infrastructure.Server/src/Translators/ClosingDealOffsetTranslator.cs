using Core.Protobuf.Common.Extensions;
using Core.Protobuf.Server.Common;
using Core.Tools.Time;
using Mobile.Domain.Deals;

namespace Mobile.Infrastructure.Server.Translators
{
    /// <summary>
    /// Builds the offset a closing deal closed from its close details: the closed volume at the
    /// position's entry price and open time. The opening deal's id is not in those details, so the
    /// position id stands for it.
    /// </summary>
    public sealed class ClosingDealOffsetTranslator : IClosingDealOffsetTranslator
    {
        public IClosingDealOffset Translate(ProtoDeal protoDeal)
        {
            var detail = protoDeal.ClosePositionDetail;
            return new ClosingDealOffset(protoDeal.PositionId,
                detail.ClosedVolume.ToMoneyFromCents(),
                UnixTimeFormatHelper.GetDateTimeFromMilliseconds(detail.ShouldSerializePositionOpenTimestamp() ? detail.PositionOpenTimestamp : protoDeal.CreateTimestamp),
                detail.EntryPrice.ToDecimalFromServerQuote());
        }
    }
}
