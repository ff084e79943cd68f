/*
 * Carries one copy-follower entry as a protobuf-net message: the trader login, investor nickname,
 * a live flag, amount, total invested funds, an all-time figure, a repeated list of ProtoTWRoi
 * entries and the money-digits count. Field numbers 1 to 8 fix the wire layout. Log passes each
 * value to the log builder, and passes the list through ListProperty.
 */
using System.Collections.Generic;
using ProtoBuf;
using Core.Protobuf.Common;
using Core.Protobuf.Server.Common;

namespace Core.Protobuf.Blotter
{
    /// <summary>Payload of an event of an investor who copies the user's strategy.</summary>
    [ProtoContract()]
    public partial class ProtoBlotterCopyFollowerItem : IExtensible, ILoggableProtoObject, IProtoMoneyDigits
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Only TraderLogin is required and always written. The other scalars are skipped on the
        /// wire when they are zero, false or null.
        /// </summary>
        [ProtoMember(1, Name = @"traderLogin", IsRequired = true)]
        public long TraderLogin { get; set; }

        [ProtoMember(2, Name = @"investorNickname")]
        public string InvestorNickname { get; set; }

        [ProtoMember(3, Name = @"followerLive")]
        public bool FollowerLive { get; set; }

        [ProtoMember(4, Name = @"amount")]
        public long Amount { get; set; }

        [ProtoMember(5, Name = @"totalInvestedFunds")]
        public long TotalInvestedFunds { get; set; }

        [ProtoMember(6, Name = @"allTimeTWRoi")]
        public long AllTimeTWRoi { get; set; }

        /// <summary>
        /// This list is never null, and protobuf-net adds each decoded ProtoTWRoi to it.
        /// </summary>
        [ProtoMember(7, Name = @"roi")]
        public List<ProtoTWRoi> Roi { get; } = new List<ProtoTWRoi>();

        /// <summary>
        /// Starts at 2 and stays 2 when an incoming message lacks field 8.
        /// </summary>
        [ProtoMember(8, Name = @"moneyDigits")]
        public uint MoneyDigits { get; set; } = 2;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(TraderLogin, nameof(TraderLogin))
                .Property(InvestorNickname, nameof(InvestorNickname))
                .Property(FollowerLive, nameof(FollowerLive))
                .Property(Amount, nameof(Amount))
                .Property(TotalInvestedFunds, nameof(TotalInvestedFunds))
                .Property(AllTimeTWRoi, nameof(AllTimeTWRoi))
                .ListProperty(Roi, nameof(Roi))
                .Property(MoneyDigits, nameof(MoneyDigits));
        }
    }
}
