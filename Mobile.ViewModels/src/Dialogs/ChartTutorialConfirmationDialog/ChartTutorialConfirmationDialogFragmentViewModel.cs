/*
 * A dialog view model that offers three answers to a chart tutorial prompt and reports the chosen
 * one through a TaskCompletionSource supplied by whoever created it. All three commands run the
 * same handler, each with its own result. The handler closes and disposes the dialog through the
 * navigation service, then completes the task, so code awaiting the task resumes with NoThanks,
 * Later or Start.
 */
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Tools.Threading;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Dialogs.ChartTutorialConfirmationDialog
{
    public sealed class ChartTutorialConfirmationDialogFragmentViewModel : ViewModel, IChartTutorialConfirmationDialogFragmentViewModel
    {
        private readonly INavigationService _navigationService;
    
        /// <summary>
        /// Not created here: the caller keeps its Task and awaits it, and this class only completes
        /// it.
        /// </summary>
        private readonly TaskCompletionSource<ChartTutorialConfirmationResult> _taskCompletionSource;
    
        public string AnalyticScreenId { get; } = "ChartTutorialConfirmationDialog";
    
        public ChartTutorialConfirmationDialogFragmentViewModel(TaskCompletionSource<ChartTutorialConfirmationResult> taskCompletionSource, INavigationService navigationService, INavigationCommandFactory navigationCommandFactory)
        {
            _taskCompletionSource = taskCompletionSource;
            _navigationService = navigationService;

            NoThanksCommand = navigationCommandFactory.Create(() => OnClick(ChartTutorialConfirmationResult.NoThanks));
            LaterCommand = navigationCommandFactory.Create(() => OnClick(ChartTutorialConfirmationResult.Later));
            StartCommand = navigationCommandFactory.Create(() => OnClick(ChartTutorialConfirmationResult.Start));
        }
    
        public IMobileCommand NoThanksCommand { get; }
    
        public IMobileCommand LaterCommand { get; }
    
        public IMobileCommand StartCommand { get; }
    
        public string Title => MobileStrings.ImprovedChartPanel;
    
        private void OnClick(ChartTutorialConfirmationResult result)
        {
            // Closing comes before SetResult, so the dialog has already been asked to close by the
            // time the result is published.
            _navigationService.TryDisposeAndClose(this);
            _taskCompletionSource.SetResult(result);
        }
    
        public void Dispose()
        {
            NoThanksCommand.Dispose();
            LaterCommand.Dispose();
            StartCommand.Dispose();
        }
    }
}
