/*
 * Event message pairing an update action with an optional strategy provider snapshot. The action
 * is required and always written. The provider is a nested message written only when it is
 * present, and Log records both.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("Action:{Action};StrategyProvider:{StrategyProvider}")]
    public partial class ProtoJMProviderEvent : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoJMPayloadType.PROTO_JM_PROVIDER_EVENT)]
        public ProtoJMPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoJMPayloadType.PROTO_JM_PROVIDER_EVENT; set => __pbn__PayloadType = value; }
        /// <summary>
        /// Field 1 is omitted unless it is set, but the getter still returns the provider event
        /// constant.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoJMPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Starts at the created action, so an event built without setting it reports creation.
        /// </summary>
        [ProtoMember(2, Name = @"action", IsRequired = true)]
        public ProtoCHStrategyProviderUpdateAction Action { get; set; } = ProtoCHStrategyProviderUpdateAction.CHSTRATEGY_PROVIDER_UPDATE_CREATED;

        [ProtoMember(3, Name = @"strategyProvider")]
        public ProtoJMStrategyProvider StrategyProvider { get; set; }
        /// <summary>
        /// A null provider skips field 3 entirely, so receivers see an event with no provider.
        /// ResetStrategyProvider produces the same result by clearing it.
        /// </summary>
        public bool ShouldSerializeStrategyProvider() => StrategyProvider != null;
        public void ResetStrategyProvider() => StrategyProvider = null;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Action, nameof(Action))
                .Property(StrategyProvider, nameof(StrategyProvider));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
