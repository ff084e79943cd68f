/*
 * Declares no members of its own beyond the section contract and disposal.
 */
using System;

namespace Mobile.ViewModels.Kyc.Sections.Questionnaire
{
    public interface IQuestionnaireSectionViewModel : IKycProfileSectionViewModel, IDisposable
    {
    }
}
