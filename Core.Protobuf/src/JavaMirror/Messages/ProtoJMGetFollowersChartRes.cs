/*
 * Followers chart reply holding repeated ProtoJMFollowersChart points in field 2. Unlike the other
 * list responses here, its Log call passes the list to the builder through ListProperty, and
 * DebuggerDisplay shows the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("FollowersChart:{FollowersChart}")]
    public partial class ProtoJMGetFollowersChartRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoJMPayloadType.PROTO_JM_GET_FOLLOWERS_CHART_RES)]
        public ProtoJMPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoJMPayloadType.PROTO_JM_GET_FOLLOWERS_CHART_RES; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoJMPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Get-only and created with the instance, so decoding appends into it. An empty list
        /// writes no field 2 entries, and the points keep list order.
        /// </summary>
        [ProtoMember(2, Name = @"followersChart")]
        public List<ProtoJMFollowersChart> FollowersChart { get; } = new List<ProtoJMFollowersChart>();

        /// <summary>
        /// The whole list is handed to ListProperty under the name FollowersChart.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .ListProperty(FollowersChart, nameof(FollowersChart));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
