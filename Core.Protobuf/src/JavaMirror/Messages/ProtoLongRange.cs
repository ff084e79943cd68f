/*
 * Holds an optional long From/To pair for protobuf-net. Each bound sits in a nullable field, so an
 * unset bound can be told apart from one set to zero. The explicit Log reports each bound together
 * with whether it was set.
 */
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("From:{From};To:{To}")]
    public partial class ProtoLongRange : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Returns 0 when unset, so check ShouldSerializeFrom before treating 0 as a real bound.
        /// Assigning 0 makes the flag true, and ResetFrom makes it false again.
        /// </summary>
        [ProtoMember(1, Name = @"from")]
        public long From { get => __pbn__From.GetValueOrDefault(); set => __pbn__From = value; }
        public bool ShouldSerializeFrom() => __pbn__From != null;
        public void ResetFrom() => __pbn__From = null;
        private long? __pbn__From;

        [ProtoMember(2, Name = @"to")]
        public long To { get => __pbn__To.GetValueOrDefault(); set => __pbn__To = value; }
        public bool ShouldSerializeTo() => __pbn__To != null;
        public void ResetTo() => __pbn__To = null;
        private long? __pbn__To;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(From, ShouldSerializeFrom(), nameof(From))
                .Property(To, ShouldSerializeTo(), nameof(To));
        }
    }
}
