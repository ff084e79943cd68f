using Core.Container;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral
{
    /// <summary>
    /// UI-thread owner of a panel's Trading Central target view model, which is built and disposed
    /// on the main thread; the property stays null until it has been built.
    /// </summary>
    public sealed class UIThreadTradingCentralTargetViewModel : ViewModel, IUIThreadTradingCentralTargetViewModel
    {
        private readonly IPrivateCancellationToken _cancellationToken;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private IMainThreadTradingCentralTargetViewModel _mainThreadTradingCentralViewModel;

        public UIThreadTradingCentralTargetViewModel(IPanelContext panelContext,
                                                     IFactory<IPanelContext, IMainThreadTradingCentralTargetViewModel> mainThreadViewModelFactory,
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

        public IMainThreadTradingCentralTargetViewModel MainThreadTradingCentralViewModel
        {
            get => _mainThreadTradingCentralViewModel;
            private set => SetProperty(ref _mainThreadTradingCentralViewModel, value);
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
