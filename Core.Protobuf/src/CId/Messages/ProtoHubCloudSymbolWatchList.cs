/*
 * Describes one watchlist: a name, a required numeric id, a broker name and a repeated list of
 * ProtoHubCloudSymbolWatchListItem entries. Unlike the request and event messages, it implements
 * no IHasPayloadType. Name and brokerName are left off the wire when null. The log writes the
 * broker name, the name, the id and the item list, in that order.
 */
using System.Collections.Generic;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("BrokerName:{BrokerName};Name:{Name};SymbolWatchListId:{SymbolWatchListId};SymbolWatchListItem:{SymbolWatchListItem}")]
    public partial class ProtoHubCloudSymbolWatchList : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"name")]
        public string Name { get; set; }
        public bool ShouldSerializeName() => Name != null;
        public void ResetName() => Name = null;

        /// <summary>
        /// Required, so protobuf-net writes it even when it is 0.
        /// </summary>
        [ProtoMember(2, Name = @"symbolWatchListId", IsRequired = true)]
        public long SymbolWatchListId { get; set; }

        [ProtoMember(3, Name = @"brokerName")]
        public string BrokerName { get; set; }
        public bool ShouldSerializeBrokerName() => BrokerName != null;
        public void ResetBrokerName() => BrokerName = null;

        /// <summary>
        /// Item order on the wire follows list order; the list is created empty and cannot be
        /// replaced.
        /// </summary>
        [ProtoMember(4, Name = @"symbolWatchListItem")]
        public List<ProtoHubCloudSymbolWatchListItem> SymbolWatchListItem { get; } = new List<ProtoHubCloudSymbolWatchListItem>();

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(BrokerName, nameof(BrokerName))
                .Property(Name, nameof(Name))
                .Property(SymbolWatchListId, nameof(SymbolWatchListId))
                .ListProperty(SymbolWatchListItem, nameof(SymbolWatchListItem));
        }
    }
}
