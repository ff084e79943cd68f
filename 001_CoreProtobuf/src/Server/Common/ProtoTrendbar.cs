using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;
using Core.Protobuf.CId.Messages;
using Core.Protobuf.JavaMirror.Messages;
using Core.Protobuf.Blotter;
using Core.Protobuf.Social;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    [DebuggerDisplay("DeltaHigh:{DeltaHigh};DeltaOpen:{DeltaOpen};Low:{Low};UtcLastUpdateTimestamp:{UtcLastUpdateTimestamp};UtcTimestampInMinutes:{UtcTimestampInMinutes};Volume:{Volume}")]
    public partial class ProtoTrendbar : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"utcTimestampInMinutes", IsRequired = true)]
        public long UtcTimestampInMinutes { get; set; }

        [ProtoMember(2, Name = @"low", IsRequired = true)]
        public long Low { get; set; }

        [ProtoMember(3, Name = @"deltaOpen", IsRequired = true)]
        public long DeltaOpen { get; set; }

        [ProtoMember(4, Name = @"deltaHigh", IsRequired = true)]
        public long DeltaHigh { get; set; }

        [ProtoMember(5, Name = @"volume", IsRequired = true)]
        public long Volume { get; set; }

        [ProtoMember(6, Name = @"utcLastUpdateTimestamp")]
        public long UtcLastUpdateTimestamp { get => __pbn__UtcLastUpdateTimestamp.GetValueOrDefault(); set => __pbn__UtcLastUpdateTimestamp = value; }
        public bool ShouldSerializeUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp != null;
        public void ResetUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp = null;
        private long? __pbn__UtcLastUpdateTimestamp;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(DeltaHigh, nameof(DeltaHigh))
                .Property(DeltaOpen, nameof(DeltaOpen))
                .Property(Low, nameof(Low))
                .TimestampProperty(UtcLastUpdateTimestamp, ShouldSerializeUtcLastUpdateTimestamp(), nameof(UtcLastUpdateTimestamp))
                .Property(UtcTimestampInMinutes, nameof(UtcTimestampInMinutes))
                .Property(Volume, nameof(Volume));
        }
    }
}
