using System.Linq;
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Core.Tools.Time;
using Mobile.Domain.CId.ProfileManagement;
using Mobile.Infrastructure.Server.ProfileManagement.Translation;

namespace Mobile.Infrastructure.Server.Connection.CId.ProfileManagement.Translation
{
    /// <summary>
    /// The documents the user uploaded, as the KYC message lists them: id, name, type, whether the
    /// broker found them valid and when they were uploaded (UTC milliseconds).
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IKycDocumentsTranslator))]
    public sealed class KycDocumentsTranslator : IKycDocumentsTranslator
    {
        public KycProfileDocumentInfo[] ToDomain(ProtoCIDPellaroKyc proto)
        {
            return proto.Documents
                .Select(document => new KycProfileDocumentInfo(document.Id, document.Name, document.DocumentType.ToDomain(), document.IsValid,
                    UnixTimeFormatHelper.GetDateTimeFromMilliseconds(document.UtcUploadTimestamp)))
                .ToArray();
        }
    }
}
