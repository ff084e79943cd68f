/*
 * protobuf-net contract for PROTO_JM_MARK_FAVORITE_STRATEGY_PROVIDER_REQ. It carries an optional
 * payload type in field 1 and a required strategy provider id in field 2. The id is also the only
 * value logged and shown in the debugger.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("StrategyProviderId:{StrategyProviderId}")]
    public partial class ProtoJMMarkFavoriteStrategyProviderReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoJMPayloadType.PROTO_JM_MARK_FAVORITE_STRATEGY_PROVIDER_REQ)]
        public ProtoJMPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoJMPayloadType.PROTO_JM_MARK_FAVORITE_STRATEGY_PROVIDER_REQ; set => __pbn__PayloadType = value; }
        /// <summary>
        /// Unlike StrategyProviderId, field 1 is written only when the type was explicitly set or
        /// read.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoJMPayloadType? __pbn__PayloadType;

        /// <summary>
        /// IsRequired makes protobuf-net write field 2 on every serialization, even when the id is
        /// 0, the long default.
        /// </summary>
        [ProtoMember(2, Name = @"strategyProviderId", IsRequired = true)]
        public long StrategyProviderId { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(StrategyProviderId, nameof(StrategyProviderId));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
