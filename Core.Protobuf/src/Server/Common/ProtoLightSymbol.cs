/*
 * Describes a symbol by a required id plus an optional name, enabled flag, description and asset
 * class name, and logs all five in field order.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    public partial class ProtoLightSymbol : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// The only required field. The other members have no presence tracking, so protobuf-net
        /// omits them when they are null or false. A reader then sees the same null or false, so an
        /// unset Enabled and an explicit false cannot be told apart.
        /// </summary>
        [ProtoMember(1, Name = @"symbolId", IsRequired = true)]
        public long SymbolId { get; set; }

        [ProtoMember(2, Name = @"symbolName")]
        public string SymbolName { get; set; }

        [ProtoMember(3, Name = @"enabled")]
        public bool Enabled { get; set; }

        [ProtoMember(4, Name = @"description")]
        public string Description { get; set; }

        [ProtoMember(5, Name = @"assetClassName")]
        public string AssetClassName { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(SymbolId, nameof(SymbolId))
                .Property(SymbolName, nameof(SymbolName))
                .Property(Enabled, nameof(Enabled))
                .Property(Description, nameof(Description))
                .Property(AssetClassName, nameof(AssetClassName));
        }
    }
}
