/*
 * Coordinates KYC sections. Sections register through AddSection, and the manager exposes which
 * one is expanded, answers whether a section can expand, and handles expanding and continuing to
 * the next section. Events report changes in expandability and in the expanded section.
 */
using System;

namespace Mobile.ViewModels.Kyc.Sections
{
    public interface IKycProfileSectionsManager
    {
        IKycProfileSectionViewModel ExpandedSection { get; }

        void AddSection(IKycProfileSectionViewModel sectionViewModel);

        void Expand(IKycProfileSectionViewModel sectionViewModel);

        bool CanExpand(IKycProfileSectionViewModel sectionViewModel);

        void ContinueToNextSectionFrom(IKycProfileSectionViewModel sectionViewModel);

        event Action<IKycProfileSectionViewModel> CanExpandChanged;

        event Action ExpandedSectionChanged;
    }
}
