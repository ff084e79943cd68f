/*
 * Response message with three required int counts of followers: live active, demo active and
 * all-time active. Each is written on every serialize, and Log and DebuggerDisplay list them in
 * name order rather than field-number order.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("ActiveDemoFollowersCount:{ActiveDemoFollowersCount};ActiveLiveFollowersCount:{ActiveLiveFollowersCount};AllTimeActiveFollowersCount:{AllTimeActiveFollowersCount}")]
    public partial class ProtoJMGetProviderFollowersStatsRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoJMPayloadType.PROTO_JM_GET_PROVIDER_FOLLOWERS_STATS_RES)]
        public ProtoJMPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoJMPayloadType.PROTO_JM_GET_PROVIDER_FOLLOWERS_STATS_RES; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoJMPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Field 2. Because it is required, a count of 0 is still put on the wire, so a reader sees
        /// 0 as a real value rather than a missing one.
        /// </summary>
        [ProtoMember(2, Name = @"activeLiveFollowersCount", IsRequired = true)]
        public int ActiveLiveFollowersCount { get; set; }

        [ProtoMember(3, Name = @"activeDemoFollowersCount", IsRequired = true)]
        public int ActiveDemoFollowersCount { get; set; }

        [ProtoMember(4, Name = @"allTimeActiveFollowersCount", IsRequired = true)]
        public int AllTimeActiveFollowersCount { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            // Name order puts ActiveDemoFollowersCount (field 3) before ActiveLiveFollowersCount
            // (field 2). Reordering these calls has no effect on serialization, which is driven by
            // the ProtoMember attributes.
            builder
                .Property(ActiveDemoFollowersCount, nameof(ActiveDemoFollowersCount))
                .Property(ActiveLiveFollowersCount, nameof(ActiveLiveFollowersCount))
                .Property(AllTimeActiveFollowersCount, nameof(AllTimeActiveFollowersCount));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
