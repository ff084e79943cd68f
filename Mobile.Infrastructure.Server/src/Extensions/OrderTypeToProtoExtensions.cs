/*
 * Maps domain order types one-to-one onto protocol order types for outgoing messages.
 */
using System;
using Core.Protobuf.Server.Common;
using Mobile.Domain.Trade;

namespace Mobile.Infrastructure.Server.Extensions
{
    public static class OrderTypeToProtoExtensions
    {
        public static ProtoOrderType ToProtoOrderType(this OrderType orderType)
        {
            // Any value outside the six listed, such as an unnamed cast integer, throws
            // ArgumentOutOfRangeException carrying the value.
            return orderType switch
            {
                OrderType.Market => ProtoOrderType.Market,
                OrderType.Limit => ProtoOrderType.Limit,
                OrderType.Stop => ProtoOrderType.Stop,
                OrderType.StopLossTakeProfit => ProtoOrderType.StopLossTakeProfit,
                OrderType.StopLimit => ProtoOrderType.StopLimit,
                OrderType.StopOut => ProtoOrderType.StopOut,
                _ => throw new ArgumentOutOfRangeException(nameof(orderType), orderType, null)
            };
        }
    }
}
