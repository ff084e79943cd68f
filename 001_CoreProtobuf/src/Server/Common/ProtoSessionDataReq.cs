using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;
using Core.Protobuf.CId.Messages;
using Core.Protobuf.JavaMirror.Messages;
using Core.Protobuf.Blotter;
using Core.Protobuf.Social;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    [DebuggerDisplay("AdditionalSource:{AdditionalSource};ApplicationType:{ApplicationType};ApplicationVersion:{ApplicationVersion};CServerSessionId:{CServerSessionId};CidSessionId:{CidSessionId};Ip:{Ip};MachineId:{MachineId};MainSource:{MainSource};PellaroTraderAccountId:{PellaroTraderAccountId};TechData:{TechData};UserId:{UserId}")]
    public partial class ProtoSessionDataReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_SESSION_DATA_REQ)]
        public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_SESSION_DATA_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"ip")]
        public string Ip { get; set; }
        public bool ShouldSerializeIp() => Ip != null;
        public void ResetIp() => Ip = null;

        [ProtoMember(3, Name = @"cServerSessionId")]
        public string CServerSessionId { get; set; }
        public bool ShouldSerializeCServerSessionId() => CServerSessionId != null;
        public void ResetCServerSessionId() => CServerSessionId = null;

        [ProtoMember(4, Name = @"applicationType")]
        public string ApplicationType { get; set; }
        public bool ShouldSerializeApplicationType() => ApplicationType != null;
        public void ResetApplicationType() => ApplicationType = null;

        [ProtoMember(5, Name = @"applicationVersion")]
        public string ApplicationVersion { get; set; }
        public bool ShouldSerializeApplicationVersion() => ApplicationVersion != null;
        public void ResetApplicationVersion() => ApplicationVersion = null;

        [ProtoMember(6, Name = @"machineId", IsRequired = true)]
        public long MachineId { get; set; }

        [ProtoMember(7, Name = @"mainSource")]
        public string MainSource { get; set; }
        public bool ShouldSerializeMainSource() => MainSource != null;
        public void ResetMainSource() => MainSource = null;

        [ProtoMember(8, Name = @"additionalSource")]
        public string AdditionalSource { get; set; }
        public bool ShouldSerializeAdditionalSource() => AdditionalSource != null;
        public void ResetAdditionalSource() => AdditionalSource = null;

        [ProtoMember(9, Name = @"cidSessionId")]
        public string CidSessionId { get; set; }
        public bool ShouldSerializeCidSessionId() => CidSessionId != null;
        public void ResetCidSessionId() => CidSessionId = null;

        [ProtoMember(10, Name = @"userId", IsRequired = true)]
        public long UserId { get; set; }

        [ProtoMember(11, Name = @"pellaroTraderAccountId", IsRequired = true)]
        public long PellaroTraderAccountId { get; set; }

        [ProtoMember(12, Name = @"techData")]
        public string TechData { get; set; }
        public bool ShouldSerializeTechData() => TechData != null;
        public void ResetTechData() => TechData = null;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(AdditionalSource, nameof(AdditionalSource))
                .Property(ApplicationType, nameof(ApplicationType))
                .Property(ApplicationVersion, nameof(ApplicationVersion))
                .Property(CServerSessionId, nameof(CServerSessionId))
                .Property(CidSessionId, nameof(CidSessionId))
                .Property(Ip, nameof(Ip))
                .Property(MachineId, nameof(MachineId))
                .Property(MainSource, nameof(MainSource))
                .Property(PellaroTraderAccountId, nameof(PellaroTraderAccountId))
                .Property(TechData, nameof(TechData))
                .Property(UserId, nameof(UserId));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
