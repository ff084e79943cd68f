/*
 * Declares a factory for selectable KYC list properties. It makes either a typed country list or
 * an untyped list built from a questionnaire-section property model.
 */
using Mobile.Domain.Repositories.Countries;
using Mobile.ViewModels.Kyc.Properties.Selectable;
using Mobile.Domain.Kyc;

namespace Mobile.ViewModels.Kyc.Properties.Selectable.Factories
{
    public interface IListPropertiesFactory
    {
        IKycProfileListPropertyViewModel<ICountry> CreateCountry();

        IKycProfileListPropertyViewModel Create(KycQuestionnaireSectionProperty property);
    }
}
