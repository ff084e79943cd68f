/*
 * Carries one copy-commission entry as a protobuf-net message: the trader login, amount and
 * balance, optional management and performance fees, the related transaction ids, the money-digits
 * count and a strategy provider name. protobuf-net reads and writes the annotated properties by
 * field number. ILoggableProtoObject.Log hands the same values to a log builder.
 */
using System.Collections.Generic;
using ProtoBuf;
using Core.Protobuf.Common;
using Core.Protobuf.Server.Common;

namespace Core.Protobuf.Blotter
{
    /// <summary>Payload of commissions a copy account paid or received.</summary>
    [ProtoContract()]
    public partial class ProtoBlotterCopyCommissionItem : IExtensible, ILoggableProtoObject, IProtoMoneyDigits
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// IsRequired makes protobuf-net write TraderLogin, Amount and Balance even when they are
        /// zero, while fields 4 and 5 are left off the wire when zero.
        /// </summary>
        [ProtoMember(1, Name = @"traderLogin", IsRequired = true)]
        public long TraderLogin { get; set; }

        [ProtoMember(2, Name = @"amount", IsRequired = true)]
        public long Amount { get; set; }

        [ProtoMember(3, Name = @"balance", IsRequired = true)]
        public long Balance { get; set; }

        [ProtoMember(4, Name = @"managementFee")]
        public long ManagementFee { get; set; }

        [ProtoMember(5, Name = @"performanceFee")]
        public long PerformanceFee { get; set; }

        /// <summary>
        /// The list is getter-only and created with the object, so it is never null and
        /// deserialization appends ids to it. An empty list writes nothing.
        /// </summary>
        [ProtoMember(6, Name = @"transactionIds")]
        public List<long> TransactionIds { get; } = new List<long>();

        /// <summary>
        /// A message read without field 7 keeps this initializer value of 2.
        /// </summary>
        [ProtoMember(7, Name = @"moneyDigits")]
        public uint MoneyDigits { get; set; } = 2;

        [ProtoMember(8, Name = @"strategyProviderName")]
        public string StrategyProviderName { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(TraderLogin, nameof(TraderLogin))
                .Property(Amount, nameof(Amount))
                .Property(Balance, nameof(Balance))
                .Property(ManagementFee, nameof(ManagementFee))
                .Property(PerformanceFee, nameof(PerformanceFee))
                .ListProperty(TransactionIds, nameof(TransactionIds))
                .Property(MoneyDigits, nameof(MoneyDigits))
                .Property(StrategyProviderName, nameof(StrategyProviderName));
        }
    }
}
