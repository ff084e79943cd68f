using System;
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.CId.ProfileManagement;

namespace Mobile.Infrastructure.Server.Connection.CId.ProfileManagement.Translation
{
    /// <summary>
    /// The verification message carries no list of uploaded documents, so the profile read from
    /// it has none; documents the user uploads are sent by their own requests.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IKycDocumentsTranslator))]
    public sealed class KycDocumentsTranslator : IKycDocumentsTranslator
    {
        public KycProfileDocumentInfo[] ToDomain(ProtoCIDPellaroKyc proto)
        {
            return Array.Empty<KycProfileDocumentInfo>();
        }
    }
}
