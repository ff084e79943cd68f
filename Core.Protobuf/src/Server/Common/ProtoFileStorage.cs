/*
 * Empty protobuf-net message with no mapped fields; any fields it receives stay in its extension
 * data, and its Log writes nothing.
 */
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    public partial class ProtoFileStorage : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        void ILoggableProtoObject.Log(IProtoLogBuilder builder) { }
    }
}
