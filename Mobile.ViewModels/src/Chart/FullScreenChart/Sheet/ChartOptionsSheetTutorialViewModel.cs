/*
 * Gives the chart options sheet a command that starts the chart tutorial. The command records the
 * start in analytics, clears the selected sheet, and then awaits the tutorial service with a
 * cancellation token that this view model owns.
 */
using Core.Binding;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Tools;
using Core.Tools.Cancellation;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Localization;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    [ExportAttribute(InstanceKind.Single, typeof(IChartOptionsSheetTutorialViewModel))]
    public sealed class ChartOptionsSheetTutorialViewModel : ViewModel, IChartOptionsSheetTutorialViewModel
    {
        private readonly IPrivateCancellationToken _privateCancellationToken;

        public ChartOptionsSheetTutorialViewModel(IThreadSafeChartContext threadSafeChartContext, IShowChartTutorialService showChartTutorialService,
                                                  IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory,
                                                  IAnalyticService analyticService,
                                                  IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            // Created once and shared by every run of the command. Dispose cancels it, and that
            // cancellation reaches any tutorial still being awaited.
            _privateCancellationToken = privateCancellationTokenFactory.Create();
            ShowTutorialCommand = asyncMobileRelayCommandFactory.Create(async () =>
            {
                analyticService.Track(new ChartTutorialStarted(ChartTutorialStartedMethod.ClickFromSheet));
                // The sheet is cleared before the await, so it is reset whether the tutorial
                // finishes, is canceled, or is still running.
                threadSafeChartContext.SelectedSheetContext.SetValue(null);
                await showChartTutorialService.ShowTutorial(_privateCancellationToken.PublicToken).HandleCancellation();
            });
        }

        public IMobileCommand ShowTutorialCommand { get; set; }

        #region IDisposable

        public void Dispose()
        {
            // Cancels first, while the command that started the tutorial still exists.
            _privateCancellationToken.Cancel();
            ShowTutorialCommand.Dispose();
        }

        #endregion
    }
}
