/*
 * Protobuf contract holding one required integer, From, at tag 1. Logging and the debugger display
 * both show that field alone.
 */
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("From:{From}")]
    public partial class ProtoIntRange : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Required, so tag 1 is written even when From is 0.
        /// </summary>
        [ProtoMember(1, Name = @"from", IsRequired = true)]
        public int From { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(From, nameof(From));
        }
    }
}
