/*
 * Carries one symbol category through protobuf-net: its id, the asset class it belongs to, a name
 * and a sort number. Fields this contract does not declare are kept for round-tripping. Logging
 * writes all four fields in declaration order.
 */
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    /// <summary>A group of symbols within an asset class (ProtoSymbol.symbolCategoryId names it).</summary>
    [ProtoContract()]
    public partial class ProtoSymbolCategory : IExtensible, ILoggableProtoObject
    {
        /// <summary>
        /// Holds fields read from the wire that this contract does not declare, so they survive a
        /// read followed by a re-write.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Required members are written even when they hold their default value.
        /// </summary>
        [ProtoMember(1, Name = @"id", IsRequired = true)]
        public long Id { get; set; }

        [ProtoMember(2, Name = @"assetClassId", IsRequired = true)]
        public long AssetClassId { get; set; }

        [ProtoMember(3, Name = @"name", IsRequired = true)]
        public string Name { get; set; }

        /// <summary>
        /// Optional with no nullable backing, so a 0 is not written; an absent field and an
        /// explicit 0 both read back as 0.
        /// </summary>
        [ProtoMember(4, Name = @"sortingNumber")]
        public int SortingNumber { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Id, nameof(Id))
                .Property(AssetClassId, nameof(AssetClassId))
                .Property(Name, nameof(Name))
                .Property(SortingNumber, nameof(SortingNumber));
        }
    }
}
