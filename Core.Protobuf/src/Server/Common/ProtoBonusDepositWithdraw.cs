/*
 * Holds one bonus history record: an id, an operation type, two signed deltas, an optional note, a
 * timestamp, and the decimal digit count declared through IProtoMoneyDigits. It has no payload
 * type, so it travels inside other messages. It exposes its id through IId and its creation time
 * through IStampable.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    [DebuggerDisplay("BonusHistoryId:{BonusHistoryId};ChangeBonusTimestamp:{ChangeBonusTimestamp};ExternalNote:{ExternalNote};IbDelta:{IbDelta};ManagerDelta:{ManagerDelta};MoneyDigits:{MoneyDigits};OperationType:{OperationType}")]
    public partial class ProtoBonusDepositWithdraw : IExtensible, ILoggableProtoObject, IProtoMoneyDigits, IId, IStampable<DateTime>
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"bonusHistoryId", IsRequired = true)]
        public long BonusHistoryId { get; set; }

        /// <summary>
        /// Defaults to ChangeBonusBalance, the only member of its enum. Because the field is
        /// required, it is always written.
        /// </summary>
        [ProtoMember(2, Name = @"operationType", IsRequired = true)]
        public ProtoChangeBonusType OperationType { get; set; } = ProtoChangeBonusType.ChangeBonusBalance;

        [ProtoMember(3, Name = @"ibDelta", IsRequired = true)]
        public long IbDelta { get; set; }

        [ProtoMember(4, Name = @"managerDelta", IsRequired = true)]
        public long ManagerDelta { get; set; }

        [ProtoMember(5, Name = @"externalNote")]
        public string ExternalNote { get; set; }
        public bool ShouldSerializeExternalNote() => ExternalNote != null;
        public void ResetExternalNote() => ExternalNote = null;

        [ProtoMember(6, Name = @"changeBonusTimestamp", IsRequired = true)]
        public long ChangeBonusTimestamp { get; set; }

        /// <summary>
        /// Absent MoneyDigits reads as 2, not 0. ShouldSerializeMoneyDigits reports whether a value
        /// was set, so an explicitly assigned 2 is still written on the wire.
        /// </summary>
        [ProtoMember(7, Name = @"moneyDigits")]
        [DefaultValue(2)]
        public uint MoneyDigits { get => __pbn__MoneyDigits ?? 2; set => __pbn__MoneyDigits = value; }
        public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => __pbn__MoneyDigits = null;
        private uint? __pbn__MoneyDigits;

        /// <summary>
        /// The record's identity for IId is its BonusHistoryId.
        /// </summary>
        public long GetId() => BonusHistoryId;

        /// <summary>
        /// ChangeBonusTimestamp is read as milliseconds since the Unix epoch and returned as a UTC
        /// DateTime; for example, 86400000 gives one day after the epoch. Values outside the range
        /// DateTimeOffset supports throw ArgumentOutOfRangeException.
        /// </summary>
        public DateTime GetCreationStamp() => DateTimeOffset.FromUnixTimeMilliseconds(ChangeBonusTimestamp).UtcDateTime;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(BonusHistoryId, nameof(BonusHistoryId))
                .TimestampProperty(ChangeBonusTimestamp, nameof(ChangeBonusTimestamp))
                .Property(ExternalNote, nameof(ExternalNote))
                .Property(IbDelta, nameof(IbDelta))
                .Property(ManagerDelta, nameof(ManagerDelta))
                .Property(MoneyDigits, ShouldSerializeMoneyDigits(), nameof(MoneyDigits))
                .Property(OperationType, nameof(OperationType));
        }
    }
}
