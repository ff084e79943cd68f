using Core.GuiSettings.Kyc;
using Core.Tools.Threading;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.ViewModels.Kyc.Properties
{
    /// <summary>
    /// Holds the KYC terms documents. No settings section or server message carries them yet, so
    /// the collection stays empty until one does.
    /// </summary>
    public class KycTermsDocumentRepository : IKycTermsDocumentRepository
    {
        private readonly RepositoryItemsCollection<KycTermsDocument> _kycTermsDocuments =
            new RepositoryItemsCollection<KycTermsDocument>(ThreadKind.MainThread);

        public IRepositoryItems<KycTermsDocument> KycTermsDocuments => _kycTermsDocuments;
    }
}
