/*
 * Contract mapping between numeric payload types and message objects or their CLR types.
 */
using System;

namespace Mobile.Connection
{
    public interface IProtoMessageMapper
    {
        Type GetTypeByPayloadType(uint payloadType);

        uint GetPayloadTypeForMessage(object message);

        bool HasPayloadType(object message);

        bool Contains(uint payloadType);
    }
}
