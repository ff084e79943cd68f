/*
 * Declares the activate-account page, built from details, questionnaire and final sections. It
 * offers a direct ActivateAccountCommand and a combined continue-or-activate command, and
 * IsFinalSection tells which section is current.
 */
using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Kyc.Sections;
using Mobile.ViewModels.Kyc.Sections.Final;
using Mobile.ViewModels.Kyc.Sections.Questionnaire;
using Mobile.ViewModels.Services.Analytic;
using Core.Binding.Core;
using Core.Tools.System;

namespace Mobile.ViewModels.Kyc
{
    public interface IActivateAccountViewModel : IDisposable, INavigatableViewModel, IPageViewModelShownInCurrentApp
    {
        string TitleText { get; }

        IEditableKycSectionViewModel DetailsSectionViewModel { get; }
        IFinalSectionViewModel FinalSectionViewModel { get; }
        IQuestionnaireSectionViewModel QuestionnaireSectionViewModel { get; }

        IMobileCommand ActivateAccountCommand { get; }
        /// <summary>
        /// The text and Argb members below expose this command's label and color apart from the
        /// command itself.
        /// </summary>
        IMobileCommand ContinueOrActivateCommand { get; }
        string ContinueOrActivateCommandText { get; }
        Argb ContinueOrActivateCommandArgb { get; }
        bool IsFinalSection { get; }
    }
}
