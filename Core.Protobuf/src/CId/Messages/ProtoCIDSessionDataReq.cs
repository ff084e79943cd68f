/*
 * Request describing a client session: seven optional strings (ip, session id, application type
 * and version, machine id, main and additional source) and three optional long timestamps in
 * fields 2 to 11. Strings use null to mean unset, while each timestamp keeps a nullable backing
 * field so an explicit 0 differs from absent. Log hands every field to the builder in alphabetical
 * order, routing the timestamps through TimestampProperty together with their set flags.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("AdditionalSource:{AdditionalSource};AppStartTimestamp:{AppStartTimestamp};ApplicationType:{ApplicationType};ApplicationVersion:{ApplicationVersion};AuthSessionStartTimestamp:{AuthSessionStartTimestamp};CidSessionId:{CidSessionId};Ip:{Ip};MachineId:{MachineId};MainSource:{MainSource};UnauthSessionStartTimestamp:{UnauthSessionStartTimestamp}")]
    public partial class ProtoCIDSessionDataReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Unset payload type reads PROTO_CID_SESSION_DATA_REQ and is not written.
        /// </summary>
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCIDPayloadType.PROTO_CID_SESSION_DATA_REQ)]
        public ProtoCIDPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCIDPayloadType.PROTO_CID_SESSION_DATA_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCIDPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Null marks Ip as absent; ShouldSerializeIp skips it and ResetIp clears it, and the same
        /// pattern repeats for the other six strings.
        /// </summary>
        [ProtoMember(2, Name = @"ip")]
        public string Ip { get; set; }
        public bool ShouldSerializeIp() => Ip != null;
        public void ResetIp() => Ip = null;

        [ProtoMember(3, Name = @"cidSessionId")]
        public string CidSessionId { get; set; }
        public bool ShouldSerializeCidSessionId() => CidSessionId != null;
        public void ResetCidSessionId() => CidSessionId = null;

        [ProtoMember(4, Name = @"applicationType")]
        public string ApplicationType { get; set; }
        public bool ShouldSerializeApplicationType() => ApplicationType != null;
        public void ResetApplicationType() => ApplicationType = null;

        [ProtoMember(5, Name = @"applicationVersion")]
        public string ApplicationVersion { get; set; }
        public bool ShouldSerializeApplicationVersion() => ApplicationVersion != null;
        public void ResetApplicationVersion() => ApplicationVersion = null;

        [ProtoMember(6, Name = @"machineId")]
        public string MachineId { get; set; }
        public bool ShouldSerializeMachineId() => MachineId != null;
        public void ResetMachineId() => MachineId = null;

        [ProtoMember(7, Name = @"mainSource")]
        public string MainSource { get; set; }
        public bool ShouldSerializeMainSource() => MainSource != null;
        public void ResetMainSource() => MainSource = null;

        [ProtoMember(8, Name = @"additionalSource")]
        public string AdditionalSource { get; set; }
        public bool ShouldSerializeAdditionalSource() => AdditionalSource != null;
        public void ResetAdditionalSource() => AdditionalSource = null;

        /// <summary>
        /// The public long hides a long? backing: with nothing set the getter returns 0 via
        /// GetValueOrDefault, so read ShouldSerializeAppStartTimestamp to tell absence from a real
        /// 0.
        /// </summary>
        [ProtoMember(9, Name = @"appStartTimestamp")]
        public long AppStartTimestamp { get => __pbn__AppStartTimestamp.GetValueOrDefault(); set => __pbn__AppStartTimestamp = value; }
        /// <summary>
        /// Example: after AppStartTimestamp = 0 this returns true and 0 is written; after
        /// ResetAppStartTimestamp it returns false and field 9 is omitted, though the getter still
        /// reads 0.
        /// </summary>
        public bool ShouldSerializeAppStartTimestamp() => __pbn__AppStartTimestamp != null;
        public void ResetAppStartTimestamp() => __pbn__AppStartTimestamp = null;
        private long? __pbn__AppStartTimestamp;

        /// <summary>
        /// Same nullable pattern as field 9; the getter reads 0 until a value is assigned.
        /// </summary>
        [ProtoMember(10, Name = @"unauthSessionStartTimestamp")]
        public long UnauthSessionStartTimestamp { get => __pbn__UnauthSessionStartTimestamp.GetValueOrDefault(); set => __pbn__UnauthSessionStartTimestamp = value; }
        public bool ShouldSerializeUnauthSessionStartTimestamp() => __pbn__UnauthSessionStartTimestamp != null;
        public void ResetUnauthSessionStartTimestamp() => __pbn__UnauthSessionStartTimestamp = null;
        private long? __pbn__UnauthSessionStartTimestamp;

        /// <summary>
        /// Field 11 follows that pattern too; only ShouldSerializeAuthSessionStartTimestamp reveals
        /// whether a value was assigned or has since been reset.
        /// </summary>
        [ProtoMember(11, Name = @"authSessionStartTimestamp")]
        public long AuthSessionStartTimestamp { get => __pbn__AuthSessionStartTimestamp.GetValueOrDefault(); set => __pbn__AuthSessionStartTimestamp = value; }
        public bool ShouldSerializeAuthSessionStartTimestamp() => __pbn__AuthSessionStartTimestamp != null;
        public void ResetAuthSessionStartTimestamp() => __pbn__AuthSessionStartTimestamp = null;
        private long? __pbn__AuthSessionStartTimestamp;

        /// <summary>
        /// Order matches the DebuggerDisplay string rather than field numbers; the payload type is
        /// neither displayed nor logged.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            // Each TimestampProperty call receives the value and its ShouldSerialize flag, so the
            // builder is told whether a 0 was set or merely defaulted.
            builder
                .Property(AdditionalSource, nameof(AdditionalSource))
                .TimestampProperty(AppStartTimestamp, ShouldSerializeAppStartTimestamp(), nameof(AppStartTimestamp))
                .Property(ApplicationType, nameof(ApplicationType))
                .Property(ApplicationVersion, nameof(ApplicationVersion))
                .TimestampProperty(AuthSessionStartTimestamp, ShouldSerializeAuthSessionStartTimestamp(), nameof(AuthSessionStartTimestamp))
                .Property(CidSessionId, nameof(CidSessionId))
                .Property(Ip, nameof(Ip))
                .Property(MachineId, nameof(MachineId))
                .Property(MainSource, nameof(MainSource))
                .TimestampProperty(UnauthSessionStartTimestamp, ShouldSerializeUnauthSessionStartTimestamp(), nameof(UnauthSessionStartTimestamp));
        }
        /// <summary>
        /// Exposes the payload type enum as its underlying uint through IHasPayloadType.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
