/*
 * The final KYC section contract. It adds warning message texts, accept and decline commands, an
 * invisibility flag with a change event, and a collection of properties.
 */
using System;
using Core.Binding.Core;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Kyc.Sections.Final
{
    public interface IFinalSectionViewModel : IKycProfileSectionViewModel
    {
        string WarningMessageContentText { get; }

        string WarningMessageDeclarationText { get; }

        bool IsWarningMessageInvisible { get; }

        event Action IsWarningMessageInvisibleChanged;

        IMobileCommand DeclineWarningCommand { get; }

        IMobileCommand AcceptWarningCommand { get; }

        /// <summary>
        /// The collection is typed as object, so it can hold several different kinds of
        /// final-section view models.
        /// </summary>
        UIThreadCollection<object> Properties { get; }

        /// <summary>
        /// Two derived layout flags that combine the collapsed state with whether the warning is
        /// visible.
        /// </summary>
        bool IsCollapsedOrWarningVisible { get; }

        bool IsCollapsedOrWarningInvisible { get; }
    }
}
