namespace Core.Protobuf.CId.Messages
{
    /// <summary>
    /// A request that names the broker it is sent for.
    /// </summary>
    public interface IElronexRequestWithBrokerId
    {
        string BrokerId { get; set; }
    }
}
