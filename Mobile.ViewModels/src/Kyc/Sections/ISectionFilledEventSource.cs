/*
 * Lets callers raise, and listeners observe, a section-filled event that carries the section.
 */
using System;

namespace Mobile.ViewModels.Kyc.Sections
{
    public interface ISectionFilledEventSource
    {
        event Action<IKycProfileSectionViewModel> SectionFilled;

        void RaiseSectionFilled(IKycProfileSectionViewModel sectionViewModel);
    }
}
