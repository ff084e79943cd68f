/*
 * Converts proto objects to and from ProtoMessage envelopes and raw bytes.
 */
using System;
using Core.Protobuf.Common;
using Mobile.Connection.Connection.Services;

namespace Mobile.Connection.Serialization
{
    public interface IProtoMessageSerializer
    {
        void InitializeMappings();

        IBuffer SerializeProtoMessageNew(ProtoMessage protoMessage);

        object DeserializeProtoObject(ProtoMessage message, Type messageType);

        object DeserializeProtoObjectNew(byte[] message);

        /// <summary>
        /// The ProtoMessage returned here is the input type of SerializeProtoMessageNew, so
        /// wrapping comes before serializing.
        /// </summary>
        ProtoMessage WrapInProtoMessage(object protoObject, string cmdId, uint payloadType);
    }
}
