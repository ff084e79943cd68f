/*
 * Protobuf-net message with an optional plant id, a required trader login and an optional
 * environment string. Unlike the request and response messages, it has no payload type field.
 */
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("Environment:{Environment};PlantId:{PlantId};TraderLogin:{TraderLogin}")]
    public partial class ProtoJMTrader : IExtensible, ILoggableProtoObject
    {
        /// <summary>
        /// Keeps wire fields that this class does not map, so a decode followed by an encode
        /// preserves them. Protobuf-net creates it on first use when createIfMissing is true.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"plantId")]
        public string PlantId { get; set; }
        /// <summary>
        /// Null means absent: field 1 is left out on write, and ResetPlantId returns the property
        /// to that state.
        /// </summary>
        public bool ShouldSerializePlantId() => PlantId != null;
        public void ResetPlantId() => PlantId = null;

        /// <summary>
        /// Required, so it is written on every encode, even when it is 0.
        /// </summary>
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
