/*
 * Pairs a trader login with a nested ProtoProviderItem message, so protobuf-net can send one
 * strategy-provider entry. Unlike the other copy items, it carries no money-digits count.
 */
using System.Collections.Generic;
using ProtoBuf;
using Core.Protobuf.Common;
using Core.Protobuf.Server.Common;

namespace Core.Protobuf.Blotter
{
    /// <summary>Payload of an event of the user's own strategy.</summary>
    [ProtoContract()]
    public partial class ProtoBlotterCopyStrategyProviderItem : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"traderLogin", IsRequired = true)]
        public long TraderLogin { get; set; }

        /// <summary>
        /// A null provider is left out of the output. Log hands the nested object to the builder
        /// unchanged.
        /// </summary>
        [ProtoMember(2, Name = @"provider")]
        public ProtoProviderItem Provider { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(TraderLogin, nameof(TraderLogin))
                .Property(Provider, nameof(Provider));
        }
    }
}
