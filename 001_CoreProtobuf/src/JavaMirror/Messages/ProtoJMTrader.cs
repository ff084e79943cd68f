using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;
using Core.Protobuf.CId.Messages;
using Core.Protobuf.Server.Common;
using Core.Protobuf.Blotter;
using Core.Protobuf.Social;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("Environment:{Environment};PlantId:{PlantId};TraderLogin:{TraderLogin}")]
    public partial class ProtoJMTrader : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"plantId", IsRequired = true)]
        public long PlantId { get; set; }

        [ProtoMember(2, Name = @"traderLogin", IsRequired = true)]
        public long TraderLogin { get; set; }

        [ProtoMember(3, Name = @"environment")]
        public string Environment { get; set; }
        public bool ShouldSerializeEnvironment() => Environment != null;
        public void ResetEnvironment() => Environment = null;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Environment, nameof(Environment))
                .Property(PlantId, nameof(PlantId))
                .Property(TraderLogin, nameof(TraderLogin));
        }
    }
}
