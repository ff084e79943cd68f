/*
 * Supplies the order-type string for order analytics: the protobuf order-type name for a
 * create-order command, and always the Market name for closing a position.
 */
using Core.Container.Attributes;
using Core.Protobuf.Server.Common;
using Mobile.Domain.Trading.Commands;
using Mobile.Infrastructure.Server.Extensions;

namespace Mobile.Infrastructure.Analytic.Monitors.Trading
{
    [Export(typeof(IOrderTypeForAnalyticProvider))]
    public class OrderTypeForAnalyticProvider : IOrderTypeForAnalyticProvider
    {
        public string GetOrderType(ICreateOrderCommand command)
        {
            return command.OrderType.ToProtoOrderType().ToString();
        }

        public string GetOrderTypeForClosePositionRequest()
        {
            return ProtoOrderType.Market.ToString();
        }
    }
}
