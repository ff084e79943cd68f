/*
 * Implements the memberless filter interface with an empty class.
 */
namespace Mobile.ViewModels.Kyc.Sections.Final
{
    public class KycProfileDocumentByTypeFilter : IKycProfileDocumentByTypeFilter
    {
    }
}
