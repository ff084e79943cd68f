/*
 * Exposes the KYC terms documents as repository items.
 */
using Core.GuiSettings.Kyc;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.ViewModels.Kyc.Properties
{
    public interface IKycTermsDocumentRepository
    {
        IRepositoryItems<KycTermsDocument> KycTermsDocuments { get; }
    }
}
