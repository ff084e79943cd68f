/*
 * Reports whether an execution event may be used to update from: it returns false only for swap
 * executions and true for every other execution type.
 */
using Core.Protobuf.Server.Common;

namespace Mobile.Infrastructure.Server.Orders
{
    [Core.Container.Attributes.Export(Core.Container.Attributes.InstanceKind.SingleInstance, typeof(IExecutionEventValidator))]
    public class ExecutionEventValidator : IExecutionEventValidator
    {
        public bool CanUpdateFrom(ProtoExecutionEvent protoExecutionEvent)
        {
            return protoExecutionEvent.ExecutionType != ProtoExecutionType.Swap;
        }
    }
}
