/*
 * Editable KYC section that also exposes a number and a title.
 */
namespace Mobile.ViewModels.Kyc.Sections.Details
{
    public interface IDetailsSectionViewModel : IEditableKycSectionViewModel
    {
        int Number { get; }
        string Title { get; }
    }
}
