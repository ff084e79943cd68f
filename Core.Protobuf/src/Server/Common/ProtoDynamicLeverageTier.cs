/*
 * Pairs a long volume with an int leverage as a nested protobuf-net message; both fields are
 * required and always written.
 */
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    /// <summary>The leverage that applies up to a volume (in cents).</summary>
    [ProtoContract()]
    public partial class ProtoDynamicLeverageTier : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Required, so it is written even when 0.
        /// </summary>
        [ProtoMember(1, Name = @"volume", IsRequired = true)]
        public long Volume { get; set; }

        /// <summary>
        /// An int while Volume is a long, so keep the width difference in mind when combining them.
        /// </summary>
        [ProtoMember(2, Name = @"leverage", IsRequired = true)]
        public int Leverage { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Volume, nameof(Volume))
                .Property(Leverage, nameof(Leverage));
        }
    }
}
