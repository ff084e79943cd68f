/*
 * UI-thread side of a chart price collection whose real view model lives on the main thread. The
 * constructor runs on the UI thread and queues creation of the main-thread view model on the main
 * dispatcher. When creation completes, IsReady is set there and the ready notifications are posted
 * back to the UI thread. One private cancellation token covers both dispatches, so Dispose can
 * drop pending creation and notifications. Disposal of the inner view model is then posted to the
 * main thread without that token.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application.Events;
using Mobile.Domain.Application.Ready;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Context;
using System;
using InstanceKind = Core.Container.Attributes.InstanceKind;

namespace Mobile.ViewModels.Chart.Trades
{
    [Export(InstanceKind.MultiplyInjectionForParentScope, Scopes.Chart, typeof(IUIThreadChartPriceScrollableCollectionViewModel))]
    public class UIThreadChartPriceScrollableCollectionViewModel : ViewModel, IUIThreadChartPriceScrollableCollectionViewModel
    {
        /// <summary>
        /// Shared by the creation dispatch and every ready notification. Cancelling it in Dispose
        /// stops both.
        /// </summary>
        private readonly IPrivateCancellationToken _cancellationToken;
        private readonly Event<IIsReadyChangedListener> _isReadyChangedEvent;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IFactory<IPanelContext, IMainThreadChartPriceScrollableCollectionViewModel> _mainThreadViewModelFactory;
        private readonly IPanelContext _panelContext;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private bool _isReady;
        /// <summary>
        /// Null until CreateMainThreadViewModel has run on the main thread. IsReady turns true only
        /// after it is assigned.
        /// </summary>
        private IMainThreadChartPriceScrollableCollectionViewModel _mainThreadViewModel;

        public UIThreadChartPriceScrollableCollectionViewModel(IPanelContext panelContext,
                                                               IFactory<IPanelContext, IMainThreadChartPriceScrollableCollectionViewModel> mainThreadViewModelFactory,
                                                               IMainThreadDispatcher mainThreadDispatcher,
                                                               IUIThreadDispatcher uiThreadDispatcher,
                                                               IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            ThreadAssert.IsUI();

            _isReadyChangedEvent = new Event<IIsReadyChangedListener>(ThreadKind.Ui);
            _panelContext = panelContext;
            _mainThreadViewModelFactory = mainThreadViewModelFactory;
            _mainThreadDispatcher = mainThreadDispatcher;
            _uiThreadDispatcher = uiThreadDispatcher;
            _cancellationToken = privateCancellationTokenFactory.Create();
            _mainThreadDispatcher.ExecuteAsync(CreateMainThreadViewModel,
                                               DispatcherPriority.Normal,
                                               _cancellationToken.PublicToken);
        }

        public bool IsReady
        {
            get => _isReady;
            // Called on the main thread. The field changes at once, but the events are raised
            // later on the UI thread and are skipped if the token is cancelled first. The lambda
            // captures value, so each notification reports the value as it was set.
            private set
            {
                _isReady = value;
                _uiThreadDispatcher.ExecuteAsync(() =>
                                                 {
                                                     (value ? Ready : NotReady)?.Invoke();
                                                     IsReadyChanged?.Invoke();
                                                     // Listeners are notified last, after both plain
                                                     // events, through an event bound to the UI thread.
                                                     _isReadyChangedEvent.ForEachListener(listener => listener.OnIsReadyChanged(this));
                                                 },
                                                 DispatcherPriority.Normal,
                                                 _cancellationToken.PublicToken);
            }
        }

        public event Action? IsReadyChanged;
        public event Action? Ready;
        public event Action? NotReady;

        public IEvent<IIsReadyChangedListener> IsReadyChangedEvent => _isReadyChangedEvent;

        public IMainThreadChartPriceScrollableCollectionViewModel MainThreadViewModel
        {
            get => _mainThreadViewModel;
            private set => SetProperty(ref _mainThreadViewModel, value);
        }

        private void CreateMainThreadViewModel()
        {
            ThreadAssert.IsMain();

            MainThreadViewModel = _mainThreadViewModelFactory.Create(_panelContext);
            // The view model is assigned before IsReady, so handlers of the ready notifications
            // find MainThreadViewModel set.
            IsReady = true;
        }

        private void DisposeInMainThread()
        {
            // Null-conditional because creation may never have run if it was cancelled before
            // executing.
            MainThreadViewModel?.Dispose();
        }

        public void Dispose()
        {
            ThreadAssert.IsUI();

            // Cancelling first drops any queued creation or ready notification.
            _cancellationToken.Cancel();
            // Posted with PublicCancellationToken.None so the just-cancelled token does not also
            // cancel disposal of the inner view model.
            _mainThreadDispatcher.ExecuteAsync(DisposeInMainThread, DispatcherPriority.Normal, PublicCancellationToken.None);
        }
    }
}
