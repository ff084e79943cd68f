/*
 * Tests the protobuf message layer. It checks that payload codes map to message types through the
 * modules, that a request wrapped in a ProtoMessage envelope survives framing by
 * ProtoMessageSerializer, and that every contract type in the message assembly survives
 * protobuf-net serialization. The one Modules array feeds three places: the Lookup helper, the
 * types provider given to the mapper, and the scan of payload codes.
 */
using System;
using System.IO;
using System.Linq;
using Core.Protobuf.Blotter;
using Core.Protobuf.CId.Messages;
using Core.Protobuf.Common;
using Core.Protobuf.JavaMirror.Messages;
using Core.Protobuf.Server.Common;
using Core.Protobuf.Social;
using Mobile.Connection;
using Mobile.Connection.Connection.Services;
using Mobile.Connection.Implementation;
using Mobile.Connection.Serialization;
using ProtoBuf;
using Xunit;

namespace Mobile.Tests.Protobuf
{
    public class ProtoMessageRoundTripTests
    {
        /// <summary>
        /// The order matters for Lookup: the first module that knows a code wins.
        /// </summary>
        private static readonly IProtobufTypesMapModule[] Modules =
        {
            new CIDMessagesMapModule(), new CommonMessagesMapModule(), new CSMessagesMapModule(), new HubCloudMessagesMapModule(),
            new JMMessagesMapModule(), new ProtoMessageMapModule(), new BlotterMessagesMapModule(), new SocialMessagesMapModule(),
        };

        /// <summary>
        /// Returns null when no module knows the code.
        /// </summary>
        private static Type Lookup(uint payloadType) => Modules.Select(m => m.TryGetProtoTypeFor(payloadType)).FirstOrDefault(t => t != null);

        private static byte[] ToBytes(object message)
        {
            using (var stream = new MemoryStream())
            {
                // The non-generic API serializes by the runtime type. The contract scan needs this
                // because it only has Type objects.
                Serializer.NonGeneric.Serialize(stream, message);
                return stream.ToArray();
            }
        }

        private static object FromBytes(Type type, byte[] bytes)
        {
            using (var stream = new MemoryStream(bytes))
                return Serializer.NonGeneric.Deserialize(type, stream);
        }

        /// <summary>
        /// Gives the mapper a mapping built from the same Modules array that the tests inspect.
        /// </summary>
        private sealed class TypesProvider : IProtoMessageTypesProvider
        {
            public ProtobufTypesMapping GetMapping() => new ProtobufTypesMapping(Modules);
        }

        [Fact]
        public void RequestWrappedInProtoMessageReadsBackWithItsPayloadType()
        {
            var mapper = new ProtobufMessageMapper(new TypesProvider());
            var serializer = new ProtoMessageSerializer(mapper, new BufferPoolService());
            var request = new ProtoCIDGetGuiSettingsReq { BrokerName = "demo", SettingsType = ProtoCIDGuiSettingsType.Kyc, IsZipped = true };

            // The request is wrapped with client message id "42" and the payload code from the
            // mapper, then framed into a buffer.
            var buffer = serializer.SerializeProtoMessageNew(serializer.WrapInProtoMessage(request, "42", mapper.GetPayloadTypeForMessage(request)));
            // Only the first Length bytes are copied, since the buffer's array can be longer than
            // the data. The buffer is disposed once its bytes are copied.
            var frame = buffer.Bytes.Take(buffer.Length).ToArray();
            buffer.Dispose();
            // The frame is read in two steps: first the envelope, then the payload by the type
            // that the envelope's PayloadType maps to.
            var readEnvelope = (ProtoMessage)serializer.DeserializeProtoObjectNew(frame);
            var read = (ProtoCIDGetGuiSettingsReq)serializer.DeserializeProtoObject(readEnvelope, mapper.GetTypeByPayloadType(readEnvelope.PayloadType));

            Assert.Equal("42", readEnvelope.ClientMsgId);
            Assert.Equal(request.PayloadType, read.PayloadType);
            Assert.Equal("demo", read.BrokerName);
            Assert.Equal(ProtoCIDGuiSettingsType.Kyc, read.SettingsType);
            Assert.True(read.IsZipped);
        }

        [Fact]
        public void EveryMappedMessageReportsAPayloadCodeThatMapsBackToIt()
        {
            // Scans codes 0 to 9999 in every module and keeps each distinct type they map to. Each
            // type is created with its parameterless constructor, and its own PayloadType must
            // lead back to it through Lookup. The list names every type that fails.
            var wrong = Modules
                .SelectMany(m => Enumerable.Range(0, 10000).Select(code => m.TryGetProtoTypeFor((uint)code)))
                .Where(t => t != null).Distinct()
                .Where(t => Lookup(((IHasPayloadType)Activator.CreateInstance(t)).PayloadType) != t)
                .Select(t => t.Name).ToList();

            Assert.Empty(wrong);
        }

        [Fact]
        public void EveryMessageContractSurvivesARoundTrip()
        {
            // Covers every non-abstract class with ProtoContract in the ProtoMessage assembly,
            // each created with its parameterless constructor. An exception counts as a failure,
            // so the test lists every broken type instead of stopping at the first.
            var failed = typeof(ProtoMessage).Assembly.GetTypes()
                .Where(t => t.IsClass && !t.IsAbstract && t.IsDefined(typeof(ProtoContractAttribute), false))
                .Where(t =>
                {
                    try { return FromBytes(t, ToBytes(Activator.CreateInstance(t))).GetType() != t; }
                    catch (Exception) { return true; }
                })
                .Select(t => t.Name).ToList();

            Assert.Empty(failed);
        }
    }
}
