/*
 * Maps one ProtoCHPosition onto a new CIdPosition in a single object initializer, converting each
 * server encoding as it goes and keeping no state between calls.
 */
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.JavaMirror.Messages;
using Core.Tools.Time;
using Mobile.Domain.Copy;
using Mobile.Domain.Copy.Positions;
using Mobile.Domain.Traders;
using Mobile.Infrastructure.Server.Repositories.Copy.History;

namespace Mobile.Infrastructure.Server.Repositories.Positions
{
    /// <summary>
    /// One copy position per listed server position: its symbol, side, volume (in cents), entry price (in the server's
    /// quote form), money in the position's own precision and its times.
    /// </summary>
    public sealed class ProtoCHPositionTranslator : IProtoCHPositionTranslator
    {
        public ICIdPosition Translate(ProtoCHPosition protoPosition)
        {
            // A missing symbol gives a null Symbol instead of failing. Otherwise its name,
            // description, digits with pip position, base asset and default lots are carried over.
            var symbol = protoPosition.Symbol;
            // Any trade side other than Buy becomes Sell. Profit and NetProfit pass their
            // ShouldSerialize flag, so the IfSpecified conversion handles an unset value, while
            // the other money fields are always converted. Both timestamps are read as Unix
            // milliseconds, and MoneyDigits is cast to int for DepositCurrencyDigits.
            return new CIdPosition
            {
                PositionId = protoPosition.PositionId,
                Symbol = symbol == null ? null : new CIdSymbolInfo(symbol.SymbolName, symbol.Description,
                    new Domain.Symbols.DigitsInfo(symbol.Digits, symbol.PipPosition), symbol.BaseAssetName,
                    symbol.BaseAssetType.ToDomain(), symbol.AssetClassDefaultLots),
                TradeSide = protoPosition.TradeSide == ProtoCMTradeSide.Buy ? TradeSide.Buy : TradeSide.Sell,
                Volume = protoPosition.Volume.ToMoneyFromCents(),
                EntryPrice = protoPosition.EntryPrice.ToDecimalFromServerQuote(),
                Profit = protoPosition.ToMoneyWithPrecisionIfSpecified(protoPosition.Profit, protoPosition.ShouldSerializeProfit()),
                NetProfit = protoPosition.ToMoneyWithPrecisionIfSpecified(protoPosition.NetProfit, protoPosition.ShouldSerializeNetProfit()),
                Swap = protoPosition.ToMoneyWithPrecision(protoPosition.Swap),
                Commission = protoPosition.ToMoneyWithPrecision(protoPosition.Commission),
                MirroringCommission = protoPosition.ToMoneyWithPrecision(protoPosition.MirroringCommission),
                IntroducingBrokerCommission = protoPosition.ToMoneyWithPrecision(protoPosition.IntroducingBrokerCommission),
                DepositCurrency = protoPosition.DepositCurrency,
                DepositCurrencyDigits = (int)protoPosition.MoneyDigits,
                OpenTime = UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoPosition.OpenTimestamp),
                LastUpdateTime = UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoPosition.LastUpdateTimestamp)
            };
        }
    }
}
