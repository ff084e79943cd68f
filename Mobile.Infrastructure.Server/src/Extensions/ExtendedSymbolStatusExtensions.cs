/*
 * Converts the protobuf trading mode into the domain TradingMode, where the names differ:
 * REDUCE_ONLY maps to OnlyClosePosition and INVEST_ONLY to OnlyBuyOrders. An unrecognised value
 * gets no throw in this switch. It is handed to UnknownEnumHelper together with OnlyClosePosition
 * and this class's name, and the helper's result is returned.
 */
using Core.Protobuf.Server.Common;
using Mobile.Domain.Symbols;
using Mobile.Infrastructure.Server.Services;

namespace Mobile.Infrastructure.Server.Extensions
{
    public static class ExtendedSymbolStatusExtensions
    {
        public static TradingMode ToDomain(this ProtoTradingMode protoTradingMode)
        {
            switch(protoTradingMode)
            {
                case ProtoTradingMode.PROTO_TRADING_MODE_ENABLED:
                    return TradingMode.Enabled;
                case ProtoTradingMode.PROTO_TRADING_MODE_REDUCE_ONLY:
                    return TradingMode.OnlyClosePosition;
                case ProtoTradingMode.PROTO_TRADING_MODE_DISABLED:
                    return TradingMode.Disabled;
                case ProtoTradingMode.PROTO_TRADING_MODE_INVEST_ONLY:
                    return TradingMode.OnlyBuyOrders;
                default:
                    return UnknownEnumHelper.HandleUnknownEnumValue(protoTradingMode, TradingMode.OnlyClosePosition, nameof(ExtendedSymbolStatusExtensions));
            }
        }
    }
}
