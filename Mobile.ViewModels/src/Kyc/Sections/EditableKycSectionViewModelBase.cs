/*
 * Base for KYC sections whose properties the user edits. For each property view model it creates a
 * state provider chosen by the property's kind, adds that provider to an aggregated state
 * calculator and places the property in a group keyed by its group id. SyncProperties repeats this
 * diff whenever the property collection changes. State changes from the calculator are passed on
 * as property notifications, command re-checks and the section's StateChanged event. The section
 * registers with the sections manager only at the end of construction, and Dispose unsubscribes
 * and disposes everything the section built.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Core.Binding.Core;
using Core.Container;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Application;
using Mobile.Domain.CId.ProfileManagement;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Kyc.Properties;
using Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties;
using Mobile.ViewModels.Kyc.Properties.Editable.StringProperties;
using Mobile.ViewModels.Kyc.Properties.Selectable;
using Mobile.ViewModels.Kyc.Properties.State;
using Mobile.ViewModels.Kyc.Sections.State;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Kyc.Sections
{
    /// <summary>
    /// A KYC section of editable properties. Its state is aggregated from the properties' state
    /// providers; the properties are also shown by group. The section registers itself with the
    /// sections manager, which decides which section is expanded.
    /// </summary>
    public abstract class EditableKycSectionViewModelBase : ViewModelWithValidation, IEditableKycSectionViewModel
    {
        private readonly IViewModelCollection<IKycProfilePropertyViewModel> _propertyViewModels;
        private readonly IStateProvidersFactory _stateProvidersFactory;
        private readonly IKycProfileSectionsManager _kycProfileSectionsManager;
        private readonly IAggregatedSectionStateCalculator _stateCalculator;
        private readonly IFactory<int?, IGroupedPropertiesViewModel> _groupedPropertiesViewModelFactory;
        /// <summary>
        /// Its keys are the properties already synced; SyncProperties compares them against the
        /// live collection.
        /// </summary>
        private readonly Dictionary<IKycProfilePropertyViewModel, IPropertyStateProvider> _stateProviders = new Dictionary<IKycProfilePropertyViewModel, IPropertyStateProvider>();
        /// <summary>
        /// Groups are created on demand per GroupId and are never removed from this list.
        /// </summary>
        private readonly ObservableCollection<IGroupedPropertiesViewModel> _groups = new ObservableCollection<IGroupedPropertiesViewModel>();

        protected EditableKycSectionViewModelBase(IViewModelCollection<IKycProfilePropertyViewModel> propertyViewModels,
            IStateProvidersFactory stateProvidersFactory,
            IKycProfileSectionsManager kycProfileSectionsManager,
            IFactory<IAggregatedSectionStateCalculator> stateCalculatorFactory,
            IKycProfileRepository kycProfileRepository,
            IDialogService dialogService,
            IFactory<int?, IGroupedPropertiesViewModel> groupedPropertiesViewModelFactory,
            IValidationAdapterFactory validationAdapterFactory)
            : base(EmptyValidator.Instance, validationAdapterFactory)
        {
            _propertyViewModels = propertyViewModels;
            _stateProvidersFactory = stateProvidersFactory;
            _kycProfileSectionsManager = kycProfileSectionsManager;
            _groupedPropertiesViewModelFactory = groupedPropertiesViewModelFactory;
            _stateCalculator = stateCalculatorFactory.Create();

            // The dispatcher comes from the root resolver, not from the constructor; both exposed
            // collections wrap the live collections with it.
            var uiThreadDispatcher = RootResolver.Instance.Resolve<IUIThreadDispatcher>();
            Properties = new UIThreadCollection<IKycProfilePropertyViewModel>(uiThreadDispatcher, _propertyViewModels);
            GroupedProperties = new UIThreadCollection<IGroupedPropertiesViewModel>(uiThreadDispatcher, _groups);

            // The manager both performs the expansion and decides whether it is allowed;
            // OnCanExpandChanged re-queries CanExecute.
            ExpandCommand = new MobileRelayCommand(() => _kycProfileSectionsManager.Expand(this), () => _kycProfileSectionsManager.CanExpand(this));
            // Continuing is allowed only while the aggregated state is Completed or Warning;
            // OnStateChanged re-queries this check.
            ContinueCommand = new MobileRelayCommand(ContinueToNextSection, () => State == SectionState.Completed || State == SectionState.Warning);

            // The first sync runs before subscribing, so every starting property has a provider
            // before any Changed event can arrive.
            SyncProperties();

            _propertyViewModels.Changed += OnPropertiesChanged;
            _stateCalculator.StateChanged += OnStateChanged;
            _kycProfileSectionsManager.ExpandedSectionChanged += OnExpandedSectionChanged;
            _kycProfileSectionsManager.CanExpandChanged += OnCanExpandChanged;
            // Registration comes last, so the manager only sees the section once its providers,
            // commands and subscriptions are in place.
            _kycProfileSectionsManager.AddSection(this);
        }

        public abstract int Number { get; }

        public abstract string Title { get; }

        public UIThreadCollection<IKycProfilePropertyViewModel> Properties { get; }

        public UIThreadCollection<IGroupedPropertiesViewModel> GroupedProperties { get; }

        public IMobileCommand ContinueCommand { get; }

        public IMobileCommand ExpandCommand { get; }

        /// <summary>
        /// Compared by reference, so only this exact instance counts as expanded.
        /// </summary>
        public bool IsExpanded => ReferenceEquals(_kycProfileSectionsManager.ExpandedSection, this);

        public SectionState State => _stateCalculator.State;

        /// <summary>
        /// The message of the first property in error, if the section is in error.
        /// </summary>
        public string ErrorMessage => State == SectionState.Error
            ? _propertyViewModels.FirstOrDefault(p => p.State == KycProfilePropertyViewModelState.Error)?.ErrorOrWarning
            : null;

        /// <summary>
        /// Like ErrorMessage, takes the first property in Warning state in collection order; null
        /// when the section is not in Warning or no property matches.
        /// </summary>
        public string WarningMessage => State == SectionState.Warning
            ? _propertyViewModels.FirstOrDefault(p => p.State == KycProfilePropertyViewModelState.Warning)?.ErrorOrWarning
            : null;

        public event Action<IKycProfileSectionViewModel> StateChanged;

        public void ContinueToNextSection()
        {
            _kycProfileSectionsManager.ContinueToNextSectionFrom(this);
        }

        /// <summary>
        /// Adds state providers and group entries for new properties and drops those of removed
        /// ones, so the aggregated state always covers the current properties.
        /// </summary>
        private void SyncProperties()
        {
            // A snapshot, so the diff works on a fixed list.
            var current = _propertyViewModels.ToList();

            // ToList copies the stale keys first, because the loop removes entries from the
            // dictionary it would otherwise be enumerating.
            foreach (var removed in _stateProviders.Keys.Except(current).ToList())
            {
                var stateProvider = _stateProviders[removed];
                _stateCalculator.RemoveStateProvider(stateProvider);
                stateProvider.Dispose();
                _stateProviders.Remove(removed);
                // The group holding the property is found by asking each group, not by the
                // property's GroupId.
                _groups.FirstOrDefault(g => g.IsContainProperty(removed))?.RemoveProperty(removed);
            }

            // The Where filter runs lazily while the loop adds keys. If the same property appears
            // twice in the collection, its first pass adds the key, so it gets only one provider
            // and joins only one group.
            foreach (var added in current.Where(p => !_stateProviders.ContainsKey(p)))
            {
                // Order matters: a view model implementing several of these interfaces gets the
                // first matching blank test, and any other kind gets a provider that is never
                // blank.
                var stateProvider = added switch
                {
                    IKycProfileStringPropertyViewModel text => _stateProvidersFactory.CreateForStringProperty(text),
                    IKycProfileDatePropertyViewModel date => _stateProvidersFactory.CreateForDateProperty(date),
                    IKycProfileListPropertyViewModel list => _stateProvidersFactory.CreateForListProperty(list),
                    _ => _stateProvidersFactory.Create(added)
                };
                _stateProviders.Add(added, stateProvider);
                _stateCalculator.AddStateProvider(stateProvider);
                GetOrCreateGroup(added.GroupId).AddProperty(added);
            }
        }

        private IGroupedPropertiesViewModel GetOrCreateGroup(int? groupId)
        {
            // Null is a valid group id and gets its own group; e.g. properties with GroupId 2,
            // null, 2 end up in two groups, with group 2 created first.
            var group = _groups.FirstOrDefault(g => g.GroupId == groupId);
            if (group == null)
            {
                group = _groupedPropertiesViewModelFactory.Create(groupId);
                _groups.Add(group);
            }

            return group;
        }

        private void OnPropertiesChanged()
        {
            SyncProperties();
        }

        private void OnStateChanged()
        {
            // The error and warning messages are derived from State, so they are refreshed
            // together with it.
            RaisePropertyChanged(nameof(State));
            RaisePropertyChanged(nameof(ErrorMessage));
            RaisePropertyChanged(nameof(WarningMessage));
            ContinueCommand.RaiseCanExecuteChanged();
            StateChanged?.Invoke(this);
        }

        private void OnExpandedSectionChanged()
        {
            RaisePropertyChanged(nameof(IsExpanded));
        }

        private void OnCanExpandChanged(IKycProfileSectionViewModel section)
        {
            if (ReferenceEquals(section, this))
            {
                ExpandCommand.RaiseCanExecuteChanged();
            }
        }

        public override void Dispose()
        {
            _propertyViewModels.Changed -= OnPropertiesChanged;
            _stateCalculator.StateChanged -= OnStateChanged;
            _kycProfileSectionsManager.ExpandedSectionChanged -= OnExpandedSectionChanged;
            _kycProfileSectionsManager.CanExpandChanged -= OnCanExpandChanged;

            // Providers are disposed first, so they stop listening before the property view models
            // are disposed with the collection below.
            foreach (var stateProvider in _stateProviders.Values)
            {
                stateProvider.Dispose();
            }

            _stateProviders.Clear();
            _stateCalculator.Dispose();
            ExpandCommand.Dispose();
            ContinueCommand.Dispose();
            Properties.Dispose();
            GroupedProperties.Dispose();
            _propertyViewModels.Dispose();

            base.Dispose();
        }
    }
}
