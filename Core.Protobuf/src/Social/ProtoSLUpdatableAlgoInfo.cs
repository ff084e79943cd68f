/*
 * Serializable description of one algorithm entry: its id, type and two flags are required fields,
 * while the two titles, a hash string and the invitee flag are optional. Optional strings count as
 * present when they are not null. The invitee flag uses a nullable store, so an explicit false can
 * be told apart from unset. Log writes every property and passes the presence flag only for that
 * nullable bool.
 */
using System;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Social
{
    [ProtoContract()]
    [DebuggerDisplay("AlgorithmId:{AlgorithmId};HashSum:{HashSum};LocalTitle:{LocalTitle};ProtectedForUser:{ProtectedForUser};Title:{Title};Type:{Type};WithSourceCode:{WithSourceCode}")]
    public partial class ProtoSLUpdatableAlgoInfo : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Required fields are always written, even when the value is zero or false.
        /// </summary>
        [ProtoMember(1, Name = @"algorithmId", IsRequired = true)]
        public long AlgorithmId { get; set; }

        /// <summary>
        /// Initialized to BOT, so a new instance sends BOT unless Type is assigned.
        /// </summary>
        [ProtoMember(2, Name = @"type", IsRequired = true)]
        public ProtoSLAlgoType Type { get; set; } = ProtoSLAlgoType.BOT;

        [ProtoMember(3, Name = @"localTitle")]
        public string LocalTitle { get; set; }
        /// <summary>
        /// Presence follows null alone: an empty string is still written, and only null is left
        /// out.
        /// </summary>
        public bool ShouldSerializeLocalTitle() => LocalTitle != null;
        public void ResetLocalTitle() => LocalTitle = null;

        [ProtoMember(4, Name = @"title")]
        public string Title { get; set; }
        public bool ShouldSerializeTitle() => Title != null;
        public void ResetTitle() => Title = null;

        [ProtoMember(5, Name = @"withSourceCode", IsRequired = true)]
        public bool WithSourceCode { get; set; }

        [ProtoMember(6, Name = @"hashSum")]
        public string HashSum { get; set; }
        public bool ShouldSerializeHashSum() => HashSum != null;
        public void ResetHashSum() => HashSum = null;

        [ProtoMember(7, Name = @"protectedForUser", IsRequired = true)]
        public bool ProtectedForUser { get; set; }

        /// <summary>
        /// Example: when unset, the flag reads false and is not sent; after assigning false it
        /// still reads false but is sent, because only the nullable store records the assignment.
        /// </summary>
        [ProtoMember(8, Name = @"availableForInvitees")]
        public bool AvailableForInvitees { get => __pbn__AvailableForInvitees.GetValueOrDefault(); set => __pbn__AvailableForInvitees = value; }
        public bool ShouldSerializeAvailableForInvitees() => __pbn__AvailableForInvitees != null;
        public void ResetAvailableForInvitees() => __pbn__AvailableForInvitees = null;
        private bool? __pbn__AvailableForInvitees;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            // The other properties are always written to the log; AvailableForInvitees also passes
            // ShouldSerializeAvailableForInvitees(), so the log can show whether it was set.
            builder
                .Property(AlgorithmId, nameof(AlgorithmId))
                .Property(HashSum, nameof(HashSum))
                .Property(LocalTitle, nameof(LocalTitle))
                .Property(ProtectedForUser, nameof(ProtectedForUser))
                .Property(Title, nameof(Title))
                .Property(Type, nameof(Type))
                .Property(WithSourceCode, nameof(WithSourceCode))
                .Property(AvailableForInvitees, ShouldSerializeAvailableForInvitees(), nameof(AvailableForInvitees));
        }
    }
}
