/*
 * Declares a share-account dialog with an editable email-or-id field, a description, an IsNextStep
 * flag and cancel, share and switch-step commands. The factory ties each instance to a trader
 * account and a TaskCompletionSource<string>.
 */
using System;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Mobile.Domain.CId.Account;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Services.Analytic;
using Core.Binding.Core;

namespace Mobile.ViewModels.Dialogs.ShareAccountDialog
{
    public interface IShareAccountDialogViewModel : IDialogViewModel, IAnalyticIdProvider, IDisposable
    {
        string EmailOrId { get; [UsedImplicitly] set; }
        string Description { get; }
        bool IsNextStep { get; }
        IMobileCommand CancelCommand { get; }
        IMobileCommand ShareCommand { get; }
        IMobileCommand SwitchToNextStepCommand { get; }
    }

    public interface IShareAccountDialogViewModelFactory
    {
        /// <summary>
        /// The caller keeps the TaskCompletionSource and can await its Task; a string is the only
        /// result type this contract exposes.
        /// </summary>
        IShareAccountDialogViewModel Create(ICIdTraderAccount cIdTraderAccount,
            TaskCompletionSource<string> taskCompletionSource);
    }
}
