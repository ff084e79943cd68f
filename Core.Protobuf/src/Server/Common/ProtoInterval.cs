/*
 * Holds a pair of required int values, StartSecond and EndSecond, and has no payload type. Both
 * values are always written, even when zero.
 */
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    [DebuggerDisplay("EndSecond:{EndSecond};StartSecond:{StartSecond}")]
    public partial class ProtoInterval : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"startSecond", IsRequired = true)]
        public int StartSecond { get; set; }

        [ProtoMember(2, Name = @"endSecond", IsRequired = true)]
        public int EndSecond { get; set; }

        /// <summary>
        /// EndSecond is logged before StartSecond, following the alphabetical order used by the
        /// other Log hooks.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(EndSecond, nameof(EndSecond))
                .Property(StartSecond, nameof(StartSecond));
        }
    }
}
