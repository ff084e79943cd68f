/*
 * Protobuf-net record of an asset class. Id, SortingNumber and DefaultLots are required and always
 * written, while Name is optional and absent when null. Log lists the four properties
 * alphabetically, as DebuggerDisplay does.
 */
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    [DebuggerDisplay("DefaultLots:{DefaultLots};Id:{Id};Name:{Name};SortingNumber:{SortingNumber}")]
    public partial class ProtoAssetClass : IExtensible, ILoggableProtoObject
    {
        /// <summary>
        /// Keeps undeclared wire fields so a rewrite doesn't drop them.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"id", IsRequired = true)]
        public long Id { get; set; }

        [ProtoMember(2, Name = @"name")]
        public string Name { get; set; }
        public bool ShouldSerializeName() => Name != null;
        public void ResetName() => Name = null;

        /// <summary>
        /// Required, so a zero sorting number is still written.
        /// </summary>
        [ProtoMember(3, Name = @"sortingNumber", IsRequired = true)]
        public long SortingNumber { get; set; }

        /// <summary>
        /// A required bool, so false is written explicitly rather than omitted.
        /// </summary>
        [ProtoMember(4, Name = @"defaultLots", IsRequired = true)]
        public bool DefaultLots { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(DefaultLots, nameof(DefaultLots))
                .Property(Id, nameof(Id))
                .Property(Name, nameof(Name))
                .Property(SortingNumber, nameof(SortingNumber));
        }
    }
}
