using System;

namespace Core.Protobuf.Common
{
    /// <summary>
    /// Maps payload codes to message classes; returns null for a code the module does not know.
    /// </summary>
    public interface IProtobufTypesMapModule
    {
        Type TryGetProtoTypeFor(uint payloadType);
    }
}
