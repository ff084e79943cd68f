/*
 * Contract that returns the protobuf version as a string.
 */
namespace Mobile.Infrastructure.Connection
{
    public interface IProtobufVersionService
    {
        string GetProtobufVersion();
    }
}
