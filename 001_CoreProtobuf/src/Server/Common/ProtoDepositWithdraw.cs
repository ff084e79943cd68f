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
    [DebuggerDisplay("Balance:{Balance};BalanceHistoryId:{BalanceHistoryId};Delta:{Delta};ExternalNote:{ExternalNote}")]
    public partial class ProtoDepositWithdraw : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"delta", IsRequired = true)]
        public long Delta { get; set; }

        [ProtoMember(2, Name = @"balance", IsRequired = true)]
        public long Balance { get; set; }

        [ProtoMember(3, Name = @"externalNote")]
        public string ExternalNote { get; set; }
        public bool ShouldSerializeExternalNote() => ExternalNote != null;
        public void ResetExternalNote() => ExternalNote = null;

        [ProtoMember(4, Name = @"balanceHistoryId", IsRequired = true)]
        public long BalanceHistoryId { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Balance, nameof(Balance))
                .Property(BalanceHistoryId, nameof(BalanceHistoryId))
                .Property(Delta, nameof(Delta))
                .Property(ExternalNote, nameof(ExternalNote));
        }
    }
}
