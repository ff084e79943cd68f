/*
 * Converts between protobuf objects and the bytes of the connection. Outgoing objects are wrapped
 * in a ProtoMessage envelope by WrapInProtoMessage. SerializeProtoMessageNew then frames that
 * envelope as a varint total length, a varint envelope payload type and the envelope bytes,
 * written into a pooled buffer. DeserializeProtoObjectNew reads the same layout and looks up the
 * type through the message mapper. Deserialization failures are logged and return null instead of
 * throwing.
 */
using System;
using System.IO;
using Core.Container.Attributes;
using Core.Protobuf.Common;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Base128;
using ProtoBuf;
using Mobile.Connection.Connection.Services;
using Mobile.Domain.Application;

namespace Mobile.Connection.Serialization
{
	[Export(InstanceKind = InstanceKind.NewInstance, As = new[] { typeof(IProtoMessageSerializer) })]
	public class ProtoMessageSerializer : IProtoMessageSerializer
	{
		private readonly IBufferPoolService _bufferPoolService;
		private readonly IProtoMessageMapper _protoMessageMapper;
		// Payload type of the ProtoMessage envelope itself, computed once on first use.
		private readonly Lazy<uint> _protoMessagePayloadType;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ProtoMessageSerializer));

		public ProtoMessageSerializer(IProtoMessageMapper protoMessageMapper, IBufferPoolService bufferPoolService)
		{
			_protoMessageMapper = protoMessageMapper;
			_bufferPoolService = bufferPoolService;
			// call GetPayloadTypeForMessage one time as it will be constant and will faster - TREND-32627
			_protoMessagePayloadType = new Lazy<uint>(() => _protoMessageMapper.GetPayloadTypeForMessage(new ProtoMessage()));
		}

		// Resolves the lazy envelope payload type now, so a mapper failure shows up here rather
		// than on the first send.
		public void InitializeMappings()
		{
			_ = _protoMessagePayloadType.Value;
		}

		public IBuffer SerializeProtoMessageNew(ProtoMessage protoMessage)
		{
			var protoBytes = SerializeProtoMessageWithoutPrefix(protoMessage);
			var protoMessageTypeBytes = Base128Helper.GetVariantBytes(checked((int)_protoMessagePayloadType.Value));
			// Example: a 200-byte body and a 1-byte type varint give totalLength 201. Its varint
			// takes 2 bytes, so 203 bytes are rented. The length prefix counts the type and the
			// body but not itself.
			var totalLength = checked(protoBytes.Length + protoMessageTypeBytes.Length);
			var prefixedBytesLength = Base128Helper.GetVariantBytes(totalLength);
			var prefixedMessageLength = checked(totalLength + prefixedBytesLength.Length);

			// Only the first prefixedMessageLength bytes of the rented buffer are written.
			var buffer = _bufferPoolService.Rent(prefixedMessageLength);

			Array.Copy(prefixedBytesLength, buffer.Bytes, prefixedBytesLength.Length);
			Array.Copy(protoMessageTypeBytes, 0, buffer.Bytes, prefixedBytesLength.Length, protoMessageTypeBytes.Length);
			Array.Copy(protoBytes, 0, buffer.Bytes,checked(protoMessageTypeBytes.Length + prefixedBytesLength.Length), protoBytes.Length);

			return buffer;
		}

		private byte[] SerializeProtoMessageWithoutPrefix(ProtoMessage protoMessage)
		{
			using (var protoMessageMS = new MemoryStream())
			{
				ThreadSafeProtoSerializer.Serialize(protoMessageMS, protoMessage);
				return protoMessageMS.ToArray();
			}
		}

		public object DeserializeProtoObject(ProtoMessage message, Type messageType)
		{
			object protoObject;

			// When ShouldSerializePayload is false, the message type is built with its
			// parameterless constructor, so an empty payload still yields an object.
			if (message.ShouldSerializePayload())
			{
				try
				{
					using (var ms = new MemoryStream(message.Payload))
					{
						protoObject = ThreadSafeProtoSerializer.Deserialize(messageType, ms);
					}
				}
				catch (Exception e)
				{
					_logger.InfoException(e, CreateLogMessageService.CreateDeserializeErrorMessage(message.Payload, default(int?), messageType));
					return null;
				}
			}
			else
			{
				protoObject = Activator.CreateInstance(messageType);
			}

			return protoObject;
		}

		public object DeserializeProtoObjectNew(byte[] message)
		{
			int? prefixLength = default(int?);
			Type messageType = null;

			object protoObject;
			try
			{
				using (var memoryStream = new MemoryStream(message))
				{
					// first bytes - length - skip it
					ProtoReader.DirectReadVarintInt32(memoryStream);

					// second - message type
					prefixLength = ProtoReader.DirectReadVarintInt32(memoryStream);
					// Despite its name, prefixLength holds the payload type read here, and the
					// error log reports it. The checked cast throws on a negative value; that
					// exception, or a failed type lookup, is logged below and null is returned.
					var payloadType = checked((uint)prefixLength);
					messageType = _protoMessageMapper.GetTypeByPayloadType(payloadType);

					protoObject = ThreadSafeProtoSerializer.Deserialize(messageType, memoryStream);
				}
			}
			catch (Exception e)
			{
				_logger.InfoException(e, CreateLogMessageService.CreateDeserializeErrorMessage(message, prefixLength, messageType));
				return null;
			}

			return protoObject;
		}

		// The payload type is stored exactly as given and is not checked against the mapper.
		public ProtoMessage WrapInProtoMessage(object protoObject, string cmdId, uint payloadType)
		{
			var protoMessage = new ProtoMessage();

			using (var ms = new MemoryStream())
			{
				ThreadSafeProtoSerializer.Serialize(ms, protoObject);
				protoMessage.Payload = ms.ToArray();
				protoMessage.ClientMsgId = cmdId;
				protoMessage.PayloadType = payloadType;
			}

			return protoMessage;
		}
	}
}
