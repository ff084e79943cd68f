namespace Core.Protobuf.Server.Common
{
    /// <summary>
    /// A trading-server answer that tells why the trader could not be authenticated.
    /// </summary>
    public interface IProtoTraderAuthErrorResponse
    {
        ProtoResultCode ErrorCode { get; }
    }
}
