/*
 * Immutable data for a closed-position log entry: an order id, its execution price and the
 * position id, each set once in the constructor next to the ProtoExecutionEvent they came from.
 */
using Core.Protobuf.Server.Common;

namespace Mobile.Infrastructure.Server.Repositories.Positions
{
	public class PositionClosedLogRequiredEventArgs
	{
		public PositionClosedLogRequiredEventArgs(long orderId, double executionPrice, long positionId,
			ProtoExecutionEvent protoExecutionEvent)
		{
			OrderId = orderId;
			ExecutionPrice = executionPrice;
			PositionId = positionId;
			ProtoExecutionEvent = protoExecutionEvent;
		}

		public long OrderId { get; }
		public double ExecutionPrice { get; }
		public long PositionId { get; }
		public ProtoExecutionEvent ProtoExecutionEvent { get; }
	}
}
