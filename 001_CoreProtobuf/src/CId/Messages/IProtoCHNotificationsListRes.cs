namespace Core.Protobuf.CId.Messages
{
    /// <summary>
    /// Marks the answer that lists the user's notifications.
    /// </summary>
    public interface IProtoCHNotificationsListRes
    {
    }
}
