/*
 * EULA dialog with a command for more details and a command to acknowledge and continue; it also
 * reports an analytic id.
 */
namespace Mobile.ViewModels.AgreementConfirm
{
    using Core.Binding.Core;
    using Dialogs.Base;
    using Services.Analytic;

    public interface IEulaViewModel :
        IDialogViewModel,
        IAnalyticIdProvider
    {
        IMobileCommand MoreDetailsCommand { get; }
        IMobileCommand AcknowledgeAndContinueCommand { get; }
    }
}
