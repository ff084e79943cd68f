/*
 * Carries the ProtoIntroducedTrader records for a list request in a single repeated field. There
 * is no error code or paging flag, so the whole result travels in one message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    public partial class ProtoIntroducedTraderListRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_INTRODUCED_TRADER_LIST_RES)]
        public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_INTRODUCED_TRADER_LIST_RES; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// The list is never null: it is created with the object, and only its contents change.
        /// That holds both when protobuf-net decodes into it and when code adds traders before
        /// sending.
        /// </summary>
        [ProtoMember(2, Name = @"introducedTrader")]
        public List<ProtoIntroducedTrader> IntroducedTrader { get; } = new List<ProtoIntroducedTrader>();

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .ListProperty(IntroducedTrader, nameof(IntroducedTrader));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
