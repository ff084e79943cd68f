/*
 * Pairs a required numeric entity id with an optional reporting name, and logs both.
 */
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    [DebuggerDisplay("EntityId:{EntityId};ReportingName:{ReportingName}")]
    public partial class ProtoLegalEntity : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Required, so it is written even when it is 0.
        /// </summary>
        [ProtoMember(1, Name = @"entityId", IsRequired = true)]
        public long EntityId { get; set; }

        [ProtoMember(2, Name = @"reportingName")]
        public string ReportingName { get; set; }
        /// <summary>
        /// Null means absent. ShouldSerializeReportingName is true for an empty string as well, and
        /// ResetReportingName returns the name to null.
        /// </summary>
        public bool ShouldSerializeReportingName() => ReportingName != null;
        public void ResetReportingName() => ReportingName = null;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(EntityId, nameof(EntityId))
                .Property(ReportingName, nameof(ReportingName));
        }
    }
}
