using Core.Protobuf.Server.Common;
using Mobile.Domain.Connection;
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Server.Trading
{
    /// <summary>
    /// An execution event reports an error when it carries an error code or a rejected order.
    /// </summary>
    public sealed class ProtoExecutionEventErrorExtractor : IProtoExecutionEventErrorExtractor
    {
        public Error Extract(ProtoExecutionEvent executionEvent)
        {
            if (executionEvent.ErrorCode == null && executionEvent.Order?.OrderStatus != ProtoOrderStatus.Rejected)
            {
                return null;
            }

            return new Error(executionEvent.ErrorCode ?? string.Empty, MobileStrings.OrderRejected);
        }
    }
}
