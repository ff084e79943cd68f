/*
 * Defines a CRUD request for an algorithm. It carries a payload type defaulting to
 * PROTO_SL_CRUD_ALGO_REQ, a required Operation, and three optional fields: AlgoFile bytes, a
 * Metadata string and a nested ProtoSLUpdatableAlgoInfo. Each optional field is written only when
 * non-null, through its ShouldSerialize method. Log records all four fields in alphabetical order.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Social
{
    [ProtoContract()]
    [DebuggerDisplay("AlgoFile:{AlgoFile};AlgoInfo:{AlgoInfo};Metadata:{Metadata};Operation:{Operation}")]
    public partial class ProtoSLCrudAlgoReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoSocialPayloadType.PROTO_SL_CRUD_ALGO_REQ)]
        public ProtoSocialPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoSocialPayloadType.PROTO_SL_CRUD_ALGO_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoSocialPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Required and initialized to CREATE, so a new request starts with that operation, not the
        /// enum's zero, and field 2 is always written.
        /// </summary>
        [ProtoMember(2, Name = @"operation", IsRequired = true)]
        public ProtoSLCrudOperation Operation { get; set; } = ProtoSLCrudOperation.CREATE;

        [ProtoMember(3, Name = @"algoFile")]
        public byte[] AlgoFile { get; set; }
        /// <summary>
        /// The check is null, not length. An empty array still sends field 3 as a zero-length
        /// value, and only null leaves it out.
        /// </summary>
        public bool ShouldSerializeAlgoFile() => AlgoFile != null;
        public void ResetAlgoFile() => AlgoFile = null;

        [ProtoMember(4, Name = @"metadata")]
        public string Metadata { get; set; }
        /// <summary>
        /// A null Metadata omits field 4, while an empty string is written.
        /// </summary>
        public bool ShouldSerializeMetadata() => Metadata != null;
        public void ResetMetadata() => Metadata = null;

        [ProtoMember(5, Name = @"algoInfo")]
        public ProtoSLUpdatableAlgoInfo AlgoInfo { get; set; }
        /// <summary>
        /// When null, the nested field 5 is skipped entirely, and a decoded request that lacks it
        /// keeps AlgoInfo null.
        /// </summary>
        public bool ShouldSerializeAlgoInfo() => AlgoInfo != null;
        public void ResetAlgoInfo() => AlgoInfo = null;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(AlgoFile, nameof(AlgoFile))
                .Property(AlgoInfo, nameof(AlgoInfo))
                .Property(Metadata, nameof(Metadata))
                .Property(Operation, nameof(Operation));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
