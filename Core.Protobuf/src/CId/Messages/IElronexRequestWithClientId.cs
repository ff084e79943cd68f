namespace Core.Protobuf.CId.Messages
{
    /// <summary>
    /// A request that names the client application it is sent from.
    /// </summary>
    public interface IElronexRequestWithClientId
    {
        string ClientId { get; set; }
    }
}
