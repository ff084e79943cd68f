/*
 * Disposable details of a protection line: pips and title text, a thread-safe formatted profit
 * value, and two separate asynchronous commands that remove the protection by single tap or by
 * double tap.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Chart.Trades
{
	public interface IProtectionDetailsViewModel : IViewModel, System.IDisposable
	{
		string PipsWithTitle { get; }
		string Title { get; }
		IThreadSafeValueSourceViewModel<string> FormattedProfitViewModel { get; }
		IAsyncMobileCommand RemoveProtectionSingleTapCommand { get; }
		IAsyncMobileCommand RemoveProtectionDoubleTapCommand { get; }
	}
}
