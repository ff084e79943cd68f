/*
 * Passes a filled section on to SectionFilled subscribers; raising it with no subscribers does
 * nothing.
 */
using System;

namespace Mobile.ViewModels.Kyc.Sections
{
    public class SectionFilledEventSource : ISectionFilledEventSource
    {
        public event Action<IKycProfileSectionViewModel> SectionFilled;

        public void RaiseSectionFilled(IKycProfileSectionViewModel sectionViewModel)
        {
            SectionFilled?.Invoke(sectionViewModel);
        }
    }
}
