/*
 * Declares an interface that has no members.
 */
namespace Mobile.ViewModels.Kyc.Sections.Final
{
    public interface IKycProfileDocumentByTypeFilter
    {
    }
}
