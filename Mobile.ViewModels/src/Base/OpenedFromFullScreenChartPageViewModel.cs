/*
 * Page view model base that reports each of its instances to the opened-from-full-screen-chart
 * service. The constructor reports the instance as opened right after the base page setup, and
 * Dispose reports it as closed before running the base disposal.
 */
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.ViewModels.Services.Application;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Base
{
	/// <summary>
	/// Base view model for ui that may be opened from full screen chart.
	/// Notifies <see cref="IOpenedFromFullScreenChartScreensService"/> about itself.
	/// </summary>
	public abstract class OpenedFromFullScreenChartPageViewModel<TInitParameter> : PageViewModel<TInitParameter> where TInitParameter : new()
	{
		private readonly IOpenedFromFullScreenChartScreensService _openedFromFullScreenChartScreensService;

		protected OpenedFromFullScreenChartPageViewModel(IMainThreadDispatcher mainThreadDispatcher, 
			IPrivateCancellationTokenFactory privateCancellationTokenFactory, 
			IOpenedFromFullScreenChartScreensService openedFromFullScreenChartScreensService, 
			IValidationAdapterFactory validationAdapterFactory) : base(mainThreadDispatcher, privateCancellationTokenFactory, validationAdapterFactory)
		{
			_openedFromFullScreenChartScreensService = openedFromFullScreenChartScreensService;
			_openedFromFullScreenChartScreensService.NotifyScreenOpened(this);
		}

		public override void Dispose()
		{
			// Closing is reported before base.Dispose, so the service is told while the base page
			// state is still in place.
			_openedFromFullScreenChartScreensService.NotifyScreenClosed(this);
			base.Dispose();
		}
	}
}
