/*
 * Orders the form's sections and controls which one is expanded. Sections register through
 * AddSection, and the manager listens to their StateChanged. After each registration or state
 * change it raises CanExpandChanged for every section after the changed one, because their
 * eligibility depends on it. ContinueToNextSectionFrom reports the section as filled, then tries
 * to expand the next one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.Kyc.Sections
{
    /// <summary>
    /// Keeps the sections of the form in their numbered order with at most one expanded. A section can
    /// be expanded once every section before it is filled (completed or only with warnings).
    /// </summary>
    public class KycProfileSectionsManager : IKycProfileSectionsManager, IDisposable
    {
        private readonly ISectionFilledEventSource _sectionFilledEventSource;
        private readonly List<IKycProfileSectionViewModel> _sections = new List<IKycProfileSectionViewModel>();

        public KycProfileSectionsManager(ISectionFilledEventSource sectionFilledEventSource)
        {
            _sectionFilledEventSource = sectionFilledEventSource;
        }

        public IKycProfileSectionViewModel ExpandedSection { get; private set; }

        public event Action<IKycProfileSectionViewModel> CanExpandChanged;

        public event Action ExpandedSectionChanged;

        /// <summary>A section added again is ignored.</summary>
        public void AddSection(IKycProfileSectionViewModel sectionViewModel)
        {
            if (sectionViewModel == null || _sections.Contains(sectionViewModel))
            {
                return;
            }

            _sections.Add(sectionViewModel);
            // Sorting after every add keeps the list ordered by Number, whatever order the
            // sections register in.
            _sections.Sort((left, right) => left.Number.CompareTo(right.Number));
            sectionViewModel.StateChanged += OnSectionStateChanged;
            RaiseCanExpandChangedAfter(sectionViewModel);
        }

        public void Expand(IKycProfileSectionViewModel sectionViewModel)
        {
            // Expanding the section that is already expanded, or one that may not expand yet,
            // changes nothing and raises no event.
            if (ReferenceEquals(ExpandedSection, sectionViewModel) || !CanExpand(sectionViewModel))
            {
                return;
            }

            ExpandedSection = sectionViewModel;
            ExpandedSectionChanged.Raise();
        }

        public bool CanExpand(IKycProfileSectionViewModel sectionViewModel)
        {
            var index = _sections.IndexOf(sectionViewModel);
            // A section not in the list gives index -1 and returns false. The first section has
            // zero predecessors, so All is true. With sections 1, 2 and 3, section 3 can open once
            // 1 and 2 are Completed or Warning.
            return index >= 0 && _sections.Take(index).All(IsFilled);
        }

        public void ContinueToNextSectionFrom(IKycProfileSectionViewModel sectionViewModel)
        {
            _sectionFilledEventSource.RaiseSectionFilled(sectionViewModel);

            var index = _sections.IndexOf(sectionViewModel);
            if (index >= 0 && index + 1 < _sections.Count)
            {
                // Expand re-checks CanExpand, so the next section stays closed if an earlier one
                // is not filled; the last section has no next one to open.
                Expand(_sections[index + 1]);
            }
        }

        private static bool IsFilled(IKycProfileSectionViewModel section)
        {
            return section.State == SectionState.Completed || section.State == SectionState.Warning;
        }

        private void OnSectionStateChanged(IKycProfileSectionViewModel sectionViewModel)
        {
            RaiseCanExpandChangedAfter(sectionViewModel);
        }

        private void RaiseCanExpandChangedAfter(IKycProfileSectionViewModel sectionViewModel)
        {
            var index = _sections.IndexOf(sectionViewModel);
            // ToList snapshots the tail of the list before the handlers run.
            foreach (var section in _sections.Skip(index + 1).ToList())
            {
                CanExpandChanged?.Invoke(section);
            }
        }

        public void Dispose()
        {
            foreach (var section in _sections)
            {
                section.StateChanged -= OnSectionStateChanged;
            }

            _sections.Clear();
        }
    }
}
