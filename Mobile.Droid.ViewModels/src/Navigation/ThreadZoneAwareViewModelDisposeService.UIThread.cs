using Core.Tools.Extensions;
using Mobile.ViewModels.Base;

namespace Mobile.Droid.ViewModels.Navigation
{
	public partial class ThreadZoneAwareViewModelDisposeService
	{
		/// <summary>
		/// Blocks the caller until the view model has been disposed on the UI thread.
		/// </summary>
		private void DisposeInUIThread(INavigatableViewModel viewModel)
		{
			_blockingUIThreadMarshaller.ExecuteBlocking(() => viewModel.DisposeIfDisposable());
		}
	}
}
