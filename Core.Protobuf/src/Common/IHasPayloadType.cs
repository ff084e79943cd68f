namespace Core.Protobuf.Common
{
    /// <summary>
    /// A message that knows the payload code it travels under.
    /// </summary>
    public interface IHasPayloadType
    {
        uint PayloadType { get; }
    }
}
