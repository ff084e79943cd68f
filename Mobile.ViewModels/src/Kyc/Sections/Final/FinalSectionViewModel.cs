/*
 * Drives the last section of the form. It turns the configured final-section properties into view
 * models, pairs each one with a state provider, and feeds those providers to an aggregated
 * calculator whose state becomes the section's State. The sections manager decides whether the
 * section may expand; this class forwards its own state changes to the manager through
 * StateChanged and listens for expansion changes. The warning's visibility comes from the
 * dismissal flag, the profile's availability flag and the providers' blank flags, and every change
 * of these re-raises the derived visibility properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Binding.Core;
using Core.Container;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Application;
using Mobile.Domain.CId.ProfileManagement;
using Mobile.Domain.Kyc;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties;
using Mobile.ViewModels.Kyc.Properties.Selectable.Factories;
using Mobile.ViewModels.Kyc.Properties.State;
using Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload;
using Mobile.ViewModels.Kyc.Sections.State;
using Mobile.ViewModels.Services.Navigation.CloseScreen;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Kyc.Sections.Final
{
    /// <summary>
    /// The last section: document uploads and the user agreement. It is completed when the agreement is ticked and
    /// every document kind has a document, or the user has chosen to send the documents later. Where the profile
    /// allows that, a section opened with documents missing shows a warning first; accepting it records the choice,
    /// declining it leaves the user at the uploads. A user sent back to the uploads sees no warning.
    /// </summary>
    public class FinalSectionViewModel : ViewModelWithValidation, IFinalSectionViewModel
    {
        private readonly IViewModelCollection<IDisposable> _propertyViewModels;
        private readonly IKycProfileSectionsManager _kycProfileSectionsManager;
        private readonly IKycProfileRepository _kycProfileRepository;
        private readonly IStateProvidersFactory _stateProvidersFactory;
        private readonly IFactory<IKycProfileDocumentUploadViewModel, IDocumentsStateProvider> _documentsStateProviderFactory;
        private readonly IAggregatedSectionStateCalculator _stateCalculator;
        /// <summary>
        /// Keyed by the property view model instance; SyncProperties keeps these keys in step with
        /// _propertyViewModels, so each property has exactly one provider registered with the
        /// calculator.
        /// </summary>
        private readonly Dictionary<object, IPropertyStateProvider> _stateProviders = new Dictionary<object, IPropertyStateProvider>();
        /// <summary>
        /// Seeded from backUserToDocumentUploading; nothing in this class sets it back to false.
        /// </summary>
        private bool _isWarningDismissed;

        public FinalSectionViewModel(bool backUserToDocumentUploading,
            ICloseScreenService closeScreenService,
            IKycProfileSectionsManager kycProfileSectionsManager,
            IUploadDocumentsPropertyViewModelsFactory uploadDocumentsPropertyViewModelsFactory,
            IKycPropertiesRepository propertiesRepository,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IFactory<IAggregatedSectionStateCalculator> stateCalculatorFactory,
            IStateProvidersFactory stateProvidersFactory,
            IFactory<IKycProfileDocumentUploadViewModel, IDocumentsStateProvider> documentsStateProviderFactory,
            IKycProfileRepository kycProfileRepository,
            IValidationAdapterFactory validationAdapterFactory)
            : base(EmptyValidator.Instance, validationAdapterFactory)
        {
            _kycProfileSectionsManager = kycProfileSectionsManager;
            _kycProfileRepository = kycProfileRepository;
            _stateProvidersFactory = stateProvidersFactory;
            _documentsStateProviderFactory = documentsStateProviderFactory;
            _stateCalculator = stateCalculatorFactory.Create();
            _isWarningDismissed = backUserToDocumentUploading;

            _propertyViewModels = viewModelCollectionFactory.Create(propertiesRepository.FinalSectionProperties,
                property => (IDisposable)uploadDocumentsPropertyViewModelsFactory.Create(property));
            // The UI binds to this wrapper around the property view models, which is built with
            // the dispatcher resolved from the root container.
            Properties = new UIThreadCollection<object>(RootResolver.Instance.Resolve<IUIThreadDispatcher>(), _propertyViewModels);

            ExpandCommand = new MobileRelayCommand(() => _kycProfileSectionsManager.Expand(this), () => _kycProfileSectionsManager.CanExpand(this));
            AcceptWarningCommand = new MobileRelayCommand(AcceptWarning);
            DeclineWarningCommand = new MobileRelayCommand(DismissWarning);

            // Runs once before subscribing to Changed, so providers for the initial properties
            // exist before any state event can arrive.
            SyncProperties();

            _propertyViewModels.Changed += SyncProperties;
            _stateCalculator.StateChanged += OnStateChanged;
            _kycProfileSectionsManager.ExpandedSectionChanged += OnExpandedSectionChanged;
            _kycProfileSectionsManager.CanExpandChanged += OnCanExpandChanged;
        }

        /// <summary>
        /// The sections manager sorts sections by this number, so the number fixes where this
        /// section sits in the expansion order.
        /// </summary>
        public int Number => 3;

        public string Title => MobileStrings.Kyc_Documents;

        public bool IsExpanded => ReferenceEquals(_kycProfileSectionsManager.ExpandedSection, this);

        public SectionState State => _stateCalculator.State;

        public IMobileCommand ExpandCommand { get; }

        public string ErrorMessage => null;

        public string WarningMessage => null;

        public string WarningMessageContentText => MobileStrings.Kyc_SkipDocumentsWarning;

        public string WarningMessageDeclarationText => MobileStrings.Kyc_SkipDocumentsDeclaration;

        public bool IsWarningMessageInvisible => !IsWarningMessageVisible;

        public IMobileCommand DeclineWarningCommand { get; }

        public IMobileCommand AcceptWarningCommand { get; }

        public UIThreadCollection<object> Properties { get; }

        public bool IsCollapsedOrWarningVisible => !IsExpanded || IsWarningMessageVisible;

        public bool IsCollapsedOrWarningInvisible => !IsExpanded || !IsWarningMessageVisible;

        public event Action IsWarningMessageInvisibleChanged;

        public event Action<IKycProfileSectionViewModel> StateChanged;

        /// <summary>
        /// Example: if the warning is not dismissed, skipping is available, and one of two document
        /// providers is blank, the result is true. Accepting or declining the warning, or filling
        /// that blank document, makes it false. Only providers that implement
        /// IDocumentsStateProvider are consulted.
        /// </summary>
        private bool IsWarningMessageVisible =>
            !_isWarningDismissed && _kycProfileRepository.KycProfile.SkipDocumentsIsAvailable &&
            _stateProviders.Values.OfType<IDocumentsStateProvider>().Any(p => p.IsBlank);

        private void AcceptWarning()
        {
            // The timestamp must be set before the providers update, because their blank check
            // reads it; updating them first would leave them blank and the warning visible.
            _kycProfileRepository.KycProfile.SkipKycDocumentsTimestamp = DateTime.UtcNow;
            foreach (var provider in _stateProviders.Values.OfType<IDocumentsStateProvider>())
            {
                provider.Update();
            }

            // Each provider that flips to non-blank has already raised the visibility events; this
            // raises them once more together with the dismissal.
            DismissWarning();
        }

        private void DismissWarning()
        {
            _isWarningDismissed = true;
            OnWarningVisibilityChanged();
        }

        /// <summary>Adds state providers for new properties and drops those of removed ones.</summary>
        private void SyncProperties()
        {
            var current = _propertyViewModels.Cast<object>().ToList();

            // ToList takes a snapshot of the keys to drop, because removing entries from the
            // dictionary while enumerating its Keys would throw.
            foreach (var removed in _stateProviders.Keys.Except(current).ToList())
            {
                // The provider leaves the calculator, and this section's handler is detached from
                // it, before the provider is disposed.
                _stateCalculator.RemoveStateProvider(_stateProviders[removed]);
                _stateProviders[removed].IsBlankChanged -= OnWarningVisibilityChanged;
                _stateProviders[removed].Dispose();
                _stateProviders.Remove(removed);
            }

            foreach (var added in current.Where(p => !_stateProviders.ContainsKey(p)))
            {
                // Agreement properties get a provider from the general factory; every other
                // property must be an IKycProfileDocumentUploadViewModel, or the cast throws
                // InvalidCastException.
                var provider = added is IKycProfileAgreementPropertyViewModel agreement
                    ? _stateProvidersFactory.CreateForAgreementProperty(agreement, true)
                    : _documentsStateProviderFactory.Create((IKycProfileDocumentUploadViewModel)added);
                _stateProviders.Add(added, provider);
                // The warning asks for the documents that are still blank, so it follows each one.
                provider.IsBlankChanged += OnWarningVisibilityChanged;
                _stateCalculator.AddStateProvider(provider);
            }

            // Adding or removing document providers can change whether any blank document remains,
            // so visibility is re-announced after every sync.
            OnWarningVisibilityChanged();
        }

        /// <summary>
        /// Raised by the calculator. StateChanged lets the sections manager re-check which later
        /// sections can expand.
        /// </summary>
        private void OnStateChanged()
        {
            RaisePropertyChanged(nameof(State));
            OnWarningVisibilityChanged();
            StateChanged?.Invoke(this);
        }

        private void OnExpandedSectionChanged()
        {
            RaisePropertyChanged(nameof(IsExpanded));
            RaisePropertyChanged(nameof(IsCollapsedOrWarningVisible));
            RaisePropertyChanged(nameof(IsCollapsedOrWarningInvisible));
        }

        /// <summary>
        /// The manager raises this for every section after a changed one, so only the call that
        /// names this section refreshes ExpandCommand.
        /// </summary>
        private void OnCanExpandChanged(IKycProfileSectionViewModel section)
        {
            if (ReferenceEquals(section, this))
            {
                ExpandCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// The two combined properties depend on IsExpanded and on the warning, so they are raised
        /// both here and on expansion changes.
        /// </summary>
        private void OnWarningVisibilityChanged()
        {
            RaisePropertyChanged(nameof(IsWarningMessageInvisible));
            RaisePropertyChanged(nameof(IsCollapsedOrWarningVisible));
            RaisePropertyChanged(nameof(IsCollapsedOrWarningInvisible));
            IsWarningMessageInvisibleChanged.Raise();
        }

        /// <summary>
        /// Unsubscribes from the manager and the calculator first, so no event runs against
        /// providers or collections that are being disposed.
        /// </summary>
        public override void Dispose()
        {
            _propertyViewModels.Changed -= SyncProperties;
            _stateCalculator.StateChanged -= OnStateChanged;
            _kycProfileSectionsManager.ExpandedSectionChanged -= OnExpandedSectionChanged;
            _kycProfileSectionsManager.CanExpandChanged -= OnCanExpandChanged;

            foreach (var provider in _stateProviders.Values)
            {
                provider.IsBlankChanged -= OnWarningVisibilityChanged;
                provider.Dispose();
            }

            _stateProviders.Clear();
            _stateCalculator.Dispose();
            ExpandCommand.Dispose();
            AcceptWarningCommand.Dispose();
            DeclineWarningCommand.Dispose();
            Properties.Dispose();
            _propertyViewModels.Dispose();

            base.Dispose();
        }
    }
}
