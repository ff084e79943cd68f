/*
 * Carries one copy-following entry as a protobuf-net message: the trader login, strategy provider
 * name and id, an all-time figure, ProtoTWRoi entries, the investment, money digits and deposit
 * currency. Data moves only through protobuf-net serialization of the numbered properties and
 * through Log, which hands the same values to an IProtoLogBuilder in field order.
 */
using System.Collections.Generic;
using ProtoBuf;
using Core.Protobuf.Common;
using Core.Protobuf.Server.Common;

namespace Core.Protobuf.Blotter
{
    /// <summary>Payload of an event of the user's own investment in a strategy.</summary>
    [ProtoContract()]
    public partial class ProtoBlotterCopyFollowingItem : IExtensible, ILoggableProtoObject, IProtoMoneyDigits
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"traderLogin", IsRequired = true)]
        public long TraderLogin { get; set; }

        [ProtoMember(2, Name = @"strategyProviderName")]
        public string StrategyProviderName { get; set; }

        /// <summary>
        /// TraderLogin and StrategyProviderId are required, so both are written even when zero.
        /// StrategyProviderName and DepositCurrency are omitted while null.
        /// </summary>
        [ProtoMember(3, Name = @"strategyProviderId", IsRequired = true)]
        public long StrategyProviderId { get; set; }

        [ProtoMember(4, Name = @"allTimeTWRoi")]
        public long AllTimeTWRoi { get; set; }

        /// <summary>
        /// This list is created with the object and filled in place, and an empty list puts no
        /// field 5 on the wire.
        /// </summary>
        [ProtoMember(5, Name = @"roi")]
        public List<ProtoTWRoi> Roi { get; } = new List<ProtoTWRoi>();

        [ProtoMember(6, Name = @"investment")]
        public long Investment { get; set; }

        /// <summary>
        /// Starts at 2 and stays 2 when the incoming message lacks field 7.
        /// </summary>
        [ProtoMember(7, Name = @"moneyDigits")]
        public uint MoneyDigits { get; set; } = 2;

        [ProtoMember(8, Name = @"depositCurrency")]
        public string DepositCurrency { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(TraderLogin, nameof(TraderLogin))
                .Property(StrategyProviderName, nameof(StrategyProviderName))
                .Property(StrategyProviderId, nameof(StrategyProviderId))
                .Property(AllTimeTWRoi, nameof(AllTimeTWRoi))
                .ListProperty(Roi, nameof(Roi))
                .Property(Investment, nameof(Investment))
                .Property(MoneyDigits, nameof(MoneyDigits))
                .Property(DepositCurrency, nameof(DepositCurrency));
        }
    }
}
