using Core.Protobuf.Server.Serialization;

[assembly: ProtobufVersion("1.0")]
