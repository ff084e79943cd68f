/*
 * Builds the light close-position details of a deal. The caller's lot size turns the closed volume
 * into a Size, and the position open time comes from milliseconds.
 */
using Core.Container.Attributes;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.Server.Common;
using Core.Tools.Time;
using Mobile.Domain.Deals;
using Mobile.Domain.Sizes;

namespace Mobile.Infrastructure.Server.Translators
{
    /// <summary>
    /// Money amounts and the closed volume come in cents, the entry price in server quote units.
    /// </summary>
    [Export(typeof(ILightClosePositionDetailsTranslator))]
    public sealed class LightClosePositionDetailsTranslator : ILightClosePositionDetailsTranslator
    {
        public ILightClosePositionDetails Translate(ProtoClosePositionDetail protoDetail, decimal lotSize)
        {
            // A missing detail yields null, which lets ProtoDealToDealTranslator pass the possibly
            // absent detail of any deal straight in.
            if (protoDetail == null)
            {
                return null;
            }

            // Fields the message does not carry are filled with fixed values (nulls, zeros and a
            // 1) in their constructor positions, so reordering the ClosePositionDetails parameters
            // would shift them silently.
            return new ClosePositionDetails(
                protoDetail.Commission.ToMoneyFromCents(),
                protoDetail.Swap.ToMoneyFromCents(),
                protoDetail.GrossProfit.ToMoneyFromCents(),
                Size.FromVolume(protoDetail.ClosedVolume.ToMoneyFromCents(), lotSize),
                protoDetail.EntryPrice.ToDecimalFromServerQuote(),
                (decimal)protoDetail.QuoteToDepositConversionRate,
                null,
                null,
                0m,
                0m,
                1m,
                null,
                null,
                null,
                null,
                UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoDetail.PositionOpenTimestamp),
                protoDetail.PnlConversionFee.ToMoneyFromCents());
        }
    }
}
