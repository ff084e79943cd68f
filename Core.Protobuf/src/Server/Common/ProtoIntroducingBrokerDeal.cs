/*
 * Records a deal for introducing-broker accounting. It holds the deal and symbol ids, the
 * execution time in Unix milliseconds, the filled volume, commission, markup and rebate amounts,
 * the login and a MoneyDigits count. It also implements IId and IStampable<DateTime>, so code
 * written against those interfaces can read its id and time through GetId and GetCreationStamp.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    [DebuggerDisplay("DealId:{DealId};ExecutionTimestamp:{ExecutionTimestamp};FilledVolume:{FilledVolume};IbCommissionsPaid:{IbCommissionsPaid};IntroducingBrokerCommission:{IntroducingBrokerCommission};Login:{Login};MoneyDigits:{MoneyDigits};PocketCommission:{PocketCommission};PocketMarkup:{PocketMarkup};Rebate:{Rebate};SymbolId:{SymbolId}")]
    public partial class ProtoIntroducingBrokerDeal : IExtensible, ILoggableProtoObject, IProtoMoneyDigits, IId, IStampable<DateTime>
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// All fields except MoneyDigits are required and always written, so a 0 or false here is
        /// sent rather than omitted.
        /// </summary>
        [ProtoMember(1, Name = @"dealId", IsRequired = true)]
        public long DealId { get; set; }

        [ProtoMember(2, Name = @"symbolId", IsRequired = true)]
        public long SymbolId { get; set; }

        [ProtoMember(3, Name = @"executionTimestamp", IsRequired = true)]
        public long ExecutionTimestamp { get; set; }

        [ProtoMember(4, Name = @"filledVolume", IsRequired = true)]
        public long FilledVolume { get; set; }

        [ProtoMember(5, Name = @"ibCommissionsPaid", IsRequired = true)]
        public bool IbCommissionsPaid { get; set; }

        [ProtoMember(6, Name = @"introducingBrokerCommission", IsRequired = true)]
        public long IntroducingBrokerCommission { get; set; }

        [ProtoMember(7, Name = @"pocketCommission", IsRequired = true)]
        public long PocketCommission { get; set; }

        [ProtoMember(8, Name = @"pocketMarkup", IsRequired = true)]
        public long PocketMarkup { get; set; }

        [ProtoMember(9, Name = @"rebate", IsRequired = true)]
        public long Rebate { get; set; }

        [ProtoMember(10, Name = @"login", IsRequired = true)]
        public long Login { get; set; }

        [ProtoMember(11, Name = @"moneyDigits")]
        [DefaultValue(2)]
        public uint MoneyDigits { get => __pbn__MoneyDigits ?? 2; set => __pbn__MoneyDigits = value; }
        public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => __pbn__MoneyDigits = null;
        private uint? __pbn__MoneyDigits;

        /// <summary>
        /// DealId serves as the IId key.
        /// </summary>
        public long GetId() => DealId;

        /// <summary>
        /// Treats ExecutionTimestamp as milliseconds since the Unix epoch and returns a UTC
        /// DateTime: 1000 becomes 1970-01-01 00:00:01 UTC. Values outside the range DateTimeOffset
        /// supports throw ArgumentOutOfRangeException.
        /// </summary>
        public DateTime GetCreationStamp() => DateTimeOffset.FromUnixTimeMilliseconds(ExecutionTimestamp).UtcDateTime;

        /// <summary>
        /// All fields are logged in alphabetical order. ExecutionTimestamp is logged as a
        /// timestamp, and MoneyDigits is logged with its presence flag.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(DealId, nameof(DealId))
                .TimestampProperty(ExecutionTimestamp, nameof(ExecutionTimestamp))
                .Property(FilledVolume, nameof(FilledVolume))
                .Property(IbCommissionsPaid, nameof(IbCommissionsPaid))
                .Property(IntroducingBrokerCommission, nameof(IntroducingBrokerCommission))
                .Property(Login, nameof(Login))
                .Property(MoneyDigits, ShouldSerializeMoneyDigits(), nameof(MoneyDigits))
                .Property(PocketCommission, nameof(PocketCommission))
                .Property(PocketMarkup, nameof(PocketMarkup))
                .Property(Rebate, nameof(Rebate))
                .Property(SymbolId, nameof(SymbolId));
        }
    }
}
