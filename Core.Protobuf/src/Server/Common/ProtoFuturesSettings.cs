/*
 * Holds two required long values, ExpirationDateTimeInMinutes and LastTradeDateTimeInMinutes, as a
 * nested protobuf-net message; both are always written.
 */
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    public partial class ProtoFuturesSettings : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// A plain long with no conversion here, so callers turning it into a date must apply its
        /// unit themselves.
        /// </summary>
        [ProtoMember(1, Name = @"expirationDateTimeInMinutes", IsRequired = true)]
        public long ExpirationDateTimeInMinutes { get; set; }

        [ProtoMember(2, Name = @"lastTradeDateTimeInMinutes", IsRequired = true)]
        public long LastTradeDateTimeInMinutes { get; set; }

        /// <summary>
        /// Logs both with Property rather than TimestampProperty, which other messages use for
        /// their timestamps.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(ExpirationDateTimeInMinutes, nameof(ExpirationDateTimeInMinutes))
                .Property(LastTradeDateTimeInMinutes, nameof(LastTradeDateTimeInMinutes));
        }
    }
}
