using Core.Tools.Cancellation;
using Mobile.ViewModels.Instrumentation.Cancellation;

namespace Mobile.ViewModels.Apps.BottomMenu
{
	/// <summary>
	/// One token provider for all items, so a tap on an item cancels the navigation a tap on
	/// another item started.
	/// </summary>
	public class BottomMenuContext : IBottomMenuContext
	{
		public BottomMenuContext(IPrivateCancellationTokenFactory privateCancellationTokenFactory)
		{
			SingularCancellationTokenProvider = new SingularCancellationTokenProvider(privateCancellationTokenFactory);
		}

		public ISingularCancellationTokenProvider SingularCancellationTokenProvider { get; }

		public void Dispose()
		{
			SingularCancellationTokenProvider.Dispose();
		}
	}
}
