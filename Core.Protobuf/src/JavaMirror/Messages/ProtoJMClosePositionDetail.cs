/*
 * Describes the money and volume figures of a closed position and is nested as ClosePositionDetail
 * inside ProtoJMDeal. Every field except MoneyDigits is required, so protobuf-net writes each one
 * even when it is zero. MoneyDigits is optional with a default of 2 and is exposed through
 * IProtoMoneyDigits. Log records every field and tells the builder whether MoneyDigits was
 * actually set.
 */
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("ClosedVolume:{ClosedVolume};Commission:{Commission};EntryPrice:{EntryPrice};IntroducingBrokerComission:{IntroducingBrokerComission};MirroringCommission:{MirroringCommission};MoneyDigits:{MoneyDigits};NetProfit:{NetProfit};PnlConversionFee:{PnlConversionFee};PositionOpenTimestamp:{PositionOpenTimestamp};Profit:{Profit};Swap:{Swap}")]
    public partial class ProtoJMClosePositionDetail : IExtensible, ILoggableProtoObject, IProtoMoneyDigits
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"swap", IsRequired = true)]
        public long Swap { get; set; }

        [ProtoMember(2, Name = @"profit", IsRequired = true)]
        public long Profit { get; set; }

        [ProtoMember(3, Name = @"netProfit", IsRequired = true)]
        public long NetProfit { get; set; }

        [ProtoMember(4, Name = @"closedVolume", IsRequired = true)]
        public long ClosedVolume { get; set; }

        /// <summary>
        /// This is the only floating-point field here; the other amounts and the volume are whole
        /// long values.
        /// </summary>
        [ProtoMember(5, Name = @"entryPrice", IsRequired = true)]
        public double EntryPrice { get; set; }

        [ProtoMember(6, Name = @"commission", IsRequired = true)]
        public long Commission { get; set; }

        /// <summary>
        /// The property and wire name keep the spelling Comission. protobuf-net encodes by tag 7,
        /// so the name does not affect the binary format.
        /// </summary>
        [ProtoMember(7, Name = @"introducingBrokerComission", IsRequired = true)]
        public long IntroducingBrokerComission { get; set; }

        [ProtoMember(8, Name = @"mirroringCommission", IsRequired = true)]
        public long MirroringCommission { get; set; }

        [ProtoMember(9, Name = @"pnlConversionFee", IsRequired = true)]
        public long PnlConversionFee { get; set; }

        [ProtoMember(10, Name = @"positionOpenTimestamp", IsRequired = true)]
        public long PositionOpenTimestamp { get; set; }

        [ProtoMember(11, Name = @"moneyDigits")]
        [DefaultValue(2)]
        public uint MoneyDigits { get => __pbn__MoneyDigits ?? 2; set => __pbn__MoneyDigits = value; }
        public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => __pbn__MoneyDigits = null;
        private uint? __pbn__MoneyDigits;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(ClosedVolume, nameof(ClosedVolume))
                .Property(Commission, nameof(Commission))
                .Property(EntryPrice, nameof(EntryPrice))
                .Property(IntroducingBrokerComission, nameof(IntroducingBrokerComission))
                .Property(MirroringCommission, nameof(MirroringCommission))
                .Property(MoneyDigits, ShouldSerializeMoneyDigits(), nameof(MoneyDigits))
                .Property(NetProfit, nameof(NetProfit))
                .Property(PnlConversionFee, nameof(PnlConversionFee))
                .TimestampProperty(PositionOpenTimestamp, nameof(PositionOpenTimestamp))
                .Property(Profit, nameof(Profit))
                .Property(Swap, nameof(Swap));
        }
    }
}
