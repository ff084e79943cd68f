/*
 * Declares a factory that maps one final-section property model to the view model shown for it in
 * the final section.
 */
using Mobile.ViewModels.Kyc.Sections.Final;
using Mobile.Domain.Kyc;

namespace Mobile.ViewModels.Kyc.Properties.Selectable.Factories
{
    public interface IUploadDocumentsPropertyViewModelsFactory
    {
        IFinalSectionPropertyViewModel Create(KycFinalSectionProperty property);
    }
}
