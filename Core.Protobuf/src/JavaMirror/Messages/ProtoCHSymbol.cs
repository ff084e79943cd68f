/*
 * Protobuf contract describing a symbol: required integer digits and pip position, an optional
 * name, description and base asset name, a required asset type and a required default-lots flag.
 * It does not implement IHasPayloadType, and its Log writes every field.
 */
using System;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("AssetClassDefaultLots:{AssetClassDefaultLots};BaseAssetName:{BaseAssetName};BaseAssetType:{BaseAssetType};Description:{Description};Digits:{Digits};PipPosition:{PipPosition};SymbolName:{SymbolName}")]
    public partial class ProtoCHSymbol : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// IsRequired makes protobuf-net always write tags 1 and 2, even when the value is 0.
        /// </summary>
        [ProtoMember(1, Name = @"digits", IsRequired = true)]
        public int Digits { get; set; }

        [ProtoMember(2, Name = @"pipPosition", IsRequired = true)]
        public int PipPosition { get; set; }

        [ProtoMember(3, Name = @"symbolName")]
        public string SymbolName { get; set; }
        /// <summary>
        /// A null string is left off the wire, and Reset puts it back to that state; Description
        /// and BaseAssetName follow the same rule.
        /// </summary>
        public bool ShouldSerializeSymbolName() => SymbolName != null;
        public void ResetSymbolName() => SymbolName = null;

        [ProtoMember(4, Name = @"description")]
        public string Description { get; set; }
        public bool ShouldSerializeDescription() => Description != null;
        public void ResetDescription() => Description = null;

        [ProtoMember(5, Name = @"baseAssetName")]
        public string BaseAssetName { get; set; }
        public bool ShouldSerializeBaseAssetName() => BaseAssetName != null;
        public void ResetBaseAssetName() => BaseAssetName = null;

        /// <summary>
        /// Initialised to Unknown rather than the enum's zero, which ProtoJMAssetType does not
        /// define. Because it is required, it is always written.
        /// </summary>
        [ProtoMember(6, Name = @"baseAssetType", IsRequired = true)]
        public ProtoJMAssetType BaseAssetType { get; set; } = ProtoJMAssetType.Unknown;

        [ProtoMember(7, Name = @"assetClassDefaultLots", IsRequired = true)]
        public bool AssetClassDefaultLots { get; set; }

        /// <summary>
        /// Logs fields in alphabetical order, matching the DebuggerDisplay string rather than tag
        /// order.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(AssetClassDefaultLots, nameof(AssetClassDefaultLots))
                .Property(BaseAssetName, nameof(BaseAssetName))
                .Property(BaseAssetType, nameof(BaseAssetType))
                .Property(Description, nameof(Description))
                .Property(Digits, nameof(Digits))
                .Property(PipPosition, nameof(PipPosition))
                .Property(SymbolName, nameof(SymbolName));
        }
    }
}
