using Core.Container;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Targets.Bbsp
{
    /// <summary>
    /// UI-thread owner of a panel's BBSP target view model, which is built and disposed
    /// on the main thread; the property stays null until it has been built.
    /// </summary>
    public sealed class UIThreadBbspTargetViewModel : ViewModel, IUIThreadBbspTargetViewModel
    {
        private readonly IPrivateCancellationToken _cancellationToken;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private IMainThreadBbspTargetViewModel _mainThreadBbspViewModel;

        public UIThreadBbspTargetViewModel(IPanelContext panelContext,
                                                     IFactory<IPanelContext, IMainThreadBbspTargetViewModel> mainThreadViewModelFactory,
                                                     IMainThreadDispatcher mainThreadDispatcher,
                                                     IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            ThreadAssert.IsUI();

            _mainThreadDispatcher = mainThreadDispatcher;
            _cancellationToken = privateCancellationTokenFactory.Create();
            _mainThreadDispatcher.ExecuteAsync(() => MainThreadTradingCentralViewModel = mainThreadViewModelFactory.Create(panelContext),
                                               DispatcherPriority.Normal,
                                               _cancellationToken.PublicToken);
        }

        public IMainThreadBbspTargetViewModel MainThreadTradingCentralViewModel
        {
            get => _mainThreadBbspViewModel;
            private set => SetProperty(ref _mainThreadBbspViewModel, value);
        }

        public void Dispose()
        {
            ThreadAssert.IsUI();

            // Cancelling stops a creation that has not run yet; disposal still reaches the main thread.
            _cancellationToken.Cancel();
            _mainThreadDispatcher.ExecuteAsync(() => MainThreadTradingCentralViewModel?.Dispose(),
                                               DispatcherPriority.Normal,
                                               PublicCancellationToken.None);
        }
    }
}
