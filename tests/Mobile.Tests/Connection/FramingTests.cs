/*
 * Round-trips ProtoMessage frames through ProtoMessageSerializer and the connection buffer for the
 * new frame protocol. Frame serializes a message into a pooled buffer and copies out just its used
 * bytes. The tests feed those bytes back in uneven pieces and check that only whole frames come
 * out. They also check that a frame with a bad type or a cut-off body deserializes to null.
 */
using System.Linq;
using Core.Protobuf.Common;
using Mobile.Connection;
using Mobile.Connection.Connection.Services;
using Mobile.Connection.Handlers.Inbound;
using Mobile.Connection.Implementation;
using Mobile.Connection.Serialization;
using Xunit;

namespace Mobile.Tests.Connection
{
    public class FramingTests
    {
        private sealed class TypesProvider : IProtoMessageTypesProvider
        {
            /// <summary>
            /// The mapping joins the proto message module and the common messages module, and that
            /// mapping is what lets the serializer recognise ProtoMessage by its type.
            /// </summary>
            public ProtobufTypesMapping GetMapping() => new ProtobufTypesMapping(new ProtoMessageMapModule(), new CommonMessagesMapModule());
        }

        private readonly ProtoMessageSerializer _serializer =
            new ProtoMessageSerializer(new ProtobufMessageMapper(new TypesProvider()), new BufferPoolService());

        private byte[] Frame(string cmdId, byte[] payload)
        {
            var message = new ProtoMessage { PayloadType = 51, Payload = payload, ClientMsgId = cmdId };
            var buffer = _serializer.SerializeProtoMessageNew(message);
            // The pooled buffer can be longer than the frame, so only the first Length bytes are
            // copied before Dispose releases it.
            var bytes = buffer.Bytes.Take(buffer.Length).ToArray();
            buffer.Dispose();
            return bytes;
        }

        [Fact]
        public void FramesSplitAcrossReadsComeOutWhole()
        {
            // A 300-byte payload; (byte)i wraps 256 back to 0, so the values run 0..255 and then
            // 0..43.
            var payload = Enumerable.Range(0, 300).Select(i => (byte)i).ToArray();
            var first = Frame("7", payload);
            var second = Frame("8", new byte[] { 1, 2, 3 });
            var buffer = new ConnectionBufferFactory(new MemoryStreamService()).CreateConnectionBufferForNewFrameProtocol();

            // Two bytes are not a whole frame, so nothing is extracted yet and the bytes stay
            // buffered.
            buffer.Append(first.Take(2).ToArray());
            Assert.Empty(buffer.ExtractMessages());
            // Appends the rest of the first frame plus the first four bytes of the second. The
            // first frame comes out whole, while the partial second stays buffered until its
            // remaining bytes arrive.
            buffer.Append(first.Skip(2).Concat(second).Take(first.Length - 2 + 4).ToArray());
            var messages = buffer.ExtractMessages().ToList();
            Assert.Single(messages);
            Assert.Equal(first, messages[0]);
            buffer.Append(second.Skip(4).ToArray());
            Assert.Equal(second, buffer.ExtractMessages().Single());

            // The extracted bytes decode back to the same client id, payload type and payload.
            var read = Assert.IsType<ProtoMessage>(_serializer.DeserializeProtoObjectNew(messages[0]));
            Assert.Equal("7", read.ClientMsgId);
            Assert.Equal(51u, read.PayloadType);
            Assert.Equal(payload, read.Payload);
        }

        [Fact]
        public void FrameWithUnknownTypeOrBrokenBodyReadsAsNull()
        {
            var frame = Frame("1", new byte[] { 9 });
            var unknownType = (byte[])frame.Clone();
            // Overwriting byte 1 with a type the mapping does not know makes the whole frame read
            // as null instead of throwing.
            unknownType[1] = 0x7f;
            Assert.Null(_serializer.DeserializeProtoObjectNew(unknownType));

            // length 3, type of ProtoMessage, then a 5-byte field that is cut off
            Assert.Null(_serializer.DeserializeProtoObjectNew(new byte[] { 3, frame[1], 0x12, 0x05 }));
        }
    }
}
