/*
 * Deserializes a protobuf byte array into an object of the runtime type given, by wrapping the
 * bytes in a MemoryStream that is disposed once ThreadSafeProtoSerializer returns. The caller must
 * cast the result. A null array makes the MemoryStream constructor throw ArgumentNullException.
 */
using System;
using System.IO;
using Core.Container.Attributes;
using Core.Protobuf.Common;
using Mobile.Connection.Serialization;

namespace Mobile.Infrastructure.Blotter.Translators
{
    [Export(ExternallyControlled = true, ImplementsInterface = typeof(IProtoDeserializer))]
    public class ProtoDeserializer : IProtoDeserializer
    {
        public object Deserialize(byte[] bytes, Type targetType)
        {
            using (var stream = new MemoryStream(bytes))
            {
                return ThreadSafeProtoSerializer.Deserialize(targetType, stream);
            }
        }
    }
}
