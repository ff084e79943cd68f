/*
 * Builds the questionnaire section by turning each questionnaire property from the properties
 * repository into a list-picker view model. It then hands that collection, with the shared
 * services, to the editable section base, which handles editing, state and validation. Only the
 * section's number and title are decided here.
 */
using Core.Container;
using Mobile.Domain.CId.ProfileManagement;
using Mobile.Domain.Kyc;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Kyc.Properties;
using Mobile.ViewModels.Kyc.Properties.Selectable.Factories;
using Mobile.ViewModels.Kyc.Properties.State;
using Mobile.ViewModels.Kyc.Sections.State;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Kyc.Sections.Questionnaire
{
    /// <summary>The second section of the form: the questionnaire answers, each picked from a list.</summary>
    public class QuestionnaireSectionViewModel : EditableKycSectionViewModelBase, IQuestionnaireSectionViewModel
    {
        /// <summary>
        /// Each property becomes a view model from the list properties factory. The cast to
        /// IKycProfilePropertyViewModel throws an InvalidCastException if the factory's result does
        /// not implement that interface.
        /// </summary>
        public QuestionnaireSectionViewModel(IListPropertiesFactory listPropertiesFactory,
                                             IKycProfileSectionsManager kycProfileSectionsManager,
                                             IFactory<IAggregatedSectionStateCalculator> stateCalculatorFactory,
                                             IStateProvidersFactory stateProvidersFactory,
                                             IKycProfileRepository kycProfileRepository,
                                             IDialogService dialogService,
                                             IFactory<int?, IGroupedPropertiesViewModel> groupedPropertiesViewModelFactory,
                                             IKycPropertiesRepository propertiesRepository,
                                             IViewModelCollectionFactory viewModelCollectionFactory,
                                             Validation.IValidationAdapterFactory validationAdapterFactory)
            : base(viewModelCollectionFactory.Create(propertiesRepository.QuestionnaireSectionProperties,
                       property => (IKycProfilePropertyViewModel)listPropertiesFactory.Create(property)),
                   stateProvidersFactory,
                   kycProfileSectionsManager,
                   stateCalculatorFactory,
                   kycProfileRepository,
                   dialogService,
                   groupedPropertiesViewModelFactory,
                   validationAdapterFactory)
        {
        }

        /// <summary>
        /// A constant, so every instance reports the same position among the profile sections.
        /// </summary>
        public override int Number => 2;

        /// <summary>
        /// Reuses the shared Profile string rather than a text of its own, so it reads the same as
        /// other places that show that string.
        /// </summary>
        public override string Title => Mobile.LocalizedStrings.MobileStrings.Profile;
    }
}
