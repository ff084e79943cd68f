/*
 * Defines a protobuf-net sub-message of five bool switches embedded as Settings in
 * ProtoSLGetMyPartnerRes and ProtoSLPartnerEvent. It has no payload type, so it is never
 * dispatched on its own. Every field is marked required, so all five are written even when false,
 * and Log lists them alphabetically.
 */
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Social
{
    [ProtoContract()]
    [DebuggerDisplay("DemoAccountCreationRedirect:{DemoAccountCreationRedirect};DepositRedirect:{DepositRedirect};LiveAccountCreationRedirect:{LiveAccountCreationRedirect};ShowMyPartnerProfileSection:{ShowMyPartnerProfileSection};WithdrawalRedirect:{WithdrawalRedirect}")]
    public partial class ProtoSLPartnerSettings : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// IsRequired makes the serializer emit this field even when false. Plain bools cannot be
        /// null, so there is no ShouldSerialize or Reset pair.
        /// </summary>
        [ProtoMember(1, Name = @"liveAccountCreationRedirect", IsRequired = true)]
        public bool LiveAccountCreationRedirect { get; set; }

        [ProtoMember(2, Name = @"demoAccountCreationRedirect", IsRequired = true)]
        public bool DemoAccountCreationRedirect { get; set; }

        [ProtoMember(3, Name = @"depositRedirect", IsRequired = true)]
        public bool DepositRedirect { get; set; }

        [ProtoMember(4, Name = @"withdrawalRedirect", IsRequired = true)]
        public bool WithdrawalRedirect { get; set; }

        [ProtoMember(5, Name = @"showMyPartnerProfileSection", IsRequired = true)]
        public bool ShowMyPartnerProfileSection { get; set; }

        /// <summary>
        /// The order is alphabetical (Demo, Deposit, Live, Show, Withdrawal), not the wire order 1
        /// to 5.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(DemoAccountCreationRedirect, nameof(DemoAccountCreationRedirect))
                .Property(DepositRedirect, nameof(DepositRedirect))
                .Property(LiveAccountCreationRedirect, nameof(LiveAccountCreationRedirect))
                .Property(ShowMyPartnerProfileSection, nameof(ShowMyPartnerProfileSection))
                .Property(WithdrawalRedirect, nameof(WithdrawalRedirect));
        }
    }
}
