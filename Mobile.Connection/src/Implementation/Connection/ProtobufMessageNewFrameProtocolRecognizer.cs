/*
 * Recognizes a frame made of a length varint, then a payload-id varint, then the payload. The
 * length counts everything after its own varint, so the frame size is the length varint's size
 * plus its value; for example, a one-byte length of 5 gives a 6-byte frame. The method returns
 * false until the whole header is readable and the whole frame is buffered.
 */
using System.IO;
using Core.Tools.Base128;
using Mobile.Connection.Connection.Network;

namespace Mobile.Connection.Implementation.Connection
{
    class ProtobufMessageNewFrameProtocolRecognizer : IIncomingMessageRecognizer
    {
        public bool TryReadMessage(MemoryStream stream, int start, int end, out int messageLength)
        {
            messageLength = 0;
            var availableLength = end - start;

            stream.Seek(start, SeekOrigin.Begin);

            int payloadLength;
            if (!Base128Helper.TryReadVarInt(stream, out payloadLength))
            {
                return false;
            }

            var payloadLengthBytesRead = (int)stream.Position - start;

            int payloadId;
            // The id is read only to make sure the header is complete. Its bytes are already
            // counted in the length value.
            if (!Base128Helper.TryReadVarInt(stream, out payloadId))
            {
                return false;
            }

            messageLength = payloadLengthBytesRead + payloadLength;

            return availableLength >= messageLength;
        }
    }
}
