/*
 * Moves the hanging-requests warning onto the main thread. The constructor queues creation of the
 * main-thread view model on the dispatcher and returns at once, so MainThreadViewModel is null
 * until that work runs. Dispose cancels the token given to the queued creation. It then queues
 * disposal of the main-thread view model with PublicCancellationToken.None.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Warnings
{
	[Export(InstanceKind.PerDependency, typeof(IUIThreadChartHangingRequestsWarningsViewModel))]
	public sealed class UIThreadChartHangingRequestsWarningsViewModel : IUIThreadChartHangingRequestsWarningsViewModel
	{
		private readonly IChartContext _chartContext;
		private readonly IFactory<IChartContext, IMainThreadChartHangingRequestsWarningsViewModel> _mainThreadChartHangingRequestsWarningsViewModelFactory;
		private readonly IMainThreadDispatcher _mainThreadDispatcher;
		private readonly IPrivateCancellationToken _privateCancellationToken;

		public UIThreadChartHangingRequestsWarningsViewModel(
			IChartContext chartContext,
			IFactory<IChartContext, IMainThreadChartHangingRequestsWarningsViewModel> mainThreadChartHangingRequestsWarningsViewModelFactory,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory,
			IMainThreadDispatcher mainThreadDispatcher)
		{
			_chartContext = chartContext;
			_mainThreadChartHangingRequestsWarningsViewModelFactory = mainThreadChartHangingRequestsWarningsViewModelFactory;
			_mainThreadDispatcher = mainThreadDispatcher;
			_privateCancellationToken = privateCancellationTokenFactory.Create();
			
			// Creation is not awaited, so reading MainThreadViewModel right after construction can
			// give null.
			_mainThreadDispatcher.ExecuteAsync(InitializeMainThreadViewModel, DispatcherPriority.Normal, _privateCancellationToken.PublicToken);
		}

		public IMainThreadChartHangingRequestsWarningsViewModel MainThreadViewModel { get; private set; }

		private void InitializeMainThreadViewModel()
		{
			MainThreadViewModel = _mainThreadChartHangingRequestsWarningsViewModelFactory.Create(_chartContext);
		}

		private void DisposeInMainThread()
		{
			// The null check covers the case where creation never ran, for example when it was
			// cancelled before the dispatcher reached it.
			MainThreadViewModel?.Dispose();
		}

		public void Dispose()
		{
			// Cancelling first ties a still-pending creation to a cancelled token before disposal
			// is queued on the same dispatcher and priority.
			_privateCancellationToken.Cancel();
			_mainThreadDispatcher.ExecuteAsync(DisposeInMainThread, DispatcherPriority.Normal, PublicCancellationToken.None);
		}
	}
}
