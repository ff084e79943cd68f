/*
 * Response that carries a list of ProtoExpectedMargin entries and a MoneyDigits count, with
 * PROTO_CALCULATE_EXPECTED_MARGIN_RES as its default payload type. The list is created with the
 * object and only added to. MoneyDigits uses a nullable backing field, so an unset value reads as
 * 2 yet is not written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    [DebuggerDisplay("Margin:{Margin};MoneyDigits:{MoneyDigits}")]
    public partial class ProtoCalculateExpectedMarginRes : IExtensible, ILoggableProtoObject, IHasPayloadType, IProtoMoneyDigits
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_CALCULATE_EXPECTED_MARGIN_RES)]
        public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CALCULATE_EXPECTED_MARGIN_RES; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Get-only, so the list exists before deserialization fills it. An empty list writes
        /// nothing.
        /// </summary>
        [ProtoMember(2, Name = @"margin")]
        public List<ProtoExpectedMargin> Margin { get; } = new List<ProtoExpectedMargin>();

        /// <summary>
        /// Reading gives 2 when the field is absent. ResetMoneyDigits restores that state, and the
        /// log then receives a false presence flag for it.
        /// </summary>
        [ProtoMember(3, Name = @"moneyDigits")]
        [DefaultValue(2)]
        public uint MoneyDigits { get => __pbn__MoneyDigits ?? 2; set => __pbn__MoneyDigits = value; }
        public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => __pbn__MoneyDigits = null;
        private uint? __pbn__MoneyDigits;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .ListProperty(Margin, nameof(Margin))
                .Property(MoneyDigits, ShouldSerializeMoneyDigits(), nameof(MoneyDigits));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
