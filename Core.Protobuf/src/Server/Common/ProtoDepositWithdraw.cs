/*
 * Records one balance change as a protobuf-net message. It carries a required delta, balance and
 * balance history id, and optionally a note, money digits and a change timestamp. MoneyDigits is
 * also exposed through IProtoMoneyDigits. Log passes the set flags of the two optional numbers
 * along with their values.
 */
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    [DebuggerDisplay("Balance:{Balance};BalanceHistoryId:{BalanceHistoryId};ChangeBalanceTimestamp:{ChangeBalanceTimestamp};Delta:{Delta};ExternalNote:{ExternalNote};MoneyDigits:{MoneyDigits}")]
    public partial class ProtoDepositWithdraw : IExtensible, ILoggableProtoObject, IProtoMoneyDigits
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"delta", IsRequired = true)]
        public long Delta { get; set; }

        [ProtoMember(2, Name = @"balance", IsRequired = true)]
        public long Balance { get; set; }

        /// <summary>
        /// Null means absent; an empty string is still written.
        /// </summary>
        [ProtoMember(3, Name = @"externalNote")]
        public string ExternalNote { get; set; }
        public bool ShouldSerializeExternalNote() => ExternalNote != null;
        public void ResetExternalNote() => ExternalNote = null;

        [ProtoMember(4, Name = @"balanceHistoryId", IsRequired = true)]
        public long BalanceHistoryId { get; set; }

        /// <summary>
        /// Reads as 2 when unset, and DefaultValue(2) gives protobuf-net the same default.
        /// ShouldSerializeMoneyDigits reports only explicit sets, so assigning 2 still writes the
        /// field, while ResetMoneyDigits returns it to the fallback.
        /// </summary>
        [ProtoMember(5, Name = @"moneyDigits")]
        [DefaultValue(2)]
        public uint MoneyDigits { get => __pbn__MoneyDigits ?? 2; set => __pbn__MoneyDigits = value; }
        public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => __pbn__MoneyDigits = null;
        private uint? __pbn__MoneyDigits;

        /// <summary>
        /// Optional timestamp in the nullable pattern: it reads 0 when unset, and
        /// ResetChangeBalanceTimestamp makes it absent again.
        /// </summary>
        [ProtoMember(6, Name = @"changeBalanceTimestamp")]
        public long ChangeBalanceTimestamp { get => __pbn__ChangeBalanceTimestamp.GetValueOrDefault(); set => __pbn__ChangeBalanceTimestamp = value; }
        public bool ShouldSerializeChangeBalanceTimestamp() => __pbn__ChangeBalanceTimestamp != null;
        public void ResetChangeBalanceTimestamp() => __pbn__ChangeBalanceTimestamp = null;
        private long? __pbn__ChangeBalanceTimestamp;

        /// <summary>
        /// Logs fields in alphabetical order, not in field-number order. MoneyDigits and the
        /// timestamp pass their set flags alongside their values.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Balance, nameof(Balance))
                .Property(BalanceHistoryId, nameof(BalanceHistoryId))
                .TimestampProperty(ChangeBalanceTimestamp, ShouldSerializeChangeBalanceTimestamp(), nameof(ChangeBalanceTimestamp))
                .Property(Delta, nameof(Delta))
                .Property(ExternalNote, nameof(ExternalNote))
                .Property(MoneyDigits, ShouldSerializeMoneyDigits(), nameof(MoneyDigits));
        }
    }
}
