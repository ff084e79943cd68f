/*
 * Describes one watchlist entry as a symbol name and a required numeric item id;
 * ProtoHubCloudSymbolWatchList carries a list of these, and the log shows both fields.
 */
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("SymbolName:{SymbolName};SymbolWatchListItemId:{SymbolWatchListItemId}")]
    public partial class ProtoHubCloudSymbolWatchListItem : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"symbolName")]
        public string SymbolName { get; set; }
        /// <summary>
        /// protobuf-net leaves field 1 out when SymbolName is null; ResetSymbolName sets it back to
        /// null.
        /// </summary>
        public bool ShouldSerializeSymbolName() => SymbolName != null;
        public void ResetSymbolName() => SymbolName = null;

        /// <summary>
        /// Required, so it is written even at 0.
        /// </summary>
        [ProtoMember(2, Name = @"symbolWatchListItemId", IsRequired = true)]
        public long SymbolWatchListItemId { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(SymbolName, nameof(SymbolName))
                .Property(SymbolWatchListItemId, nameof(SymbolWatchListItemId));
        }
    }
}
