/*
 * The base contract for a KYC section. It provides a number, a title, an expanded flag with an
 * expand command, an aggregated SectionState, error and warning text, and validation.
 */
using System;
using Core.Binding.Core;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Kyc.Sections
{
    public interface IKycProfileSectionViewModel : IViewModelWithValidation
    {
        int Number { get; }

        bool IsExpanded { get; }

        string Title { get; }

        SectionState State { get; }

        IMobileCommand ExpandCommand { get; }

        string ErrorMessage { get; }

        string WarningMessage { get; }

        /// <summary>
        /// Passes the section whose state changed, so one handler can listen to many sections.
        /// </summary>
        event Action<IKycProfileSectionViewModel> StateChanged;
    }
}
