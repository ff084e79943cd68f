/*
 * Holds two views of a chart symbol: the domain model set on the main thread, and a UI-thread
 * snapshot. Each view has its own replacement event, and the snapshot also has a quotes event. One
 * shared TaskCompletionSource completes when the first snapshot is set, so callers can await its
 * arrival with cancellation.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Chart.Symbol
{
    [Export(InstanceKind.Profile, "Chart", typeof (IChartSymbolWrapper))]
    public class ChartSymbolWrapper : IChartSymbolWrapper
    {
        /// <summary>
        /// Completes once. Later SetUIThreadSymbol calls leave it completed because they use
        /// TrySetResult.
        /// </summary>
        private readonly TaskCompletionSource<object> _taskCompletionSource = new TaskCompletionSource<object>();
        private CancellationTokenRegistration? _cancellationTokenRegistration;

        #region IChartSymbolWrapper Members

        public ISymbol MainThreadSymbol { get; private set; }

        public event Action MainThreadReplaced;

        public IThreadSafeChartSymbol UIThreadSymbol { get; private set; }

        public event Action UIThreadQuotesChanged;

        public event Action UIThreadReplaced;

        public Task WaitForUIThreadSymbolAsync(IPublicCancellationToken cancellationToken)
        {
            if (UIThreadSymbol != null)
            {
                _taskCompletionSource.TrySetResult(null);
            }
            else
            {
                // Each waiter gets its own task, so cancelling one wait leaves the shared source
                // untouched. Both outcomes use TrySet, so whichever comes first, cancellation or
                // the symbol's arrival, decides the result.
                var waitSource = new TaskCompletionSource<object>();
                _cancellationTokenRegistration = cancellationToken.Register(() => waitSource.TrySetCanceled());
                _taskCompletionSource.Task.ContinueWith(_ => waitSource.TrySetResult(null), TaskContinuationOptions.ExecuteSynchronously);
                return waitSource.Task;
            }

            return _taskCompletionSource.Task;
        }

        public void SetUIThreadSymbol(IThreadSafeChartSymbol chartSymbol)
        {
            ThreadAssert.IsUI();

            UIThreadSymbol = chartSymbol.NotNull(nameof(chartSymbol));

            // TrySetResult is used because the task may already be completed.
            _taskCompletionSource.TrySetResult(null);
        }

        public void SetSymbolModelInMainThread(ISymbol symbolModel)
        {
            MainThreadSymbol = symbolModel;
            // MainThreadSymbol is assigned first so MainThreadReplaced handlers read the new
            // model.
            MainThreadReplaced.Raise();
        }

        public void RaiseQuotesChangedInUIThread()
        {
            UIThreadQuotesChanged.Raise();
        }

        public void RaiseChangedInUIThread()
        {
            UIThreadReplaced.Raise();
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // Disposing the registration stops the token from cancelling the pending wait task.
            _cancellationTokenRegistration?.Dispose();
        }

        #endregion
    }
}
