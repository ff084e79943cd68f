/*
 * A protobuf-net contract for one account-creation entry, with a debugger display and a log method
 * that list the same five fields.
 */
using System;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;
using Core.Protobuf.Server.Common;

namespace Core.Protobuf.Blotter
{
    [ProtoContract()]
    [DebuggerDisplay("DepositCurrency:{DepositCurrency};LeverageInCents:{LeverageInCents};Live:{Live};TraderAccountType:{TraderAccountType};TraderLogin:{TraderLogin}")]
    public partial class ProtoBlotterAccountCreateItem : IExtensible, ILoggableProtoObject
    {
        /// <summary>
        /// Holds fields this class does not declare through protobuf-net's extension mechanism; the
        /// store is created only when createIfMissing asks for it.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// protobuf-net always writes required fields, even when they hold the default value.
        /// </summary>
        [ProtoMember(1, Name = @"traderLogin", IsRequired = true)]
        public long TraderLogin { get; set; }

        [ProtoMember(2, Name = @"live", IsRequired = true)]
        public bool Live { get; set; }

        [ProtoMember(3, Name = @"depositCurrency")]
        public string DepositCurrency { get; set; }
        /// <summary>
        /// protobuf-net finds ShouldSerialize and Reset by name: a null currency is left out of the
        /// message, and Reset clears it.
        /// </summary>
        public bool ShouldSerializeDepositCurrency() => DepositCurrency != null;
        public void ResetDepositCurrency() => DepositCurrency = null;

        [ProtoMember(4, Name = @"leverageInCents", IsRequired = true)]
        public long LeverageInCents { get; set; }

        /// <summary>
        /// A new item starts as the hedged type, and because the field is required, that value is
        /// written unless it is changed.
        /// </summary>
        [ProtoMember(5, Name = @"traderAccountType", IsRequired = true)]
        public ProtoCHTraderAccountType TraderAccountType { get; set; } = ProtoCHTraderAccountType.PROTO_CH_TRADER_ACCOUNT_TYPE_HEDGED;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            // Properties are logged in alphabetical order, the same order as the debugger display.
            builder
                .Property(DepositCurrency, nameof(DepositCurrency))
                .Property(LeverageInCents, nameof(LeverageInCents))
                .Property(Live, nameof(Live))
                .Property(TraderAccountType, nameof(TraderAccountType))
                .Property(TraderLogin, nameof(TraderLogin));
        }
    }
}
