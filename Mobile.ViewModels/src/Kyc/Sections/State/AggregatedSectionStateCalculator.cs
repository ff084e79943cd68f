/*
 * Folds the three flags of a section state calculator into one SectionState and raises
 * StateChanged only when that value changes. It subscribes to the inner calculator's change events
 * in the constructor and recomputes on each one. Adding, removing and resetting providers pass
 * straight through, and the flag events they cause drive the update. Dispose detaches these
 * handlers and disposes the inner calculator, so this class owns it.
 */
using System;
using Core.Tools.Extensions;
using Mobile.ViewModels.Kyc.Properties.State;

namespace Mobile.ViewModels.Kyc.Sections.State
{
    /// <summary>
    /// One state for a section: Error over Draft (while a property is blank) over Warning over Completed, so a section
    /// with a blank property is not filled whatever its warnings.
    /// </summary>
    public class AggregatedSectionStateCalculator : IAggregatedSectionStateCalculator
    {
        private readonly ISectionStateCalculator _sectionStateCalculator;
        private SectionState _state;

        public AggregatedSectionStateCalculator(ISectionStateCalculator sectionStateCalculator)
        {
            _sectionStateCalculator = sectionStateCalculator;
            _sectionStateCalculator.IsCompletedChanged += Update;
            _sectionStateCalculator.HasErrorsChanged += Update;
            _sectionStateCalculator.HasWarningsChanged += Update;
            // Seeded before any event can fire, so the first Update compares against the real
            // starting state. With SectionStateCalculator and no providers this is Completed,
            // because that calculator starts completed without errors or warnings.
            _state = Calculate();
        }

        public SectionState State => _state;

        public event Action StateChanged;

        public void AddStateProvider(IPropertyStateProvider stateProvider)
        {
            _sectionStateCalculator.AddStateProvider(stateProvider);
        }

        public void RemoveStateProvider(IPropertyStateProvider stateProvider)
        {
            _sectionStateCalculator.RemoveStateProvider(stateProvider);
        }

        public void Reset()
        {
            _sectionStateCalculator.Reset();
        }

        /// <summary>
        /// Example: a blank property that also has an error gives Error; a blank one with only a
        /// warning gives Draft; all filled with one warning gives Warning; all filled and clean
        /// gives Completed.
        /// </summary>
        private SectionState Calculate()
        {
            if (_sectionStateCalculator.HasErrors)
            {
                return SectionState.Error;
            }

            if (!_sectionStateCalculator.IsCompleted)
            {
                return SectionState.Draft;
            }

            return _sectionStateCalculator.HasWarnings ? SectionState.Warning : SectionState.Completed;
        }

        private void Update()
        {
            var state = Calculate();
            // One inner change can fire several flag events in a row. Skipping results that match
            // the stored state keeps listeners from hearing repeats.
            if (state == _state)
            {
                return;
            }

            _state = state;
            StateChanged.Raise();
        }

        public void Dispose()
        {
            _sectionStateCalculator.IsCompletedChanged -= Update;
            _sectionStateCalculator.HasErrorsChanged -= Update;
            _sectionStateCalculator.HasWarningsChanged -= Update;
            // Disposes the inner calculator as well, so that instance must not be shared with
            // another owner.
            _sectionStateCalculator.Dispose();
        }
    }
}
