using System;

namespace Core.Protobuf.Server.Serialization
{
    /// <summary>
    /// Names the version of the message definitions this assembly was built from.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ProtobufVersionAttribute : Attribute
    {
        public ProtobufVersionAttribute(string protobufVersion)
        {
            ProtobufVersion = protobufVersion;
        }

        public string ProtobufVersion { get; }
    }
}
