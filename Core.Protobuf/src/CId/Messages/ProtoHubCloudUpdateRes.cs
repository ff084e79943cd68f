/*
 * Holds a response with payload type PROTO_HUB_CLOUD_UPDATE_RES whose single data field is a
 * required int version, shown by both the log and DebuggerDisplay.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("NewVersion:{NewVersion}")]
    public partial class ProtoHubCloudUpdateRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// The nullable backing field stays null until set, so the getter returns
        /// PROTO_HUB_CLOUD_UPDATE_RES and field 1 is skipped on write.
        /// </summary>
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoHubCloudPayloadType.PROTO_HUB_CLOUD_UPDATE_RES)]
        public ProtoHubCloudPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoHubCloudPayloadType.PROTO_HUB_CLOUD_UPDATE_RES; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        /// <summary>
        /// Clears the assignment, which returns the getter to its default and leaves the field
        /// unwritten.
        /// </summary>
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoHubCloudPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Required, so it is written even when it is 0.
        /// </summary>
        [ProtoMember(2, Name = @"newVersion", IsRequired = true)]
        public int NewVersion { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(NewVersion, nameof(NewVersion));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
