/*
 * Tracks a set of property state providers and keeps three flags over them. Every add, remove and
 * reset, and every provider change event, runs Update. Update recomputes all three flags from
 * scratch and raises a flag's event only when that flag flips, in the order completion, errors,
 * warnings. Dispose is Reset, which detaches from every provider and empties the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Tools.Extensions;
using Mobile.ViewModels.Kyc.Properties.State;

namespace Mobile.ViewModels.Kyc.Sections.State
{
    /// <summary>
    /// A section is completed when none of its properties is blank; it has errors or warnings when any
    /// property has one. The providers belong to the section; this calculator only listens to them.
    /// </summary>
    public class SectionStateCalculator : ISectionStateCalculator
    {
        private readonly List<IPropertyStateProvider> _stateProviders = new List<IPropertyStateProvider>();
        /// <summary>
        /// Starts true because All over an empty list is true, so a section with no providers
        /// counts as completed.
        /// </summary>
        private bool _isCompleted = true;
        private bool _hasErrors;
        private bool _hasWarnings;

        public bool IsCompleted => _isCompleted;

        public bool HasErrors => _hasErrors;

        public bool HasWarnings => _hasWarnings;

        public event Action IsCompletedChanged;

        public event Action HasWarningsChanged;

        public event Action HasErrorsChanged;

        public void AddStateProvider(IPropertyStateProvider stateProvider)
        {
            // Adding the same provider twice lists it twice and subscribes Update twice.
            // RemoveStateProvider then takes out only one copy and one set of handlers.
            _stateProviders.Add(stateProvider);
            stateProvider.IsBlankChanged += Update;
            stateProvider.HasErrorChanged += Update;
            stateProvider.HasWarningChanged += Update;
            Update();
        }

        public void RemoveStateProvider(IPropertyStateProvider stateProvider)
        {
            // An unknown provider is ignored: no handlers are detached and no events fire.
            if (!_stateProviders.Remove(stateProvider))
            {
                return;
            }

            Unsubscribe(stateProvider);
            Update();
        }

        public void Reset()
        {
            // Handlers are removed before the list is cleared; clearing first would leave the
            // providers still calling Update.
            foreach (var stateProvider in _stateProviders)
            {
                Unsubscribe(stateProvider);
            }

            _stateProviders.Clear();
            Update();
        }

        private void Unsubscribe(IPropertyStateProvider stateProvider)
        {
            stateProvider.IsBlankChanged -= Update;
            stateProvider.HasErrorChanged -= Update;
            stateProvider.HasWarningChanged -= Update;
        }

        private void Update()
        {
            // Recomputed over all providers rather than just the one that changed, so each change
            // costs time in proportion to the number of providers.
            var isCompleted = _stateProviders.All(provider => !provider.IsBlank);
            var hasErrors = _stateProviders.Any(provider => provider.HasError);
            var hasWarnings = _stateProviders.Any(provider => provider.HasWarning);

            if (isCompleted != _isCompleted)
            {
                // Each field is set before its event is raised, so a listener sees the new value
                // for that flag. Flags checked later in this method may still hold their old
                // values when an earlier event fires.
                _isCompleted = isCompleted;
                IsCompletedChanged.Raise();
            }

            if (hasErrors != _hasErrors)
            {
                _hasErrors = hasErrors;
                HasErrorsChanged.Raise();
            }

            if (hasWarnings != _hasWarnings)
            {
                _hasWarnings = hasWarnings;
                HasWarningsChanged.Raise();
            }
        }

        public void Dispose()
        {
            Reset();
        }
    }
}
