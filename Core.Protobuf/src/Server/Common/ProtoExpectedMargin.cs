/*
 * Holds required buy and sell margins with an optional stake and volume; each optional value has a
 * nullable backing field.
 */
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    [DebuggerDisplay("BuyMargin:{BuyMargin};SellMargin:{SellMargin};Stake:{Stake};Volume:{Volume}")]
    public partial class ProtoExpectedMargin : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Stake and Volume are separate optional fields, so a sender may fill either one. Both
        /// read 0 when unset, and only ShouldSerializeStake or ShouldSerializeVolume shows which
        /// was actually set.
        /// </summary>
        [ProtoMember(1, Name = @"stake")]
        public long Stake { get => __pbn__Stake.GetValueOrDefault(); set => __pbn__Stake = value; }
        public bool ShouldSerializeStake() => __pbn__Stake != null;
        public void ResetStake() => __pbn__Stake = null;
        private long? __pbn__Stake;

        [ProtoMember(2, Name = @"volume")]
        public long Volume { get => __pbn__Volume.GetValueOrDefault(); set => __pbn__Volume = value; }
        public bool ShouldSerializeVolume() => __pbn__Volume != null;
        public void ResetVolume() => __pbn__Volume = null;
        private long? __pbn__Volume;

        /// <summary>
        /// Required, so it is written even when 0.
        /// </summary>
        [ProtoMember(3, Name = @"buyMargin", IsRequired = true)]
        public long BuyMargin { get; set; }

        [ProtoMember(4, Name = @"sellMargin", IsRequired = true)]
        public long SellMargin { get; set; }

        /// <summary>
        /// Logs both margins plainly and passes the set flags for Stake and Volume.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(BuyMargin, nameof(BuyMargin))
                .Property(SellMargin, nameof(SellMargin))
                .Property(Stake, ShouldSerializeStake(), nameof(Stake))
                .Property(Volume, ShouldSerializeVolume(), nameof(Volume));
        }
    }
}
