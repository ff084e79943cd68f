using System;
using System.IO;
using System.Linq;
using Core.Protobuf.Blotter;
using Core.Protobuf.CId.Messages;
using Core.Protobuf.Common;
using Core.Protobuf.JavaMirror.Messages;
using Core.Protobuf.Server.Common;
using Core.Protobuf.Social;
using ProtoBuf;
using Xunit;

namespace Mobile.Tests.Protobuf
{
    public class ProtoMessageRoundTripTests
    {
        private static readonly IProtobufTypesMapModule[] Modules =
        {
            new CIDMessagesMapModule(), new CommonMessagesMapModule(), new CSMessagesMapModule(), new HubCloudMessagesMapModule(),
            new JMMessagesMapModule(), new ProtoMessageMapModule(), new BlotterMessagesMapModule(), new SocialMessagesMapModule(),
        };

        private static Type Lookup(uint payloadType) => Modules.Select(m => m.TryGetProtoTypeFor(payloadType)).FirstOrDefault(t => t != null);

        private static byte[] ToBytes(object message)
        {
            using (var stream = new MemoryStream())
            {
                Serializer.NonGeneric.Serialize(stream, message);
                return stream.ToArray();
            }
        }

        private static object FromBytes(Type type, byte[] bytes)
        {
            using (var stream = new MemoryStream(bytes))
                return Serializer.NonGeneric.Deserialize(type, stream);
        }

        [Fact]
        public void RequestWrappedInProtoMessageReadsBackWithItsPayloadType()
        {
            var request = new ProtoCIDGetGuiSettingsReq { BrokerName = "demo", SettingsType = ProtoCIDGuiSettingsType.Kyc, IsZipped = true };
            var envelope = new ProtoMessage
            {
                PayloadType = ((IHasPayloadType)request).PayloadType,
                Payload = ToBytes(request),
                ClientMsgId = "42",
            };

            var readEnvelope = (ProtoMessage)FromBytes(typeof(ProtoMessage), ToBytes(envelope));
            var read = (ProtoCIDGetGuiSettingsReq)FromBytes(Lookup(readEnvelope.PayloadType), readEnvelope.Payload);

            Assert.Equal("42", readEnvelope.ClientMsgId);
            Assert.Equal(request.PayloadType, read.PayloadType);
            Assert.Equal("demo", read.BrokerName);
            Assert.Equal(ProtoCIDGuiSettingsType.Kyc, read.SettingsType);
            Assert.True(read.IsZipped);
        }

        [Fact]
        public void EveryMappedMessageReportsAPayloadCodeThatMapsBackToIt()
        {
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
