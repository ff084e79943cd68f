/*
 * Decides whether a protobuf execution event may be used for an update.
 */
namespace Mobile.Infrastructure.Server.Orders
{
    using Core.Protobuf.Server.Common;

    public interface IExecutionEventValidator
    {
        bool CanUpdateFrom(ProtoExecutionEvent protoExecutionEvent);
    }
}
