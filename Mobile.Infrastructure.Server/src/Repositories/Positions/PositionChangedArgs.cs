using Core.Protobuf.Server.Common;
using Mobile.Domain.Trading.Positions;

namespace Mobile.Infrastructure.Server.Repositories.Positions
{
	/// <summary>
	/// Position change event args
	/// </summary>
	public class PositionChangedArgs
	{
		/// <summary>
		/// Creates new <see cref="PositionChangedArgs"/>
		/// </summary>
		public PositionChangedArgs(string cmdId, IProtoPositionChangedEvent protoEvent, IPosition position)
		{
			// Pairs the raw proto event with the position state and the command id it came with.
			CmdId = cmdId;
			ProtoEvent = protoEvent;
			Position = position;
		}

		/// <summary>
		/// The cmdId of the event
		/// </summary>
		public string CmdId { get; }

		/// <summary>
		/// Proto event
		/// </summary>
		public IProtoPositionChangedEvent ProtoEvent { get; }

		/// <summary>
		/// Current position state
		/// </summary>
		public IPosition Position { get; }
	}
}
