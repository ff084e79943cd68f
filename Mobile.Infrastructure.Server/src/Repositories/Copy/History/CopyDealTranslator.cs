using System;
using Core.Container.Attributes;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.JavaMirror.Messages;
using Core.Tools.Time;
using Mobile.Domain.Copy;
using Mobile.Domain.Copy.StrategyProviders.History;
using Mobile.Domain.Deals;
using Mobile.Domain.Traders;
using Mobile.Infrastructure.Server.Repositories;

namespace Mobile.Infrastructure.Server.Repositories.Copy.History
{
    [Export(InstanceKind.Independent, typeof(ICopyDealTranslator))]
    public class CopyDealTranslator : ICopyDealTranslator
    {
        public ICopyDeal Translate(ProtoJMDeal protoJMDeal)
        {
            ProtoCHSymbol messageSymbol = protoJMDeal.Symbol;

            // The same digits info goes into the symbol info and is used below to round the
            // execution price, so both agree on precision.
            var digitsInfo = new Domain.Symbols.DigitsInfo(messageSymbol.Digits, messageSymbol.PipPosition);
            var cIdSymbolInfo = new CIdSymbolInfo(messageSymbol.SymbolName, messageSymbol.Description,
                digitsInfo,
                messageSymbol.BaseAssetName,
                messageSymbol.BaseAssetType.ToDomain(), messageSymbol.AssetClassDefaultLots);

            var dealId = protoJMDeal.DealId;
            var positionId = protoJMDeal.PositionId;
            var status = protoJMDeal.Status.ToDomain();
            var symbolInfo = cIdSymbolInfo;
            // Any trade side other than Buy becomes Sell.
            var side = protoJMDeal.TradeSide == ProtoCMTradeSide.Buy ? TradeSide.Buy : TradeSide.Sell;
            var filledVolume = protoJMDeal.FilledVolume.ToMoneyFromCents();
            var lotSize = (decimal) protoJMDeal.LotSize;
            var baseToUsdConversionRate = (decimal) protoJMDeal.BaseToUsdConversionRate;
            var executionPrice = digitsInfo.RoundPrice((decimal) protoJMDeal.ExecutionPrice);
            var channel = protoJMDeal.Channel;
            var closePositionDetail = TranslateClosePositionDetail(protoJMDeal.ClosePositionDetail);
            var createTimestamp = UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoJMDeal.CreateTimestamp);
            // The open date exists only when close detail is present and its open timestamp
            // matches the non-null pattern. With no close detail, the null-conditional access
            // yields null and so does the date.
            DateTime? positionOpenDate = protoJMDeal.ClosePositionDetail?.PositionOpenTimestamp is { } value
                ? UnixTimeFormatHelper.GetDateTimeFromMilliseconds(value)
                : null;
            var executionTimestamp = UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoJMDeal.ExecutionTimestamp);

            return new CopyDeal(dealId, positionId, status, symbolInfo, side, filledVolume, lotSize,
                baseToUsdConversionRate, executionPrice, channel, closePositionDetail, createTimestamp,
                positionOpenDate, executionTimestamp);
        }

        /// <summary>
        /// Returns null for a missing close detail. Otherwise each money field is converted with
        /// ToMoneyWithPrecision on the detail itself, while the entry price is only cast to decimal
        /// and not rounded.
        /// </summary>
        private static ICopyClosePositionDetail? TranslateClosePositionDetail(ProtoJMClosePositionDetail? protoClosePositionDetail)
        {
            if (protoClosePositionDetail == null) return null;
            
            return new CopyClosePositionDetail(protoClosePositionDetail.ToMoneyWithPrecision(protoClosePositionDetail.Swap),
                protoClosePositionDetail.ToMoneyWithPrecision(protoClosePositionDetail.Profit),
                protoClosePositionDetail.ToMoneyWithPrecision(protoClosePositionDetail.NetProfit),
                protoClosePositionDetail.ToMoneyWithPrecision(protoClosePositionDetail.ClosedVolume),
                (decimal) protoClosePositionDetail.EntryPrice,
                protoClosePositionDetail.ToMoneyWithPrecision(protoClosePositionDetail.Commission),
                protoClosePositionDetail.ToMoneyWithPrecision(protoClosePositionDetail.IntroducingBrokerComission),
                protoClosePositionDetail.ToMoneyWithPrecision(protoClosePositionDetail.MirroringCommission),
                protoClosePositionDetail.ToMoneyWithPrecision(protoClosePositionDetail.PnlConversionFee),
                UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoClosePositionDetail.PositionOpenTimestamp));
        }
    }
}
