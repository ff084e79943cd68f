/*
 * Defines the KYC "Details" section, shown as section number 1. Its property view models come from
 * the properties repository's DetailsSectionProperties, each mapped through the details-section
 * property factory into a collection. That collection goes to EditableKycSectionViewModelBase,
 * together with the state, profile, dialog, grouping and validation dependencies that the base
 * uses.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.CId.ProfileManagement;
using Mobile.Domain.Kyc;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Kyc.Properties;
using Mobile.ViewModels.Kyc.Properties.Editable.Factories;
using Mobile.ViewModels.Kyc.Properties.State;
using Mobile.ViewModels.Kyc.Sections.State;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Kyc.Sections.Details
{
    /// <summary>
    /// Registered as a singleton, so every consumer shares one section instance and the property
    /// collection it builds once at construction.
    /// </summary>
    [Export (InstanceKind.Singleton, typeof(IDetailsSectionViewModel))]
    public class DetailsSectionViewModel : EditableKycSectionViewModelBase, IDetailsSectionViewModel
    {
        /// <summary>
        /// The property collection is built before the base constructor runs, as its first
        /// argument; the remaining arguments are forwarded unchanged.
        /// </summary>
        public DetailsSectionViewModel (IDetailsSectionPropertyViewModelFactory  detailsSectionPropertyViewModelFactory,
                                        IKycProfileSectionsManager               kycProfileSectionsManager,
                                        IFactory<IAggregatedSectionStateCalculator> stateCalculatorFactory,
                                        Properties.State.IStateProvidersFactory  stateProvidersFactory,
                                        IKycProfileRepository                    kycProfileRepository,
                                        IDialogService                           dialogService,
                                        IFactory<int?, IGroupedPropertiesViewModel> groupedPropertiesViewModelFactory,
                                        IKycPropertiesRepository                 propertiesRepository,
                                        IViewModelCollectionFactory              viewModelCollectionFactory,
                                        Validation.IValidationAdapterFactory validationAdapterFactory)
            : base(viewModelCollectionFactory.Create(propertiesRepository.DetailsSectionProperties,
                                                     detailsSectionPropertyViewModelFactory.Create), 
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
        /// Fixed ordinal of this section within the KYC flow.
        /// </summary>
        public override int Number => 1;
        /// <summary>
        /// Caption taken from the localized mobile string resources.
        /// </summary>
        public override string Title => Mobile.LocalizedStrings.MobileStrings.Details;
    }
}
