/*
 * Response message reporting two optional fee amounts, the required free margin and
 * non-withdrawable bonus, and an optional moneyDigits, all as integers. Optional members use
 * nullable backing fields, so the class can tell an omitted field from one set to its default, and
 * the Log method passes that distinction on. IProtoMoneyDigits is implemented by the MoneyDigits
 * property.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("FreeMargin:{FreeMargin};MoneyDigits:{MoneyDigits};NonWithdrawableBonus:{NonWithdrawableBonus};UnrealizedManagementFee:{UnrealizedManagementFee};UnrealizedPerformanceFee:{UnrealizedPerformanceFee}")]
    public partial class ProtoJMAvailableFundsRes : IExtensible, ILoggableProtoObject, IHasPayloadType, IProtoMoneyDigits
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoJMPayloadType.PROTO_JM_AVAILABLE_FUNDS_RES)]
        public ProtoJMPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoJMPayloadType.PROTO_JM_AVAILABLE_FUNDS_RES; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoJMPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Reads 0 when the field was absent. ShouldSerializeUnrealizedManagementFee is the only
        /// way to tell that case from a sent 0.
        /// </summary>
        [ProtoMember(2, Name = @"unrealizedManagementFee")]
        public long UnrealizedManagementFee { get => __pbn__UnrealizedManagementFee.GetValueOrDefault(); set => __pbn__UnrealizedManagementFee = value; }
        public bool ShouldSerializeUnrealizedManagementFee() => __pbn__UnrealizedManagementFee != null;
        public void ResetUnrealizedManagementFee() => __pbn__UnrealizedManagementFee = null;
        private long? __pbn__UnrealizedManagementFee;

        /// <summary>
        /// Same pattern as the management fee: GetValueOrDefault turns a missing value into 0.
        /// </summary>
        [ProtoMember(3, Name = @"unrealizedPerformanceFee")]
        public long UnrealizedPerformanceFee { get => __pbn__UnrealizedPerformanceFee.GetValueOrDefault(); set => __pbn__UnrealizedPerformanceFee = value; }
        public bool ShouldSerializeUnrealizedPerformanceFee() => __pbn__UnrealizedPerformanceFee != null;
        public void ResetUnrealizedPerformanceFee() => __pbn__UnrealizedPerformanceFee = null;
        private long? __pbn__UnrealizedPerformanceFee;

        /// <summary>
        /// Required, so tags 4 and 5 are always written, 0 included, and they need no
        /// ShouldSerialize helper.
        /// </summary>
        [ProtoMember(4, Name = @"freeMargin", IsRequired = true)]
        public long FreeMargin { get; set; }

        [ProtoMember(5, Name = @"nonWithdrawableBonus", IsRequired = true)]
        public long NonWithdrawableBonus { get; set; }

        /// <summary>
        /// Defaults to 2: a new instance reads MoneyDigits as 2 without writing tag 6. Setting it,
        /// even to 2, makes tag 6 appear.
        /// </summary>
        [ProtoMember(6, Name = @"moneyDigits")]
        [DefaultValue(2)]
        public uint MoneyDigits { get => __pbn__MoneyDigits ?? 2; set => __pbn__MoneyDigits = value; }
        public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => __pbn__MoneyDigits = null;
        private uint? __pbn__MoneyDigits;

        /// <summary>
        /// Optional fields are logged with their ShouldSerialize flag next to the value, and
        /// required ones without it. The order is alphabetical, as in DebuggerDisplay.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(FreeMargin, nameof(FreeMargin))
                .Property(MoneyDigits, ShouldSerializeMoneyDigits(), nameof(MoneyDigits))
                .Property(NonWithdrawableBonus, nameof(NonWithdrawableBonus))
                .Property(UnrealizedManagementFee, ShouldSerializeUnrealizedManagementFee(), nameof(UnrealizedManagementFee))
                .Property(UnrealizedPerformanceFee, ShouldSerializeUnrealizedPerformanceFee(), nameof(UnrealizedPerformanceFee));
        }
        /// <summary>
        /// Numeric payload type for IHasPayloadType, taken from the enum property.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
