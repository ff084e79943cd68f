/*
 * Contract supplying the ProtobufTypesMapping for protobuf message types.
 */
namespace Mobile.Connection
{
    public interface IProtoMessageTypesProvider
    {
        ProtobufTypesMapping GetMapping();
    }
}
