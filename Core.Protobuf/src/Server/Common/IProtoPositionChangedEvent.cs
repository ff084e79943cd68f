namespace Core.Protobuf.Server.Common
{
    /// <summary>
    /// Marks a trading-server event that changes an open position.
    /// </summary>
    public interface IProtoPositionChangedEvent
    {
    }
}
