/*
 * Nested message that ties a plant id string to a plant status and serves as a list element. Both
 * fields are required and both are logged.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    public partial class ProtoJMPlantStatusItem : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"plantId", IsRequired = true)]
        public string PlantId { get; set; }

        /// <summary>
        /// Has no initializer, so a new instance holds 0 until assigned, and no ProtoJMPlantStatus
        /// member has that value.
        /// </summary>
        [ProtoMember(2, Name = @"plantStatus", IsRequired = true)]
        public ProtoJMPlantStatus PlantStatus { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(PlantId, nameof(PlantId))
                .Property(PlantStatus, nameof(PlantStatus));
        }
    }
}
