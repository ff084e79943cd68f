using Mobile.ViewModels.Instrumentation.ThreadZone;
using Core.Tools.Threading;
using Mobile.ViewModels.Base;
using Core.Tools.Extensions;

namespace Mobile.Droid.ViewModels.Navigation
{
	public partial class ThreadZoneAwareViewModelDisposeService : IThreadZoneAwareViewModelDisposeService
	{
		private readonly IBlockingUIThreadMarshaller _blockingUIThreadMarshaller;
		private readonly IUIThreadZoneDetector _uiThreadZoneDetector;

		public ThreadZoneAwareViewModelDisposeService(IUIThreadZoneDetector uiThreadZoneDetector, IBlockingUIThreadMarshaller blockingUIThreadMarshaller)
		{
			_uiThreadZoneDetector = uiThreadZoneDetector;
			_blockingUIThreadMarshaller = blockingUIThreadMarshaller;
		}

		/// <summary>
		/// View models whose type is in the UI thread zone are disposed on the UI thread, and all
		/// others on the calling thread. The return stops a second dispose. A single-instance screen
		/// serves every visit, so it is not disposed when its back stack item closes.
		/// </summary>
		public void DisposeIfDisposable(INavigatableViewModel viewModel)
		{
			if (viewModel is ISingletonNavigatableViewModel)
			{
				return;
			}

			if (_uiThreadZoneDetector.IsInUIThreadZone(viewModel.GetType()))
			{
				DisposeInUIThread(viewModel);
				return;
			}

			viewModel.DisposeIfDisposable();
		}
	}
}
